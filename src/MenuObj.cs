/*
 * Each time it is enabled, moves the menu bar and its three buttons into another layout and hides
 * the background, but only when the 3:4 aspect check returns true. For other aspects the scene
 * layout is left as it is.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class MenuObj : MonoBehaviour
{
	//=========================================================
	// メンバ変数
	//=========================================================
	public GameObject	m_BGObj;
	public GameObject	m_MenuButtonObj;
	public GameObject	m_MusicButtonObj;
	public GameObject	m_HintButtonObj;

	//=========================================================
	// 初期化
	//=========================================================
	void OnEnable()
	{
		//=========================================================
		// アスペクト比　３：４
		//=========================================================
		GetAspect getAspect = new GetAspect();
		// This runs in OnEnable, not Start, so the layout is applied on every activation. The
		// positions are absolute, so repeating them gives the same result.
		if ( getAspect.CheckAspect34() == true )
		{
			gameObject.transform.localPosition = new Vector3(0, 520, 0);
			m_BGObj.SetActive(false);
			m_MenuButtonObj.transform.localPosition = new Vector3(-340, 0, 0);
			m_MusicButtonObj.transform.localPosition = new Vector3(-240, 0, 0);
			m_HintButtonObj.transform.localPosition = new Vector3(340, 0, 0);
		}
	}
}
