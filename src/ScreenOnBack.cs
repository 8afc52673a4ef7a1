/*
 * Returns to the previous screen by destroying the game object this component sits on.
 */
using UnityEngine;

public class ScreenOnBack : MonoBehaviour {

	//==============================================================================
	//次の画面を消して、前の画面に戻る
	//==============================================================================
	private void OnBackButton(){

		Destroy(gameObject);

	}
}
