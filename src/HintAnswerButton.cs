/*
 * Forwards a tap to the parent hint manager as OnAnserButton.
 */
using UnityEngine;

public class HintAnswerButton : MonoBehaviour
{
    public void OnHintAnswerButton()
    {
        GameObject hintManager = transform.parent.gameObject;
        hintManager.SendMessage("OnAnserButton");
    }
}
