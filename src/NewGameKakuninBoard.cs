/*
 * Confirmation board for starting a new game. Awake adapts the layout to 3:4 and picks text
 * objects or Arabic image versions. Both buttons share one guard flag. OK deletes the data,
 * records and saves a save-game flag, asks the UI controller for the game-play screen and destroys
 * the board. Close only destroys the board.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class NewGameKakuninBoard : MonoBehaviour
{
	//=========================================================
	// メンバ変数
	//=========================================================
	public GameObject	m_CheckButtonObj;
	public GameObject	m_CloseButtonObj;
	public GameObject	m_Text1Obj;
	public GameObject	m_Text2Obj;
	public GameObject	m_ARTextImage1Obj;
	public GameObject	m_ARTextImage2Obj;
	public GameObject	m_BGObj;
	private	bool		m_OnButton = false;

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
			// On 3:4 screens the background moves to Y 50 and is sized 860×1060.
			m_BGObj.transform.localPosition = new Vector3(0, 50, 0);
			m_BGObj.GetComponent<RectTransform>().sizeDelta = new Vector2(860, 1060);
		}
		
		//=========================================================
		// 言語の切り替え
		//=========================================================
		if ( ApplicationController.language == Const.Language.ARABIC )
		{
			// Exactly one of each pair is active: the image versions for Arabic, the text objects
			// for every other language.
			m_Text1Obj.SetActive(false);
			m_Text2Obj.SetActive(false);
			
			m_ARTextImage1Obj.SetActive(true);
			m_ARTextImage2Obj.SetActive(true);
		}
		else
		{
			m_Text1Obj.SetActive(true);
			m_Text2Obj.SetActive(true);

			m_ARTextImage1Obj.SetActive(false);
			m_ARTextImage2Obj.SetActive(false);
		}
	}
	
	//=========================================================
	// OKボタン
	//=========================================================
	public void OnCheckButton()
	{
		// The guard is shared with OnCloseButton, so a tap on either button locks out both.
		if ( m_OnButton == true )
		{
			return;
		}
		
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayTapSound");
		m_OnButton = true;
		m_CheckButtonObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f, 1, 0 ).OnComplete ( () => 
		{
			// SendMessage runs synchronously, so DeleteDataProc completes before the flag is set
			// to DATA_ARI. PlayerPrefs.Save then writes it to storage at once.
			GameObject.FindWithTag("ApplicationController").SendMessage("DeleteDataProc");
			ApplicationController.saveGameOn = Const.SaveGame.DATA_ARI;
			PlayerPrefs.SetInt ( Const.PlayerPrefsKey.SaveGameOn, ApplicationController.saveGameOn );
			PlayerPrefs.Save();
			
			// The game-play screen is requested only after the save, then the board removes
			// itself.
			GameObject.FindWithTag("UIController").SendMessage("DispGamePlay");
			Destroy(this.gameObject);
		});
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
		m_OnButton = true;
		m_CloseButtonObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f, 1, 0 ).OnComplete( () => 
		{
			// Closing changes no data and sends no menu-button message.
			Destroy(this.gameObject);
		});
	}
}
