/*
 * Runs a subclass's Init at most once, however often InitIfNeeded is called; a flag records that
 * it already ran.
 */
using UnityEngine;

public class MonoBehaviourWithInit : MonoBehaviour {

    bool _isInitialized;

    public void InitIfNeeded () {
        if (_isInitialized) {
            return;
        }

        Init();
        _isInitialized = true;
    }

    protected virtual void Init () {
    }

    protected virtual void Awake () {
    }
}
