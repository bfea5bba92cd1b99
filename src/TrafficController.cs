/*
 * Stops a spline-following car and its wheel animations while a Player- or Enemy-tagged collider
 * is inside its trigger, then resumes both when such a collider leaves.
 */
using UnityEngine;

public class TrafficController : MonoBehaviour {
	public SWS.splineMove car;
	public Animation[] wheelAnims;
	void OnTriggerEnter(Collider other){
		if (other.tag.Equals ("Player") || other.tag.Equals ("Enemy")) {
			car.Pause (0f);
			for (int i = 0; i < wheelAnims.Length; i++) {
				wheelAnims [i].Stop ();
			}
		}
	}
	/// <summary>
	/// Pausing again on every stay keeps the car stopped while anything tagged remains inside.
	/// </summary>
	void OnTriggerStay(Collider other){
		if (other.tag.Equals ("Player")|| other.tag.Equals ("Enemy")) {
			car.Pause (0f);
			for (int i = 0; i < wheelAnims.Length; i++) {
				wheelAnims [i].Stop ();
			}
		}
	}
	void OnTriggerExit(Collider other){
		if (other.tag.Equals ("Player") || other.tag.Equals ("Enemy")) {
			// Resumes on any tagged exit. If another tagged collider is still inside,
			// OnTriggerStay pauses the car again on the next physics step.
			car.Resume ();
			for (int i = 0; i < wheelAnims.Length; i++) {
				wheelAnims [i].Play ();
			}
		}
	}
}
