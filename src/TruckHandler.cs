/*
 * Runs a level where robots are parked one at a time and then the truck is driven to its own
 * parking spot. crntIndex picks both the walking robot's next start transform and the parked robot
 * to show. After totalRobotsToPark parkings, control passes to the truck camera and controls. The
 * truck's trigger contacts then end the level as failed or completed after a delay.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TruckHandler : MonoBehaviour {
	
	public GameObject _walkingRobot, _robotCam;
	public Transform[] walkingRobotTransforms;
	private int crntIndex = 0;
	public int totalRobotsToPark, robotsParked;
	public GameObject _robotParking, _truckParking;
	public GameObject [] _parkingRobot;
	public GameObject _RccCamera, _RccControls;
	public GameObject _ramp;
	public GameObject _explosion;
	public GpUiManager _GpUiManager;
	public GamePlayManager _GamePlayManager;
	public GameObject _minimap;

	// Use this for initialization
	void Start () {
		
		// The walking robot is placed at the first transform only when one is assigned.
		if(_walkingRobot)
		{
			_walkingRobot.transform.position = walkingRobotTransforms [crntIndex].position;
			_walkingRobot.transform.rotation = walkingRobotTransforms [crntIndex].rotation;
		}

	}
	
	/// <summary>
	/// Called once per parked robot. With totalRobotsToPark = 3, the third call shows
	/// _parkingRobot[2] and switches to truck mode, so both arrays need at least totalRobotsToPark
	/// entries.
	/// </summary>
	public void EnableRccControls()
	{
		robotsParked++;
		_parkingRobot [crntIndex].SetActive (true);
		_walkingRobot.SetActive (false);
		crntIndex++;
		if(robotsParked == totalRobotsToPark)
		{
			_GpUiManager.RobotControlsHide ();
			_robotCam.SetActive (false);
			_ramp.SetActive (false);
			_RccCamera.SetActive (true);
			_RccControls.SetActive (true);
			_robotParking.SetActive (false);
			_truckParking.SetActive (true);
			_minimap.GetComponent<bl_MiniMap> ().m_Target = GameObject.FindGameObjectWithTag ("Truck");

			// Clearing isKinematic lets physics move the truck's Rigidbody once driving starts.
			GameObject.FindGameObjectWithTag ("Truck").transform.GetComponent<Rigidbody> ().isKinematic = false;

			return;
		}

		_walkingRobot.transform.position = walkingRobotTransforms [crntIndex].position;					// transfering walking robot to the next transfrom position
		_walkingRobot.transform.rotation = walkingRobotTransforms [crntIndex].rotation;
		// The robot stays hidden for one second before it reappears at the new position.
		StartCoroutine (ActiveWalkingRobot (1f));
	}

	IEnumerator ActiveWalkingRobot(float time)
	{
		yield return new WaitForSeconds (time);
		_walkingRobot.SetActive (true);
	}

	public void OnTriggerEnter(Collider colinfo)
	{
		if(colinfo.CompareTag("DeathCollider"))
		{
			_explosion.SetActive (true);
			// The fail dialogue waits three seconds while the explosion object is shown.
			StartCoroutine (LevelFail (3f));

		}

		if(colinfo.CompareTag("Parking"))
		{
			// Hiding the truck parking stops it from triggering again during the one-second wait.
			_truckParking.SetActive (false);
			StartCoroutine (LevelComplete (1f));
		}
	}

	IEnumerator LevelFail(float time)
	{
		yield return new WaitForSeconds(time);
		_GpUiManager.ShowLevelFailDialogue ();
	}

	IEnumerator LevelComplete(float time)
	{
		yield return new WaitForSeconds (time);
		_GamePlayManager.GP_sound.SetActive (false);
		_GamePlayManager.LevelCompleteSound.SetActive (true);
		_GpUiManager.ShowLevelCompleteDialogue ();
	}
}
