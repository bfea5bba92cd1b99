/*
 * Thins out the traffic and civilians for particular levels. On level 10 every civilian is
 * disabled at once. Five seconds later, certain traffic cars are disabled, chosen by
 * GameConstants.currentLevel. Levels not listed keep all cars.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TrafficHandler : MonoBehaviour {
    public GameObject[] trafficCars;
    public GameObject[] civilians;
	// Use this for initialization
	void Start () {
		StartCoroutine(HandleTrafficCars());
	}
    IEnumerator HandleTrafficCars()
    {
        // Civilians are handled before the wait, so on level 10 they never appear once Start has
        // run.
        if(GameConstants.currentLevel == 10)
        {
            for (int i = 0; i < civilians.Length; i++)
            {
                civilians[i].SetActive(false);
            }
        }
        yield return new WaitForSeconds(5);
        if(GameConstants.currentLevel == 0 || GameConstants.currentLevel == 9)
        {
            // Levels 0 and 9 keep only the first two cars and disable all the rest.
            for (int i = 2; i < trafficCars.Length; i++)
            {
                trafficCars[i].SetActive(false);
            }
        }
        else if(GameConstants.currentLevel == 4)
        {
            trafficCars[3].SetActive(false);
        }
        else if(GameConstants.currentLevel == 6)
        {
            // Level 6 needs at least five entries in trafficCars, otherwise this throws.
            trafficCars[2].SetActive(false);
            trafficCars[3].SetActive(false);
            trafficCars[4].SetActive(false);
        }
        else if(GameConstants.currentLevel == 2)
        {
            trafficCars[0].SetActive(false);
            trafficCars[1].SetActive(false);
        }
        else if(GameConstants.currentLevel == 16)
        {
            trafficCars[2].SetActive(false);
        }
    }
}
