/*
 * Drives the clear screen's title and review buttons and a delayed review prompt, which all share
 * the m_OnButton latch. Each enable clears the latch and starts a four-second timer that asks
 * ReviewManager for a review only if neither button was pressed by then. The title button plays a
 * punch animation. In debug builds it then shows the title at once; otherwise it shows an
 * interstitial ad and shows the title half a second later.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

public class ClearButtonObj : MonoBehaviour
{
    public GameObject m_TitleImageObj;
    public GameObject m_ReviewImageObj;

    /// <summary>
    /// Either button sets it, which blocks repeat taps and the pending review request; only the
    /// review button clears it again.
    /// </summary>
    bool m_OnButton;

    // Use this for initialization
    void OnEnable()
    {
        m_OnButton = false;
        StartCoroutine("CoDispReview");
    }

    IEnumerator CoDispReview()
    {
        yield return new WaitForSeconds(4.0f);
        if (!m_OnButton)
        {
            SingletonMonoBehaviour<ReviewManager>.Instance.RequestReview();
        }
    }
    
    public void OnGoTitleButton()
    {
        if (m_OnButton)
        {
            return;
        }

        m_OnButton = true;

        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
        m_TitleImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            if (Debug.isDebugBuild)
            {
                GameObject.FindWithTag("UIController").SendMessage("DispTitle");
            }
            else
            {
                GameObject.FindWithTag("AdController").SendMessage("ShowMovieInterstitialAds");
                StartCoroutine("CoDispTitle");
            }
        });
    }

    IEnumerator CoDispTitle()
    {
        yield return new WaitForSeconds(0.5f);

        GameObject.FindWithTag("UIController").SendMessage("DispTitle");
    }
    
    public void OnReviewButton()
    {
        if (m_OnButton)
        {
            return;
        }

        m_OnButton = true;
        
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
        m_ReviewImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0f).OnComplete(() =>
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.milavo.escapegame.laboratory");
            // Cleared once the store page opens, so the buttons respond again when the player
            // comes back.
            m_OnButton = false;
        });
    }
}
