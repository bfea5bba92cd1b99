/*
 * Drives the gameplay HUD through a level: start-up drains, objective and controls, the timer,
 * stamina and health bars, control buttons, the rocket cooldown, the complete, fail and
 * tutorial-end dialogues, and pause. Each test builds the HUD, sound manager and GamePlayManager
 * through Hud. It seeds PlayerPrefs or GameConstants before scene.Load so start-up code reads
 * them, then advances time with Run in frames of a tenth of a second. SceneTest zeroes every
 * non-constant GameConstants field, so levelFailed starts false and reasonOfFailure starts at 0
 * unless a test sets them.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests : SceneTest
{
    [Fact]
    public void LevelStartHalvesTheDrainsStartsPausedAndShowsTheObjective()
    {
        // The upgrades are stored before Load because the drain amounts are read at start-up; with
        // both doubling upgrades owned, the HUD expects a time step of 0.0025 and a stamina step
        // of 0.05.
        PlayerPrefs.SetInt("Selected_level", 14);
        PlayerPrefs.SetInt(MyPlayerPrefs.doubleTime, 1);
        PlayerPrefs.SetInt(MyPlayerPrefs.doubleStamina, 1);
        var hud = Hud();
        scene.Load();
        Assert.Equal(0.0025f, hud.timeDecreaseAmount, 5);
        Assert.Equal(0.05f, hud.staminaDecreaseAmount, 5);

        hud.ShowObjectiveDialogue("Stop the criminals");
        // While the objective dialogue is up the timer holds: after a second the filler is still
        // full.
        Run(1);
        Assert.Equal(1, hud.timerFiller.fillAmount);
        Assert.Equal("Stop the criminals", hud.objectiveDialogue.GetComponent<ObjectiveDialogueHandler>().objectiveText.text);

        // Handing the dialogue to ShowControls closes it and brings up the gameplay bar; from then
        // on, one second of frames lowers the timer by exactly one time step, to 1 − 0.0025.
        hud.ShowControls(hud.objectiveDialogue);
        Run(1);
        Assert.False(hud.objectiveDialogue.activeSelf);
        Assert.True(hud._gameplayBar[0].activeSelf);
        Assert.Equal(1 - 0.0025f, hud.timerFiller.fillAmount, 4);
    }

    [Fact]
    public void TimerRunningOutFailsTheLevelForTime()
    {
        var hud = Hud();
        // Set after Hud but before Load, a step of 0.5 a second empties the timer in two seconds;
        // 2.1 seconds covers that, and running out of time is failure reason 0.
        hud.timeDecreaseAmount = 0.5f;
        scene.Load();
        hud.ShowControls(hud.objectiveDialogue);
        Run(2.1f);
        Assert.Equal(0, hud.timerFiller.fillAmount);
        Assert.True(GameConstants.levelFailed);
        Assert.Equal(0, GameConstants.reasonOfFailure);
        // The fail dialogue and its first reason appear only after a further delay.
        Run(2);
        Assert.True(hud.levelFailDialogue.activeSelf);
        Assert.True(hud.reasonsOfLevelFail[0].activeSelf);
    }

    [Fact]
    public void TimerDoesNotDrainPastTheLastLevel()
    {
        // A level number above TotalLevels leaves the timer full no matter how long the game runs.
        PlayerPrefs.SetInt("Selected_level", GameConstants.TotalLevels + 1);
        var hud = Hud();
        scene.Load();
        hud.ShowControls(hud.objectiveDialogue);
        Run(2);
        Assert.Equal(1, hud.timerFiller.fillAmount);
    }

    [Fact]
    public void FlyingDrainsStaminaUntilFlightStopsThenItRefills()
    {
        var hud = Hud();
        scene.Load();
        int stops = 0;
        // StopRobotFlying is static; stops counts how often the HUD raises it, and the handler is
        // taken off again before the asserts.
        GpUiManager.StopFlying stopped = () => stops++;
        GpUiManager.StopRobotFlying += stopped;
        hud.ShowControls(hud.objectiveDialogue);
        hud.SetFlying(true);
        // At the default drain, five seconds of flight halve the stamina, about 0.1 a second.
        Run(5);
        Assert.Equal(0.5f, hud.staminaFiller.fillAmount, 2);
        // Another 5.5 seconds empty the bar, which must raise StopRobotFlying exactly once; the
        // range allows for the refill that starts after flight stops.
        Run(5.5f);
        GpUiManager.StopRobotFlying -= stopped;
        Assert.Equal(1, stops);
        Assert.InRange(hud.staminaFiller.fillAmount, 0.01f, 0.03f);

        // From 0.991, one frame of refill would overshoot, and the bar is expected to clamp at
        // exactly 1.
        hud.staminaFiller.fillAmount = 0.991f;
        Run(0.1f);
        Assert.Equal(1, hud.staminaFiller.fillAmount);
    }

    [Fact]
    public void RobotDamageMovesTheHealthBarWarnsWhenLowAndFailsAtZero()
    {
        var hud = Hud();
        var hero = scene.Hero();
        scene.Load();
        hud.ShowControls(hud.objectiveDialogue);
        Run(0.1f);

        // Health is read against a maximum of 100: 85 damage leaves 0.15, low enough to show the
        // glow and start the warning beep, and healing 50 back to 0.65 clears both.
        hero.ApplyDamage(85);
        Assert.Equal(0.15f, hud.healthBarFiller.fillAmount, 3);
        Assert.True(hud.GlowImage.activeSelf);
        Assert.True(scene.sound.warningBeep.isPlaying);

        hero.AddHealth(50);
        Assert.False(hud.GlowImage.activeSelf);
        Assert.False(scene.sound.warningBeep.isPlaying);

        // Damage larger than the remaining health clamps the bar at 0, plays the death sound and
        // fails the level with reason 1.
        hero.ApplyDamage(100);
        Assert.Equal(0, hud.healthBarFiller.fillAmount);
        Assert.True(scene.sound.robotDeath.isPlaying);
        Assert.True(GameConstants.levelFailed);
        Assert.Equal(1, GameConstants.reasonOfFailure);

        // With the GamePlayManager disabled, healing after death leaves the bar at zero.
        scene.manager.enabled = false;
        hero.AddHealth(50);
        Assert.Equal(0, hud.healthBarFiller.fillAmount);
    }

    [Fact]
    public void ControlButtonsRaiseTheirEventsAndShowTheirControls()
    {
        var hud = Hud();
        scene.Load();
        var raised = new List<string>();
        // Each static event records its name, so the final list checks that every button raises
        // only its own event, once and in order, and that fire passes its flag through.
        GpUiManager.OnFlyPressed += () => raised.Add("fly");
        GpUiManager.OnFirePressed += on => raised.Add("fire " + on);
        GpUiManager.OnEquipWeaponPressed += () => raised.Add("equip");
        GpUiManager.OnRocketFirePressed += () => raised.Add("rocket");
        GpUiManager.OnPickUpPressed += () => raised.Add("pick up");
        GpUiManager.OnSwitchToRobotMode += () => raised.Add("robot");
        GpUiManager.OnSwitchTojetMode += () => raised.Add("jet");
        GpUiManager.OnBoost += () => raised.Add("boost");
        GpUiManager.OnBoostDeactive += () => raised.Add("boost off");

        hud.flyButtonPressed();
        hud.fireButtonPressed(true);
        hud.equipWeaponButtonPressed();
        hud.rocketFireButtonPressed();
        hud.pickUpButtonPressed();
        hud.SwitchRobotModePressed();
        hud.SwitchJetModePressed();
        hud.JetBoostPressed();
        hud.JetBoostDactive();
        Assert.Equal(new[] { "fly", "fire True", "equip", "rocket", "pick up", "robot", "jet", "boost", "boost off" }, raised);
        Assert.False(hud.rescueControls[0].activeSelf);

        hud.JetControlsActive();
        hud.RobotControlsHide();
        Assert.True(hud.jetCanvas.activeSelf);
        Assert.False(hud.robotCanvas.activeSelf);
        hud.UpdateEnemyBar("2/5");
        Assert.Equal("2/5", hud.criminalCount.text);
        hud.ShowLoading();
        Assert.True(hud.dummyLoading.activeSelf);
    }

    [Fact]
    public void RocketButtonComesBackWhenItsOverlayHasRefilled()
    {
        var hud = Hud();
        scene.Load();
        // Child 0 of the rocket button is its cooldown overlay; disabling the button makes it
        // non-interactable and shows the overlay.
        var overlay = hud.rocketLauncherButton.transform.GetChild(0);
        hud.setRocketLauncherButton(false);
        Assert.False(hud.rocketLauncherButton.interactable);
        Assert.True(overlay.gameObject.activeSelf);

        // The overlay refills over time and is half full at 6.5 seconds; the button stays locked
        // until the overlay is full, then becomes interactable again and the overlay hides.
        Run(6.5f);
        Assert.Equal(0.5f, overlay.GetComponent<Image>().fillAmount, 3);
        Assert.False(hud.rocketLauncherButton.interactable);
        Run(6);
        Assert.True(hud.rocketLauncherButton.interactable);
        Assert.False(overlay.gameObject.activeSelf);
    }

    [Fact]
    public void LevelCompleteUnlocksTheNextLevelAndAddsItsCoinsOnce()
    {
        PlayerPrefs.SetInt("Selected_level", 3);
        PlayerPrefs.SetInt("unlockLevel", 3);
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 3);
        GameConstants.currentLevel = 3;
        var hud = Hud();
        scene.Load();

        // Completing twice and then failing checks that completion pays out once and blocks a
        // later fail: the fail count stays 0, level 3 unlocks 4 in both keys, and coins equal
        // coinsPerLevel[3], indexed by the level number.
        hud.ShowLevelCompleteDialogue();
        hud.ShowLevelCompleteDialogue();
        hud.ShowLevelFailDialogue();
        Assert.Equal(0, GameConstants.levelFailCount);
        Assert.Equal(4, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0));
        Assert.Equal(4, PlayerPrefs.GetInt("unlockLevel", 0));
        Assert.Equal(hud.coinsPerLevel[3], PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0));
        Assert.True(hud.levelCompleteDialogue.activeSelf);
        Assert.False(hud.coinField.activeSelf);
        // The coin field appears only after about two seconds.
        Run(2.1f);
        Assert.True(hud.coinField.activeSelf);
        Assert.Contains("ConsoliAds: interstitial 2", Host.Log);
    }

    [Theory]
    [InlineData(5, 3, 5)]
    [InlineData(GameConstants.TotalLevels, GameConstants.TotalLevels, GameConstants.TotalLevels)]
    public void LevelCompleteUnlocksNothingOnAReplayOrAfterTheLastLevel(int unlocked, int level, int expected)
    {
        PlayerPrefs.SetInt("Selected_level", level);
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, unlocked);
        GameConstants.currentLevel = level;
        var hud = Hud();
        scene.Load();
        hud.ShowLevelCompleteDialogue();
        Assert.Equal(expected, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0));
    }

    [Fact]
    public void TutorialEndRewardsOnceAndShowsItsCoins()
    {
        PlayerPrefs.SetInt("Selected_level", 2);
        PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, 2);
        var hud = Hud();
        scene.Load();
        // Gameplay music is started so the test can see TutuorialEnd stop it.
        scene.sound.SetGp(true);

        // Called twice, it still unlocks only one level, 2 to 3, and shows 50 coins.
        hud.TutuorialEnd();
        hud.TutuorialEnd();
        Assert.Equal(3, PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0));
        Assert.Equal("50", hud.coinText2.text);
        Assert.False(scene.sound.gp.isPlaying);
        Assert.True(scene.sound.levelComplete.isPlaying);
        Assert.True(hud.tutorialEndDialogue.activeSelf);
        Run(2.1f);
        Assert.True(hud.coinField2.activeSelf);
    }

    [Fact]
    public void LevelFailShowsTheReasonAndOffersTheMatchingUpgradeOnce()
    {
        var hud = Hud();
        scene.Load();
        // Failing twice and then completing and ending the tutorial checks that the first outcome
        // wins: one counted failure and no coins from the later calls.
        hud.ShowLevelFailDialogue();
        hud.ShowLevelFailDialogue();
        hud.ShowLevelCompleteDialogue();
        hud.TutuorialEnd();
        Assert.Equal(0, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0));
        Assert.Equal(1, GameConstants.levelFailCount);
        // reasonOfFailure is still 0 from the reset, a timeout, so only the double-time upgrade is
        // offered.
        Assert.True(hud.doubleTimeButton.activeSelf);
        Assert.False(hud.doubleHealthButton.activeSelf);

        // The dialogue opens after about a second, its reason after another second, and the stamp
        // sound about 0.3 seconds after that.
        Run(1.1f);
        Assert.True(hud.levelFailDialogue.activeSelf);
        Assert.False(hud.reasonsOfLevelFail[0].activeSelf);
        Run(1);
        Assert.True(hud.reasonsOfLevelFail[0].activeSelf);
        Assert.Contains("ConsoliAds: interstitial 2", Host.Log);
        Assert.False(scene.sound.stampSound.isPlaying);
        Run(0.3f);
        Assert.True(scene.sound.stampSound.isPlaying);
    }

    [Fact]
    public void LevelFailOffersNoUpgradeAlreadyBought()
    {
        PlayerPrefs.SetInt(MyPlayerPrefs.doubleHealth, 1);
        var hud = Hud();
        scene.Load();
        // Reason 1 is robot death; double health is already bought, so no upgrade button shows.
        GameConstants.reasonOfFailure = 1;
        hud.ShowLevelFailDialogue();
        Assert.False(hud.doubleHealthButton.activeSelf);
        Assert.False(hud.doubleTimeButton.activeSelf);
    }

    [Fact]
    public void PauseNearlyStopsTimeAndResumingRestoresIt()
    {
        var hud = Hud();
        scene.Load();
        hud.ShowControls(hud.objectiveDialogue);
        // Pausing hides the gameplay bar and the minimap, shows a banner and drops timeScale to
        // near zero.
        hud.ShowPauseDialogue();
        Assert.False(hud._gameplayBar[0].activeSelf);
        Assert.False(hud.jetmap.activeSelf);
        Assert.True(hud.pauseDialogue.activeSelf);
        Assert.True(Time.timeScale < 0.001f);
        Assert.Contains("ConsoliAds: banner shown", Host.Log);

        // ShowControls given the pause dialogue closes it and restores timeScale to 1; the default
        // timer drain then shows as 0.01 a second.
        hud.ShowControls(hud.pauseDialogue);
        Assert.False(hud.pauseDialogue.activeSelf);
        Assert.Equal(1, Time.timeScale);
        Run(1);
        Assert.Equal(0.99f, hud.timerFiller.fillAmount, 3);
    }
}
