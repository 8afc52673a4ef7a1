/*
 * Runs a door that opens only after SHIKAKE17 is set. Start shows the overlay to match the flag
 * and resets the door's position, and a tap slides the door left and then switches to screen 700.
 */
using UnityEngine;
using DG.Tweening;

public class Screen310 : MonoBehaviour {
	public GameObject m_Image310aObj;
	public GameObject m_Image310bObj;

	private bool m_OnOpen;

	void Start () {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE17] == Const.EventInfo.OFF) {
			m_Image310aObj.SetActive (false);
		} else {
			m_Image310aObj.SetActive (true);
		}

		m_Image310bObj.transform.localPosition = new Vector3 (0, 0, 0);
	}

	public void OnDoorButton() {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE17] == Const.EventInfo.OFF) {
			return;
		}
		if (m_OnOpen) {
			return;
		}

		// Set before the tween starts and never cleared, so repeated taps start nothing new.
		m_OnOpen = true;

		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlayOpenAutoDoorSound");

		Sequence seq = DOTween.Sequence ();
		seq.Append (m_Image310bObj.transform.DOLocalMoveX (-200, 1f).OnComplete (() => {
			GameObject.FindWithTag ("PanelWall").SendMessage("OnScreenButton", 700);
		}
		));
	}
}
