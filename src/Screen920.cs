/*
 * Slides a door image to the left when its side button is pressed, plays an auto-door sound, and
 * moves to screen 500 once the one-second tween finishes.
 */
using UnityEngine;
using DG.Tweening;

public class Screen920 : MonoBehaviour {

	public GameObject m_Image920aObj;

	private bool m_OnOpen;

	void Start () {

		m_Image920aObj.transform.localPosition = new Vector3(0f, 0f, 0f);
	
	}

	//==============================================================================
	//扉横のボタン
	//==============================================================================
	public void OnDoorButton () {

		// The flag is never reset, so repeated taps during or after the slide start no second
		// tween or screen change.
		if(m_OnOpen){
			return;	
		}
		m_OnOpen = true;

		//扉を開く音
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayOpenAutoDoorSound");

		//シーケンスを作る
		Sequence sequence = DOTween.Sequence();
		//扉を移動する
		sequence.Append(
			m_Image920aObj.transform
				.DOLocalMoveX(-200, 1f)
					.OnComplete(() =>  //Tween 終了時に呼ばれる
				{
					//次の画面を表示
					GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 500);
				})	
		);

	}
}
