/*
 * Plays a tap sound and a small punch-scale on the button itself, then shows the how-to-play
 * board. m_OnButton ignores taps until the animation ends.
 */
using UnityEngine;
using DG.Tweening;

public class HowToPlayButton : MonoBehaviour
{
    bool m_OnButton;

    public void OnHowToPlayButton()
    {
        if (m_OnButton)
        {
            return;
        }

        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayTapSound");
        transform.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.2f, 1, 0f).OnComplete(() =>
        {
            GameObject.FindWithTag("UIController").SendMessage("DispHowToPlayBoard");
            m_OnButton = false;
        });
    }
}
