/*
 * Runs a ten-button order lock. Each button can be pressed once per attempt: a press lights its
 * circle and adds its 1-based number to a press list. OK checks the list and then clears it. The
 * check needs event SHIKAKE21 on. A match unlocks the icon, shows the answer-sheet image, hides
 * OK, removes the MEMO item, turns SHIKAKE22 on and saves event state. Once SHIKAKE22 is on,
 * buttons and OK return at once, so the solve happens only once.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen940 : MonoBehaviour {

	//「シャッター」の鍵アイコン
	public GameObject m_LockImageObj;

	//ボタンを押したときに表示する画像
	public GameObject[] m_OnCircleObj = new GameObject[10];

	//パスワードの配列
	private int[] m_OshitaJunban = new int[10];
	
	//現在の配列の要素数
	private int m_JunbanIdx;

	//文字「解答用紙」の画像
	public  GameObject m_Image940a;

	//OKボタン
	public GameObject m_OKButton;


	void Start () {

		InitProc();
		m_Image940a.SetActive(false);

		m_OKButton.SetActive(true);
	}
	
	//==============================================================================
	//初期化
	//==============================================================================
	private void InitProc (){
		
		//全てのCircleを消す
		for(int i = 0; i < m_OnCircleObj.Length; i++){
			
			m_OnCircleObj[i].SetActive(false);			
		}
		
		//配列初期化
		for(int j = 0; j < m_OshitaJunban.Length; j++){
			
			m_OshitaJunban[j] = 0;
		}
		
		//配列の数
		m_JunbanIdx = 0;
	}

	//==============================================================================
	//OKボタン
	//==============================================================================
	public void OnOKButton(){

		//仕掛け22　ダイアル「はんだん」オンで終了
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE22 ] == Const.EventInfo.ON ){
			return;
		}
		
		//アンゴウを確認
		CheckAngo();
		
		//初期化
		InitProc();

	}

	//==============================================================================
	//アンゴウを確認
	//==============================================================================
	private void CheckAngo (){
		
		//「眼鏡と点数分布表」を取っていないときは何もしない
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE21 ] == Const.EventInfo.OFF ){

			//ロックがかかる音
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
			return;
		}

		// The press order must be 6, 1, 2, 3, 7, 8, 9, 10, 4, 5. Because each button counts once
		// per attempt, all ten must be pressed in this order. A shorter attempt fails because its
		// unused slots stay 0.
		if(	m_OshitaJunban[0] == 6 &&
		   	m_OshitaJunban[1] == 1 &&
		   	m_OshitaJunban[2] == 2 &&
		   	m_OshitaJunban[3] == 3 &&
		  	m_OshitaJunban[4] == 7 &&
		   	m_OshitaJunban[5] == 8 &&
		    m_OshitaJunban[6] == 9 &&
		    m_OshitaJunban[7] == 10 &&
		    m_OshitaJunban[8] == 4 &&
		    m_OshitaJunban[9] == 5 ){
			
			//解錠し、チェックマークを表示する
			m_LockImageObj.SendMessage("UnlockKey");
			m_Image940a.SetActive(true);

			m_OKButton.SetActive(false);

			//「メモ」を削除する
			GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.MEMO);

			//仕掛け22　ダイアル「はんだん」オン終了
			ApplicationController.eventInfo[ Const.Event.SHIKAKE22 ] = Const.EventInfo.ON;
			
			//スイッチで解錠仕掛けEventInfoの保存
			GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
			
		}else{
			
			//ロックがかかる音
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
			
		}
		
	}

	//==============================================================================
	//ボタン1
	//==============================================================================
	public void OnButton1(){
		
		// Buttons 1 to 10 call ButtonProc with indexes 0 to 9.
		ButtonProc(0);

	}

	//==============================================================================
	//ボタンを押したときの処理
	//==============================================================================
	private void ButtonProc( int _buttonNo ){
				
		//終了済み（仕掛け22　ダイアル「はんだん」オン）
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE22 ] == Const.EventInfo.ON ){
		
			return;
		}
		
		//すでにオンになっているときは何もしない
		if(m_OnCircleObj[ _buttonNo ].activeSelf){
			return;
		}
		
		//「システムボタンをタップ」効果音
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		
		//Circleをオンにする
		m_OnCircleObj[ _buttonNo ].SetActive(true);
		
		//配列にボタンの番号を収納する
		SetOshitaJunban( _buttonNo );
		
	}
	
	/// <summary>
	/// Stores numbers 1 to 10 so that 0 can mean an empty slot. The first press fills slot 0, the
	/// second slot 1, and so on.
	/// </summary>
	private void SetOshitaJunban( int _buttonNo ){

		//押下10番以上は次に行かない
		if(m_JunbanIdx >= 10){
			return;
		}

		//配列にセットする
		m_OshitaJunban[ m_JunbanIdx ] = _buttonNo + 1;

		//配列を次に進める
		m_JunbanIdx++;
		
	}


	public void OnButton2(){

		ButtonProc(1);

	}

	public void OnButton3(){
		
		ButtonProc(2);
		
	}

	public void OnButton4(){

		ButtonProc(3);

	}

	public void OnButton5(){

		ButtonProc(4);

	}

	public void OnButton6(){

		ButtonProc(5);

	}

	public void OnButton7(){

		ButtonProc(6);

	}

	public void OnButton8(){

		ButtonProc(7);

	}

	public void OnButton9(){

		ButtonProc(8);

	}

	public void OnButton10(){
		
		ButtonProc(9);
	}
}
