/*
 * Component whose Start is empty, so it does nothing at runtime.
 */
using UnityEngine;

public class SetCanvasScale : MonoBehaviour {

	void Start () {

	}
}
