using UnityEngine;

public class TransformButtonsHandler : MonoBehaviour {

	public GameObject _robotToJetBtn, _jetToRobotBtn;							// _robotToJetBtn & _jetToRobotBtn : Container variable to access the respective gameobject 
	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Shows or hides both buttons together; both fields must be assigned, or SetActive throws.
	/// </summary>
	public void EnableTransformBtns(bool status)								// function to control the state of both the transformation buttons
	{
		_robotToJetBtn.SetActive (status);
		_jetToRobotBtn.SetActive (status);
	}
}
