/*
 * Counts flying enemy deaths as they are destroyed and halts spawning once the level's flying
 * total is reached.
 */
using UnityEngine;
using DG.Tweening;



public class FlyingEnemyHandler : MonoBehaviour 
{
	void Start () 
	{

	}
	
	void OnDestroy()
	{
		GamePlayManager.instance.levelHandler.levelModel.criminalKilledFlying++;
		int currentDeadenemy = GamePlayManager.instance.levelHandler.levelModel.criminalKilledFlying;
		int totalkillable  = GamePlayManager.instance.levelHandler.levelModel.criminalCountFlying;
		// Fires only when the incremented kill count equals the flying total exactly.
		if(currentDeadenemy == totalkillable)
		{
			EnemySpawner.Instance.shouldSpawn = false;
			EnemySpawner.Instance.flashEnemies = true;
		}
	}
}
