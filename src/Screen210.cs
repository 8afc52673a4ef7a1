/*
 * Automatic door that opens only after all four valve events are ON, then moves the player on to
 * screen 250.
 */
using UnityEngine;
using DG.Tweening;

public class Screen210 : MonoBehaviour
{
	public GameObject m_Image210iObj;
	
	bool m_OnOpen;
	
	void Start ()
	{
		// The door image starts in the closed position each time the screen loads.
		m_Image210iObj.transform.localPosition = new Vector3(0,0,0);
	}

	public void OnDoorButton()
	{
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE9] == Const.EventInfo.OFF ||
		   ApplicationController.eventInfo[Const.Event.SHIKAKE10] == Const.EventInfo.OFF ||
		   ApplicationController.eventInfo[Const.Event.SHIKAKE11] == Const.EventInfo.OFF ||
		   ApplicationController.eventInfo[Const.Event.SHIKAKE13] == Const.EventInfo.OFF)
		{
			return;
		}
		
		// This guard stops repeated clicks from starting overlapping slide tweens and sounds.
		if(m_OnOpen)
		{
			return;
		}
		
		m_OnOpen = true;
		GameObject.FindWithTag("AudioMixerController").SendMessage("PlayOpenAutoDoorSound");

		var seq = DOTween.Sequence();
		// The door slides to local x -200 over 1 second, and the screen change waits until the
		// slide ends.
		seq.Append(m_Image210iObj.transform.DOLocalMoveX(-200, 1)
		           .OnComplete(() =>
		            {
			 			GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 250);
		}));
	}
}
