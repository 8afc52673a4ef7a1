/*
 * A four-digit dial lock panel. Start shows the digits kept in
 * ApplicationController.shikakeSuji4Pass and splits m_SeikaiAngo into four digits. Each of the
 * four buttons advances its own digit, wrapping from 9 to 0. OK checks all four digits against the
 * answer; on a match it marks the event ON, saves, optionally removes an item and opens a screen,
 * then destroys the panel. OnDestroy stores the digits back into shikakeSuji4Pass.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ShikakeSuji4Board : MonoBehaviour {

	[SerializeField] public Text[] m_ButtonText = new Text[ 4 ];
	[SerializeField] public int m_SeikaiAngo;
	[SerializeField] public int m_UnlockEventNo;
	[SerializeField] public bool m_OnSeikaiScreen;
	[SerializeField] public int m_SeikaiScreen;
	[SerializeField] public bool m_OnDeleteItem;
	[SerializeField] public int m_DeleteItemNo;
	[SerializeField] public GameObject m_LockImageObj;
	[SerializeField] public GameObject m_CloseImageObj;
	[SerializeField] public GameObject m_BGObj;
	/// <summary>
	/// Current digit per button, kept in step with m_ButtonText.
	/// </summary>
	private int[] m_ButtonNo = new int[ 4 ];
	private int[] m_SeikaiAngoNo = new int[ 4 ];
	private bool m_OnButton;

	// Use this for initialization
	void Awake() {
		if( ApplicationController.onAspect34 == true ) {
			m_BGObj.transform.localPosition = new Vector3( 0f, 105f, 0f );
			m_BGObj.GetComponent< RectTransform >().sizeDelta = new Vector2( 860, 850 );
		}
	}

	void Start() {
		GameObject.FindWithTag( "UIController" ).SendMessage( "UnDispMenuButton" );
		for( int i = 0; i < m_ButtonNo.Length; i++ ) {
			// shikakeSuji4Pass must have at least four entries.
			m_ButtonNo[ i ] = ApplicationController.shikakeSuji4Pass[ i ];
			m_ButtonText[i].text = m_ButtonNo[ i ].ToString();
		} 
		// D4 pads to four characters; for example, 305 gives 0305 and the digits 0, 3, 0, 5. With
		// five or more digits, only the first four are used.
		string tempNo = m_SeikaiAngo.ToString( "D4" );
		for( int i = 0; i < m_SeikaiAngoNo.Length; i++ ) {
			m_SeikaiAngoNo[ i ] = int.Parse( tempNo.Substring( i, 1 ) );
		}
	}

	void OnDestroy() {
		for( int i = 0; i < m_ButtonNo.Length; i++ ) {
			ApplicationController.shikakeSuji4Pass[ i ] = m_ButtonNo[ i ];
		}
	}

	public void OnButton1() {
		ButtonProc( 0 );
	}

	private void ButtonProc( int _buttonNo ) {
		// After unlocking, taps no longer change the digits.
		if( ApplicationController.eventInfo[ m_UnlockEventNo ] == Const.EventInfo.ON ) {
			return;
		}
		PlayShikakeButtonSound();
		m_ButtonNo[ _buttonNo ] = CountUpButtonNo( m_ButtonNo[ _buttonNo ] );
		m_ButtonText[ _buttonNo ].text = m_ButtonNo[ _buttonNo ].ToString();
	}

	private void PlayShikakeButtonSound() {
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayButtonTapSound" );
	}

	/// <summary>
	/// Wraps 9 to 0. For example, 0305 with OnButton3 tapped becomes 0315.
	/// </summary>
	private int CountUpButtonNo( int _buttonNo ) {
		_buttonNo += 1;
		if( _buttonNo > 9 ) {
			_buttonNo = 0;
		}
		return( _buttonNo );
	}

	private void CheckNo() {
		if(	m_ButtonNo[ 0 ] == m_SeikaiAngoNo[ 0 ] &&
			m_ButtonNo[ 1 ] == m_SeikaiAngoNo[ 1 ] &&
			m_ButtonNo[ 2 ] == m_SeikaiAngoNo[ 2 ] &&
			m_ButtonNo[ 3 ] == m_SeikaiAngoNo[ 3 ] ) {
			m_LockImageObj.SendMessage( "UnlockKey" );
			// The event is set before SaveEventInfo so the unlock is saved. The Destroy below
			// triggers OnDestroy, which keeps the digits.
			ApplicationController.eventInfo[ m_UnlockEventNo ] = Const.EventInfo.ON;
			GameObject.FindWithTag( "GameController" ).SendMessage( "SaveEventInfo" );
			if( m_OnDeleteItem == true ) {
				GameObject.FindWithTag( "GameController" ).SendMessage( "DeleteItem", m_DeleteItemNo );
			}
			if( m_OnSeikaiScreen == true ) {
				GameObject.FindWithTag( "PanelWall" ).SendMessage( "OnScreenButton", m_SeikaiScreen );
				GameObject.FindWithTag( "UIController" ).SendMessage( "DispMenuButton" );
			}
			Destroy( gameObject );
		} else {
			GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayLockKeySound" );
		}
	}

	public void OnButton2() {
		ButtonProc( 1 );
	}

	public void OnButton3() {
		ButtonProc( 2 );
	}

	public void OnButton4() {
		ButtonProc( 3 );
	}

	public void OnOKButton() {
		if( ApplicationController.eventInfo[ m_UnlockEventNo ] == Const.EventInfo.ON ) {
			return;
		}
		CheckNo();
	}

	public void OnCloseButton() {
		// Only the first tap during the 0.2-second punch tween closes the panel.
		if( m_OnButton == true ) {
			return;
		}
		m_OnButton = true;
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlaySystemButtonTapSound" );
		m_CloseImageObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f ).OnComplete( () => {
			GameObject.FindWithTag( "UIController" ).SendMessage( "DispMenuButton" );
			Destroy( gameObject );
		} );
	}

}
