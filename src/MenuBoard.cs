/*
 * Menu panel that moves and resizes its background in Awake on a 3:4 screen, and removes itself
 * when closed or when sent DestroyBoard.
 */
using UnityEngine;
using DG.Tweening;

// メニューボード
public class MenuBoard : MonoBehaviour {

	[SerializeField] public GameObject m_CloseImageObj;
	[SerializeField] public GameObject m_BGObj;
	private bool m_OnButton;

	void Awake() {
		// アスペクト比 3:4
		if( ApplicationController.onAspect34 == true ) {
			m_BGObj.transform.localPosition = new Vector3( 0f, 80f, 0f );
			m_BGObj.GetComponent< RectTransform >().sizeDelta = new Vector2( 860, 990 );
		}
	}

	public void OnCloseButton() {
		if( m_OnButton == true ) {
			return;
		}
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlaySystemButtonTapSound" );
		// Set before the punch starts, so further taps are ignored during the 0.2 s until the
		// board is destroyed.
		m_OnButton = true;
		m_CloseImageObj.transform.DOPunchScale( new Vector3( 0.5f, 0.5f, 0.5f ), 0.2f ).OnComplete( () => {
			Destroy( gameObject );
		} );
	}

	// ボード内のボタン（DebugLoadButton）から呼ばれる
	void DestroyBoard() {
		Destroy( gameObject );
	}

}
