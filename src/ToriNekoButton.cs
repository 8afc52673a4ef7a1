/*
 * On tap, forwards m_ButtonNo to the parent object as OnToriNekoButton.
 */
using UnityEngine;

public class ToriNekoButton : MonoBehaviour
{
    public int m_ButtonNo;

    public void OnToriNekoButton()
    {
        GameObject toriNekoScr = transform.parent.gameObject;
        toriNekoScr.SendMessage("OnToriNekoButton", m_ButtonNo);
    }
}
