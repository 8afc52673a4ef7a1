/*
 * Picks, once at scene start, which of two overlay objects to show, from the saved SHIKAKE20 event
 * flag and the USB item entry; nothing later in this class changes them.
 */
using UnityEngine;

public class BookCase : MonoBehaviour
{
	//=========================================================
	// メンバ変数
	//=========================================================
	public GameObject	m_ImageBookCaseOpenObj;
	public GameObject	m_ImageUSBNashiObj;
	
	//=========================================================
	// 初期化
	//=========================================================
	void Start ()
	{
		// While the event is OFF both overlays stay hidden. Once it is set, exactly one is shown:
		// the open image when the USB entry equals NO_ITEM, the other image for any other value.
		if ( ApplicationController.eventInfo[ Const.Event.SHIKAKE20 ] == Const.EventInfo.OFF )
		{
			m_ImageBookCaseOpenObj.SetActive(false);
			m_ImageUSBNashiObj.SetActive(false);
		}
		else
		{
			if ( ApplicationController.itemInfo[Const.Item.USB] == Const.ItemInfo.NO_ITEM )
			{
				m_ImageBookCaseOpenObj.SetActive(true);
				m_ImageUSBNashiObj.SetActive(false);
			}
			else
			{
				m_ImageBookCaseOpenObj.SetActive(false);
				m_ImageUSBNashiObj.SetActive(true);
			}
		}
	}
}
