/*
 * Passes m_ScreenNo to OnScreenButton on the object tagged PanelWall. The hide and unhide methods
 * fetch the child "Image" fresh each time instead of caching it, so they work at any point in the
 * lifecycle.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScreenRightButton : MonoBehaviour
{
    public int m_ScreenNo;

    // Use this for initialization
    void Start()
    {

    }

    public void OnRightButton()
    {
        GameObject panelWall = GameObject.FindWithTag("PanelWall");
        panelWall.SendMessage("OnScreenButton", m_ScreenNo);
    }

    void HideButton()
    {
        Image rightImage = transform.Find("Image").GetComponent<Image>();
        rightImage.enabled = false;
    }
    void UnHideButton()
    {
        Image rightImage = transform.Find("Image").GetComponent<Image>();
        rightImage.enabled = true;
    }
}
