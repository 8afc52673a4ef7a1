/*
 * Hides its object on enable whenever the game language is not Japanese.
 */
using UnityEngine;

public class AnswerJPN : MonoBehaviour
{
	void OnEnable ()
	{
		if (ApplicationController.language != Const.Language.JAPANESE) {
			gameObject.SetActive (false);
		}
	}
}
