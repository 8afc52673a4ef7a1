/*
 * Forwards taps to the GameController as RightButtonProc. HideButton and UnHideButton toggle the
 * child Image that Start caches, so they need Start to have run first.
 */
using UnityEngine;
using UnityEngine.UI;

public class RightButton : MonoBehaviour
{
    Image m_RightImage;

    // Use this for initialization
    void Start()
    {
        m_RightImage = transform.Find("Image").GetComponent<Image>();
    }

    public void OnRightButton()
    {
        GameObject.FindWithTag("GameController").SendMessage("RightButtonProc");
    }

    void HideButton()
    {
        m_RightImage.enabled = false;
    }
    void UnHideButton()
    {
        m_RightImage.enabled = true;
    }
}
