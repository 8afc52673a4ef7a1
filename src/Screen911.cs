/*
 * Plays a chain of Nezumi animations that ends on screen 910 or 912. Start hides the menu and
 * plays SaraWoMiru. Update polls flags: each flag is set when a step begins and cleared once its
 * clip stops, and then the next step runs. If CHEESE2 is not placed, the chain goes through
 * CheeseNashi and back to 910 with the menu restored. If it is placed, the chain is SaraMadeAruku,
 * CheeseWoHirou, MotteKaeru (carrying the cheese back), HeyaNoNakaNiMuku, and then 912.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen911 : MonoBehaviour
{
    public GameObject m_CheeseObj;
    public GameObject m_NezumiObj;
    public Transform m_NezumiBodyTransform;
    Animation m_NezumiAnime;

    /// <summary>
    /// One flag per step being waited on. Each branch clears its own flag before starting the next
    /// step, so at most one is set at a time.
    /// </summary>
    private bool m_OnSaraWoMiru;
    private bool m_OnCheeseNashi;
    private bool m_OnCheeseWoHirou;
    private bool m_OnMotteKaeru;
    private bool m_OnHeyaNoNakaNiMuku;

    // Start is called before the first frame update
    void Start()
    {
        GameObject.FindWithTag("UIController").SendMessage("UnDispMenuButton");

        if (ApplicationController.itemInfo[Const.Item.CHEESE2] == Const.ItemInfo.PUT_ITEM)
        {
            m_CheeseObj.SetActive(true);
        }
        else
        {
            m_CheeseObj.SetActive(false);
        }

        m_NezumiAnime = m_NezumiObj.GetComponent<Animation>();

        m_NezumiAnime.Play("SaraWoMiru");
        m_OnSaraWoMiru = true;
    }

    private void Update()
    {
        if (m_OnSaraWoMiru && !(m_NezumiAnime.IsPlaying("SaraWoMiru")))
        {
            m_OnSaraWoMiru = false;

            // The cheese state is read again at this point, not taken from what Start displayed.
            if (ApplicationController.itemInfo[Const.Item.CHEESE2] == Const.ItemInfo.PUT_ITEM)
            {
                // SaraMadeAruku sets no flag. Its tween's OnComplete starts the next clip, so
                // Update has nothing to wait on during the 2-second walk.
                SaraMadeAruku();
            }
            else
            {
                m_NezumiAnime.Play("CheeseNashi");
                m_OnCheeseNashi = true;
            }
        }

        if (m_OnCheeseNashi && !(m_NezumiAnime.IsPlaying("CheeseNashi")))
        {
            m_OnCheeseNashi = false;

            GameObject.FindWithTag("UIController").SendMessage("DispMenuButton");
            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 910);
        }

        if (m_OnCheeseWoHirou && !(m_NezumiAnime.IsPlaying("CheeseWoHirou")))
        {
            m_OnCheeseWoHirou = false;
            MotteKaeru();
        }

        // The tween sets this flag only after the 2-second move. If the clip has already ended by
        // then, the next step starts on the following frame.
        if(m_OnMotteKaeru && !(m_NezumiAnime.IsPlaying("MotteKaeru")))
        {
            m_OnMotteKaeru = false;
            HeyaNoNakaNiMuku();
        }

        if (m_OnHeyaNoNakaNiMuku && !(m_NezumiAnime.IsPlaying("HeyaNoNakaNiMuku")))
        {
            m_OnHeyaNoNakaNiMuku = false;

            GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 912);
        }
    }

    private void SaraMadeAruku()
    {
        m_NezumiAnime.Play("SaraMadeAruku");
        Sequence s = DOTween.Sequence();
        s.Append(m_NezumiObj.transform.DOLocalMove(new Vector3(77.0f, 47.0f, -100.0f), 2.0f)
        .OnComplete(() =>
        {
            m_NezumiAnime.Play("CheeseWoHirou");
            m_OnCheeseWoHirou = true;
        }
        ));
    }

    private void MotteKaeru()
    {
        // Assigning parent keeps the cheese's world position, and from here on it moves with the
        // body during the walk and the animations.
        m_CheeseObj.transform.parent = m_NezumiBodyTransform;
        m_NezumiAnime.Play("MotteKaeru");
        Sequence s = DOTween.Sequence();
        s.Append(m_NezumiObj.transform.DOLocalMove(new Vector3(-91.0f, 71.0f, -100.0f), 2.0f)
        .OnComplete(()=>
        {
            m_OnMotteKaeru = true;
        }
        ));
    }

    private void HeyaNoNakaNiMuku()
    {
        m_NezumiAnime.Play("HeyaNoNakaNiMuku");
        m_OnHeyaNoNakaNiMuku = true;
    }
}
