/*
 * Plays a system tap sound and asks the UI controller to show the menu board.
 */
using UnityEngine;
using DG.Tweening;

public class MenuButton : MonoBehaviour
{
    public void OnMenuButton()
    {
        if (m_OnButton)
        {
            return;
        }

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
        
        m_OnButton = true;

        GameObject.FindWithTag("UIController").SendMessage("DispMenuBoard");
        m_OnButton = false;
    }

    bool m_OnButton;
}
