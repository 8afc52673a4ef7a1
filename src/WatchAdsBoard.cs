/*
 * Asks the player to confirm getting a hint by watching a rewarded video. Awake adapts the
 * background to 3:4 screens and chooses plain text or Arabic images. The check button sends
 * DispHintBoard straight to the UIController in debug builds, or ShowMovieAds to the AdController
 * otherwise. Both buttons remove the dialog after the press animation.
 */
using UnityEngine;
using DG.Tweening;

public class WatchAdsBoard : MonoBehaviour
{
    public GameObject m_CheckButtonObj;
    public GameObject m_CloseButtonObj;

    public GameObject m_TextObj;
    public GameObject m_ARTextImageObj;
    public GameObject m_NetTextObj;
    public GameObject m_ARNetTextImageObj;

    public GameObject m_BGObj;
    
    /// <summary>
    /// This latches on the first press of either button; later taps return early until the board is
    /// destroyed at the end of the 0.2 s tween.
    /// </summary>
    private bool m_OnButton = false;

    private void Awake()
	{   
        // On 3:4 screens the background moves to y = 80 and is resized to 860 x 990.
        if(ApplicationController.onAspect34){
            m_BGObj.transform.localPosition = new Vector3 (0.0f, 80.0f, 0.0f);
            m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2 (860.0f, 990.0f);
        }
        
        if(ApplicationController.language == Const.Language.ARABIC){
            m_TextObj.SetActive(false);
            m_NetTextObj.SetActive(false);
            m_ARTextImageObj.SetActive(true);
            m_ARNetTextImageObj.SetActive(true);
        }else{
            m_TextObj.SetActive(true);
            m_NetTextObj.SetActive(true);
            m_ARTextImageObj.SetActive(false);
            m_ARNetTextImageObj.SetActive(false);
        }
    }


    public void OnCheckButton()
    {
        if(m_OnButton){
            return;
        }
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        m_OnButton = true;

        // 押した感を出す
        m_CheckButtonObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0.0f).OnComplete(() => {

            // プレイテスト期間
            if(Debug.isDebugBuild){

                // This branch is taken in the editor too, since Debug.isDebugBuild is true there.
                GameObject.FindWithTag("UIController").SendMessage("DispHintBoard");
            }

            // リリースモード
            else{
                GameObject.FindWithTag("AdController").SendMessage("ShowMovieAds");
            }

            Destroy(this.gameObject);
        });
    }

    public void OnCloseButton()
    {
        if(m_OnButton){
            return;
        }
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        m_OnButton = true;

        // 押した感を出す
        m_CloseButtonObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0.0f).OnComplete(() => {
            Destroy(this.gameObject);
        });
    }
}
