/*
 * Lets the player take the KEY_ROYA key, and on leaving makes sure the key is held and the cheese
 * is gone.
 */
using UnityEngine;

public class Screen115 : MonoBehaviour
{
	public GameObject m_KeyObj;

	void Start ()
	{
		m_KeyObj.SetActive(true);
	}

	public void OnKeyButton()
	{
		// Any state other than NO_ITEM means the key was already taken, so a second click does
		// nothing.
		if(ApplicationController.itemInfo[Const.Item.KEY_ROYA] != Const.ItemInfo.NO_ITEM)
		{
			return;
		}

		GameObject.FindWithTag("GameController").SendMessage("GetItem", Const.Item.KEY_ROYA);
		m_KeyObj.SetActive(false);
	}
	
	public void OnBackButton()
	{
		// The key is given even if the player leaves without clicking it. CHEESE1 is deleted, the
		// menu comes back, and the player returns to screen 110.
		if(ApplicationController.itemInfo[Const.Item.KEY_ROYA] == Const.ItemInfo.NO_ITEM)
		{
			GameObject.FindWithTag("GameController").SendMessage("GetItem", Const.Item.KEY_ROYA);
		}
		GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.CHEESE1);
		GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
		GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 110);
	}
}
