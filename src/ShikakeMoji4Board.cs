/*
 * A four-letter combination lock panel. Start loads the letters saved in
 * ApplicationController.shikakeMoji4Pass into four labels and finds each letter's index in
 * m_CharTBL. An up or down tap moves that index with wraparound and presses the button image in;
 * Update then shows the new letter when the mouse button is released. OK compares the shown labels
 * with m_SeikaiAngo, and on a match it unlocks the event, saves and destroys the panel. OnDestroy
 * writes the four letters back to the shared pass string.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShikakeMoji4Board : MonoBehaviour {

	[SerializeField] public Image[] m_ButtonImage = new Image[ 4 ];
	private Text[] m_ButtonText = new Text[ 4 ];
	[SerializeField] public GameObject[] m_ButtonTextObj = new GameObject[ 4 ];
	[SerializeField] public GameObject m_LockImageObj;
	[SerializeField] public string m_SeikaiAngo;
	[SerializeField] public int m_UnlockEventNo;
	[SerializeField] public bool m_OnSeikaiScreen;
	[SerializeField] public int m_SeikaiScreen;
	[SerializeField] public bool m_OnDeleteItem;
	[SerializeField] public int m_DeleteItemNo;
	[SerializeField] public Sprite m_ButtonOffSprite;
	[SerializeField] public Sprite m_ButtonOnSprite;
	[SerializeField] public GameObject m_CloseImageObj;
	[SerializeField] public GameObject m_BGObj;
	/// <summary>
	/// One-character pieces of m_SeikaiAngo, filled in Start. m_SeikaiAngo needs at least four
	/// characters, or Substring throws.
	/// </summary>
	private string[] m_SeikaiAngoChar = new string[ 4 ];
	private bool m_OnUpDownButton;
	private bool m_OnCloseButton;
	/// <summary>
	/// Index into m_CharTBL for each column, from 0 to 25. It changes on tap, and the label text
	/// catches up on release in Update.
	/// </summary>
	private int[] m_CharNo = new int[ 4 ];
	private string[] m_CharTBL = new string[] {
		"A", "B", "C", "D", "E", "F", "G", "H", "I", "J",
		"K", "L", "M", "N", "O", "P", "Q", "R", "S", "T",
		"U", "V", "W", "X", "Y", "Z" };
	/// <summary>
	/// Column of the last up or down tap. Update refreshes only this label.
	/// </summary>
	private int m_TapButtonNo;

	// Use this for initialization
	void Awake() {
		if( ApplicationController.onAspect34 == true ) {
			m_BGObj.transform.localPosition = new Vector3( 0f, 105f, 0f );
			m_BGObj.GetComponent< RectTransform >().sizeDelta = new Vector2( 860, 850 );
		}
	}

	void Start() {
		for( int i = 0; i < m_ButtonTextObj.Length; i++ ) {
			m_ButtonText[ i ] = m_ButtonTextObj[ i ].GetComponent< Text >();
		}
		// Hides the menu button while the panel is open. DispMenuButton restores it on close, or
		// on a correct answer when m_OnSeikaiScreen is set.
		GameObject.FindWithTag( "UIController" ).SendMessage( "UnDispMenuButton" );
		for( int i = 0; i < m_ButtonText.Length; i++ ) {
			// shikakeMoji4Pass must hold at least four characters, one per label.
			m_ButtonText[ i ].text = ApplicationController.shikakeMoji4Pass.Substring( i, 1 );
		}
		for( int i = 0; i < m_SeikaiAngoChar.Length; i++ ) {
			m_SeikaiAngoChar[ i ] = m_SeikaiAngo.Substring( i, 1 );
		}
		// A letter not found in m_CharTBL leaves its index at 0, so an up tap then shows B.
		for( int i = 0; i < m_ButtonText.Length; i++ ) {
			for( int j = 0; j < m_CharTBL.Length; j++ ) {
				if( m_CharTBL[ j ] == m_ButtonText[ i ].text ) {
					m_CharNo[ i ] = j;
					break;
				}
			}
		}
		InitProc();
	}

	/// <summary>
	/// Puts every button back to the off sprite and the labels at x -210, -70, 70 and 210. This
	/// undoes the 2-unit press offset from SetImageButtonOn.
	/// </summary>
	private void InitProc() {
		for( int i = 0; i < m_ButtonImage.Length; i++ ) {
			m_ButtonImage[ i ].sprite = m_ButtonOffSprite;
		}
		m_ButtonTextObj[ 0 ].transform.localPosition = new Vector3( -210f, 0f, 0f );
		m_ButtonTextObj[ 1 ].transform.localPosition = new Vector3( -70f, 0f, 0f );
		m_ButtonTextObj[ 2 ].transform.localPosition = new Vector3( 70f, 0f, 0f );
		m_ButtonTextObj[ 3 ].transform.localPosition = new Vector3( 210f, 0f, 0f );
	}

	void OnDestroy() {
		// Rebuilds the pass string from the labels; for example, A, B, C, D gives ABCD. This also
		// runs after a correct answer, because CheckText destroys the panel.
		ApplicationController.shikakeMoji4Pass = m_ButtonText[ 0 ].text;
		for( int i = 1; i < m_ButtonText.Length; i++ ) {
			ApplicationController.shikakeMoji4Pass += m_ButtonText[ i ].text;
		}
	}

	// Update is called once per frame
	void Update() {
		// Input is handled only while the lock event is still OFF.
		if( ApplicationController.eventInfo[ m_UnlockEventNo ] == Const.EventInfo.OFF ) {
			// The letter changes on release rather than on tap. For example, column 2 at Z (25)
			// tapped up wraps to 0, and on release its label becomes A and the buttons are reset.
			if( Input.GetMouseButtonUp( 0 ) == true && m_OnUpDownButton == true ) {
				m_OnUpDownButton = false;
				m_ButtonText[ m_TapButtonNo ].text = m_CharTBL[ m_CharNo[ m_TapButtonNo ] ];
				InitProc();
			}
		}
	}

	public void OnUpButton1() {
		DropUpText( 0 );
	}

	/// <summary>
	/// Shared handler for the four up buttons. It steps the column's index up by one, from 25 (Z)
	/// back to 0 (A), and leaves the label for Update to change.
	/// </summary>
	private void DropUpText( int _textNo ) {
		if( ApplicationController.eventInfo[ m_UnlockEventNo ] == Const.EventInfo.ON ) {
			return;
		}
		m_OnUpDownButton = true;
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayButtonTapSound" );
		m_TapButtonNo = _textNo;
		m_CharNo[ _textNo ]++;
		if( m_CharNo[ _textNo ] > 25 ) {
			m_CharNo[ _textNo ] = 0;
		}
		SetImageButtonOn( _textNo );
	}

	private void SetImageButtonOn( int _textNo ) {
		m_ButtonImage[ _textNo ].sprite = m_ButtonOnSprite;
		// Shifts the label 2 right and 2 down so it looks pressed; for example, column 0 moves
		// from (-210, 0) to (-208, -2).
		Vector3 tempPos = m_ButtonTextObj[ _textNo ].transform.localPosition;
		tempPos.x += 2f;
		tempPos.y -= 2f;
		m_ButtonTextObj[ _textNo ].transform.localPosition = tempPos;
	}

	public void OnUpButton2() {
		DropUpText( 1 );
	}

	public void OnUpButton3() {
		DropUpText( 2 );
	}

	public void OnUpButton4() {
		DropUpText( 3 );
	}

	public void OnDownButton1() {
		DropDownText( 0 );
	}

	/// <summary>
	/// Mirror of DropUpText: steps the index down, from 0 (A) back to 25 (Z).
	/// </summary>
	private void DropDownText( int _textNo ) {
		if( ApplicationController.eventInfo[ m_UnlockEventNo ] == Const.EventInfo.ON ) {
			return;
		}
		m_OnUpDownButton = true;
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayButtonTapSound" );
		m_TapButtonNo = _textNo;
		m_CharNo[ _textNo ]--;
		if( m_CharNo[ _textNo ] < 0 ) {
			m_CharNo[ _textNo ] = 25;
		}
		SetImageButtonOn( _textNo );
	}

	public void OnDownButton2() {
		DropDownText( 1 );
	}

	public void OnDownButton3() {
		DropDownText( 2 );
	}

	public void OnDownButton4() {
		DropDownText( 3 );
	}

	public void OnOKButton() {
		// Once the event is ON, the answer is not checked again.
		if( ApplicationController.eventInfo[ m_UnlockEventNo ] == Const.EventInfo.ON ) {
			return;
		}
		CheckText();
	}

	private void CheckText() {
		// Compares the shown labels, not m_CharNo, with exact case-sensitive string equality. The
		// answer must therefore use the uppercase letters of m_CharTBL.
		if(	m_ButtonText[ 0 ].text == m_SeikaiAngoChar[ 0 ] && 
			m_ButtonText[ 1 ].text == m_SeikaiAngoChar[ 1 ] && 
			m_ButtonText[ 2 ].text == m_SeikaiAngoChar[ 2 ] && 
			m_ButtonText[ 3 ].text == m_SeikaiAngoChar[ 3 ] ) {
			m_LockImageObj.SendMessage( "UnlockKey" );
			ApplicationController.eventInfo[ m_UnlockEventNo ] = Const.EventInfo.ON;
			// SaveEventInfo is sent after the event is set to ON, so the saved state includes the
			// unlock.
			GameObject.FindWithTag( "GameController" ).SendMessage( "SaveEventInfo" );
			if( m_OnDeleteItem == true ) {
				GameObject.FindWithTag( "GameController" ).SendMessage( "DeleteItem", m_DeleteItemNo );
			}
			if( m_OnSeikaiScreen == true ) {
				GameObject.FindWithTag( "PanelWall" ).SendMessage( "OnScreenButton", m_SeikaiScreen );
				GameObject.FindWithTag( "UIController" ).SendMessage( "DispMenuButton" );
			}
			// Destroying the panel runs OnDestroy, which stores the current letters.
			Destroy( gameObject );
		} else {
			GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayLockKeySound" );
		}
	}

	public void OnCloseButton() {
		// Guard so that repeated taps during the 0.2-second punch tween start only one tween and
		// queue only one destroy.
		if( m_OnCloseButton == true ) {
			return;
		}
		m_OnCloseButton = true;
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlaySystemButtonTapSound" );
		m_CloseImageObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f ).OnComplete( () => {
			GameObject.FindWithTag( "UIController" ).SendMessage( "DispMenuButton" );
			Destroy( gameObject );
		} );
	}

}
