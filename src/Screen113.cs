/*
 * Cutscene of the mouse checking the dish. Update polls one flag per animation and starts the next
 * step when the current clip stops playing. If cheese was placed, the mouse walks to the dish,
 * picks up the cheese, carries it back and turns into its room, then the screen moves to 114.
 * Without cheese it shows an empty-dish reaction and returns to 112. The menu button stays hidden
 * for the whole scene.
 */
using UnityEngine;
using DG.Tweening;

public class Screen113 : MonoBehaviour
{
	public GameObject m_CheeseObj;
	public GameObject m_NezumiObj;
	public Transform m_NezumiBodyTransform;

	Animation m_NezumiAnime;
	bool m_OnSaraWoMiru;
	bool m_OnCheeseNashi;
	bool m_OnCheeseWoHirou;
	bool m_OnMotteKaeru;
	bool m_OnHeyaNoNakaNiMuku;

	void Start ()
	{
		GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");
		if(ApplicationController.itemInfo[Const.Item.CHEESE1] == Const.ItemInfo.PUT_ITEM)
		{
			m_CheeseObj.SetActive(true);
		}
		else
		{
			m_CheeseObj.SetActive(false);
		}

		// The Animation component must be fetched before any clip is played or polled.
		m_NezumiAnime = m_NezumiObj.GetComponent<Animation>();
		m_NezumiAnime.Play("SaraWoMiru");
		m_OnSaraWoMiru = true;
	}

	void Update ()
	{
		// Only one flag is set at a time, so only one step is live in each frame.
		if(m_OnSaraWoMiru)
		{
			if(!m_NezumiAnime.IsPlaying("SaraWoMiru"))
			{
				m_OnSaraWoMiru = false;
				if(ApplicationController.itemInfo[Const.Item.CHEESE1] == Const.ItemInfo.PUT_ITEM)
				{
					SaraMadeAruku();
				}
				else
				{
					m_NezumiAnime.Play("CheeseNashi");
					m_OnCheeseNashi = true;
				}
			}
		}

		if(m_OnCheeseNashi)
		{
			if(!m_NezumiAnime.IsPlaying("CheeseNashi"))
			{
				m_OnCheeseNashi = false;
				// The menu button is restored here because Start hid it.
				GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
				GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 112);
			}
		}

		if(m_OnCheeseWoHirou)
		{
			if(!m_NezumiAnime.IsPlaying("CheeseWoHirou"))
			{
				m_OnCheeseWoHirou = false;
				MotteKaeru();
			}
		}

		if(m_OnMotteKaeru)
		{
			if(!m_NezumiAnime.IsPlaying("MotteKaeru"))
			{
				m_OnMotteKaeru = false;
				HeyaNoNakaNiMuku();
			}
		}

		if(m_OnHeyaNoNakaNiMuku)
		{
			if(!m_NezumiAnime.IsPlaying("HeyaNoNakaNiMuku"))
			{
				m_OnHeyaNoNakaNiMuku = false;
				GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 114);
			}
		}
	}

	/// <summary>
	/// Walks the mouse to (80, 20, -100) over 2 seconds. The pick-up clip starts only when the move
	/// completes, so the pick-up flag is not polled during the walk.
	/// </summary>
	void SaraMadeAruku()
	{
		m_NezumiAnime.Play("SaraMadeAruku");
		var seq = DOTween.Sequence();
		seq.Append(m_NezumiObj.transform.DOLocalMove(new Vector3(80, 20, -100), 2)
		           .OnComplete(() =>
		            {
			           m_NezumiAnime.Play("CheeseWoHirou");
			           m_OnCheeseWoHirou = true;
		            }
		           ));
	}

	void MotteKaeru()
	{
		// Parenting the cheese to the mouse body makes the cheese move with the mouse on the way
		// back.
		m_CheeseObj.transform.parent = m_NezumiBodyTransform;
		m_NezumiAnime.Play("MotteKaeru");
		var seq = DOTween.Sequence();
		seq.Append(m_NezumiObj.transform.DOLocalMove(new Vector3(-88, 44, -100), 2)
		           .OnComplete(() =>
		            {
			           // The flag is set only after the 2-second move ends. Polling during the
			           // walk would advance the moment the MotteKaeru clip stopped.
			           m_OnMotteKaeru = true;
		            }
		           ));
	}

	void HeyaNoNakaNiMuku()
	{
		m_NezumiAnime.Play("HeyaNoNakaNiMuku");
		m_OnHeyaNoNakaNiMuku = true;
	}
}
