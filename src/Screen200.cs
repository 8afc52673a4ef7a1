/*
 * Shows the image only while SHIKAKE17 is ON.
 */
using UnityEngine;

public class Screen200 : MonoBehaviour
{
	public GameObject m_Image200iObj;
	
	void Start ()
	{
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE17] == Const.EventInfo.ON)
		{
			m_Image200iObj.SetActive(true);
		}
		else
		{
			m_Image200iObj.SetActive(false);
		}
	}
}
