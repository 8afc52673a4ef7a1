/*
 * Uses a key on a lock. It succeeds only when the key item is currently selected and otherwise
 * plays the locked sound.
 */
using UnityEngine;

public class UseKeyButton : MonoBehaviour
{
    public int m_ItemKeyNo;
    public int m_UnlockEventNo;
    public int m_UnlockScreenNo;

    // Use this for initialization
    void Start()
    {
        
    }

    public void OnUseKeyButton()
    {
        // Owning the key is not enough; it must be the selected item.
        if (ApplicationController.itemInfo[m_ItemKeyNo] == Const.ItemInfo.SELECT_ITEM)
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayUnlockKeySound");

            // 鍵を開けるEventを発生させます
            ApplicationController.eventInfo[m_UnlockEventNo] = Const.EventInfo.ON;
            // The event is set ON without checking its old value and is saved before the key is
            // deleted and the screen changes.
            GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");

            // 鍵を消します
            GameObject.FindWithTag("GameController").SendMessage("DeleteItem", m_ItemKeyNo);

            // 扉が空いた画面に遷移
            GameObject panelWall = GameObject.FindWithTag("PanelWall");
            panelWall.SendMessage("OnScreenButton", m_UnlockScreenNo);
        }
        else
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayLockKeySound");
        }
    }
}
