/*
 * Toggles two attached objects so that only one of the locked and unlocked images shows; unlocking
 * also asks the audio controller for a sound.
 */
using UnityEngine;

// しかけのロック画像（鍵の掛かった状態と外れた状態を切り替える）
public class LockImageObj : MonoBehaviour {

	public GameObject m_LockObj;		// 鍵の掛かった画像
	public GameObject m_UnlockObj;		// 鍵の外れた画像

	// ロック解除：鍵くるくる音を鳴らして解除画像を表示
	void UnlockKey() {
		GameObject.FindWithTag( "AudioMixerController" ).SendMessage( "PlayUnlockKeySound" );
		m_LockObj.SetActive( false );
		m_UnlockObj.SetActive( true );
	}

	// 再ロック：ロック画像に戻す
	void LockKey() {
		m_LockObj.SetActive( true );
		m_UnlockObj.SetActive( false );
	}

}
