/*
 * Forwards taps to the parent as OnRightButton and, while enabled, slides its arrow image from x
 * -10 to 10 every half second.
 */
using UnityEngine;
using DG.Tweening;

public class HintRightButton : MonoBehaviour
{
	public void OnHintRightButton()
    {
        GameObject hintManager = transform.parent.gameObject;
        hintManager.SendMessage("OnRightButton");
    }

    Tweener tween;
    void OnEnable()
    {
        GameObject targetImageObj = transform.Find("RightImageObj/Image").gameObject;

        targetImageObj.transform.localPosition = new Vector3(-10.0f, 0.0f);
        tween = targetImageObj.transform.DOLocalMoveX(10.0f, 0.5f).SetLoops(-1);
    }

    void OnDisable()
    {
        // SetLoops(-1) never ends by itself, so the tween must be killed here; OnEnable then
        // starts a fresh one from -10.
        tween.Kill();
    }
}
