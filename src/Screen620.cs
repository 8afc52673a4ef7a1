/*
 * Lets the player insert the selected USB item once. Start shows the inserted image when SHIKAKE23
 * is ON. OnSetUSBButton acts only if that flag is OFF and USB is the selected item. It then plays
 * a sound, sets and saves the flag, removes the item and shows the image.
 */
using UnityEngine;

public class Screen620 : MonoBehaviour
{
    public GameObject m_Image620aObj;

    // Start is called before the first frame update
    void Start()
    {
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE23] == Const.EventInfo.OFF)
        {
            m_Image620aObj.SetActive(false);
        }
        else
        {
            m_Image620aObj.SetActive(true);
        }
    }

    public void OnSetUSBButton()
    {
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE23] == Const.EventInfo.ON) return;
        // The USB must be the selected item. Holding it in any other state is not enough.
        if (ApplicationController.itemInfo[Const.Item.USB] != Const.ItemInfo.SELECT_ITEM) return;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayPCSound");
        ApplicationController.eventInfo[Const.Event.SHIKAKE23] = Const.EventInfo.ON;
        // The flag is saved before the item is deleted, so the screen's state is stored first.
        GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
        GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.USB);
        m_Image620aObj.SetActive(true);
    }
}
