/*
 * On every enable, snaps the two images 100 units either side of center, slides both to center
 * together over 2 seconds, then waits 2 seconds; the whole sequence runs 3 times.
 */
using UnityEngine;
using DG.Tweening;

public class Answer7Page : MonoBehaviour
{
	public GameObject ImageLeftObj;
	public GameObject ImageRightObj;

	Sequence mySequence;
	void OnEnable ()
	{
		ImageLeftObj.transform.localPosition = new Vector3 (-100f, 0, 0);
		ImageRightObj.transform.localPosition = new Vector3 (100f, 0, 0);
		mySequence = DOTween.Sequence ();
		mySequence.Append (ImageLeftObj.transform.DOLocalMoveX (0f, 2f));
		mySequence.Join (ImageRightObj.transform.DOLocalMoveX (0f, 2f));
		mySequence.AppendInterval (2f).SetLoops (3);
	}

	void OnDisable ()
	{
		mySequence.Kill ();
	}
}
