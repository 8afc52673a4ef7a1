/*
 * A popup board that records a one-time event. Awake resizes its background for 3:4, and Start
 * hides the menu button and sets SHIKAKE4 the first time it opens. The close button plays a sound,
 * punches its image for 0.2 s, restores the menu button and destroys the board.
 */
using UnityEngine;
using DG.Tweening;

public class SaraNoUraBoard : MonoBehaviour
{
	//=========================================================
	// メンバ変数
	//=========================================================
	public GameObject	m_CloseImageObj;
	public GameObject	m_BGObj;
	private bool		m_OnButton = false;

	//=========================================================
	// 初期化
	//=========================================================
	void Awake()
	{
		//=========================================================
		// アスペクト比　３：４
		//=========================================================
		if ( ApplicationController.onAspect34 == true )
		{
			// 3:4 layout: background at Y 105, sized 860×850.
			m_BGObj.transform.localPosition = new Vector3(0, 105, 0);
			m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2(860, 850);
		}
	}

	void Start()
	{
		GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");

		//--------------------------------------
		// イベントガチャ当たり
		//--------------------------------------
		if ( ApplicationController.eventInfo[Const.Event.SHIKAKE4] == Const.EventInfo.OFF )
		{
			ApplicationController.eventInfo[Const.Event.SHIKAKE4] = Const.EventInfo.ON;
			GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
		}
	}
	
	//=========================================================
	// Closeボタン
	//=========================================================
	public void OnCloseButton()
	{
		if ( m_OnButton == true )
		{
			return;
		}
		
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlaySystemButtonTapSound");
		// Set before the animation, so repeat taps while it plays are ignored.
		m_OnButton = true;
		m_CloseImageObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f, 1, 0 ).OnComplete ( () => 
		{
			// Restores the menu button hidden in Start before this board is destroyed.
			GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
			Destroy(this.gameObject);
		});
	}
}
