/*
 * Holds this screen's key icon and makes it visible when DispUnlockImage runs.
 */
using UnityEngine;

public class Screen931 : MonoBehaviour {

	//「テトラポッド」の鍵アイコン
	public GameObject m_UnlockImageObj;

	//==============================================================================
	//アイコン[鍵]を表示する
	//==============================================================================
	private void DispUnlockImage (){

		m_UnlockImageObj.SetActive(true);

	}

}
