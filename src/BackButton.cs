/*
 * Sends the PanelWall object to the screen in m_ScreenNo, or, when m_UseEvent is set and event
 * m_EventNo is no longer OFF, to m_EventScreenNo instead; a screen number of 0 sends nothing.
 * HideButton and UnHideButton toggle its own image and the child named Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackButton : MonoBehaviour
{
	public bool m_UseEvent;
	public int m_ScreenNo;
	public int m_EventNo;
	public int m_EventScreenNo;

	void Start ()
	{
	}

	public void OnBackButton ()
	{
		if (m_UseEvent) {
			if (ApplicationController.eventInfo [m_EventNo] == Const.EventInfo.OFF) {
				BackScreen ();
			} else {
				if (m_EventScreenNo != 0) {
					GameObject.FindWithTag ("PanelWall").SendMessage ("OnScreenButton", m_EventScreenNo);
				}
			}
		} else {
			BackScreen ();
		}
	}

	void BackScreen ()
	{
		if (m_ScreenNo != 0) {
			GameObject.FindWithTag ("PanelWall").SendMessage ("OnScreenButton", m_ScreenNo);
		}
	}

	void HideButton ()
	{
		// Only the images are disabled; the object itself stays active.
		Image PanelImage = gameObject.GetComponent<Image> ();
		Image imageGrayJPN = gameObject.transform.Find ("Image").GetComponent<Image> ();
		PanelImage.enabled = false;
		imageGrayJPN.enabled = false;
	}

	void UnHideButton ()
	{
		Image PanelImage = gameObject.GetComponent<Image> ();
		Image imageGrayJPN = gameObject.transform.Find ("Image").GetComponent<Image> ();
		PanelImage.enabled = true;
		imageGrayJPN.enabled = true;
	}
}
