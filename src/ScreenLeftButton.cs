/*
 * Sends m_ScreenNo to the PanelWall's OnScreenButton to change screen. HideButton and UnHideButton
 * look up the child Image on every call, so they work before Start but need a child named "Image".
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenLeftButton : MonoBehaviour
{
    public int m_ScreenNo;

    // Use this for initialization
    void Start()
    {
        
    }

    public void OnLeftButton()
    {
        GameObject panelWall = GameObject.FindWithTag("PanelWall");
        panelWall.SendMessage("OnScreenButton", m_ScreenNo);
    }

    void HideButton()
    {
        Image leftImage = transform.Find("Image").GetComponent<Image>();
        leftImage.enabled = false;
    }
    void UnHideButton()
    {
        Image leftImage = transform.Find("Image").GetComponent<Image>();
        leftImage.enabled = true;
    }
}
