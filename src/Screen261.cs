/*
 * Panel screen. The solved state, SHIKAKE16, shows both images. Otherwise image b follows whether
 * FUSE has been used, with state DELETE_ITEM.
 */
using UnityEngine;

public class Screen261 : MonoBehaviour
{
	public GameObject m_Image261aObj;
	public GameObject m_Image261bObj;
	public GameObject m_UnlockImageObj;

	void Start ()
	{
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE16] == Const.EventInfo.ON)
		{
			m_Image261aObj.SetActive(true);
			m_Image261bObj.SetActive(true);
		}
		else
		{
			m_Image261aObj.SetActive(false);
			if(ApplicationController.itemInfo[Const.Item.FUSE] == Const.ItemInfo.DELETE_ITEM)
			{
				m_Image261bObj.SetActive(true);
			}
			else
			{
				m_Image261bObj.SetActive(false);
			}
		}
	}

	public void OnPuzzleButton()
	{
		// Once solved, the panel no longer opens the puzzle on screen 262.
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE16] == Const.EventInfo.ON)
		{
			return;
		}

		GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 262);
	}

	/// <summary>
	/// No caller is in this class; only SendMessage-style calls by name could reach it.
	/// </summary>
	void DispUnlockImage()
	{
		m_UnlockImageObj.SetActive(true);
	}
}
