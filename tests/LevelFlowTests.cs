/*
 * Exercises the level-flow pieces around the HUD: the level-end buttons and rewarded video, the
 * countdown, the tutorial, the transform buttons, the truck that ends robot-parking levels, and
 * the enemy spawner. Each test builds the HUD trio through Hud, adds its own component with
 * scene.Add or scene.Obj, and sets fields before scene.Load. It then steps time with Run and
 * checks scene loads, URLs and ad calls through lines in Host.Log.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelFlowTests : SceneTest
{
    [Fact]
    public void LevelEndButtonsSetTheirFlagsRestoreTimeAndLoadTheMenu()
    {
        PlayerPrefs.SetInt("Selected_level", 10);
        Hud();
        var end = scene.LevelEnd(scene.root);
        scene.Load();
        Run(0.1f);
        Assert.True(end.transform.GetChild(1).gameObject.activeSelf);

        // timeScale is forced near zero before each button so each assert shows that button
        // restoring it to 1; all three buttons load the main menu, which gives three log lines.
        Time.timeScale = 0.00001f;
        end.NextClicked();
        Assert.True(GameConstants.TakeToSs && GameConstants.PlayLevel);
        Assert.Equal(1, Time.timeScale);
        GameConstants.PlayLevel = false;
        Time.timeScale = 0.00001f;
        end.RestartClicked();
        Assert.True(GameConstants.PlayLevel);
        Assert.Equal(1, Time.timeScale);
        Time.timeScale = 0.00001f;
        end.HomeClicked();
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(3, Host.Log.Count(line => line == "LoadScene MainMenu"));

        end.MoreGames();
        Assert.Contains(Host.Log, line => line.StartsWith("OpenURL https://play.google.com/store/apps/dev"));
    }

    [Fact]
    public void WatchedVideoUnlocksTheNextLevelAndGoesOnOnlyWhenAskedFor()
    {
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 4);
        GameConstants.currentLevel = 4;
        Hud();
        var end = scene.LevelEnd(scene.root);
        scene.Load();
        // Watching the video unlocks level 5 from 4, clears unlockNextLevel and goes back to the
        // menu.
        end.WatchVideoClicked();
        Assert.Equal(5, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0));
        Assert.False(GameConstants.unlockNextLevel);
        Assert.True(GameConstants.TakeToSs);
        Assert.Contains("LoadScene MainMenu", Host.Log);

        // A reward granted without the button, once the flag is cleared, unlocks nothing more.
        GameConstants.currentLevel = 5;
        ConsoliGSSUtills.showRewardedVideo();
        Assert.Equal(5, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0));
    }

    [Fact]
    public void CountdownShowsWholeSecondsAndFailsTheLevelThroughTheHud()
    {
        Hud();
        var countdown = scene.Add<TimerScript>("Countdown");
        scene.Add<Text>("Seconds", true, countdown.gameObject);
        // With two seconds in total, half a second in it shows whole seconds, so 1.5 reads as 1;
        // the level is not failed at 2.5 seconds but is by 3.5, failed through the HUD, which logs
        // its line once.
        countdown.TotaltimerValue = 2;
        scene.Load();
        Run(0.5f);
        Assert.Equal("1", countdown.TimerImage.text);
        Run(2);
        Assert.False(GameConstants.levelFailed);
        Run(1);
        Assert.True(GameConstants.levelFailed);
        Assert.Single(Host.Log, "Delay_Fail..kdhsafda");
    }

    [Fact]
    public void TutorialEndsThreeSecondsAfterAllSixDirections()
    {
        var hud = Hud();
        var tutorial = scene.Add<TutorialButtonsHandler>("Tutorial");
        scene.Load();
        tutorial.UpPressed();
        tutorial.DownPressed();
        tutorial.ForwardPressed();
        tutorial.BackPressed();
        // Left and right are set through their static flags directly; the end dialogue must not be
        // up at 2.9 seconds and must be up by 3.2.
        TutorialButtonsHandler.isLeftPressed = TutorialButtonsHandler.isRightPressed = true;
        Run(2.9f);
        Assert.False(hud.tutorialEndDialogue.activeSelf);
        Run(0.3f);
        Assert.True(hud.tutorialEndDialogue.activeSelf);
    }

    [Fact]
    public void TransformButtonsShowTogetherAndCanFailTheLevel()
    {
        Hud();
        var buttons = scene.Add<TransformButtonsHandler>("Transform Buttons");
        buttons._robotToJetBtn = scene.Obj("To Jet", false);
        buttons._jetToRobotBtn = scene.Obj("To Robot", false);
        var failButton = scene.Add<TransformButtonHandler>("Transform Fail");
        scene.Load();
        buttons.EnableTransformBtns(true);
        Assert.True(buttons._robotToJetBtn.activeSelf && buttons._jetToRobotBtn.activeSelf);
        failButton.LevelFail();
        Assert.True(GameConstants.levelFailed);
    }

    /// <summary>
    /// Builds a robot-parking scene: two walking spots with the second at x = 10, two robots to
    /// park, the robot camera, ramp and robot parking on, the truck's parking, camera, controls and
    /// explosion off, and a kinematic body tagged Truck for the handover to find.
    /// </summary>
    TruckHandler Truck()
    {
        var hud = Hud();
        var truck = scene.Add<TruckHandler>("Truck Handler");
        truck._walkingRobot = scene.Obj("Walking Robot");
        truck.walkingRobotTransforms = new[] { scene.Obj("Spot 1").transform, scene.Obj("Spot 2").transform };
        truck.walkingRobotTransforms[1].position = new Vector3(10, 0, 0);
        truck.totalRobotsToPark = 2;
        truck._parkingRobot = new[] { scene.Obj("Parked 1", false), scene.Obj("Parked 2", false) };
        truck._robotCam = scene.Obj("Robot Camera");
        truck._ramp = scene.Obj("Ramp");
        truck._robotParking = scene.Obj("Robot Parking");
        truck._truckParking = scene.Obj("Truck Parking", false);
        truck._RccCamera = scene.Obj("Truck Camera", false);
        truck._RccControls = scene.Obj("Truck Controls", false);
        truck._explosion = scene.Obj("Explosion", false);
        truck._minimap = scene.Add<bl_MiniMap>("Minimap").gameObject;
        truck._GpUiManager = hud;
        truck._GamePlayManager = scene.manager;
        var body = scene.Obj("Truck");
        body.tag = "Truck";
        body.AddComponent<Rigidbody>().isKinematic = true;
        scene.Load();
        return truck;
    }

    /// <summary>
    /// Makes a trigger collider tagged with the given name, for sending OnTriggerEnter by hand.
    /// </summary>
    static Collider Trigger(string tag)
    {
        var trigger = new GameObject(tag).AddComponent<Collider>();
        trigger.tag = tag;
        return trigger;
    }

    [Fact]
    public void ParkedRobotsHandOverToTheTruckWhoseParkingCompletesTheLevel()
    {
        var truck = Truck();
        // The first call parks robot 0 and hides the walking robot, which comes back about a
        // second later at the next spot, x = 10.
        truck.EnableRccControls();
        Assert.True(truck._parkingRobot[0].activeSelf);
        Assert.False(truck._walkingRobot.activeSelf);
        Run(1.1f);
        Assert.True(truck._walkingRobot.activeSelf);
        Assert.Equal(10, truck._walkingRobot.transform.position.x);

        // With both robots parked, the second call hands over to the truck: its camera, controls
        // and parking on; robot camera, ramp and robot canvas off; the minimap following the truck
        // body; and the body no longer kinematic.
        truck.EnableRccControls();
        var body = GameObject.FindGameObjectWithTag("Truck");
        Assert.True(truck._RccCamera.activeSelf && truck._RccControls.activeSelf && truck._truckParking.activeSelf);
        Assert.False(truck._robotCam.activeSelf || truck._ramp.activeSelf || scene.hud.robotCanvas.activeSelf);
        Assert.Same(body, truck._minimap.GetComponent<bl_MiniMap>().m_Target);
        Assert.False(body.GetComponent<Rigidbody>().isKinematic);

        // Reaching Parking hides the parking marker and completes the level about a second later,
        // swapping gameplay sound for the level-complete sound.
        truck.gameObject.SendMessage("OnTriggerEnter", Trigger("Parking"));
        Assert.False(truck._truckParking.activeSelf);
        Run(1.1f);
        Assert.True(scene.hud.levelCompleteDialogue.activeSelf);
        Assert.False(scene.manager.GP_sound.activeSelf);
        Assert.True(scene.manager.LevelCompleteSound.activeSelf);
    }

    [Fact]
    public void TruckOnTheDeathColliderFailsTheLevelThreeSecondsLater()
    {
        var truck = Truck();
        // The explosion shows at once, but failure waits three seconds.
        truck.gameObject.SendMessage("OnTriggerEnter", Trigger("DeathCollider"));
        Assert.True(truck._explosion.activeSelf);
        Run(2.9f);
        Assert.False(GameConstants.levelFailed);
        Run(0.2f);
        Assert.True(GameConstants.levelFailed);
    }

    [Fact]
    public void DestroyingTheLastFlyingEnemyStopsTheSpawner()
    {
        Hud();
        var spawner = scene.Add<EnemySpawner>("Spawner");
        var enemies = Enumerable.Range(1, 3).Select(i => scene.Add<FlyingEnemyHandler>("Flying Enemy " + i)).ToArray();
        scene.Load();
        // Kills are counted a frame after the destroy; two of three leave the spawner running, and
        // the last stops it and sets flashEnemies.
        UnityEngine.Object.Destroy(enemies[0].gameObject);
        UnityEngine.Object.Destroy(enemies[1].gameObject);
        Run(0.1f);
        Assert.Equal(2, scene.manager.levelHandler.levelModel.criminalKilledFlying);
        Assert.True(spawner.shouldSpawn);
        UnityEngine.Object.Destroy(enemies[2].gameObject);
        Run(0.1f);
        Assert.False(spawner.shouldSpawn);
        Assert.True(spawner.flashEnemies);
    }
}
