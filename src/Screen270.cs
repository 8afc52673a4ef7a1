/*
 * Plays a one-shot timed sequence from Update using a single timer and a chain of flags. Each flag
 * waits for its delay, shows its object, resets the timer and arms the next flag. The three images
 * appear at one-second gaps, followed by the bolt, ground and explosion effects at half-second
 * gaps, about 4.5 seconds in all. The last stage reveals the result image and the back button and
 * sets and saves the SHIKAKE17 event.
 */
using UnityEngine;
using DG.Tweening;

public class Screen270 : MonoBehaviour {
	public GameObject m_Image270aObj;
	public GameObject m_Image270bObj;
	public GameObject m_Image270cObj;
	public GameObject m_Image271Obj;
	public GameObject m_EFF_ElectricityBoltObj;
	public GameObject m_EFF_ElectricGroundObj;
	public GameObject m_EFF_ExplosionObj;
	public GameObject m_BackButtonObj;

	/// <summary>
	/// Seconds since the last stage fired; because each stage resets it to 0, the next stage cannot
	/// fire in the same frame.
	/// </summary>
	private float m_Timer;
	private bool m_OnAnime1;
	private bool m_OnAnime2;
	private bool m_OnAnime3;
	private bool m_OnAnime4;
	private bool m_OnAnime5;
	/// <summary>
	/// At most one of these flags is true at a time, since each stage clears its own flag before
	/// arming the next.
	/// </summary>
	private bool m_OnAnime6;
    
	void Start () {
		m_Image270aObj.SetActive (false);
		m_Image270bObj.SetActive (false);
		m_Image270cObj.SetActive (false);
		m_Image271Obj.SetActive (false);
		m_EFF_ElectricityBoltObj.SetActive (false);
		m_EFF_ElectricGroundObj.SetActive (false);
		m_EFF_ExplosionObj.SetActive (false);
		m_BackButtonObj.SetActive (false);

		m_OnAnime1 = true;
	}
	
	void Update () {
		// タイマー加算開始
		m_Timer += Time.deltaTime;

		// アニメ１：稲妻３回から
		if (m_OnAnime1 && m_Timer >= 1) {
			PlaySoundDengenLamp ();
			m_Image270aObj.SetActive (true);
			m_OnAnime1 = false;
			m_Timer = 0;
			m_OnAnime2 = true;
		}

		if (m_OnAnime2 && m_Timer >= 1) {
			PlaySoundDengenLamp ();
			m_Image270bObj.SetActive (true);
			m_OnAnime2 = false;
			m_Timer = 0;
			m_OnAnime3 = true;
		}

		if (m_OnAnime3 && m_Timer >= 1) {
			PlaySoundDengenLamp ();
			m_Image270cObj.SetActive (true);
			m_OnAnime3 = false;
			m_Timer = 0;
			m_OnAnime4 = true;
		}

		// アニメ２：ブチッとします
		if (m_OnAnime4 && m_Timer >= 0.5f) {
			m_EFF_ElectricityBoltObj.SetActive (true);
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayElectricitySound");
			m_OnAnime4 = false;
			m_Timer = 0;
			m_OnAnime5 = true;
		}

		if (m_OnAnime5 && m_Timer >= 0.5f) {
			m_EFF_ElectricGroundObj.SetActive (true);
			m_OnAnime5 = false;
			m_Timer = 0;
			m_OnAnime6 = true;
		}

		// アニメ３：小さいですが爆発
		if (m_OnAnime6 && m_Timer >= 0.5f) {
			m_EFF_ExplosionObj.SetActive (true);
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayShortBombSound");
			// No further flag is armed, so the sequence ends here while the timer keeps counting
			// unused.
			m_OnAnime6 = false;
			m_Image271Obj.SetActive (true);
			m_BackButtonObj.SetActive (true);

			// 画面９９しかけ２７回路を故障させる
			ApplicationController.eventInfo [Const.Event.SHIKAKE17] = Const.EventInfo.ON;
			GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
		}
	}

	private void PlaySoundDengenLamp() {
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayDengenLampSound");
	}

}
