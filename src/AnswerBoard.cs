/*
 * Builds the hint answer board. On start it looks up ApplicationController.hintNo in m_AnswerNo,
 * logs an Answer analytics event and places the matching prefab under this object. The close
 * button destroys the board after its press animation.
 */
using UnityEngine;
using UnityEngine.Analytics;
using System.Collections.Generic;
using DG.Tweening;

public class AnswerBoard : MonoBehaviour
{
	public GameObject		m_CloseImageObj;
	public GameObject		m_BGObj;
	public GameObject[]		m_AnswerPrefab = new GameObject[11];
	public int[]			m_AnswerNo = new int[11];

	void Awake ()
	{
		// On a 3:4 screen the background is raised and resized to 860 by 990.
		if (ApplicationController.onAspect34) {
			m_BGObj.transform.localPosition = new Vector3 (0, 80f, 0);
			m_BGObj.GetComponent<RectTransform> ().sizeDelta = new Vector2 (860f, 990f);
		}
	}

	void Start ()
	{
		// 99 marks not found; if hintNo matches no entry, nothing is logged or shown.
		int AnswerIndex = 99;
		for (int loop = 0; loop < m_AnswerNo.Length; loop++) {
			if (m_AnswerNo [loop] == ApplicationController.hintNo) {
				AnswerIndex = loop;
				break;
			}
		}
		if (AnswerIndex == 99) {
			return;
		}

		string eventName = "Answer";
		Dictionary<string, object> parameters = new Dictionary<string, object> ();
		parameters.Add ("AnswerNo", ApplicationController.hintNo);
		Analytics.CustomEvent (eventName, parameters);

		GameObject answerInstance = Instantiate (m_AnswerPrefab [AnswerIndex]) as GameObject;
		answerInstance.transform.SetParent (gameObject.transform, false);
		answerInstance.transform.localPosition = new Vector3 (0, 50f, 0);
	}

	public void OnCloseButton ()
	{
		GameObject.FindWithTag ("AudioMixerController").SendMessage ("PlaySystemButtonTapSound");
		Transform ImageTransform = m_CloseImageObj.transform;
		ImageTransform.DOPunchScale (new Vector3 (0.5f, 0.5f, 0.5f), 0.2f, 1, 0).OnComplete (() => {
			Destroy (gameObject);
		});
	}
}
