/*
 * Second valve screen, where the valve must be fitted before it can be turned. Selecting BARUBU
 * fits it and uses the item up. Once fitted, a click sets and saves SHIKAKE13 and plays an
 * eight-frame turning animation that ends the gas and stops the meters.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen181 : MonoBehaviour
{
	public GameObject m_Image181aObj;
	public GameObject m_EFFGasObj;
	public AudioSource m_AudioSource;

	Image m_Image181a;

	/// <summary>
	/// Eight sprites, so the tween target of 7 is the largest valid index.
	/// </summary>
	public Sprite[] m_BarubuAnimeImage181a = new Sprite[8];
	
	int m_AnimeNo;
	public int TurnBarubu
	{
		set
		{
			m_AnimeNo = value;
			m_Image181a.sprite = m_BarubuAnimeImage181a[m_AnimeNo];
		}
		get
		{
			return m_AnimeNo;
		}
	}	

	void Start ()
	{
		m_Image181a = m_Image181aObj.GetComponent<Image>();
		if(ApplicationController.itemInfo[Const.Item.BARUBU] == Const.ItemInfo.DELETE_ITEM)
		{
			m_Image181aObj.SetActive(true);
		}
		else
		{
			m_Image181aObj.SetActive(false);
		}
		if(ApplicationController.eventInfo[Const.Event.SHIKAKE13] == Const.EventInfo.OFF)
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
		// DELETE_ITEM means the valve has already been fitted here, so this click turns it.
		if(ApplicationController.itemInfo[Const.Item.BARUBU] == Const.ItemInfo.DELETE_ITEM)
		{
			if(ApplicationController.eventInfo[Const.Event.SHIKAKE13] == Const.EventInfo.ON)
			{
				return;
			}
			
			ApplicationController.eventInfo[Const.Event.SHIKAKE13] = Const.EventInfo.ON;
			GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");
			TurnBarubuProc();
		}
		else if(ApplicationController.itemInfo[Const.Item.BARUBU] == Const.ItemInfo.SELECT_ITEM)
		{
			m_Image181aObj.SetActive(true);
			GameObject.FindWithTag("GameController").SendMessage("DeleteItem", Const.Item.BARUBU);
		}
	}

	void TurnBarubuProc()
	{
		m_AudioSource.Play();
		
		m_AnimeNo = 0;
		var seq = DOTween.Sequence();
		// Goes from 0 to 7 in 0.5 seconds, four times, so sprites 0 to 7 cycle for about 2
		// seconds. At the end it resets to sprite 0, hides the gas, stops the sound and sends
		// StopHari to all Meter-tagged objects.
		seq.Append(DOTween.To(() => TurnBarubu, n => TurnBarubu = n, 7, 0.5f).SetEase(Ease.Linear).SetLoops(4)
		           .OnComplete(() =>
		            {
			           m_Image181a.sprite = m_BarubuAnimeImage181a[0];
			           m_EFFGasObj.SetActive(false);
			           m_AudioSource.Stop();
			           GameObject[] goArray = GameObject.FindGameObjectsWithTag("Meter");
			           for(int i = 0; i < goArray.Length; i++)
				           goArray[i].SendMessage("StopHari");
		           }));
	}
}
