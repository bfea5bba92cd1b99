/*
 * Raises the static LevelFailedHandler event from LevelFail, skipping the call when nothing is
 * subscribed.
 */
using UnityEngine;

public class TransformButtonHandler : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{

	}

	public delegate void LevelFailed();
	public static event LevelFailed LevelFailedHandler;

	public void LevelFail()
	{
		if(LevelFailedHandler != null)
		{
			LevelFailedHandler();
		}
	}
}
