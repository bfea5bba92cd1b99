/*
 * Steers a submarine each physics step. Joystick axes beyond ±0.4 become six direction flags,
 * which the public button handlers can also set. MoveProcess and turnProcess turn those flags into
 * transform moves. Climbing works anywhere up to a ceiling, while forward, back and turning need
 * the hull under water. A trigger tagged "InRange" sets a shared static flag that animates the
 * rocket button. Health is taken per level from totalHealth and reported to GamePlayManager as a
 * fraction.
 */
using UnityEngine;

public class SubmarineController : MonoBehaviour
{
    public float healthLeft;
    public float[] totalHealth;
    int crntLvl;
	public GamePlayManager _GamePlayManager;
	public Transform _rocketTransform;
	public GameObject _rocket;
	public GameObject _rocketButton;
	public float ForwardSpeed;
	public float BackWardSpeed;
	public float turnSpeed;
	public float UpSpeed;
	public float DownSpeed;
	public Rigidbody Submarine;
	public GameObject Movable;
	public CnControls.SimpleJoystick Joystick;

	/// <summary>
	/// Static, so every controller and any other script share one value.
	/// </summary>
	public static bool isInRange;
	public static bool shouldAttackSubmarine;
	public bool shouldHideButton = true;

	public bool testVar;

	public bool forward, back, left, right, up, down;

	public bool underWater;

	public void Start ()
	{
        crntLvl = GameConstants.currentLevel;
        // totalHealth needs an entry for every level index in GameConstants.currentLevel,
        // otherwise Start throws.
        healthLeft = totalHealth[crntLvl];
	}
	public void DownBtnPressed ()
	{
		down = true;
	}
	public void DownBtnReleased ()
	{
		down = false;
	}
	public void UpBtnPressed ()
	{
		up = true;
	}
	public void UpBtnReleased ()
	{
		up = false;
	}
	public void ForwardBtnPressed ()
	{
		forward = true;
	}
	public void ForwardBtnReleased ()
	{
		forward = false;
	}
	public void BackWardBtnPressed ()
	{
		back = true;
	}
	public void BackWardBtnReleased ()
	{
		back = false;
	}
	public void LeftBtnPressed ()
	{
		left = true;
	}
	public void LeftBtnReleased ()
	{
		left = false;
	}
	public void RightBtnPressed ()
	{
		right = true;
	}
	public void RightBtnReleased ()
	{
		right = false;
	}
    void FixedUpdate()
    {

	
		testVar = isInRange;
		if (isInRange) {
			
				if (_rocketButton) {
					_rocketButton.GetComponent<Animator> ().enabled = true;
				}

		} else {
				if (_rocketButton) {
					_rocketButton.GetComponent<Animator> ().enabled = false;
				}
		}

		// Axes inside the ±0.4 dead zone release both directions. For example, 0.3 clears left and
		// right.
		if (Joystick.horizontalJoyStick_Movement >= 0.4f) {
			// On Selected_level 2, joystick use also raises the tutorial flags.
			if (PlayerPrefs.GetInt ("Selected_level", 1) == 2) {
			
				TutorialButtonsHandler.isRightPressed = true;
			}
			RightBtnPressed ();
			LeftBtnReleased ();
		} else if (Joystick.horizontalJoyStick_Movement <= -0.4f) {
			if (PlayerPrefs.GetInt ("Selected_level", 1) == 2) {
			
				TutorialButtonsHandler.isLeftPressed = true;
			}
			LeftBtnPressed ();
			RightBtnReleased ();
		} else {
			LeftBtnReleased ();
			RightBtnReleased ();
		}

		if (Joystick.verticalJoyStick_Movement >= 0.4f) {
			if (PlayerPrefs.GetInt ("Selected_level", 1) == 2) {
			
				TutorialButtonsHandler.isForwardPressed = true;
			}
			ForwardBtnPressed ();
			BackWardBtnReleased ();
		} else if (Joystick.verticalJoyStick_Movement <= -0.4f) {
			if (PlayerPrefs.GetInt ("Selected_level", 1) == 2) {
			
				TutorialButtonsHandler.isBackwardPressed = true;
			}
			BackWardBtnPressed ();
			ForwardBtnReleased ();
		} else {
			BackWardBtnReleased ();
			ForwardBtnReleased ();
		}

		// With no direction active the Rigidbody is kinematic, so physics forces and collisions do
		// not move the idle submarine.
		if (up == false && down == false && right == false && left == false
			&& forward == false && back == false) {
			Movable.GetComponent<Rigidbody> ().isKinematic = true;
		} else {
			Movable.GetComponent<Rigidbody> ().isKinematic = false;
		}

		MoveProcess ();
		turnProcess ();

		// underWater is computed after this step's moves, so MoveProcess and turnProcess use the
		// previous step's value.
		if (Movable.transform.position.y < 141f) {
			underWater = true;
		} else 
		{
			underWater = false;
		}
    }

