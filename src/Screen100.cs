/*
 * Picks one of two images from the SHIKAKE3 event state, so only one of them is ever active.
 */
using UnityEngine;

public class Screen100 : MonoBehaviour
{
	public GameObject m_Image100Obj;
	public GameObject m_Image101Obj;

	void Start ()
	{
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE3] == Const.EventInfo.OFF)
		{
			m_Image100Obj.SetActive(true);
			m_Image101Obj.SetActive(false);
		}
		else
		{
			m_Image100Obj.SetActive(false);
			m_Image101Obj.SetActive(true);
			// Plays the door sound only when the player arrives from screen 113.
			if(ApplicationController.beforeScreenNo == 103)
			{
				GameObject.FindWithTag("AudioMixerController").SendMessage("PlayOpenTetsuDoorSound");
			}
		}
	}
}
