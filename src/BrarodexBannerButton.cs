/*
 * Opens a Google Play developer listing in the browser or store app when tapped.
 */
using UnityEngine;
using DG.Tweening;

public class BrarodexBannerButton : MonoBehaviour
{
    public void OnBrarodexBannerButton()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }
}
