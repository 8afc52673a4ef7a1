/*
 * Shows the image only while SHIKAKE17 is ON.
 */
using UnityEngine;

public class Screen250 : MonoBehaviour
{
	public GameObject m_Image250aObj;
	
	void Start ()
	{
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE17] == Const.EventInfo.ON)
		{
			m_Image250aObj.SetActive(true);
		}
		else
		{
			m_Image250aObj.SetActive(false);
		}
	}
}
