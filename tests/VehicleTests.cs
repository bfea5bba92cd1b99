/*
 * Scene tests for the submarine, the robot hero and the homing rocket. Submarine(height) builds a
 * submarine at that height with a joystick, a rigidbody, rocket parts and the scene's manager,
 * sets every speed to 10, and then loads the scene. Run advances simulated time. The tests set
 * static flags such as GameConstants.levelComplete and SubmarineController.isInRange, and they
 * hook static events.
 */
using UnityEngine;
using Xunit;

public class VehicleTests : SceneTest
{
    SubmarineController Submarine(float height)
    {
        Hud();
        var sub = scene.Add<SubmarineController>("Submarine");
        sub.totalHealth = GameplayScene.PerLevel(100, 0);
        sub.Joystick = scene.Add<CnControls.SimpleJoystick>("Joystick");
        sub.Movable = sub.gameObject;
        sub.gameObject.AddComponent<Rigidbody>();
        sub.transform.position = new Vector3(0, height, 0);
        sub._rocket = scene.Obj("Rocket");
        sub._rocketTransform = scene.Obj("Rocket Mount").transform;
        sub._rocketButton = scene.Obj("Rocket Button");
        // The animator starts disabled so a later check can show that being in range switches it
        // on.
        sub._rocketButton.AddComponent<Animator>().enabled = false;
        sub._GamePlayManager = scene.manager;
        sub.ForwardSpeed = sub.BackWardSpeed = sub.UpSpeed = sub.DownSpeed = 10;
        sub.turnSpeed = 90;
        scene.Load();
        return sub;
    }

    [Fact]
    public void SubmarineFollowsTheJoystickUnderWaterAndTellsTheTutorial()
    {
        PlayerPrefs.SetInt("Selected_level", 2);
        // These static flags outlive a single test, so they are cleared before the joystick sets
        // them.
        TutorialButtonsHandler.isRightPressed = TutorialButtonsHandler.isBackwardPressed = false;
        var sub = Submarine(100);
        sub.Joystick.horizontalJoyStick_Movement = 0.5f;
        sub.Joystick.verticalJoyStick_Movement = -0.5f;
        Run(1);
        // Horizontal 0.5 reads as right and vertical -0.5 reads as back.
        Assert.True(sub.right && sub.back && !sub.left && !sub.forward);
        Assert.True(TutorialButtonsHandler.isRightPressed && TutorialButtonsHandler.isBackwardPressed);
        Assert.False(sub.GetComponent<Rigidbody>().isKinematic);
        // The start at (0,100,0) gives a squared distance of 10000, so anything above 10001 shows
        // the body moved.
        Assert.True(sub.transform.position.sqrMagnitude > 100 * 100 + 1);

        sub.Joystick.horizontalJoyStick_Movement = 0.3f;
        sub.Joystick.verticalJoyStick_Movement = 0;
        // A horizontal input of 0.3 no longer counts as right. With no direction set, the body
        // turns kinematic.
        Run(0.1f);
        Assert.False(sub.right || sub.back);
        Assert.True(sub.GetComponent<Rigidbody>().isKinematic);
    }

    [Fact]
    public void SubmarineRisesToTheCeilingWhereTheRobotButtonShowsAndItsDamageMovesTheBar()
    {
        var sub = Submarine(160);
        SubmarineController.isInRange = true;
        sub.UpBtnPressed();
        sub.ForwardBtnPressed();
        // Starting at 160 with an up speed of 10, one second would reach 170, but the climb stops
        // between 167 and 168. Forward input leaves z at 0.
        Run(0.5f);
        Assert.False(scene.manager.robotButton.activeSelf);
        Assert.True(sub._rocketButton.GetComponent<Animator>().enabled);
        Run(0.5f);
        Assert.InRange(sub.transform.position.y, 167, 168);
        Assert.Equal(0, sub.transform.position.z);
        Assert.True(scene.manager.robotButton.activeSelf);
        SubmarineController.isInRange = false;
        sub.UpBtnReleased();
        sub.DownBtnPressed();
        Run(0.1f);
        Assert.True(sub.transform.position.y < 167);

        sub.ApplyDamage(30);
        // Thirty damage from a total of 100 leaves 70, which is a bar fill of 0.7.
        Assert.Equal(0.7f, scene.hud.healthBarFiller.fillAmount, 3);
        // Once the level is complete, damage is ignored and health stays at 70.
        GameConstants.levelComplete = true;
        sub.ApplyDamage(30);
        Assert.Equal(70, sub.healthLeft);
    }

