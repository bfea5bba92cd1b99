/*
 * Checks the scenery behaviours one at a time: traffic cars that wait for the player, per-level
 * thinning of cars and civilians, the swinging trail, the lab cut-scene camera and the environment
 * prefabs. Each test adds its component, sets its fields, loads the scene and steps time with Run.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class SceneryTests : SceneTest
{
    [Fact]
    public void CarWaitsWhileThePlayerIsInItsWay()
    {
        var traffic = scene.Add<TrafficController>("Car");
        traffic.car = traffic.gameObject.AddComponent<SWS.splineMove>();
        traffic.car.waypoints = new[] { new Vector3(0, 0, 100) };
        traffic.car.speed = 10;
        traffic.wheelAnims = new[] { traffic.gameObject.AddComponent<Animation>() };
        scene.Load();
        Run(1);
        // At speed 10 the car reaches z = 10 after one second; while the player is in its trigger
        // it stays there with its wheels stopped, and a second after the player leaves it reaches
        // z = 20.
        var player = scene.Obj("Player").AddComponent<Collider>();
        player.tag = "Player";

        traffic.gameObject.SendMessage("OnTriggerEnter", player);
        Run(1);
        Assert.Equal(10, traffic.transform.position.z, 3);
        Assert.False(traffic.wheelAnims[0].isPlaying);
        traffic.gameObject.SendMessage("OnTriggerExit", player);
        Run(1);
        Assert.Equal(20, traffic.transform.position.z, 3);
        Assert.True(traffic.wheelAnims[0].isPlaying);
    }

    [Theory]
    [InlineData(10, false, 5)]
    [InlineData(6, true, 2)]
    [InlineData(0, true, 2)]
    [InlineData(4, true, 4)]
    [InlineData(2, true, 3)]
    [InlineData(16, true, 4)]
    public void TrafficIsThinnedPerLevel(int level, bool civiliansStay, int carsLeft)
    {
        // Each row gives the level, whether the civilian stays, and how many of the five cars
        // remain after five seconds; all five are still on just after load, so cars are removed
        // later while civilians are settled at once.
        GameConstants.currentLevel = level;
        var traffic = scene.Add<TrafficHandler>("Traffic");
        traffic.trafficCars = Enumerable.Range(1, 5).Select(i => scene.Obj("Car " + i)).ToArray();
        traffic.civilians = new[] { scene.Obj("Civilian") };
        scene.Load();
        Run(0.1f);
        Assert.Equal(civiliansStay, traffic.civilians[0].activeSelf);
        Assert.Equal(5, traffic.trafficCars.Count(car => car.activeSelf));
        Run(5);
        Assert.Equal(carsLeft, traffic.trafficCars.Count(car => car.activeSelf));
    }

    [Fact]
    public void TrailSwingsBetweenATenthAndAboutFifteenHundredths()
    {
        var trail = scene.Add<TrailEffectManager>("Trail");
        trail.gameObject.AddComponent<TrailRenderer>().time = 0.1f;
        scene.Load();
        var lengths = new List<float>();
        // Sampling every tenth of a second for 1.2 seconds catches both ends of the swing.
        for (int i = 0; i < 12; i++)
        {
            Run(0.1f);
            lengths.Add(trail.GetComponent<TrailRenderer>().time);
        }
        Assert.InRange(lengths.Min(), 0.09f, 0.11f);
        Assert.InRange(lengths.Max(), 0.14f, 0.16f);
    }

    [Fact]
    public void InvasionCameraTurnsOffAfterSevenSeconds()
    {
        var lab = scene.Add<LabCutSceneScript>("Lab Cut Scene");
        lab.camerainvasion = scene.Obj("Invasion Camera");
        scene.Load();
        // The camera must still be on at 6.9 seconds and off by 7.1.
        Run(6.9f);
        Assert.True(lab.camerainvasion.activeSelf);
        Run(0.2f);
        Assert.False(lab.camerainvasion.activeSelf);
    }

    [Fact]
    public void EnvironmentTurnsItsPrefabsOnWhenItWakes()
    {
        var environment = scene.Add<EnviormentHandler>("Environment");
        environment._envPrefab1 = scene.Obj("City", false);
        environment._envPrefab2 = scene.Obj("Harbour", false);
        environment._envFlowers = scene.Obj("Flowers", false);
        scene.Load();
        Assert.True(environment._envPrefab1.activeSelf && environment._envPrefab2.activeSelf && environment._envFlowers.activeSelf);
    }
}
