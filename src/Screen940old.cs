/*
 * Implements a drag-to-trace version of the ten-button order lock. Pressing a button starts a
 * stroke. Entering other buttons while held lights them, records their 1-based numbers and draws
 * the connecting line. Releasing the mouse checks the sequence and resets everything. Update
 * watches the mouse for press and release, while the per-button pointer-down and pointer-enter
 * handlers feed PointerDownProc and PointerEnterProc. The accepted order and the SHIKAKE21
 * requirement match Screen940. Success here only unlocks the icon, shows the answer-sheet image,
 * turns SHIKAKE22 on and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen940old : MonoBehaviour {
	
	//「シャッター」の鍵アイコン
	public GameObject m_LockImageObj;

	//ボタンを押したときに表示する画像
	public GameObject[] m_OnCircleObj = new GameObject[10];
	/// <summary>
	/// Each line object joins two buttons, and the LINE constants below give its index; for
	/// example, the line between 3 and 8 is entry 9.
	/// </summary>
	public GameObject[] m_LineObj = new GameObject[21];
	
	//パスワードの配列
	private int[] m_OshitaJunban = new int[10];
	
	//現在の配列の要素数
	private int m_JunbanIdx;

	//押下中
	private bool m_OnDown;
	
	//パスワードの配列
	private bool[] m_OnLine = new bool[10];

	//ボタンの番号
	private const int LINE1to2Idx = 0;
	/// <summary>
	/// Indexes 0 to 20 follow the button pairs sorted by lower and then higher number, matching the
	/// 21 entries of m_LineObj.
	/// </summary>
	private const int LINE1to6Idx = 1;
	private const int LINE1to7Idx = 2;
	private const int LINE2to3Idx = 3;
	private const int LINE2to6Idx = 4;
	private const int LINE2to7Idx = 5;
	private const int LINE2to8Idx = 6;
	private const int LINE3to4Idx = 7;
	private const int LINE3to7Idx = 8;
	private const int LINE3to8Idx = 9;
	private const int LINE3to9Idx = 10;
	private const int LINE4to5Idx = 11;
	private const int LINE4to8Idx = 12;
	private const int LINE4to9Idx = 13;
	private const int LINE4to10Idx = 14;
	private const int LINE5to9Idx = 15;
	private const int LINE5to10Idx = 16;
	private const int LINE6to7Idx = 17;
	private const int LINE7to8Idx = 18;
	private const int LINE8to9Idx = 19;
	private const int LINE9to10Idx = 20;

	//文字「解答用紙」の画像
	public  GameObject m_Image940a;

	void Start () {

		InitProc();
		m_Image940a.SetActive(false);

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
		
		//全てのLineを消す
		for(int k = 0; k < m_LineObj.Length; k++){
			
			m_LineObj[k].SetActive(false);			
		}
		
		//配列初期化
		for(int l = 0; l < m_OnLine.Length; l++){
			
			// m_OnLine holds one flag per button, marking buttons already joined into the stroke.
			// Clearing the flags lets every button draw a line again in the next stroke.
			m_OnLine[l] = false;
		}
		
	}
	
	//==============================================================================
	//マウスダウンを確認
	//==============================================================================
	void Update () {
	 
		//仕掛け22　ダイアル「はんだん」オンで終了
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE22 ] == Const.EventInfo.OFF ){

			//マウスが押された
			if(Input.GetMouseButtonDown(0)){

				//押下中の情報を保存
				if(!m_OnDown){
					// Sets the stroke flag on any left press, wherever on screen it lands.
					m_OnDown = true;
				}	
			}
			
			//マウスが離れた
			if(Input.GetMouseButtonUp(0)){

				//アンゴウを確認
				CheckAngo();
						
				//初期化
				InitProc();

				//押下前の状態
				m_OnDown = false;

			}
		}
	}
	
	//==============================================================================
	//アンゴウを確認
	//==============================================================================
	private void CheckAngo (){
		
		//「眼鏡と点数分布表」を取っていないときは何もしない
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE21 ] == Const.EventInfo.OFF ){
			// Without SHIKAKE21 the stroke is dropped silently, and Update still resets
			// afterwards.
			return;
		}
		
		// Same accepted order as Screen940: 6, 1, 2, 3, 7, 8, 9, 10, 4, 5. Each neighbouring pair
		// is a joined pair in the SetLine tables, so the correct stroke draws nine lines.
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
			// There is no OK button or item removal here. The InitProc call in Update right after
			// this clears the circles and lines.
			m_Image940a.SetActive(true);

			//仕掛け22　ダイアル「はんだん」オン終了
			ApplicationController.eventInfo[ Const.Event.SHIKAKE22 ] = Const.EventInfo.ON;
			
			//スイッチで解錠仕掛けEventInfoの保存
			GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
			
		}
		
	}
	
	//==============================================================================
	//ボタン1
	//==============================================================================
	public void OnPointerDown1(){
		
		// Pointer-down handlers 1 to 10 pass indexes 0 to 9, and the pointer-enter handlers use
		// the same mapping.
		PointerDownProc(0);
	}

	//==============================================================================
	//PointerDownボタン1
	//==============================================================================
	private void PointerDownProc( int _buttonNo ){
		
		//終了済み（仕掛け22　ダイアル「はんだん」オン）
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE22 ] == Const.EventInfo.ON ){
			// Once SHIKAKE22 is on, no stroke can start.
			return;
		}
		
		//押下状態のときは何もしない
		if(m_OnDown){
			// Only one stroke start is taken until Update sees the mouse released and clears
			// m_OnDown.
			return;
		}
		
		//押した状況を保存
		m_OnDown = true;
		
		//Circleをオンにする
		m_OnCircleObj[_buttonNo].SetActive(true);
		
		//最初のボタンにはLineを引かない
		m_OnLine[_buttonNo] = true;
		
		//配列の最初に押したボタンをセットする
		m_OshitaJunban[m_JunbanIdx] = _buttonNo + 1;
		
	}
	
	//==============================================================================
	//PointerEnterボタン1
	//==============================================================================
	public void OnPointerEnter1(){
		
		PointerEnterProc(0);

	}

	//==============================================================================
	//ボタンが押下中のエリアに入った
	//==============================================================================		
	private void PointerEnterProc( int _buttonNo ){
		
		//終了済み（仕掛け22　ダイアル「はんだん」オン）
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE22 ] == Const.EventInfo.ON ){
			return;
		}
		
		//押下状態でないときは何もしない
		if(!m_OnDown){
			// Entering a button with no stroke held does nothing, so hovering alone records no
			// input.
			return;
		}
		
		//Circleをオンにする
		m_OnCircleObj[_buttonNo].SetActive(true);
		
		//配列にボタンの番号を収納する
		SetOshitaJunban( _buttonNo );
		
		//Lineをオンにする
		SetLine( _buttonNo );
		
	}
	
	/// <summary>
	/// Advances the index before writing, so the starting button stays in slot 0 and the first
	/// entered button goes to slot 1. For example, starting on 6 and entering 1 fills the slots
	/// with 6, 1.
	/// </summary>
	private void SetOshitaJunban( int _buttonNo ){
		
		//押下10番以上は次に行かない
		if(m_JunbanIdx >= 9){
			// Index 9 is the last slot, so once it is filled further entries are dropped. This
			// keeps the write after the increment inside the ten-slot array.
			return;
		}
		
		//ボタンの番号を確認する
		int _buttonName = _buttonNo + 1;
		
		//すでに入ったことのあるボタンかを確認する
		for(int i = 0; i < m_OshitaJunban.Length; i++){
			
			//すでに入ったことのあるボタンのとき、次に行かない
			if(m_OshitaJunban[i] == _buttonName){
				
				// A button already in the list, including the starting one, is not added again, so
				// re-entering it moves neither the index nor the order.
				return;
			}
		}
		
		//配列を次に進める
		m_JunbanIdx++;

		//配列にセットする
		m_OshitaJunban [ m_JunbanIdx ] = _buttonNo + 1;
		
	}
	
	/// <summary>
	/// Runs after SetOshitaJunban has recorded this button, so in SetLine1 to SetLine10 the slot
	/// m_JunbanIdx - 1 holds the button entered just before it. Revisits never reach that lookup,
	/// because the target's m_OnLine flag is already set, by PointerDownProc for the starting
	/// button or by its own SetLine method.
	/// </summary>
	private void SetLine( int _buttonNo ){
		
		//1ボタンでは何もしない
		if(m_JunbanIdx == 0){
			// With the index still 0 only the starting button is recorded, so there is no earlier
			// button to join.
			return;
		}
		
		//ボタンの番号で分岐
		switch(_buttonNo){
			
			//ボタンのとき
		case 0:
			// Each case sends the 0-based index to the SetLine method for that button number.
			SetLine1();
			break;
		case 1:
			SetLine2();
			break;
		case 2:
			SetLine3();
			break;
		case 3:
			SetLine4();
			break;
		case 4:
			SetLine5();
			break;
		case 5:
			SetLine6();
			break;
		case 6:
			SetLine7();
			break;
		case 7:
			SetLine8();
			break;
		case 8:
			SetLine9();
			break;
		case 9:
			SetLine10();
			break;
		}
		
	}
	
	/// <summary>
	/// The flag is set whatever the previous button was. A line appears only when the previous
	/// button is 2, 6 or 7, the buttons joined to 1; any other move is recorded with no line drawn.
	/// </summary>
	private void SetLine1(){
		
		//1to2ボタンですでにLineをセットしている場合
		if(m_OnLine[ 0 ]){
			return;
		}
		
		//セットしていない場合はオンにする
		m_OnLine[ 0 ] = true;
		
		//押下の前に入ったボタンでLineを設定する
		switch( m_OshitaJunban [ m_JunbanIdx - 1 ] ){
			
		case 2:
			m_LineObj[ LINE1to2Idx ].SetActive(true);
			break;
		case 6:
			m_LineObj[ LINE1to6Idx ].SetActive(true);
			break;
		case 7:
			m_LineObj[ LINE1to7Idx ].SetActive(true);
			break;
		}
		
	}
	
	/// <summary>
	/// Button 2 joins 1, 3, 6, 7 and 8. For example, after starting on 3 and entering 2, slot
	/// m_JunbanIdx - 1 holds 3 and the line at index 3 is shown.
	/// </summary>
	private void SetLine2(){
		
		//1to2ボタンですでにLineをセットしている場合
		if(m_OnLine[ 1 ]){
			return;
		}
		
		//セットしていない場合はオンにする
		m_OnLine[ 1 ] = true;
		
		//押下の前に入ったボタンでLineを設定する
		switch( m_OshitaJunban [ m_JunbanIdx - 1 ] ){
			
		case 1:
			m_LineObj[ LINE1to2Idx ].SetActive(true);
			break;
		case 3:
			m_LineObj[ LINE2to3Idx ].SetActive(true);
			break;
		case 6:
			m_LineObj[ LINE2to6Idx ].SetActive(true);
			break;
		case 7:
			m_LineObj[ LINE2to7Idx ].SetActive(true);
			break;
		case 8:
			m_LineObj[ LINE2to8Idx ].SetActive(true);
			break;
		}
		
	}
	
	/// <summary>
	/// Button 3 joins 2, 4, 7, 8 and 9; each line uses the same constant as the partner button's
	/// method.
	/// </summary>
	private void SetLine3(){
		
		//1to2ボタンですでにLineをセットしている場合
		if(m_OnLine[ 2 ]){
			return;
		}
		
		//セットしていない場合はオンにする
		m_OnLine[ 2 ] = true;
		
		//押下の前に入ったボタンでLineを設定する
		switch( m_OshitaJunban [ m_JunbanIdx - 1 ] ){
			
		case 2:
			m_LineObj[ LINE2to3Idx ].SetActive(true);
			break;
		case 4:
			m_LineObj[ LINE3to4Idx ].SetActive(true);
			break;
		case 7:
			m_LineObj[ LINE3to7Idx ].SetActive(true);
			break;
		case 8:
			m_LineObj[ LINE3to8Idx ].SetActive(true);
			break;
		case 9:
			m_LineObj[ LINE3to9Idx ].SetActive(true);
			break;
			
		}
		
	}
	
	private void SetLine4(){
		
		//1to2ボタンですでにLineをセットしている場合
		if(m_OnLine[ 3 ]){
			return;
		}
		
		//セットしていない場合はオンにする
		m_OnLine[ 3 ] = true;
		
		//押下の前に入ったボタンでLineを設定する
		switch( m_OshitaJunban [ m_JunbanIdx - 1 ] ){
			
		case 3:
			m_LineObj[ LINE3to4Idx ].SetActive(true);
			break;
		case 5:
			m_LineObj[ LINE4to5Idx ].SetActive(true);
			break;
		case 8:
			m_LineObj[ LINE4to8Idx ].SetActive(true);
			break;
		case 9:
			m_LineObj[ LINE4to9Idx ].SetActive(true);
			break;
		case 10:
			m_LineObj[ LINE4to10Idx ].SetActive(true);
			break;
		}
		
	}
	
	private void SetLine5(){
		
		//1to2ボタンですでにLineをセットしている場合
		if(m_OnLine[ 4 ]){
			return;
		}
		
		//セットしていない場合はオンにする
		m_OnLine[ 4 ] = true;
		
		//押下の前に入ったボタンでLineを設定する
		switch( m_OshitaJunban [ m_JunbanIdx - 1 ] ){
			
		case 4:
			m_LineObj[ LINE4to5Idx ].SetActive(true);
			break;
		case 9:
			m_LineObj[ LINE5to9Idx ].SetActive(true);
			break;
		case 10:
			m_LineObj[ LINE5to10Idx ].SetActive(true);
			break;
		}
		
	}
	
	/// <summary>
	/// Button 6 joins 1, 2 and 7; the correct order starts on 6, so this method does not run for it
	/// in that stroke.
	/// </summary>
	private void SetLine6(){
		
		//1to2ボタンですでにLineをセットしている場合
		if(m_OnLine[ 5 ]){
			return;
		}
		
		//セットしていない場合はオンにする
		m_OnLine[ 5 ] = true;
		
		//押下の前に入ったボタンでLineを設定する
		switch( m_OshitaJunban [ m_JunbanIdx - 1 ] ){
			
		case 1:
			m_LineObj[ LINE1to6Idx ].SetActive(true);
			break;
		case 2:
			m_LineObj[ LINE2to6Idx ].SetActive(true);
			break;
		case 7:
			m_LineObj[ LINE6to7Idx ].SetActive(true);
			break;
		}
	}
	
	/// <summary>
	/// Button 7 joins 1, 2, 3, 6 and 8.
	/// </summary>
	private void SetLine7(){
		//1to2ボタンですでにLineをセットしている場合
		if(m_OnLine[ 6 ]){
			return;
		}
		
		//セットしていない場合はオンにする
		m_OnLine[ 6 ] = true;
		
		//押下の前に入ったボタンでLineを設定する
		switch( m_OshitaJunban [ m_JunbanIdx - 1 ] ){
			
		case 1:
			m_LineObj[ LINE1to7Idx ].SetActive(true);
			break;
		case 2:
			m_LineObj[ LINE2to7Idx ].SetActive(true);
			break;
		case 3:
			m_LineObj[ LINE3to7Idx ].SetActive(true);
			break;
		case 6:
			m_LineObj[ LINE6to7Idx ].SetActive(true);
			break;
		case 8:
			m_LineObj[ LINE7to8Idx ].SetActive(true);
			break;
			
		}
		
	}
	
	/// <summary>
	/// Button 8 joins 2, 3, 4, 7 and 9.
	/// </summary>
	private void SetLine8(){
		//1to2ボタンですでにLineをセットしている場合
		if(m_OnLine[ 7 ]){
			return;
		}
		
		//セットしていない場合はオンにする
		m_OnLine[ 7 ] = true;
		
		//押下の前に入ったボタンでLineを設定する
		switch( m_OshitaJunban [ m_JunbanIdx - 1 ] ){
			
		case 2:
			m_LineObj[ LINE2to8Idx ].SetActive(true);
			break;
		case 3:
			m_LineObj[ LINE3to8Idx ].SetActive(true);
			break;
		case 4:
			m_LineObj[ LINE4to8Idx ].SetActive(true);
			break;
		case 7:
			m_LineObj[ LINE7to8Idx ].SetActive(true);
			break;
		case 9:
			m_LineObj[ LINE8to9Idx ].SetActive(true);
			break;
		}
		
	}
	
	/// <summary>
	/// Button 9 joins 3, 4, 5, 8 and 10.
	/// </summary>
	private void SetLine9(){
		
		//1to2ボタンですでにLineをセットしている場合
		if(m_OnLine[ 8 ]){
			return;
		}
		
		//セットしていない場合はオンにする
		m_OnLine[ 8 ] = true;
		
		//押下の前に入ったボタンでLineを設定する
		switch( m_OshitaJunban [ m_JunbanIdx - 1 ] ){
			
		case 3:
			m_LineObj[ LINE3to9Idx ].SetActive(true);
			break;
		case 4:
			m_LineObj[ LINE4to9Idx ].SetActive(true);
			break;
		case 5:
			m_LineObj[ LINE5to9Idx ].SetActive(true);
			break;
		case 8:
			m_LineObj[ LINE8to9Idx ].SetActive(true);
			break;
		case 10:
			m_LineObj[ LINE9to10Idx ].SetActive(true);
			break;
		}
		
	}
	
	/// <summary>
	/// Button 10 joins 4, 5 and 9.
	/// </summary>
	private void SetLine10(){
		//1to2ボタンですでにLineをセットしている場合
		if(m_OnLine[ 9 ]){
			return;
		}
		
		//セットしていない場合はオンにする
		m_OnLine[ 9 ] = true;
		
		//押下の前に入ったボタンでLineを設定する
		switch( m_OshitaJunban [ m_JunbanIdx - 1 ] ){
			
		case 4:
			m_LineObj[ LINE4to10Idx ].SetActive(true);
			break;
		case 5:
			m_LineObj[ LINE5to10Idx ].SetActive(true);
			break;
		case 9:
			m_LineObj[ LINE9to10Idx ].SetActive(true);
			break;
		}
		
	}
	
	/// <summary>
	/// The remaining handlers repeat the mapping: handler n passes index n - 1.
	/// </summary>
	public void OnPointerDown2(){

		PointerDownProc(1);
	}
	
	public void OnPointerDown3(){
		
		PointerDownProc(2);
		
	}
	
	public void OnPointerDown4(){
		
		PointerDownProc(3);
		
	}

	public void OnPointerDown5(){
		
		PointerDownProc(4);
		
	}

	public void OnPointerDown6(){
		
		PointerDownProc(5);
		
	}

	public void OnPointerDown7(){
		
		PointerDownProc(6);
		
	}

	public void OnPointerDown8(){
		
		PointerDownProc(7);
		
	}

	public void OnPointerDown9(){
		
		PointerDownProc(8);
		
	}

	public void OnPointerDown10(){
		
		PointerDownProc(9);
		
	}

	public void OnPointerEnter2(){

		PointerEnterProc(1);

	}

	public void OnPointerEnter3(){
		
		PointerEnterProc(2);
		
	}
	
	public void OnPointerEnter4(){
		
		PointerEnterProc(3);
		
	}
	
	public void OnPointerEnter5(){
		
		PointerEnterProc(4);
		
	}
	
	public void OnPointerEnter6(){
		
		PointerEnterProc(5);
		
	}
	
	public void OnPointerEnter7(){
		
		PointerEnterProc(6);
		
	}
	
	public void OnPointerEnter8(){
		
		PointerEnterProc(7);
		
	}
	
	public void OnPointerEnter9(){
		
		PointerEnterProc(8);
		
	}

	public void OnPointerEnter10(){
		
		PointerEnterProc(9);
		
	}
}
