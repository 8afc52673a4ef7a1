/*
 * Handles a screen with a memo on a stand. Tapping the memo takes it as an item and hides it. The
 * back button makes sure the memo is taken, removes CHEESE2, shows the menu button and sends the
 * panel to screen 700.
 */
using UnityEngine;

public class Screen913 : MonoBehaviour {

	public GameObject m_MemoObj;

	void Start () {

		// The memo object is shown on every load, even when the memo item is already held.
		m_MemoObj.SetActive(true);	

	}

	//==============================================================================
	//「台の上のメモ」ボタン
	//==============================================================================
	public void OnMemoButton(){

		//「台の上のメモ」をすでに持っているときは何もしない
		if(ApplicationController.itemInfo[ Const.Item.MEMO ] != Const.ItemInfo.NO_ITEM ){
			return;
		}

		//アイテムとして入手する
		GameObject.FindWithTag("GameController").SendMessage("GetItem", Const.Item.MEMO);

		//メモを消す
		m_MemoObj.SetActive(false);
	}
	
	//==============================================================================
	//戻るボタン
	//==============================================================================
	public void OnBackButton(){

		//「台の上のメモ」を持っていないとき
		if(ApplicationController.itemInfo[ Const.Item.MEMO ] == Const.ItemInfo.NO_ITEM ){
	
			//アイテムとして入手する
			GameObject.FindWithTag("GameController").SendMessage("GetItem", Const.Item.MEMO);
		}
		
		//持っているチーズ2
		GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.CHEESE2);

		// The menu button is restored before the panel switch, so it is visible on the screen
		// shown next.
		GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
		
		//画面を戻る（退場画面）
		GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 700);

	}
}
