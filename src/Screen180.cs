/*
 * Shows the placed-valve image only once BARUBU is in the DELETE_ITEM state.
 */
using UnityEngine;

public class Screen180 : MonoBehaviour
{
	public GameObject m_Image180aObj;
	
	void Start ()
	{
		if(ApplicationController.itemInfo[Const.Item.BARUBU] == Const.ItemInfo.DELETE_ITEM)
		{
			m_Image180aObj.SetActive(true);
		}
		else
		{
			m_Image180aObj.SetActive(false);
		}
	}
}
