/*
 * Sends the panel tagged PanelWall an OnScreenButton message carrying the number set in
 * m_ButtonNo, so one script can serve any navigation button.
 */
using UnityEngine;

public class ScreenButton : MonoBehaviour {

	//押下したボタンの番号
	public int m_ButtonNo;

	//==============================================================================
	//押下したボタンのNoを送る
	//==============================================================================
	public void OnButton () {

		GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", m_ButtonNo);

	}
}
