/*
 * Gives a pressed look by moving m_Obj two units right and two down on pointer down. On pointer up
 * it puts m_Obj back at the local origin, so the resting position is assumed to be zero.
 */
using UnityEngine;

public class ShikakeButton : MonoBehaviour {

	public GameObject m_Obj;

	//==============================================================================
	//ボタンを押したとき
	//==============================================================================
	public void OnPointerDown () {

		//少し右下にずらす
		m_Obj.transform.localPosition = new Vector3(2, - 2, 0);

	}

	//==============================================================================
	//ボタンが上がったとき
	//==============================================================================
	public void OnPointerUp () {

		//初期位置に戻す
		m_Obj.transform.localPosition = new Vector3(0, 0, 0);

	}

}
