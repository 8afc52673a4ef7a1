/*
 * Runs a four-letter lock. Up and down buttons cycle each letter through A to Z, and OK compares
 * the letters with LCFH. The letters start from ApplicationController.shikakeMoji4Pass and are
 * written back to it when this object is destroyed, so they carry over between visits. A match
 * hides the arrow button and arrow, unlocks the icon, turns event SHIKAKE19 on and saves event
 * state. Screen935 needs SHIKAKE19 before its dials can open. Once SHIKAKE19 is on, the letter
 * buttons return at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen936 : MonoBehaviour {

	//「おやじのパソコン」の鍵アイコン
	public GameObject m_LockImageObj;
	
	//ボタン「矢印」
	public GameObject m_ButtonObj;

	//「矢印」
	public GameObject m_YajirushiObj;
	
	//アルファベットのText
	public Text[] m_Text = new Text[4];

	//アルファベットの場所
	private int[] m_CharNo = new int[4];

	//アルファベットテーブル
	private string[] m_CharTBL = new string[] 
	{"A", "B", "C", "D", "E", "F", "G", "H" ,"I",
	"J", "K", "L", "M", "N", "O", "P", "Q", "R",
	"S", "T", "U", "V", "W", "X", "Y", "Z" };

	void Start () {

		m_ButtonObj.SetActive(true);

		for(int i = 0; i < m_Text.Length; i++){

			// Substring needs the saved string to hold at least four characters, and each Text
			// takes one of them in order.
			m_Text[i].text = ApplicationController.shikakeMoji4Pass.Substring( i, 1 );
		}

		//文字の配列の場所を設定する
		for(int j = 0; j < m_Text.Length; j++){

			// Finds each letter's position in the table so that later presses step from it. A
			// letter missing from the table leaves its position at 0.
			for ( int k = 0; k < m_CharTBL.Length; k++){
			
				if(m_CharTBL[k] == m_Text[j].text){

					m_CharNo[j] = k;	

					break;
				}
			}
		}

	}

	//==============================================================================
	//画面が消えるとき
	//==============================================================================
	void OnDestroy () {

		// Rebuilds the saved string from the four Texts. The first assignment replaces the old
		// value and the rest append, giving for example "LCFH".
		for(int i = 0; i < m_Text.Length; i++){
		
			if(i == 0){

				ApplicationController.shikakeMoji4Pass = m_Text[0].text;
			
			}else{
		
				ApplicationController.shikakeMoji4Pass += m_Text[i].text;
			}
		}
	}

	//==============================================================================
	//OKボタン
	//==============================================================================
	public void OnOKButton(){

		//アンゴウを確認
		CheckText();
	}

	//==============================================================================
	//文字の一致を確認
	//==============================================================================
	private void CheckText (){

		//「ボタンをタップ」効果音
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		//順番通りのとき
		if(m_Text[0].text == "L" && m_Text[1].text == "C" && m_Text[2].text == "F" && m_Text[3].text == "H"){

			//「矢印」ボタン、「矢印」を消す
			m_ButtonObj.SetActive(false);
			m_YajirushiObj.SetActive(false);

			//仕掛け19「おやじのパソコン、LCFHパスワード」解錠し、チェックマークを表示する
			m_LockImageObj.SendMessage("UnlockKey");

			//仕掛け19　レバー「あかけずの箱」オン、文字入力で解錠
			ApplicationController.eventInfo[ Const.Event.SHIKAKE19 ] = Const.EventInfo.ON;

			//スイッチで解錠仕掛けEventInfoの保存
			GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
	
		}else{
	
			//ロックがかかる音
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
			
		}
	}

	//==============================================================================
	//アルファベットの上ボタン
	//==============================================================================
	public void OnUpButton1(){
		
		DropUpText(0);
		
	}

	/// <summary>
	/// Shared by the four up buttons; _textNo 0 to 3 picks which letter moves.
	/// </summary>
	private void DropUpText ( int _textNo ){
		
		//仕掛け19　レバー「あかけずの箱」オン、文字入力で解錠
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE19 ] == Const.EventInfo.ON ){

			return;
		}

		//「ボタンをタップ」効果音
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		m_CharNo[_textNo] += 1;
		// Wraps past Z, so position 25 plus one becomes 0 and shows A.
		if(m_CharNo[_textNo] > 25){
			
			m_CharNo[_textNo] = 0;
		}
		
		m_Text[_textNo].text = m_CharTBL[m_CharNo[_textNo]];
		
	}
	
	public void OnUpButton2(){
		
		DropUpText(1);
		
	}
	
	public void OnUpButton3(){

		DropUpText(2);
		
	}

	public void OnUpButton4(){

		DropUpText(3);
		
	}

	//==============================================================================
	//アルファベットの下ボタン
	//==============================================================================
	public void OnDownButton1(){

		DropDownText( 0 );

	}

	/// <summary>
	/// Works like DropUpText but steps backwards, with the same SHIKAKE19 guard.
	/// </summary>
	private void DropDownText ( int _textNo ){
		
		//仕掛け19　レバー「あかけずの箱」オン、文字入力で解錠
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE19 ] == Const.EventInfo.ON ){
			
			return;
		}

		//「ボタンをタップ」効果音
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");
		
		m_CharNo[_textNo] -= 1;
		// Wraps below A, so position 0 minus one becomes 25 and shows Z.
		if(m_CharNo[_textNo] < 0){
			
			m_CharNo[_textNo] = 25;
		}
		
		m_Text[_textNo].text = m_CharTBL[m_CharNo[_textNo]];
		
	}

	public void OnDownButton2(){
		
		DropDownText( 1 );
		
	}
	
	public void OnDownButton3(){
	
		DropDownText( 2 );
		
	}
	
	public void OnDownButton4(){

		DropDownText( 3 );
		
	}
}
