/*
 * Plays a tap sound and a punch animation, then switches the UI to gameplay. m_OnButton ignores
 * taps until the animation finishes.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class LoadGameButton : MonoBehaviour
{
    bool m_OnButton;
    public void OnLoadGameButton()
    {
        if (m_OnButton)
        {
            return;
        }

        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayTapSound");
        transform.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.2f, 1, 0f).OnComplete(() =>
        {
            GameObject.FindWithTag("UIController").SendMessage("DispGamePlay");
            m_OnButton = false;
        });
    }

    IEnumerator CoGamePlay()
    {
        // Waits 2.5 seconds before making the same gameplay switch the button makes.
        yield return new WaitForSeconds(2.5f);

        GameObject.FindWithTag("UIController").SendMessage("DispGamePlay");
    }
}
