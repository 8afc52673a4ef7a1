/*
 * Activates m_UnlockImageObj when DispUnlockImage runs; nothing in the class calls it directly.
 */
using UnityEngine;
using DG.Tweening;

public class Screen411 : MonoBehaviour {

	public GameObject m_UnlockImageObj;

	/// <summary>
	/// アニメーションイベントのため、ダミーメソッドと機能を合わせている
	/// </summary>
	private void DispUnlockImage() {
		m_UnlockImageObj.SetActive (true);
	}
}
