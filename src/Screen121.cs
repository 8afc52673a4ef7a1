/*
 * Valve screen. Turning the valve sets and saves SHIKAKE9, then plays a four-frame turning
 * animation that stops the gas effect and the meters.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;


public class Screen121 : MonoBehaviour
{
	public GameObject m_Image121aObj;
	public GameObject m_EFFGasObj;
	public AudioSource m_AudioSource;
	Image m_Image121a;

	public Sprite[] m_BarubuAnimeImage121a = new Sprite[4];

	int m_AnimeNo;
	/// <summary>
	/// Each value written picks a sprite by index, so values must stay within 0 to 3 for the
	/// four-element array.
	/// </summary>
	public int TurnBarubu
	{
		set
		{
			m_AnimeNo = value;
			m_Image121a.sprite = m_BarubuAnimeImage121a[m_AnimeNo];
		}
		get
		{
			return m_AnimeNo;
		}
	}	

	void Start ()
	{
		m_Image121a = m_Image121aObj.GetComponent<Image>();
		// The gas effect shows only while the valve has not been turned.
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE9] == Const.EventInfo.OFF)
		{
			m_EFFGasObj.SetActive(true);
		}
		else
		{
			m_EFFGasObj.SetActive(false);
		}
	}

	public void OnBarubuButton()
	{
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE9] == Const.EventInfo.ON)
		{
			return;
		}

		// The event is set and saved before the animation, so further clicks return early even
		// while the valve is still turning.
		ApplicationController.eventInfo[Const.Event.SHIKAKE9] = Const.EventInfo.ON;
		GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
		TurnBarubuProc();
	}

	void TurnBarubuProc()
	{
		m_AudioSource.Play();

		m_AnimeNo = 0;
		var seq = DOTween.Sequence();
		// Tweens the int from 0 to 3 over 0.5 seconds, linearly, four times, cycling sprites 0 to
		// 3 for about 2 seconds in all. OnComplete runs after the last loop, resets to sprite 0,
		// hides the gas, stops the sound and sends StopHari to every object tagged Meter.
		seq.Append(DOTween.To(() => TurnBarubu, n => TurnBarubu = n, 3, 0.5f).SetEase(Ease.Linear).SetLoops(4)
		           .OnComplete(() =>
		            {
			           m_Image121a.sprite = m_BarubuAnimeImage121a[0];
			           m_EFFGasObj.SetActive(false);
			           m_AudioSource.Stop();
			           GameObject[] goArray = GameObject.FindGameObjectsWithTag("Meter");
			           for(int i = 0; i < goArray.Length; i++)
				           goArray[i].SendMessage("StopHari");
		           }));
	}
}
