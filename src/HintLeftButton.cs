/*
 * Forwards a tap to the parent hint manager as OnLeftButton.
 */
using UnityEngine;

public class HintLeftButton : MonoBehaviour
{
    public void OnHintLeftButton()
    {
        GameObject hintManager = transform.parent.gameObject;
        hintManager.SendMessage("OnLeftButton");
    }
}
