/*
 * Runs a four-digit combination lock whose digits live in ApplicationController.shikakeSuji4Pass,
 * so the values persist between visits. Each button advances one digit from 0 to 9 and wraps
 * around. OnOKButton compares the digits with a fixed code; on a match it unlocks and sets and
 * saves the SHIKAKE15 event, and otherwise it plays the lock sound.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen263 : MonoBehaviour {
	public GameObject m_LockImageObj;
	public GameObject m_OKButton;
	public Text[] m_ButtonText = new Text[4];

	void Start () {
		// Loops over the shared array's length, so m_ButtonText needs at least that many entries.
		for (int i = 0; i < ApplicationController.shikakeSuji4Pass.Length; i++ ) {
			m_ButtonText [i].text = ApplicationController.shikakeSuji4Pass [i].ToString ();
		}
	}

	public void OnOKButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE15] == Const.EventInfo.ON) {
			return;
		}

		CheckNo ();
	}

	public void OnButton1() {
		ButtonProc (0);
	}

	private void ButtonProc(int _buttonNo) {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE15] == Const.EventInfo.ON) {
			return;
		}

		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayButtonTapSound");

		ApplicationController.shikakeSuji4Pass [_buttonNo] = CountUpButtonNo (ApplicationController.shikakeSuji4Pass [_buttonNo]);
		m_ButtonText [_buttonNo].text = ApplicationController.shikakeSuji4Pass [_buttonNo].ToString ();
	}

	/// <summary>
	/// Adds one and wraps past 9, so 9 becomes 0 and each digit stays within 0 to 9.
	/// </summary>
	private int CountUpButtonNo(int _buttonNo) {
		_buttonNo++;
		if (_buttonNo > 9) {
			_buttonNo = 0;
		}

		return _buttonNo;
	}

	private void CheckNo() {
		if (ApplicationController.shikakeSuji4Pass [0] == 2 &&
			ApplicationController.shikakeSuji4Pass [1] == 5 &&
			ApplicationController.shikakeSuji4Pass [2] == 0 &&
			ApplicationController.shikakeSuji4Pass [3] == 6) {
			m_LockImageObj.SendMessage ("UnlockKey");
			// Hiding the OK button stops further checks on this visit; on later visits the
			// SHIKAKE15 guards block them instead.
			m_OKButton.SetActive (false); 

			ApplicationController.eventInfo [Const.Event.SHIKAKE15] = Const.EventInfo.ON;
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

	public void OnButton4() {
		ButtonProc (3);
	}
}
