/*
 * Runs a four-slider lock in which each slider sits at one of five Y positions. Each slider's
 * position index is kept in ApplicationController.shikake28Pass, so it survives leaving the
 * screen. A button moves its slider up one step, wrapping from the top back to the bottom.
 * OnOKButton accepts only while SHIKAKE27 is not OFF and all four indices match a fixed set; it
 * then unlocks, hides OK and sets and saves SHIKAKE28.
 */
using UnityEngine;
using DG.Tweening;

public class Screen432 : MonoBehaviour {
	public GameObject m_LockImageObj;
	public GameObject m_OKButton;

	private const int SLIDER_RED = 0;
	private const int SLIDER_YELLOW = 1;
	private const int SLIDER_GREEN = 2;
	private const int SLIDER_PURPLE = 3;

	public GameObject[] m_SliderObj = new GameObject [4];

	/// <summary>
	/// Indexed by a slider's stored value from 0 to 4; for example, a stored 2 places the slider at
	/// Y 60.
	/// </summary>
	private float[] m_PosY = new float[] {-70f, -5f, 60f, 125f, 190f};   // スライダーが選択可能なY位置

	void Start () {
		for (int i = 0; i < m_SliderObj.Length; i++) {
			Vector3 _sliderPos = m_SliderObj [i].transform.localPosition;
			// Keeps each slider's X, takes its Y from the stored index and sets Z to 0.
			m_SliderObj [i].transform.localPosition = new Vector3 (_sliderPos.x, m_PosY [ApplicationController.shikake28Pass [i]], 0);
		}

		// Shown on every Start, even after solving; OnOKButton then returns at its SHIKAKE28
		// guard.
		m_OKButton.SetActive (true);
	}

	public void OnOKButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE28] == Const.EventInfo.ON) {
			return;
		}

		// 非アクティブ状態では何もしない
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE27] == Const.EventInfo.OFF) {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayLockKeySound");
			return;
		}

		if (ApplicationController.shikake28Pass [SLIDER_RED] == 4 &&
			ApplicationController.shikake28Pass [SLIDER_YELLOW] == 1 &&
			ApplicationController.shikake28Pass [SLIDER_GREEN] == 3 &&
			ApplicationController.shikake28Pass [SLIDER_PURPLE] == 2) {

			m_LockImageObj.SendMessage ("UnlockKey");
			m_OKButton.SetActive (false); 

			ApplicationController.eventInfo [Const.Event.SHIKAKE28] = Const.EventInfo.ON;
			GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
		} else {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayLockKeySound");
		}
	}

	public void OnButton1() {
		ButtonProc (SLIDER_RED);
	}

	private void ButtonProc(int _buttonNo) {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE28] == Const.EventInfo.ON) {
			return;
		}

		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayButtonTapSound");

		ApplicationController.shikake28Pass [_buttonNo]++;
		// Index 4 is the top position, at Y 190; one more tap wraps to index 0, at Y -70.
		if (ApplicationController.shikake28Pass [_buttonNo] > 4) {
			ApplicationController.shikake28Pass [_buttonNo] = 0;
		}
		Vector3 _sliderPos = m_SliderObj [_buttonNo].transform.localPosition;
		m_SliderObj [_buttonNo].transform.localPosition = new Vector3 (_sliderPos.x, m_PosY [ApplicationController.shikake28Pass [_buttonNo]], 0);
	}

	public void OnButton2() {
		ButtonProc (SLIDER_YELLOW);
	}

	public void OnButton3() {
		ButtonProc (SLIDER_GREEN);
	}

	public void OnButton4() {
		ButtonProc (SLIDER_PURPLE);
	}
}
