/*
 * Hides its object at start once item m_ItemNo is anything other than NO_ITEM.
 */
using UnityEngine;

public class AutoDispItemImage : MonoBehaviour
{
	public int m_ItemNo;

	void Start ()
	{
		if (ApplicationController.itemInfo [m_ItemNo] != Const.ItemInfo.NO_ITEM) {
			gameObject.SetActive (false);
		}
	}
}
