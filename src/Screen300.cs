/*
 * Shows m_Image300aObj only when the SHIKAKE17 event is not OFF, checked once in Start.
 */
using UnityEngine;
using DG.Tweening;

public class Screen300 : MonoBehaviour {

	public GameObject m_Image300aObj;

	void Start () {
		if (ApplicationController.eventInfo [Const.Event.SHIKAKE17] == Const.EventInfo.OFF) {
			m_Image300aObj.SetActive (false);
		} else {
			m_Image300aObj.SetActive (true);
		}
	}
}
