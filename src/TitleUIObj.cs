/*
 * Lays out the title screen each time it is enabled. It picks the plain or AR title object by
 * language. When CheckAspect34 returns true, it moves the title parts and buttons and hides the
 * banner button.
 */
using UnityEngine;

public class TitleUIObj : MonoBehaviour {

	[SerializeField] public GameObject m_TitleTextObj;
	[SerializeField] public GameObject m_EscapeGameText;
	[SerializeField] public GameObject m_TitleText;
	[SerializeField] public GameObject m_ARTitleTextObj;
	[SerializeField] public GameObject m_AREscapeGameText;
	[SerializeField] public GameObject m_ARTitleText;
	[SerializeField] public GameObject m_EscapeGameTextBGObj;
	[SerializeField] public GameObject m_TitleTextBGObj;
	[SerializeField] public GameObject m_TitleButtonObj;
	[SerializeField] public GameObject m_MyAdsBannerButtonObj;
	[SerializeField] public GameObject m_LanguageButtonObj;

	void OnEnable() {
		SetLocalize();
		GetAspect aspect = new GetAspect();
		if( aspect.CheckAspect34() == true ) {
			// Each background shares its y with its texts (500 for the escape-game line, 410 for
			// the title) so they stay aligned. Both the plain and AR texts are moved, whichever
			// one is active.
			m_EscapeGameTextBGObj.transform.localPosition = new Vector3( 0f, 500f, 0f );
			m_EscapeGameText.transform.localPosition = new Vector3( 0f, 500f, 0f );
			m_AREscapeGameText.transform.localPosition = new Vector3( 0f, 500f, 0f );
			m_TitleTextBGObj.transform.localPosition = new Vector3( 0f, 410f, 0f );
			m_TitleText.transform.localPosition = new Vector3( 0f, 410f, 0f );
			m_ARTitleText.transform.localPosition = new Vector3( 0f, 410f, 0f );
			m_TitleButtonObj.transform.localPosition = new Vector3( 0f, -170f, 0f );
			m_LanguageButtonObj.transform.localPosition = new Vector3( 350f, 510f, 0f );
			m_MyAdsBannerButtonObj.SetActive( false );
		}
	}

	private void SetLocalize() {
		// Only ARABIC switches to the AR title object.
		if( ApplicationController.language == Const.Language.ARABIC ) {
			m_TitleTextObj.SetActive( false );
			m_ARTitleTextObj.SetActive( true );
		} else {
			m_TitleTextObj.SetActive( true );
			m_ARTitleTextObj.SetActive( false );
		}
	}

}
