/*
 * Singleton that holds per-platform store IDs and opens the Android store page for the configured
 * package when a review is requested.
 */
using UnityEngine;

public class ReviewManager : SingletonMonoBehaviour<ReviewManager> {

    [SerializeField, Header("-----各OSのID-----")]
    int _iosID = 0;

    [SerializeField]
    string _androidID = "com.example.app";

    bool _canReviewInApp;

    public bool CanReviewInApp {
        get { return _canReviewInApp; }
    }

    /// <summary>
    /// Adds nothing of its own; the base Init runs once through InitIfNeeded when Instance is first
    /// resolved.
    /// </summary>
    protected override void Init () {
        base.Init();
    }

    /// <summary>
    /// Uses only _androidID, whatever the platform.
    /// </summary>
    public void RequestReview () {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + _androidID);
    }
}
