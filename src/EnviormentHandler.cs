/*
 * Activates three scene objects assigned in the Inspector as soon as the component awakes.
 */
using UnityEngine;

public class EnviormentHandler : MonoBehaviour {
	public   GameObject _envPrefab1;
	public   GameObject _envPrefab2;
	public   GameObject _envFlowers;
	void Awake()
	{
		 _envPrefab1.SetActive (true);
		 _envPrefab2.SetActive (true);
		 _envFlowers.SetActive (true);

	}
	void Update () {

	}
}
