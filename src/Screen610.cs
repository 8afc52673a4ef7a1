/*
 * Sets up a monitor screen whose display follows two saved flags. Start shows exactly one of three
 * objects: the power-off object while SHIKAKE23 is OFF, the power-on object while SHIKAKE23 is ON
 * but SHIKAKE24 is OFF, and the pass display once both flags are ON. Each public button handler
 * only sends a board-display message, by name, to the UIController-tagged object. DispUnlockImage
 * is private and reveals the unlock image.
 */
using UnityEngine;

public class Screen610 : MonoBehaviour
{
    public GameObject m_DengenOffObj;
    public GameObject m_DengenOnObj;
    public GameObject m_DispPassObj;
    public GameObject m_UnlockImageObj;

    // Start is called before the first frame update
    void Start()
    {
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE23] == Const.EventInfo.OFF)
        {
            m_DengenOffObj.SetActive(true);
            m_DengenOnObj.SetActive(false);
            m_DispPassObj.SetActive(false);
        }
        else
        {
            if (ApplicationController.eventInfo[Const.Event.SHIKAKE24] == Const.EventInfo.OFF)
            {
                m_DengenOffObj.SetActive(false);
                m_DengenOnObj.SetActive(true);
                m_DispPassObj.SetActive(false);
            }
            else
            {
                m_DengenOffObj.SetActive(false);
                m_DengenOnObj.SetActive(false);
                m_DispPassObj.SetActive(true);
            }
        }
    }

    /// <summary>
    /// FindWithTag returns null when no active object carries the tag, so every handler here needs
    /// an active UIController-tagged object.
    /// </summary>
    public void OnMonitorHidariButton()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispZoomHidariMonitorBoard");
    }

    public void OnMonitorNakaButton()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispShikakePCBoard");
    }

    public void OnMonitorMigiButton()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispZoomMigiMonitorBoard");
    }

    public void OnHintMonitorHidariButton()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispZoomHintHidariMonitorBoard");
    }

    public void OnHintMonitorNakaButton()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispZoomHintNakaMonitorBoard");
    }

    public void OnHintMonitorMigiButton()
    {
        GameObject.FindWithTag("UIController").SendMessage("DispZoomHintMigiMonitorBoard");
    }

    /// <summary>
    /// Only turns the image on. Start never hides it again, so it stays visible until this screen
    /// is rebuilt.
    /// </summary>
    private void DispUnlockImage()
    {
        m_UnlockImageObj.SetActive(true);
    }
}