    [Fact]
    public void RobotHealthFollowsItsLevelAndUpgradeAndStopsChangingAtTheLevelsEnd()
    {
        PlayerPrefs.SetInt(MyPlayerPrefs.doubleHealth, 1);
        GameConstants.currentLevel = 2;
        var hud = Hud();
        var hero = scene.Hero();
        scene.Load();
        Run(0.1f);
        // With the health upgrade on level 2, the hero starts with 240.
        Assert.Equal(240, hero.healthLeft);

        hero.ApplyDamage(60);
        // Sixty damage leaves 180 of 240, which is a fill of 0.75.
        Assert.Equal(0.75f, hud.healthBarFiller.fillAmount, 3);
        hero.AddHealth(100);
        // Healing is capped at the total, so 180 plus 100 stays at 240.
        Assert.Equal(240, hero.healthLeft);
        var runway = scene.Obj("Runway");
        runway.tag = "Airport";
        // Touching an object tagged Airport costs 100 health, taking it from 240 to 140.
        hero.gameObject.SendMessage("OnCollisionEnter", new Collision(runway));
        Assert.Equal(140, hero.healthLeft);
        hero.ApplyDamage(500);
        // Damage beyond the health left clamps at 0, not below.
        Assert.Equal(0, hero.healthLeft);

        hero.AddHealth(100);
        GameConstants.levelComplete = true;
        hero.ApplyDamage(10);
        Assert.Equal(100, hero.healthLeft);
    }

    [Fact]
    public void RobotShowsItsWeaponsAnimatesThePickUpAndPassesItsEventsOn()
    {
        var hud = Hud();
        var hero = scene.Hero();
        scene.Load();
        hero.ShowWeaponary();
        hero.SetFlyParticles(true);
        Assert.True(hero.miniGun.activeSelf && hero.miniGun2.activeSelf && hero.rocketLauncher.activeSelf);
        Assert.True(hero.flyParticles[0].activeSelf);

        var animator = hero.GetComponent<Animator>();
        hero.GetComponent<HeroCtrl>().SetPickUpAnimValue(true);
        // The pick-up handler clears the PickUp flag and swaps in the carrying controller.
        hero.gameObject.SendMessage("pickupAnimHandler");
        Assert.False(animator.GetBool("PickUp"));
        Assert.Same(hero.GetComponent<HeroCtrl>().carryingController, animator.runtimeAnimatorController);

        // The controls are switched off first, so HasPickedUp has to turn each one back on.
        foreach (var control in hud.commonControls)
        {
            control.SetActive(false);
        }
        hero.HasPickedUp();
        Assert.All(hud.commonControls, control => Assert.True(control.activeSelf));
        int switched = 0, landed = 0;
        HeroControllerExtension.SwitchPersons += () => switched++;
        HeroControllerExtension.OnLandingEffect += () => landed++;
        hero.SwitchPersonInHand();
        hero.HandleLandingEffect();
        // One call each should raise each static event exactly once.
        Assert.Equal((1, 1), (switched, landed));
    }

    [Fact]
    public void HomingRocketAimsOnceFliesAndExplodesOnAnEnemy()
    {
        scene.Obj("Launcher").tag = "Launcher";
        scene.Obj("Distraction").tag = "RocketDistraction";
        var target = scene.Obj("Target");
        target.tag = "Target";
        target.transform.position = new Vector3(10, 0, 0);
        var explosion = new GameObject("Explosion") { tag = "Explosion" };
        var rocket = scene.Add<HomingMissile_Launcher>("Rocket");
        rocket.velocity = 1;
        rocket.explosion = explosion;
        rocket.gameObject.AddComponent<AudioSource>().enabled = false;
        rocket.gameObject.AddComponent<MeshRenderer>();
        scene.Obj("Smoke", true, rocket.gameObject);
        scene.Load();

        Run(0.2f);
        // With the target at x 10, the rocket reaches x 2 after 0.2 s. After the target moves onto
        // the z axis, the rocket still only advances along x to 3, so it aims only once.
        Assert.Equal(2, rocket.transform.position.x, 3);
        target.transform.position = new Vector3(0, 0, 10);
        Run(0.1f);
        Assert.Equal(3, rocket.transform.position.x, 3);

        var enemy = scene.Obj("Enemy");
        enemy.tag = "Enemy";
        GameObject damaged = null;
        HomingMissile_Launcher.RocketFired += (hit, launcher) => damaged = hit;
        // Hitting an Enemy passes it to RocketFired and stops the rocket. It also turns the sound
        // on, hides the mesh and the Smoke child, and spawns a second Explosion-tagged object.
        rocket.gameObject.SendMessage("OnCollisionEnter", new Collision(enemy));
        Run(0.1f);
        Assert.Same(enemy, damaged);
        Assert.Equal(3, rocket.transform.position.x, 3);
        Assert.True(rocket.GetComponent<AudioSource>().enabled);
        Assert.False(rocket.GetComponent<MeshRenderer>().enabled);
        Assert.False(rocket.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Explosion").Length);

        Run(5);
        // After 5 s the rocket object is destroyed, and only the original explosion object is
        // left.
        Assert.True(rocket == null);
        Assert.Single(GameObject.FindGameObjectsWithTag("Explosion"));
    }
}
