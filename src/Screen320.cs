/*
 * Runs a valve that turns only once. A tap sets and saves the SHIKAKE10 event, then the valve
 * sprite flips back and forth while the audio plays. When the animation finishes, the gas effect
 * is hidden, the sound stops and each object tagged Meter receives StopHari. Start shows the gas
 * only while the flag is OFF.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen320 : MonoBehaviour {
	public GameObject m_Image320aObj;
	public GameObject m_EFFGasObj;
	public AudioSource m_AudioSource;

	private Image m_Image320a;
	private int m_AnimeNo = 0;

	public Sprite[] m_BarubuAnimeImage320a = new Sprite[2];

	/// <summary>
	/// The setter indexes m_BarubuAnimeImage320a, so values must be 0 or 1, and Start must already
	/// have fetched m_Image320a.
	/// </summary>
	public int TurnBarubu {
		get {
			return m_AnimeNo;
		}
		set {
			m_AnimeNo = value;
			m_Image320a.sprite = m_BarubuAnimeImage320a [m_AnimeNo];
		}
	}

	void Start () {
		m_Image320a = m_Image320aObj.GetComponent<Image> ();

		if (ApplicationController.eventInfo [Const.Event.SHIKAKE10] == Const.EventInfo.OFF) {
			m_EFFGasObj.SetActive (true);
		} else {
			m_EFFGasObj.SetActive (false);
		}
	}

	/// <summary>
	/// スパナ解除後のバルブ回し
	/// </summary>
	public void OnBarubuButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE10] == Const.EventInfo.ON) {
			return;
		}

		ApplicationController.eventInfo [Const.Event.SHIKAKE10] = Const.EventInfo.ON;
		GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");

		TurnBarubuProc ();
	}

	private void TurnBarubuProc() {
		m_AudioSource.Play ();
		m_AnimeNo = 0;

		Sequence seq = DOTween.Sequence ();
		// Tweens the int property from 0 to 1 over 0.25 seconds and restarts 8 times, so the
		// sprite flips for about 2 seconds before OnComplete resets it to frame 0.
		seq.Append (DOTween.To (() => TurnBarubu, n => TurnBarubu = n, 1, 0.25f).SetEase (Ease.Linear).SetLoops (8, LoopType.Restart).
			OnComplete (() => {
				m_Image320a.sprite = m_BarubuAnimeImage320a [0];
				m_EFFGasObj.SetActive (false);
				m_AudioSource.Stop ();
				GameObject[] objArray = GameObject.FindGameObjectsWithTag ("Meter");
				for(int i = 0; i < objArray.Length; i++){
					objArray[i].SendMessage("StopHari");
				}
			}
		));
	}
}
