/*
 * Shows an item picture that depends on whether the item in m_ItemNo is held: the before texture
 * until it is taken, and the after texture from then on. Tapping the image while the item is not
 * held sends GetItem and switches to the after texture at once. Later taps do nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenGetItem : MonoBehaviour {

	//アイテムのNo
	public int m_ItemNo;

	//Image名
	public RawImage m_ScreenImage;
	
	//画像名
	public string m_BeforeImage;
	public string m_AfterImage;

	void Start () {

		//アイテムを持っていないとき
		if(ApplicationController.itemInfo [ m_ItemNo ] == Const.ItemInfo.NO_ITEM ){
		
			//アイテムの写真を拡大表示する
			m_ScreenImage.texture = Resources.Load (m_BeforeImage) as Texture2D;
	
		}else{

			//アイテムの写真を拡大表示する
			m_ScreenImage.texture = Resources.Load (m_AfterImage) as Texture2D;

		}
	}
	
	//==============================================================================
	//Imageをボタンで押したとき
	//==============================================================================
	public void OnGetItemButton(){

		//アイテムを持っていないとき
		if(ApplicationController.itemInfo [ m_ItemNo ] == Const.ItemInfo.NO_ITEM ){

			//アイテムとして入手する
			GameObject.FindWithTag("GameController").SendMessage("GetItem", m_ItemNo);

			//取得した旨を表示する	
			m_ScreenImage.texture = Resources.Load (m_AfterImage) as Texture2D;
		}
	}
}
