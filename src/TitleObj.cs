/*
 * On start, moves this object to local position (0, 123, 0) when CheckAspect34 returns true.
 */
using UnityEngine;

public class TitleObj : MonoBehaviour {

	void Start() {
		GetAspect aspect = new GetAspect();
		if( aspect.CheckAspect34() == true ) {
			gameObject.transform.localPosition = new Vector3( 0f, 123f, 0f );
		}
	}

}
