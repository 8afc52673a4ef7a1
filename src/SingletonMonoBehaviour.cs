/*
 * Generic singleton base. Instance looks up the first object of type T in the scene and runs its
 * Init once. Awake reports an error when another instance is already registered.
 */
using UnityEngine;

public class SingletonMonoBehaviour<T> : MonoBehaviourWithInit where T : MonoBehaviourWithInit {
    static T _instance;

    public static T Instance {
        get {
            if (_instance == null) {
                // The lookup runs only while the cache is null, so a destroyed instance is looked
                // up again next time.
                _instance = (T)FindObjectOfType(typeof(T));
                if (_instance == null) {
                    Debug.LogError(typeof(T) + " is nothing");
                } else {
                    _instance.InitIfNeeded();
                }
            }

            return _instance;
        }
    }

    protected sealed override void Awake () {
        // Reading Instance here may register and initialise this object. A second copy only logs
        // an error and is not removed. The method is sealed, so subclasses cannot override Awake.
        if (this == Instance) {
            return;
        }
        Debug.LogError(typeof(T) + " is duplicated");
    }
}
