/*
 * Forwards taps to the GameController as LeftButtonProc. HideButton and UnHideButton toggle the
 * child Image that Start caches, so they need Start to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class LeftButton : MonoBehaviour
{
    Image m_LeftImage;

    // Use this for initialization
    void Start()
    {
        m_LeftImage = transform.Find("Image").GetComponent<Image>();
    }

    public void OnLeftButton()
    {
        GameObject.FindWithTag("GameController").SendMessage("LeftButtonProc");
    }

    void HideButton()
    {
        m_LeftImage.enabled = false;
    }
    void UnHideButton()
    {
        m_LeftImage.enabled = true;
    }
}
