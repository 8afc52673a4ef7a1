/*
 * Shows a close-up book that hides the room controls and plays a page-turn sound on Start. After
 * the close button's press animation, it restores the controls and removes itself.
 */
using UnityEngine;
using DG.Tweening;

public class ZoomBookBoard : MonoBehaviour
{
	public GameObject m_CloseImageObj;
    public GameObject m_BGObj;

    private bool m_OnButton = false;
	
	void Awake()
	{   
        // On 3:4 screens the background moves to y = 105 and is sized 860 x 850, matching the
        // other zoom boards.
        if(ApplicationController.onAspect34){
            m_BGObj.transform.localPosition = new Vector3 (0.0f, 105.0f, 0.0f);
            m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2 (860.0f, 850.0f);
        }
    }

    void Start()
	{

        GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");
        
        
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayBookTurnPageSound");
    }


    public void OnCloseButton()
    {
        if(m_OnButton){
            return;
        }
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");

        m_OnButton = true;

        // 押した感を出す
        m_CloseImageObj.transform.DOPunchScale(new Vector3(0.5f, 0.5f, 0.5f), 0.2f, 1, 0.0f).OnComplete(() => {
        
            GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
        
            Destroy(this.gameObject);
        });
    }
}
