/*
 * Completes a tutorial once every direction flag is set. Button callbacks set static flags, and
 * Update polls them each frame. When all six are true, it clears them and raises
 * LevelCompleteHandler three seconds later.
 */
using UnityEngine;
using System.Collections;

public class TutorialButtonsHandler : MonoBehaviour {

	/// <summary>
	/// Static, so all instances share these flags and they keep their values until cleared in
	/// Update.
	/// </summary>
	public static bool isUpPressed, isDownPressed, isForwardPressed, isBackwardPressed, isRightPressed, isLeftPressed;

	// Use this for initialization
	void Start () {
	
	}

	public delegate void LevelComplete();
	public static event LevelComplete LevelCompleteHandler;


	// Update is called once per frame
	void Update () {
	
		if(isUpPressed == true && isDownPressed == true && isForwardPressed == true && isBackwardPressed == true && isRightPressed == true && isLeftPressed == true)
		{
			// Clearing the flags before the coroutine starts stops later frames from starting it
			// again.
			isUpPressed = false;
			isDownPressed = false;
			isBackwardPressed = false;
			isForwardPressed = false;
			isRightPressed = false;
			isLeftPressed = false;
			StartCoroutine (LevelCompleted (3f));
		}
	}

	public void UpPressed()
	{
		isUpPressed = true;
	}

	public void DownPressed()
	{
		isDownPressed = true;
	}

	public void BackPressed()
	{
		isBackwardPressed = true;
	}

	public void ForwardPressed()
	{
		isForwardPressed = true;
	}

	IEnumerator LevelCompleted(float time)
	{
		yield return new WaitForSeconds (time);

		if(LevelCompleteHandler != null)
		{
			LevelCompleteHandler ();
		}

	}
}
