/*
 * Toggles sound on and off. It flips ApplicationController.soundOn, mutes or unmutes through the
 * audio mixer controller, refreshes its own icon, saves the setting, and then tells the menu icon
 * to refresh.
 */
using UnityEngine;
using DG.Tweening;

public class MusicButton : MonoBehaviour
{
    public GameObject m_OnImageObj;
    public GameObject m_OffImageObj;

    // Use this for initialization
    void OnEnable()
    {
        SetButtonImage();
    }

    /// <summary>
    /// Exactly one of the two icons is active afterwards; any value other than SOUND_ON shows the
    /// off icon.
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

        m_OnButton = true;

        if (ApplicationController.soundOn == Const.Sound.SOUND_ON)
        {
            ApplicationController.soundOn = Const.Sound.SOUND_OFF;
            GameObject.FindWithTag("AudioMixerController").SendMessage("MuteSoundVolume");
        }
        else
        {
            ApplicationController.soundOn = Const.Sound.SOUND_ON;
            GameObject.FindWithTag("AudioMixerController").SendMessage("UnmuteSoundVolume");
        }

        SetButtonImage();

        // SoundOnを保存する
        PlayerPrefs.SetInt(Const.PlayerPrefsKey.SoundOn, ApplicationController.soundOn);
        // Flushing here means the new setting survives a restart.
        PlayerPrefs.Save();

        // Sent after the state change, so the menu icon reads the new value.
        GameObject.FindWithTag("MenuMusicButton").SendMessage("SetButtonImage");
        m_OnButton = false;
    }

    bool m_OnButton;
}
