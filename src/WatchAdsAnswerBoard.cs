/*
 * Asks the player to confirm revealing the answer by watching a rewarded video. Awake fits the
 * background to 3:4 screens and swaps text for Arabic images. The check button opens the answer
 * board directly in debug builds, or asks the AdController for an answer video otherwise. Either
 * button destroys the dialog once its press animation ends.
 */
using UnityEngine;
using DG.Tweening;

public class WatchAdsAnswerBoard : MonoBehaviour
{
    public GameObject m_CheckButtonObj;
    public GameObject m_CloseButtonObj;

    public GameObject m_TextObj;
    public GameObject m_ARTextImageObj;
    public GameObject m_NetTextObj;
    public GameObject m_ARNetTextImageObj;

    public GameObject m_BGObj;
    
    /// <summary>
    /// The first press of either button sets this flag and nothing clears it, so taps during the
    /// 0.2 s punch tween are ignored until the board is gone.
    /// </summary>
    private bool m_OnButton = false;

    private void Awake()
	{   
        if(ApplicationController.onAspect34){
            m_BGObj.transform.localPosition = new Vector3 (0.0f, 80.0f, 0.0f);
            m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2 (860.0f, 990.0f);
        }
        
        // Arabic shows image versions of both messages instead of the text objects; each branch
        // enables one pair and disables the other.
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

                // Debug.isDebugBuild is also true in the editor, so testing there skips the video
                // entirely.
                GameObject.FindWithTag("UIController").SendMessage("DispAnswerBoard");
            }

            // リリースモード
            else{
                // The dialog is destroyed right after this request, so the AdController, not this
                // board, has to handle the result.
                GameObject.FindWithTag("AdController").SendMessage("ShowMovieAdsForAnswer");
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
