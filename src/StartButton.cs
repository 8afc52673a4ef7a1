/*
 * Starts play from the title screen after a tap sound and a punch animation. A first-time start
 * records saveGameOn as DATA_ARI in PlayerPrefs and goes straight to gameplay; an existing save
 * shows the DispNewGameKakuninBoard board instead.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class StartButton : MonoBehaviour
{
    bool m_OnButton;
    public void OnStartButton()
    {
        if (m_OnButton)
        {
            return;
        }
        
        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayTapSound");
        transform.DOPunchScale(new Vector3(0.2f, 0.2f, 0.2f), 0.2f, 1, 0f).OnComplete(() =>
        {
            // Cleared first, so the button works again whichever branch follows.
            m_OnButton = false;

            if (ApplicationController.saveGameOn == Const.SaveGame.DATA_NASHI)
            {
                ApplicationController.saveGameOn = Const.SaveGame.DATA_ARI;

                // SaveGameOn保存
                PlayerPrefs.SetInt(Const.PlayerPrefsKey.SaveGameOn, ApplicationController.saveGameOn);
                // Flushed before the screen change, so the flag is already stored when gameplay
                // begins.
                PlayerPrefs.Save();

                GameObject.FindWithTag("UIController").SendMessage("DispGamePlay");
            }
            else
            {
                GameObject.FindWithTag("UIController").SendMessage("DispNewGameKakuninBoard");
            }
        });
    }

    IEnumerator CoGamePlay()
    {
        // Each of these coroutines waits 2.5 seconds before making one of the two screen changes.
        yield return new WaitForSeconds(2.5f);

        GameObject.FindWithTag("UIController").SendMessage("DispGamePlay");
    }

    IEnumerator CoNewGameKakuninBoard()
    {
        yield return new WaitForSeconds(2.5f);

        GameObject.FindWithTag("UIController").SendMessage("DispNewGameKakuninBoard");
    }
}
