/*
 * Runs a three-digit combination lock whose digits live in ApplicationController.shikakeSuji3Pass
 * and persist between visits. The buttons advance a digit from 0 to 9 with wraparound, whatever
 * the state of the other events. OnOKButton checks the code only once both SHIKAKE4 and SHIKAKE5
 * are no longer OFF; before that, or on a wrong code, it plays the lock sound. A match sends
 * UnlockKey, hides OK and sets and saves SHIKAKE6, which then blocks every button here.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen412 : MonoBehaviour {
	public GameObject m_LockImageObj;
	public GameObject m_OKButton;
	public Text[] m_ButtonText = new Text[3];

	void Start () {
		// Shows the stored digits; m_ButtonText must be at least as long as the shared array.
		for (int i = 0; i < ApplicationController.shikakeSuji3Pass.Length; i++ ) {
			m_ButtonText [i].text = ApplicationController.shikakeSuji3Pass [i].ToString ();
		}
	}

	public void OnOKButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE6] == Const.EventInfo.ON) {
			return;
		}

		CheckNo ();
	}

	public void OnButton1() {
		ButtonProc (0);
	}

	private void ButtonProc(int _buttonNo) {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE6] == Const.EventInfo.ON) {
			return;
		}

		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayButtonTapSound");

		ApplicationController.shikakeSuji3Pass [_buttonNo] = CountUpButtonNo (ApplicationController.shikakeSuji3Pass [_buttonNo]);
		m_ButtonText [_buttonNo].text = ApplicationController.shikakeSuji3Pass [_buttonNo].ToString ();
	}

	/// <summary>
	/// 9 wraps to 0, so each digit stays within 0 to 9.
	/// </summary>
	private int CountUpButtonNo(int _buttonNo) {
		_buttonNo++;
		if (_buttonNo > 9) {
			_buttonNo = 0;
		}

		return _buttonNo;
	}

	private void CheckNo() {
		// 画面４１１／４１３のしかけ４と５を解除している場合に実施
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE4] == Const.EventInfo.OFF) {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayLockKeySound");
			return;
		}
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE5] == Const.EventInfo.OFF) {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayLockKeySound");
			return;
		}

		if (ApplicationController.shikakeSuji3Pass [0] == 6 &&
			ApplicationController.shikakeSuji3Pass [1] == 8 &&
			ApplicationController.shikakeSuji3Pass [2] == 3) {
			m_LockImageObj.SendMessage ("UnlockKey");
			m_OKButton.SetActive (false); 

			ApplicationController.eventInfo [Const.Event.SHIKAKE6] = Const.EventInfo.ON;
			GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
		} else {
			GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayLockKeySound");
		}
	}

	public void OnButton2() {
		ButtonProc (1);
	}

	public void OnButton3() {
		ButtonProc (2);
	}
}
