/*
 * Sets up the title screen buttons. Each time the object is enabled, it shows text labels or AR
 * label images depending on the language. It then shows only the start button when no save exists,
 * or the load and move buttons otherwise. The move button swaps between start and load.
 */
using UnityEngine;

public class TitleButtonObj : MonoBehaviour {

	[SerializeField] public GameObject m_StartButtonObj;
	[SerializeField] public GameObject m_LoadButtonObj;
	[SerializeField] public GameObject m_MoveButtonObj;
	[SerializeField] public GameObject m_StartButtonTextObj;
	[SerializeField] public GameObject m_StartButtonARTextImageObj;
	[SerializeField] public GameObject m_LoadButtonTextObj;
	[SerializeField] public GameObject m_LoadButtonARTextImageObj;
	[SerializeField] public GameObject m_HowToPlayButtonTextObj;
	[SerializeField] public GameObject m_HowToPlayButtonARTextImageObj;

	void OnEnable() {
		SetLocalize();
		// With no save data the move button is hidden, so the start/load swap is reachable only
		// when a save exists.
		if( ApplicationController.saveGameOn == Const.SaveGame.DATA_NASHI ) {
			m_StartButtonObj.SetActive( true );
			m_LoadButtonObj.SetActive( false );
			m_MoveButtonObj.SetActive( false );
		} else {
			m_StartButtonObj.SetActive( false );
			m_LoadButtonObj.SetActive( true );
			m_MoveButtonObj.SetActive( true );
		}
	}

	private void SetLocalize() {
		// Only the Arabic case uses the AR image objects; every other language uses the text
		// objects.
		if( ApplicationController.language == Const.Language.ARABIC ) {
			m_StartButtonTextObj.SetActive( false );
			m_LoadButtonTextObj.SetActive( false );
			m_HowToPlayButtonTextObj.SetActive( false );
			m_StartButtonARTextImageObj.SetActive( true );
			m_LoadButtonARTextImageObj.SetActive( true );
			m_HowToPlayButtonARTextImageObj.SetActive( true );
		} else {
			m_StartButtonTextObj.SetActive( true );
			m_LoadButtonTextObj.SetActive( true );
			m_HowToPlayButtonTextObj.SetActive( true );
			m_StartButtonARTextImageObj.SetActive( false );
			m_LoadButtonARTextImageObj.SetActive( false );
			m_HowToPlayButtonARTextImageObj.SetActive( false );
		}
	}

	public void OnMoveButton() {
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlaySystemButtonTapSound" );
		// Toggles on the start button's own active flag, so exactly one of start and load is shown
		// after each tap.
		if( m_StartButtonObj.activeSelf == true ) {
			m_StartButtonObj.SetActive( false );
			m_LoadButtonObj.SetActive( true );
		} else {
			m_StartButtonObj.SetActive( true );
			m_LoadButtonObj.SetActive( false );
		}
	}

}
