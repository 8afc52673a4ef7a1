/*
 * Shows an item in the scene until it is taken, then passes it to the GameController as GetItem.
 * Whether the child image is active serves as the not-yet-taken flag. A pickup can also require
 * another item to be selected, switch an event on and remove that other item.
 */
using UnityEngine;

public class GetItemButton : MonoBehaviour
{
    // Itemの情報
    public int m_ItemNo;

    // EventNo
    public bool m_OnEvent;
    public int m_EventNo;

	// ItemNoを使うかどうか
	public bool m_OnUseItem;
	public int m_UseItemNo;

    // ItemのImageObj
    GameObject m_ItemImageObj;

    void Start()
    {
        // Needs a child named "ItemImage". The image stays visible only while the item has never
        // been taken.
        m_ItemImageObj = transform.Find("ItemImage").gameObject;

        if (ApplicationController.itemInfo[m_ItemNo] == Const.ItemInfo.NO_ITEM)
        {
            m_ItemImageObj.SetActive(true);
        }
        else
        {
            m_ItemImageObj.SetActive(false);
        }
    }

    public void OnGetItemButton()
    {
        // A hidden image means the item was already taken, so later taps do nothing.
        if (!m_ItemImageObj.activeSelf)
        {
            return;
        }

        if (m_OnUseItem)
        {
            if (ApplicationController.itemInfo[m_UseItemNo] != Const.ItemInfo.SELECT_ITEM)
            {
                return;
            }
        }
        
        if (ApplicationController.itemInfo[m_ItemNo] == Const.ItemInfo.NO_ITEM)
        {
            // インベントリーに入れるアイテム
            m_ItemImageObj.SetActive(false);
            GameObject.FindWithTag("GameController").SendMessage("GetItem", m_ItemNo);

            if (m_OnEvent)
            {
                // Only an OFF event is switched on, so an event that is already ON is left as it
                // is and not saved again.
                if (ApplicationController.eventInfo[m_EventNo] == Const.EventInfo.OFF)
                {
                    ApplicationController.eventInfo[m_EventNo] = Const.EventInfo.ON;
                    GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
                }
            }
			if(m_OnUseItem)
			{
				GameObject.FindWithTag("GameController").SendMessage("DeleteItem", m_UseItemNo);
			}
        }
    }
}
