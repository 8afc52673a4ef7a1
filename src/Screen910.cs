/*
 * Handles a screen where cheese can be placed and knocking three times leads to screen 911. Start
 * plays a door-close sound when arriving from 911, shows the cheese if CHEESE2 is already placed,
 * and hides the knock images. OnSaraButton places the cheese only while it is selected. Each knock
 * is ignored once SHIKAKE18 is ON and otherwise shows the next image. The third knock hides the
 * back button and starts MoveScreen, which waits one second before switching screens.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen910 : MonoBehaviour
{
    public GameObject m_CheeseObj;
    public GameObject m_BackButtonObj;
    public GameObject m_KnockImage1Obj;
    public GameObject m_KnockImage2Obj;
    public GameObject m_KnockImage3Obj;
    /// <summary>
    /// Starts at 0 for each instance and is not saved. DispKnockImage handles only the values 1 to
    /// 3.
    /// </summary>
    private int m_KnockCount;

    // Start is called before the first frame update
    void Start()
    {
        if (ApplicationController.beforeScreenNo == 911)
        {
            GameObject.FindWithTag("AudioMixerController").SendMessage("PlayCloseNezumiDoorSound");
        }

        m_BackButtonObj.SetActive(true);

        if (ApplicationController.itemInfo[Const.Item.CHEESE2] == Const.ItemInfo.PUT_ITEM)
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

    public void OnSaraButton()
    {
        // Only a selected CHEESE2 can be placed. The change in the item's state is left to the
        // GameController's PutItem.
        if (ApplicationController.itemInfo[Const.Item.CHEESE2] != Const.ItemInfo.SELECT_ITEM) return;

        GameObject.FindWithTag("GameController").SendMessage("PutItem", Const.Item.CHEESE2);
        m_CheeseObj.SetActive(true);
    }

    public void OnDoorButton()
    {
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE18] == Const.EventInfo.ON) return;
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayKnockDoorSound");
        m_KnockCount++;
        DispKnockImage();
        // Hiding the back button keeps the player on this screen during MoveScreen's one-second
        // wait.
        if (m_KnockCount >= 3)
        {
            m_BackButtonObj.SetActive(false);
            StartCoroutine("MoveScreen");
        }
    }

    private void DispKnockImage()
    {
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

    private IEnumerator MoveScreen()
    {
        // The wait lets the third knock image be seen before all three are cleared.
        yield return new WaitForSeconds(1.0f);
        m_KnockImage1Obj.SetActive(false);
        m_KnockImage2Obj.SetActive(false);
        m_KnockImage3Obj.SetActive(false);

        GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 911);
    }
}
