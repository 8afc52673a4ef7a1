/*
 * Plays a tap sound and asks the UI controller to show the language board.
 */
using UnityEngine;

public class LanguageButton : MonoBehaviour
{
    public void OnLanguageButton()
    {
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayTapSound");

        GameObject.FindWithTag("UIController").SendMessage("DispLanguageBoard");
    }
}
