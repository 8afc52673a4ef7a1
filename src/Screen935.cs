/*
 * Runs a three-dial combination lock. Each dial button steps a stored value from 0 to 7 and
 * rotates that dial's image, and the OK button checks the values. Dial values live in
 * ApplicationController.shikake20Pass, so positions carry over when the screen is left and entered
 * again. The lock only opens once event SHIKAKE19 is on, which Screen936 sets. A correct code then
 * unlocks the icon, hides OK, turns SHIKAKE20 on and saves event state. After that, dial and OK
 * presses return at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen935 : MonoBehaviour {

	//「シャッター」の鍵アイコン
	public GameObject m_LockImageObj;

	//OKボタン
	public GameObject m_OKButton;

	//「おやじのパソコン」ダイアル
	public GameObject[] m_DialObj = new GameObject[3];


	void Start () {

		//ダイアルの文字情報を読込
		for( int i = 0; i < m_DialObj.Length; i++ ){
			
			// Each step is 45 degrees clockwise, so eight values make a full turn; a stored 3
			// shows at -135 degrees.
			m_DialObj[i].transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, ApplicationController.shikake20Pass[i] * (- 45 ) ));
		}
		m_OKButton.SetActive(true);
	}

	//==============================================================================
	//ダイアルTextの＋－ボタン
	//==============================================================================
	public void OnDialButton1(){

		ButtonProc(0);
	}

	/// <summary>
	/// Shared by the three dial buttons; _buttonNo 0 to 2 selects both the stored value and the
	/// dial object.
	/// </summary>
	private void ButtonProc( int _buttonNo ){

		//仕掛け20「おやじのパソコン」オン、鍵で開ける
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE20 ] == Const.EventInfo.ON ){

			return;
		}

		//「ボタンをタップ」効果音
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayButtonTapSound");

		ApplicationController.shikake20Pass[ _buttonNo ]++;
		// Wraps 7 back to 0, so a dial at 7 shows 0 after one more tap.
		if(ApplicationController.shikake20Pass[ _buttonNo ] > 7){
			ApplicationController.shikake20Pass[ _buttonNo ] = 0;

		}
		m_DialObj[ _buttonNo ].transform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, ApplicationController.shikake20Pass[ _buttonNo ] * (- 45 ) ));

	}

	//==============================================================================
	//OKボタン
	//==============================================================================
	public void OnOKButton(){

		//アンゴウを確認
		CheckAngo();

	}

	//==============================================================================
	//ダイアルのアンゴウを確認
	//==============================================================================
	private void CheckAngo (){

		//仕掛け20「おやじのパソコン」オンで解錠済みのとき
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE20 ] == Const.EventInfo.ON ){

			return;
		}

		//「猫の人形」のBoxを取っていないとき
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE19 ] == Const.EventInfo.OFF ){

			//ロックがかかる音
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
			return;
		}

		// The accepted code is 7, 3, 4 for dials one to three, checked only after SHIKAKE19
		// passes.
		if(	ApplicationController.shikake20Pass[0] == 7 &&
			ApplicationController.shikake20Pass[1] == 3 &&
			ApplicationController.shikake20Pass[2] == 4 ){

			//解錠し、チェックマークを表示する
			m_LockImageObj.SendMessage("UnlockKey");

			//OKボタンを消す
			m_OKButton.SetActive(false);

			//仕掛け20「おやじのパソコン」オン、鍵で開ける
			ApplicationController.eventInfo[ Const.Event.SHIKAKE20 ] = Const.EventInfo.ON;

			//スイッチで解錠仕掛けEventInfoの保存
			GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
		
		}else{
						
			//ロックがかかる音
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");

		}

	}

	//==============================================================================
	//ダイアルTextの＋－ボタン
	//==============================================================================
	public void OnDialButton2(){

		ButtonProc(1);
		
	}

	public void OnDialButton3(){

		ButtonProc(2);
		
	}

}
