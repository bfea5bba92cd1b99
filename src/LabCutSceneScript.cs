/*
 * On start, waits seven seconds of scaled game time, then turns off the invasion camera object and
 * writes an error-level log message.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LabCutSceneScript : MonoBehaviour {

	public GameObject camerainvasion;
	public GameObject camerasoldier;
	public GameObject camerarobot;
	public GameObject soldier;
	public GameObject idlerobot;
	public GameObject walkingrobot;
	public GameObject interiorcamera;
	public GameObject doorAnim;
	public GameObject plateAnim;

	void Start () {
		// Unity steps the coroutine across frames, so Start returns at once.
		StartCoroutine (LabCutscene ());
	}

	IEnumerator LabCutscene(){
		//camera from invasion
		yield return  new WaitForSeconds(7);
		camerainvasion.SetActive (false);
		Debug.LogError ("WlakingRobot");
	}
}
