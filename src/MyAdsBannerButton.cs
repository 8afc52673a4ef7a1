/*
 * On tap, opens one of two store listings, chosen by the m_onSparkler flag.
 */
using UnityEngine;
using DG.Tweening;

public class MyAdsBannerButton : MonoBehaviour
{
    public bool m_onSparkler;

    public void OnMyAdsBannerButton()
    {
        if(m_onSparkler)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.milavo.escapegame.room4");
        }
        else
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.milavo.escapegame.room3");
        }
    }
}
