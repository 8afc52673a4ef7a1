/*
 * Shows one page of a hint answer at a time, with left and right child buttons that step through
 * m_PageObj and hide at either end. Each page change refreshes the buttons and then, when
 * m_OnEvent is set, turns on game events tied to the new page and asks the GameController object
 * to save them. A shared busy flag ignores further taps until the press animation ends and the
 * page has switched.
 */
using UnityEngine;
using DG.Tweening;

public class AnswerBase : MonoBehaviour
{
	public GameObject[] m_PageObj = new GameObject[2];
	public bool m_OnEvent;
	public int[] m_EventNo = new int[1];
	public int[] m_SaveEventPageNo = new int[1];

	int m_PageNo = 0;
	bool		m_OnButton = false;
	GameObject	m_RightButtonObj;
	GameObject	m_LeftButtonObj;

	void Start ()
	{
		m_RightButtonObj = gameObject.transform.Find ("HintRightButton").gameObject;
		m_LeftButtonObj = gameObject.transform.Find ("HintLeftButton").gameObject;
		for (int loop = 0; loop < m_PageObj.Length; loop++) {
			m_PageObj [loop].SetActive (false);
		}
		m_PageObj [m_PageNo].SetActive (true);
		SetDispButton ();
	}

	void SetDispButton ()
	{
		m_RightButtonObj.SetActive (false);
		m_LeftButtonObj.SetActive (false);
		int MaxPageNo = m_PageObj.Length - 1;
		// The right button only shows below the last page and the left only above page 0, so the
		// ++ and -- in the tap handlers keep m_PageNo inside the array.
		if (m_PageNo < MaxPageNo) {
			m_RightButtonObj.SetActive (true);
		}
		if (m_PageNo > 0) {
			m_LeftButtonObj.SetActive (true);
		}
		SaveEventInfo ();
	}

	void OnRightButton ()
	{
		if (m_OnButton) {
			return;
		}
		m_OnButton = true;
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlaySystemButtonTapSound");
		Transform ImageTransform = m_RightButtonObj.transform.Find ("RightImageObj").transform;
		ImageTransform.DOPunchScale (new Vector3 (0.5f, 0.5f, 0.5f), 0.2f, 1, 0).OnComplete (() => {
			m_PageObj [m_PageNo].SetActive (false);
			m_PageNo++;
			m_PageObj [m_PageNo].SetActive (true);
			SetDispButton ();
			m_OnButton = false;
		});
	}

	void SaveEventInfo ()
	{
		if (!m_OnEvent) {
			return;
		}
		for (int loop = 0; loop < m_SaveEventPageNo.Length; loop++) {
			// Pairs by index with m_EventNo, which must be at least as long. Example:
			// m_SaveEventPageNo {2} and m_EventNo {15}; reaching page 2 turns event 15 ON and
			// saves. An event already ON is skipped, so revisiting the page saves nothing.
			if (m_SaveEventPageNo [loop] == m_PageNo && ApplicationController.eventInfo [m_EventNo [loop]] == Const.EventInfo.OFF) {
				ApplicationController.eventInfo [m_EventNo [loop]] = Const.EventInfo.ON;
				GameObject.FindWithTag ("GameController").SendMessage ("SaveEventInfo");
			}
		}
	}

	void OnLeftButton ()
	{
		if (m_OnButton) {
			return;
		}
		m_OnButton = true;
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlaySystemButtonTapSound");
		Transform ImageTransform = m_LeftButtonObj.transform.Find ("LeftImageObj").transform;
		ImageTransform.DOPunchScale (new Vector3 (0.5f, 0.5f, 0.5f), 0.2f, 1, 0).OnComplete (() => {
			m_PageObj [m_PageNo].SetActive (false);
			m_PageNo--;
			m_PageObj [m_PageNo].SetActive (true);
			SetDispButton ();
			m_OnButton = false;
		});
	}
}
