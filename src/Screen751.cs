/*
 * Opens a two-panel door once and then moves on to screen 760. OnDoorButton is guarded by
 * m_OnOpen. It hides the back button, plays a sound, and slides the two images apart by 200 units
 * each over one second. When the slide ends, a flash image fades from transparent to opaque over
 * 2.5 s, and then the PanelWall is asked to show screen 760.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class Screen751 : MonoBehaviour
{
    public GameObject m_Image751aObj;
    public GameObject m_Image751bObj;
    public GameObject m_BackButtonObj;
    public GameObject m_FlashImageObj;

    private bool m_OnOpen;

    // Start is called before the first frame update
    void Start()
    {
        // Both panels start centered, in the closed position, each time the screen starts.
        m_Image751aObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        m_Image751bObj.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
        m_BackButtonObj.SetActive(true);
        m_FlashImageObj.SetActive(false);
    }

    public void OnDoorButton()
    {
        // m_OnOpen is never reset, so repeated taps cannot restart the tweens on this instance.
        if (m_OnOpen) return;
        m_OnOpen = true;
        m_BackButtonObj.SetActive(false);
        GameObject.FindWithTag("AudioMixerController").SendMessage("PlayOpenAutoDoorSound");
        Sequence s = DOTween.Sequence();
        s.Append(m_Image751aObj.transform.DOLocalMoveX(-200.0f, 1.0f)
            .OnComplete(() =>
            {
                m_FlashImageObj.SetActive(true);
                Image image = m_FlashImageObj.GetComponent<Image>();
                image.color = new Color32(255, 255, 255, 0);
                DOTween.To(() => image.color, (color) => image.color = color, new Color32(255, 255, 255, 255), 2.5f)
                .OnComplete(() =>
                {
                    GameObject.FindWithTag("PanelWall").SendMessage("OnScreenButton", 760);
                }
                );
            }));

        // Join runs panel b's slide together with panel a's. Only a's tween carries the OnComplete
        // that starts the flash.
        s.Join(m_Image751bObj.transform.DOLocalMoveX(200.0f, 1.0f));
    }
}
