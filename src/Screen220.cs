/*
 * Shows one of two images depending on SHIKAKE17: 221 when ON, 220 otherwise.
 */
using UnityEngine;

public class Screen220 : MonoBehaviour
{
	public GameObject m_Image220Obj;
	public GameObject m_Image221Obj;
	
	void Start ()
	{
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE17] == Const.EventInfo.ON)
		{
			m_Image220Obj.SetActive(false);
			m_Image221Obj.SetActive(true);
		}
		else
		{
			m_Image220Obj.SetActive(true);
			m_Image221Obj.SetActive(false);
		}
	}
}
