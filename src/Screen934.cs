/*
 * Gives the player the USB item on entering this screen. A tap on the book turns event SHIKAKE34
 * on, saves event state and shows the zoomed book view.
 */
using UnityEngine;
using UnityEngine.UI;

public class Screen934 : MonoBehaviour {

	/// <summary>
	/// Start runs on every load, and the ownership check keeps GetItem from being sent again once
	/// the USB is held.
	/// </summary>
	void Start () {

		//「おやじのパソコン」のUSBを持っていないとき
		if(ApplicationController.itemInfo[ Const.Item.USB ] == Const.ItemInfo.NO_ITEM ){
					
			//アイテムとして入手する
			GameObject.FindWithTag("GameController").SendMessage("GetItem", Const.Item.USB);
		}
	
	}
	
	//==============================================================================
	//「本」のボタン
	//==============================================================================
	public void OnBookButton(){

		//仕掛け34（おやじのパソコン）オフ/　スイッチオンのとき
		if(ApplicationController.eventInfo[ Const.Event.SHIKAKE34 ] == Const.EventInfo.OFF ){
		
			//仕掛け34（おやじのパソコン）オン
			ApplicationController.eventInfo[ Const.Event.SHIKAKE34 ] = Const.EventInfo.ON;

			//スイッチで解錠仕掛けEventInfoの保存
			GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
		}
	
		//壁の「本」を拡大表示する
		GameObject.FindWithTag("UIController").SendMessage("DispZoomBookBoard");
	}
}