    public void MoveProcess ()
	{
		if (up) {

			// Rising stops at y 167. Below it, and outside level 2, the robot button is hidden and
			// the rocket is snapped to _rocketTransform. At the ceiling the button is shown again.
			if (Movable.transform.position.y < 167f) {
				Movable.transform.Translate (Vector3.up * UpSpeed * Time.fixedDeltaTime);

				if (PlayerPrefs.GetInt ("Selected_level", 1) != 2) {
					_GamePlayManager.robotButton.SetActive (false);
					_rocket.transform.position = _rocketTransform.position;
					_rocket.transform.rotation = _rocketTransform.rotation;
				}
			}else{
				if (PlayerPrefs.GetInt ("Selected_level", 1) != 2) {
					_GamePlayManager.robotButton.SetActive (true);
				}
			}
		}

		if (down)
	    {
			Movable.transform.Translate (Vector3.down * DownSpeed * Time.fixedDeltaTime);
			// Diving hides the robot button on every level, level 2 included.
			_GamePlayManager.robotButton.SetActive (false);
	    }

		if (forward && underWater) {
			// Translate uses local space, so forward follows the submarine's current heading.
			Movable.transform.Translate (Vector3.forward * ForwardSpeed * Time.fixedDeltaTime);
	    }

		if (back && underWater) {
			Movable.transform.Translate (Vector3.back * BackWardSpeed * Time.fixedDeltaTime);
	    }
    }

	public void turnProcess ()
	{
		if (left && underWater) {
			// Yaw changes by turnSpeed degrees per second around the y axis.
			Movable.transform.Rotate (new Vector3 (0, -(turnSpeed * Time.fixedDeltaTime), 0));
	    }

		if (right && underWater) {
			Movable.transform.Rotate (new Vector3 (0, (turnSpeed * Time.fixedDeltaTime), 0));
	    }
    }

	public void OnTriggerStay (Collider colinfo)
	{

		if (colinfo.CompareTag ("InRange")) {
			// Set again on every physics step spent inside the range trigger, and cleared only on
			// exit.
			isInRange = true;
		} 
	}
	public void OnTriggerExit (Collider colinfo)
	{
		
		if (colinfo.CompareTag ("InRange")) {
			isInRange = false;
			if (_rocketButton) {
				_rocketButton.GetComponent<Animator> ().enabled = false;
			}
		}
	}
	public void ApplyDamage (float damage)
	{
		// Damage is ignored once the level has failed or completed.
		if (GameConstants.levelFailed == false && GameConstants.levelComplete == false) {

			healthLeft = healthLeft - damage;

			// Health is clamped at zero. For example, with 30 left a hit of 50 leaves 0, so the
			// reported fraction is 0.
			if (healthLeft < 0f) {
				healthLeft = 0f;
			}

			GamePlayManager.instance.ConsumeSubmarineHealth (normalizeHealth ());
		}
	}
	public float normalizeHealth()
	{
        // Gives a 0 to 1 fraction of the current level's full health, for example 50 of 200 gives
        // 0.25.
        return healthLeft / totalHealth[crntLvl];
	}
}
