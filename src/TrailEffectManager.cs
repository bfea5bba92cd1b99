using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes the trail length swing between about 0.1 and 0.15 seconds in steps of 0.05, one step every
/// 0.1 seconds.
/// </summary>
public class TrailEffectManager : MonoBehaviour {
	TrailRenderer trailRender;
	bool isMoveUp = false;
	// Use this for initialization
	void Start () {
		trailRender = this.gameObject.GetComponent<TrailRenderer>();
		showTrailEffect ();
	}
	void showTrailEffect(){
		if (isMoveUp) {
			StartCoroutine (showTrailNext ());
		} else {
			StartCoroutine (showTrailBack ());
		}
	}

	IEnumerator showTrailBack(){
		// Shrinks the trail until its time is about 0.1, then switches to growing; float steps of
		// 0.05 land just above 0.1, so the bound leaves room for that.
		if (trailRender.time > 0.11f) {
			trailRender.time -= 0.05f;
		} else {
			isMoveUp = true;
		}
		yield return new WaitForSeconds (0.1f);
		// Each step starts the next coroutine, so the cycle runs until the object is disabled.
		showTrailEffect ();
	}
	IEnumerator showTrailNext(){
		if (trailRender.time < 0.15f) {
			trailRender.time += 0.05f;
		} else {
			isMoveUp = false;
		}
		yield return new WaitForSeconds (0.1f);
		showTrailEffect ();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
