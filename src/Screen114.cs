/*
 * Plays the door-closing sound, then sends the player on to screen 115 after three seconds.
 */
using UnityEngine;

public class Screen114 : MonoBehaviour
{
	float m_Timer;

	void Start ()
	{
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayCloseNezumiDoorSound");
	}

	void Update ()
	{
		m_Timer += Time.deltaTime;

		// Time adds up across frames, so the switch fires once about 3 seconds have passed since
		// the screen started.
		if(m_Timer >= 3)
		{
			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 115);
		}
	}
}
