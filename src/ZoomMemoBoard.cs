/*
 * Shows a close-up memo that hides the room controls and plays the memo sound. When configured
 * with an event number, it switches that event on the first time the memo is opened. Closing
 * restores the controls after the press animation.
 */
using UnityEngine;
using DG.Tweening;

public class ZoomMemoBoard : MonoBehaviour
{
	public GameObject m_CloseImageObj;
    public GameObject m_BGObj;
    
    /// <summary>
    /// These are set in the inspector. m_EventNo indexes ApplicationController.eventInfo and is
    /// read only when m_OnEvent is true, because the &amp;&amp; in Start short-circuits.
    /// </summary>
    public bool m_OnEvent; 
    public int m_EventNo;

    private bool m_OnButton = false;
	
    void Awake()
	{   
        if(ApplicationController.onAspect34){
            m_BGObj.transform.localPosition = new Vector3 (0.0f, 105.0f, 0.0f);
            m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2 (860.0f, 850.0f);
        }
    }

	void Start()
	{
        GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");
        
        // メモを開く音
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayOpenMemoSound");


        // The OFF check makes the save happen once: after the event is ON, reopening the memo
        // changes nothing.
        if(m_OnEvent && ApplicationController.eventInfo[m_EventNo] == Const.EventInfo.OFF ){

            ApplicationController.eventInfo[m_EventNo] = Const.EventInfo.ON;
            GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
        }
	}
	

    // このBoardを閉じる
    public void OnCloseButton()
    {
        if(m_OnButton){
            return;
        }
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
        
        m_OnButton = true;

        // 押した感を出す
        m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0.0f).OnComplete(() => {
            
            // メニューボタンを表示
            GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");

            Destroy(this.gameObject);
        });
    }
}
