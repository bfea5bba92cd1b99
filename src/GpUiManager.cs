/*
 * Drives the in-game HUD. Update drains a level timer and, outside flight, refills a stamina bar;
 * while flying it drains stamina and can end the flight. Button handlers raise static events that
 * gameplay scripts subscribe to, and gameplay calls methods such as UpdateHealthBar, SetFlying and
 * ShowLevelCompleteDialogue back on this manager. The bars run only while the game is unpaused,
 * and the game starts paused, so ShowControls or SetGamePaused(false) must be called first. The
 * shared flags GameConstants.levelComplete and levelFailed make completion and failure exclusive:
 * whichever fires first wins, and OnEnable clears both for a new level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GpUiManager : MonoBehaviour
{
    /// <summary>
    /// Starts true, so neither the timer nor stamina moves until a dialogue is dismissed through
    /// ShowControls or SetGamePaused(false) is called.
    /// </summary>
    bool isGamePaused = true;

    bool isShootingLevel;
    bool isRescueLevel;
    bool isDualLevel;
    /// <summary>
    /// Cleared by HasPickedUp.
    /// </summary>
    bool inPickingPosition;

    public Button rocketLauncherButton;
    public GameObject[] commonControls;
    public GameObject[] shootingControls;
    public GameObject[] rescueControls;

    public GameObject map;
    public Image healthBarFiller;
    public Image timerFiller;
    public Image staminaFiller;
    public Text criminalCount;
    public GameObject objectiveDialogue;
    public GameObject levelCompleteDialogue;
    public GameObject pauseDialogue;
    public GameObject levelFailDialogue;
    public GameObject realLoading;
    public GameObject dummyLoading;
    public GameObject tutorialEndDialogue;

    public GameObject watchVideoToUnlock;
    public RectTransform joyStickPosition;
    public RectTransform joystickBase;

    public GameObject jetmap;
    public GameObject[] _gameplayBar;

    bool isFlying;

    public GameObject coinField;
    public GameObject coinField2;
    public Text coinText;
    public Text coinText2;

    /// <summary>
    /// Fraction of the timer bar lost per second of scaled time; OnEnable may halve it up to twice.
    /// </summary>
    public float timeDecreaseAmount;
    public float staminaIncreaseAmount;
    public float staminaDecreaseAmount;

    bool once;

    public GameObject GlowImage;
    public GameObject doubleHealthButton;
    public GameObject doubleTimeButton;
    public GameObject[] reasonsOfLevelFail;
    /// <summary>
    /// Read from the "Selected_level" preference in OnEnable and used for unlock checks and
    /// analytics labels.
    /// </summary>
    int levelNumber;

    /// <summary>
    /// These events are static, so subscribers hear them without holding a reference to this
    /// manager; each handler below raises its event only when it has subscribers.
    /// </summary>
    public delegate void FlyPressed();

    public static event FlyPressed OnFlyPressed;
    public delegate void RobotDied();

    public static event RobotDied OnRobotDied;

    public delegate void FirePressed(bool check);

    public static event FirePressed OnFirePressed;

    public delegate void EquipWeaponPressed();

    public static event EquipWeaponPressed OnEquipWeaponPressed;

    public delegate void RocketFirePressed();

    public static event RocketFirePressed OnRocketFirePressed;

    public delegate void PickUpPressed();

    public static event PickUpPressed OnPickUpPressed;

    public delegate void JoyStickManager();

    public static event JoyStickManager DisableJoyStick;

    public delegate void StopFlying();

    public static event StopFlying StopRobotFlying;

    public delegate void LowHealthWarning();

    public static event LowHealthWarning ShowWarning;

    public delegate void HealthMaintained();

    public static event HealthMaintained CancelWarning;


    public delegate void SwitchToRobotMode();

    public static event SwitchToRobotMode OnSwitchToRobotMode;


    public delegate void SwitchTojetMode();

    public static event SwitchTojetMode OnSwitchTojetMode;


    public delegate void JetBoost();

    public static event JetBoost OnBoost;

    public delegate void JetBoostDeactive();

    public static event JetBoostDeactive OnBoostDeactive;



    public GameObject jetCanvas;

    public GameObject robotCanvas;

    public GameObject _jetTransformationBtn;
    public GameObject _robotTransformationBtn;

    /// <summary>
    /// Halvings stack: a timeDecreaseAmount of 0.02 becomes 0.01 on level 14 or later, and 0.005 if
    /// double time is also owned, so a full bar then lasts 200 seconds.
    /// </summary>
    private void OnEnable()
    {
        levelNumber = PlayerPrefs.GetInt("Selected_level", 1);

        if (levelNumber >= 14)
        {
            timeDecreaseAmount /= 2;
        }

        if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime, 0) == 1)
        {
            timeDecreaseAmount /= 2;
        }
        if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleStamina, 0) == 1)
        {
            staminaDecreaseAmount /= 2;
        }
        // Both flags are cleared here because every completion and failure path refuses to run
        // while either is set.
        GameConstants.levelFailed = false;
        GameConstants.levelComplete = false;
    }


    IEnumerator ShowRealLoading()
    {
        realLoading.SetActive(true);
        yield return new WaitForSeconds(7);
        realLoading.SetActive(false);
    }



    void Update()
    {
        if (!isGamePaused)
        {
            // The timer only runs for level numbers within GameConstants.TotalLevels.
            if (levelNumber <= GameConstants.TotalLevels)
            {
                timerFiller.fillAmount -= timeDecreaseAmount * Time.deltaTime;
                // Running out of time freezes the bars and fails the level with reason 0.
                if (timerFiller.fillAmount <= 0)
                {
                    timerFiller.fillAmount = 0;
                    isGamePaused = true;
                    GameConstants.reasonOfFailure = 0;
                    ShowLevelFailDialogue();
                }
            }
        }

        if (!isFlying)
        {
            if (!isGamePaused)
            {
                // Snapping to 1 from 0.99 keeps the bar from hovering just under full.
                if (staminaFiller.fillAmount >= 0.99f)
                {
                    staminaFiller.fillAmount = 1;
                }
                else
                {
                    staminaFiller.fillAmount += staminaIncreaseAmount * Time.deltaTime;
                }
            }
        }
        else
        {
            if (!isGamePaused)
            {
                staminaFiller.fillAmount -= staminaDecreaseAmount * Time.deltaTime;
                // Running dry forces flight off locally and raises StopRobotFlying so the flying
                // code can react.
                if (staminaFiller.fillAmount <= 0)
                {
                    staminaFiller.fillAmount = 0;
                    isFlying = false;
                    if (StopRobotFlying != null)
                    {
                        StopRobotFlying();
                    }
                }
            }
        }
    }

    public void setRocketLauncherButton(bool check)
    {
        // True whenever the requested state differs from the current one, in either direction, so
        // a change restarts the cooldown overlay (the button's first child) at zero fill.
        // Repeating the current state hides the overlay and stops fillNow instead.
        if (rocketLauncherButton.interactable.Equals(!check))
        {
            // Started by name so that StopCoroutine("fillNow") can cancel it.
            StartCoroutine("fillNow");
            rocketLauncherButton.gameObject.transform.GetChild(0).gameObject.SetActive(true);
            rocketLauncherButton.gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        }
        else
        {
            rocketLauncherButton.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            StopCoroutine("fillNow");
        }


        rocketLauncherButton.interactable = check;
    }

    public void flyButtonPressed()
    {
        if (OnFlyPressed != null)
        {
            OnFlyPressed();
        }
    }

    public void fireButtonPressed(bool check)
    {
        if (OnFirePressed != null)
        {
            OnFirePressed(check);
        }
    }

    public void equipWeaponButtonPressed()
    {
        if (OnEquipWeaponPressed != null)
        {
            OnEquipWeaponPressed();
        }
    }

    public void rocketFireButtonPressed()
    {
        if (OnRocketFirePressed != null)
        {
            OnRocketFirePressed();
        }
    }

    public void pickUpButtonPressed()
    {
        if (OnPickUpPressed != null)
        {
            OnPickUpPressed();
        }

        // The first rescue control is hidden after every pick-up press, even when nobody is
        // subscribed.
        rescueControls[0].SetActive(false);
    }

    public void SetLevelType(int type)
    {
        // 1 marks shooting, 2 rescue, 3 dual; other values change nothing, and flags are never
        // cleared, so repeated calls can leave more than one set.
        if (type == 1)
        {
            isShootingLevel = true;
        }
        else if (type == 2)
        {
            isRescueLevel = true;
        }
        else if (type == 3)
        {
            isDualLevel = true;
        }
    }


    /// <summary>
    /// This hides the given dialogue, lets the bars run again and restores normal time.
    /// </summary>
    public void ShowControls(GameObject dialogueReference)
    {
        dialogueReference.SetActive(false);
        isGamePaused = false;
        // Time.timeScale is reset to 1 only here; ShowPauseDialogue sets it near zero.
        Time.timeScale = 1;
        EnableGamePlayBar(true);
    }

    public void HideControls()
    {
        // Sets only the paused flag, which freezes the timer and stamina in Update; no controls
        // are deactivated.
        isGamePaused = true;
    }


    public void ShowObjectiveDialogue(string objectiveText)
    {
        objectiveDialogue.SetActive(true);
        objectiveDialogue.GetComponent<ObjectiveDialogueHandler>().SetObjectiveText(objectiveText);
    }

    public void ManagePickUp()
    {
    }

    public void SwitchRobotModePressed()
    {
        if (OnSwitchToRobotMode != null)
        {
            OnSwitchToRobotMode();

        }
    }

    public void SwitchJetModePressed()
    {
        if (OnSwitchTojetMode != null)
        {
            OnSwitchTojetMode();

        }
    }

    public void JetBoostPressed()
    {
        if (OnBoost != null)
        {
            OnBoost();
        }
    }

    public void JetBoostDactive()
    {
        if (OnBoostDeactive != null)
        {
            OnBoostDeactive();
        }
    }


    public void HasPickedUp()
    {
        inPickingPosition = false;
        // Needs at least three entries in commonControls.
        commonControls[0].SetActive(true);
        commonControls[1].SetActive(true);
        commonControls[2].SetActive(true);

    }


    public void TutuorialEnd()
    {
        // The guard lets this run once per level and never after a failure.
        if (!GameConstants.levelFailed && !GameConstants.levelComplete)
        {
            GameConstants.levelComplete = true;
            // Unlocks the next level only when this level is the highest one unlocked, so
            // replaying an earlier level does not skip ahead.
            if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) == levelNumber)
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, levelNumber+1);
            }

            //Show Tutorial End Pop Up
            PlayerPrefs.SetInt(MyPlayerPrefs.coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) + 50);
            coinText2.text = PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0).ToString();
            SoundManager.instance.SetGp(false);
            SoundManager.instance.levelCompleted = true;
            SoundManager.instance.PlayLevelCompleteSound();
            tutorialEndDialogue.SetActive(true);
            // False selects coinField2, the tutorial's coin display.
            StartCoroutine(ShowCoins(false));
        }
    }
    public void ShowLevelCompleteDialogue()
    {
        Debug.Log("level complete ho gaya hy");
        if (!GameConstants.levelFailed && !GameConstants.levelComplete)
        {
            GameConstants.isShowingWarning = false;
            GameConstants.levelComplete = true;

            // Advances a second progress key, "unlockLevel", separately from
            // MyPlayerPrefs.LevelsUnlocked.
            if (PlayerPrefs.GetInt("Selected_level", 1) == PlayerPrefs.GetInt("unlockLevel", 1))
            {
                PlayerPrefs.SetInt("unlockLevel", PlayerPrefs.GetInt("unlockLevel", 1) + 1);
            }
            // The upper bound stops progress at the last level: with 20 levels, finishing level 20
            // while 20 are unlocked leaves the count at 20.
            if ((PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) == levelNumber) && (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) < GameConstants.TotalLevels))
            {
                PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, levelNumber + 1);
            }

            // Indexed by GameConstants.currentLevel, not by levelNumber.
            PlayerPrefs.SetInt(MyPlayerPrefs.coins, PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0) + coinsPerLevel[GameConstants.currentLevel]);
            coinText.text = PlayerPrefs.GetInt(MyPlayerPrefs.coins, 0).ToString();
            HideControls();
            ManagePickUp();
            rescueControls[0].SetActive(false);
            levelCompleteDialogue.SetActive(true);
            jetmap.SetActive(false);

            string levelname = levelNumber.ToString();
            Debug.Log("temptemptemptemptemp.." + levelname);
            ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Level " + levelname + " Completed.");
            StartCoroutine(ShowCoins(true));
            // The ad and banner appear two seconds after the dialogue opens.
            StartCoroutine(CallAd(2));
        }
    }

    IEnumerator ShowCoins(bool val)
    {
        // WaitForSeconds uses scaled time, so this delay stalls while the pause dialogue holds
        // timeScale near zero.
        yield return new WaitForSeconds(2f);
        if (val)
        {
            coinField.SetActive(true);
        }
        else
        {
            coinField2.SetActive(true);
        }

        yield return new WaitForSeconds(0.3f);
    }


    IEnumerator CallAd(int adNumber)
    {
        yield return new WaitForSeconds(2f);
        ConsoliGSSUtills.showAd(adNumber);
        ConsoliGSSUtills.showBanner();
    }
    public void UpdateEnemyBar(string enemiesKilledSoFar)
    {
        criminalCount.text = enemiesKilledSoFar;
    }

    public void UpdateHealthBar(float healthLeft)
    {
        // healthLeft is a 0-to-1 fraction also used as the bar fill. Death is handled only while
        // unpaused; HealthLost pauses, so later zero values fall through to the warning branch.
        // For example, 0.15 shows the glow and raises ShowWarning, while 0.5 hides it and raises
        // CancelWarning.
        if (healthLeft <= 0 && !isGamePaused)
        {
            healthLeft = 0;
            SoundManager.instance.PlayRobotDeathSound();
            GameConstants.reasonOfFailure = 1;
            HealthLost();
        }
        else if (healthLeft <= 0.2f)
        {
            GlowImage.SetActive(true);
            if (ShowWarning != null)
            {
                ShowWarning();
            }
        }
        else if (healthLeft > 0.2f)
        {
            GlowImage.SetActive(false);
            if (CancelWarning != null)
            {
                CancelWarning();
            }
        }
        healthBarFiller.fillAmount = healthLeft;
    }

    public void ShowLoading()
    {
        dummyLoading.SetActive(true);
    }

    /// <summary>
    /// Stops the warning beep, pauses and raises OnRobotDied; it does not open the fail dialogue
    /// itself, which only ShowLevelFailDialogue does.
    /// </summary>
    void HealthLost()
    {
        SoundManager.instance.PlayWarningBeepSound(false);
        GameConstants.isShowingWarning = false;
        SoundManager.instance.playerDied = true;
        HideControls();
        ManagePickUp();
        rescueControls[0].SetActive(false);
        if (OnRobotDied != null)
        {
            OnRobotDied();
        }
    }

    public void ShowLevelFailDialogue()
    {
        // Shares the guard with the completion paths, so a level that has already ended cannot
        // also fail.
        if (!GameConstants.levelFailed && !GameConstants.levelComplete)
        {
            GameConstants.isShowingWarning = false;
            GameConstants.levelFailed = true;
            HideControls();
            ManagePickUp();
            rescueControls[0].SetActive(false);

            string levelname = levelNumber.ToString();
            ConsoliAds.Instance.LogScreen(ConsoliAds.Instance.productName + " => Level " + levelname + " Failed.");
            // Counted once per failure in the shared GameConstants, not per instance.
            GameConstants.levelFailCount++;

            // These coroutines stagger the presentation: the purchase offer appears at once, the
            // dialogue after 1 s, and the ad and failure reason after 2 s.
            StartCoroutine(LevelfailDialogeActive());
            StartCoroutine(ShowReason());
            ShowInApp();

            StartCoroutine(CallAd(2));
        }
    }

    IEnumerator LevelfailDialogeActive()
    {
        yield return new WaitForSeconds(1f);
        levelFailDialogue.SetActive(true);
        jetmap.SetActive(false);

    }

    IEnumerator ShowReason()
    {
        yield return new WaitForSeconds(1.5f);
        yield return new WaitForSeconds(.5f);
        // GameConstants.reasonOfFailure selects the stamp; this class sets 0 for timeout and 1 for
        // death, so the array needs matching entries.
        reasonsOfLevelFail[GameConstants.reasonOfFailure].SetActive(true);
        yield return new WaitForSeconds(.3f);
        SoundManager.instance.PlayStampSound();
    }

    void ShowInApp()
    {
        // A timeout offers double time and any other reason offers double health, each only if not
        // already owned.
        if (GameConstants.reasonOfFailure == 0)
        {
            if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleTime, 0) == 0)
            {
                doubleTimeButton.SetActive(true);
            }

        }
        else
        {
            if (PlayerPrefs.GetInt(MyPlayerPrefs.doubleHealth, 0) == 0)
            {
                doubleHealthButton.SetActive(true);
            }
        }
    }

    public void SetGamePaused(bool check)
    {
        isGamePaused = check;
    }

    /// <summary>
    /// While true, Update drains stamina instead of refilling it.
    /// </summary>
    public void SetFlying(bool check)
    {
        isFlying = check;
    }

    void EnableGamePlayBar(bool status)
    {
        foreach (GameObject obj in _gameplayBar)
        {
            obj.SetActive(status);
        }
    }

    public void ShowPauseDialogue()
    {
        EnableGamePlayBar(false);
        jetmap.SetActive(false);
        GameConstants.isShowingWarning = false;
        // Near zero rather than zero; scaled coroutine waits and deltaTime-based movement
        // practically stop until ShowControls restores 1.
        Time.timeScale = .00001f;
        isGamePaused = true;
        pauseDialogue.SetActive(true);
        ConsoliGSSUtills.showBanner();
    }

    /// <summary>
    /// After one second, stops any startFilling already running when the overlay has some fill,
    /// then starts a new fill loop with a step of 0.1.
    /// </summary>
    IEnumerator fillNow()
    {
        yield return new WaitForSeconds(1);

        if (rocketLauncherButton.gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount > 0)
        {
            StopCoroutine("startFilling");
        }
        StartCoroutine("startFilling", 0.1f);
    }

    /// <summary>
    /// Each pass waits one second and, while the button is still disabled, adds val to the overlay
    /// fill and restarts itself by name. At 0.1 per pass an empty overlay needs about ten passes,
    /// and when the fill reads exactly 1 the overlay hides and the button becomes interactable. If
    /// the button was enabled elsewhere, the loop ends.
    /// </summary>
    IEnumerator startFilling(float val)
    {
        yield return new WaitForSeconds(1);

        if (!(rocketLauncherButton.interactable))
        {
            float currentVal = rocketLauncherButton.gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount;
            if (currentVal == 1)
            {
                rocketLauncherButton.gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount = 1;
                rocketLauncherButton.gameObject.transform.GetChild(0).gameObject.SetActive(false);
                rocketLauncherButton.interactable = true;
                StopCoroutine("startFilling");
            }
            else
            {
                rocketLauncherButton.gameObject.transform.GetChild(0).GetComponent<Image>().fillAmount += val;
                StartCoroutine("startFilling", 0.1f);
            }
        }
        else
        {
            StopCoroutine("startFilling");
        }

    }


    public void JetControlsHide()
    {
        jetCanvas.SetActive(false);
    }

    public void JetControlsActive()
    {
        jetCanvas.SetActive(true);
    }

    public void RobotControlsHide()
    {
        robotCanvas.SetActive(false);
    }

    public void RobotControlsActive()
    {
        robotCanvas.SetActive(true);
    }

    /// <summary>
    /// Coin reward per level, indexed by GameConstants.currentLevel in ShowLevelCompleteDialogue.
    /// </summary>
    public int[] coinsPerLevel;
}
