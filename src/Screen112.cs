/*
 * Screen where the player places cheese on the dish and knocks on the door. Knocking three times
 * moves the player on to screen 113. The cheese image follows the CHEESE1 item state from
 * ApplicationController.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Screen112 : MonoBehaviour
{
	public GameObject m_CheeseObj;
	public GameObject m_BackButtonObj;
	public GameObject m_KnockImage1Obj;
	public GameObject m_KnockImage2Obj;
	public GameObject m_KnockImage3Obj;

	int m_KnockCount;

	void Start ()
	{
		// Screen 113 is where the player comes back from, so the closing sound plays on return.
		if(ApplicationController.beforeScreenNo == 113)
		{
			GameObject.FindWithTag("AudioMixerController").SendMessage("PlayCloseNezumiDoorSound");
		}
		m_BackButtonObj.SetActive(true);
		if(ApplicationController.itemInfo[Const.Item.CHEESE1] == Const.ItemInfo.PUT_ITEM)
		{
			m_CheeseObj.SetActive(true);
		}
		else
		{
			m_CheeseObj.SetActive(false);
		}
		m_KnockImage1Obj.SetActive(false);
		m_KnockImage2Obj.SetActive(false);
		m_KnockImage3Obj.SetActive(false);
	}
	
	/// <summary>
	/// Places the cheese only while CHEESE1 is the selected item; the GameController marks CHEESE1
	/// as put and gives back CHEESE2. Clicking again once it is placed does nothing; any other
	/// state shows a message board.
	/// </summary>
	public void OnSaraButton()
	{
		if(ApplicationController.itemInfo[Const.Item.CHEESE1] == Const.ItemInfo.SELECT_ITEM)
		{
			GameObject.FindWithTag("GameController").SendMessage("PutItem", Const.Item.CHEESE1);
			GameObject.FindWithTag("GameController").SendMessage("GetAgainItem", Const.Item.CHEESE2);
			m_CheeseObj.SetActive(true);
		}
		else if(ApplicationController.itemInfo[Const.Item.CHEESE1] == Const.ItemInfo.PUT_ITEM)
		{
		}
		else
		{
			GameObject.FindWithTag("UIController").SendMessage("DispSaraNoUraBoard");
		}
	}
	
	public void OnDoorButton()
	{
		// Knocking is disabled once SHIKAKE2 is ON.
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE2] == Const.EventInfo.ON)
		{
			return;
		}
		
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayKnockDoorSound");
		// The count starts at zero, so knocks 1, 2 and 3 each show their own image.
		m_KnockCount++;
		DispKnockImage();
		if(m_KnockCount >= 3)
		{
			// Hiding the back button stops the player from leaving while the delayed screen change
			// is pending.
			m_BackButtonObj.SetActive(false);
			StartCoroutine("MoveScreen");
		}
	}
	
	void DispKnockImage()
	{
		// Counts above 3 match no case and show nothing new.
		switch (m_KnockCount)
		{
		case 1:
			m_KnockImage1Obj.SetActive(true);
			break;
		case 2:
			m_KnockImage2Obj.SetActive(true);
			break;
		case 3:
			m_KnockImage3Obj.SetActive(true);
			break;
		}
	}
	
	/// <summary>
	/// Waits one second so the third knock image stays visible, then clears the images and switches
	/// to screen 113.
	/// </summary>
	IEnumerator MoveScreen()
	{
		yield return new WaitForSeconds(1);
		m_KnockImage1Obj.SetActive(false);
		m_KnockImage2Obj.SetActive(false);
		m_KnockImage3Obj.SetActive(false);
		GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 113);
	}
}
