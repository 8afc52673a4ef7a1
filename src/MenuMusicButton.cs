/*
 * Shows the sound-on or sound-off icon that matches ApplicationController.soundOn. A tap opens the
 * sound board without changing the setting.
 */
using UnityEngine;
using DG.Tweening;

public class MenuMusicButton : MonoBehaviour
{
    public GameObject m_OnImageObj;
    public GameObject m_OffImageObj;

    // Use this for initialization
    void OnEnable()
    {
        SetButtonImage();
    }

    /// <summary>
    /// Runs on every enable, and also when MusicButton sends SetButtonImage to the object tagged
    /// MenuMusicButton after a toggle, which keeps both icons in step.
    /// </summary>
    void SetButtonImage()
    {
        if (ApplicationController.soundOn == Const.Sound.SOUND_ON)
        {
            m_OnImageObj.SetActive(true);
            m_OffImageObj.SetActive(false);
        }
        else
        {
            m_OnImageObj.SetActive(false);
            m_OffImageObj.SetActive(true);
        }
    }

    public void OnMusicButton()
    {
        if (m_OnButton)
        {
            return;
        }

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        m_OnButton = true;

        GameObject.FindWithTag("UIController").SendMessage("DispSoundBoard");
        m_OnButton = false;
    }

    bool m_OnButton;
}
