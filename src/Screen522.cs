/*
 * Plays a one-time sprite animation that ends a gas effect and stops the meters, guarded by the
 * saved SHIKAKE11 flag. Start shows the gas effect only while the flag is OFF. OnBarubuButton sets
 * the flag ON, asks the GameController to save, then calls TurnBarubuProc. That method tweens the
 * TurnBarubu property, so each value written swaps the sprite. When the tween ends, the image
 * resets, the gas hides, the audio stops and every object tagged Meter receives StopHari.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen522 : MonoBehaviour
{
    public GameObject m_Image522aObj;
    public GameObject m_EFFGasObj;
    public AudioSource m_AudioSource;

    private Image m_Image522a;
    private int m_AnimeNo;
    /// <summary>
    /// Frames indexed by TurnBarubu. The tween writes values 0 to 3, so this array needs at least
    /// four sprites.
    /// </summary>
    public Sprite[] m_BarubuAnimeImage522a = new Sprite[4];

    public int TurnBarubu
    {
        get { return m_AnimeNo; }
        // Each value the tween writes selects a frame at once, so values must stay inside the
        // sprite array.
        set
        {
            m_AnimeNo = value;
            m_Image522a.sprite = m_BarubuAnimeImage522a[m_AnimeNo];
        }
    }

    void Start()
    {
        m_Image522a = m_Image522aObj.GetComponent<Image>();

        if (ApplicationController.eventInfo[Const.Event.SHIKAKE11] == Const.EventInfo.OFF)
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
        // Returning early when the flag is already ON makes the sequence run only once. The flag
        // is set and saved before the animation plays.
        if (ApplicationController.eventInfo[Const.Event.SHIKAKE11] == Const.EventInfo.ON) return;
        ApplicationController.eventInfo[Const.Event.SHIKAKE11] = Const.EventInfo.ON;
        GameObject.FindWithTag("GameController").SendMessage("SaveEventInfo");

        TurnBarubuProc();
    }

    private void TurnBarubuProc()
    {
        m_AudioSource.Play();
        // Writing the backing field rather than the property starts the tween's getter at 0
        // without changing the sprite first.
        m_AnimeNo = 0;
        Sequence s = DOTween.Sequence();
        // Goes from 0 to 3 over 0.5 s and loops 4 times, which is about 2 s of frame cycling.
        // OnComplete fires only after the last loop.
        s.Append(DOTween.To(() => TurnBarubu, (n) => TurnBarubu = n, 3, 0.5f)
        .SetEase(Ease.Linear).SetLoops(4)
        .OnComplete(() =>
            {
                // The last loop ends on frame 3, so the image is put back to frame 0 here.
                m_Image522a.sprite = m_BarubuAnimeImage522a[0];
                m_EFFGasObj.SetActive(false);
                m_AudioSource.Stop();
                GameObject[] obj = GameObject.FindGameObjectsWithTag("Meter");
                for (int i = 0; i < obj.Length; i++)
                {
                    obj[i].SendMessage("StopHari");
                }
            }
        ));
    }
}
