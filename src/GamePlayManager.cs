using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The gameplay scene's manager: while enabled it joins the robot, tutorial, transform buttons and
/// level end screen to the HUD, the sound manager and the menu.
/// </summary>
public class GamePlayManager : MonoBehaviour
{
    public static GamePlayManager instance;

    public GameObject robotButton;
    public GameObject GP_sound;
    public GameObject LevelCompleteSound;
    public LevelHandler levelHandler;
    public GpUiManager gpUiManager;

    void Awake()
    {
        instance = this;
    }

    void OnEnable()
    {
        HeroControllerExtension.NormalizedHealthLeft += gpUiManager.UpdateHealthBar;
        HeroControllerExtension.HasPickedUpPerson += gpUiManager.HasPickedUp;
        GpUiManager.OnRobotDied += gpUiManager.ShowLevelFailDialogue;
        GpUiManager.ShowWarning += WarningBeepOn;
        GpUiManager.CancelWarning += WarningBeepOff;
        TutorialButtonsHandler.LevelCompleteHandler += gpUiManager.TutuorialEnd;
        TransformButtonHandler.LevelFailedHandler += gpUiManager.ShowLevelFailDialogue;
        LevelEndHandler.OnNextPressed += LoadMainMenu;
        LevelEndHandler.OnHomePressed += LoadMainMenu;
        LevelEndHandler.OnRestartPressed += LoadMainMenu;
    }

    void OnDisable()
    {
        HeroControllerExtension.NormalizedHealthLeft -= gpUiManager.UpdateHealthBar;
        HeroControllerExtension.HasPickedUpPerson -= gpUiManager.HasPickedUp;
        GpUiManager.OnRobotDied -= gpUiManager.ShowLevelFailDialogue;
        GpUiManager.ShowWarning -= WarningBeepOn;
        GpUiManager.CancelWarning -= WarningBeepOff;
        TutorialButtonsHandler.LevelCompleteHandler -= gpUiManager.TutuorialEnd;
        TransformButtonHandler.LevelFailedHandler -= gpUiManager.ShowLevelFailDialogue;
        LevelEndHandler.OnNextPressed -= LoadMainMenu;
        LevelEndHandler.OnHomePressed -= LoadMainMenu;
        LevelEndHandler.OnRestartPressed -= LoadMainMenu;
    }

    /// <summary>
    /// The submarine's health, 0 to 1, shown on the HUD health bar.
    /// </summary>
    public void ConsumeSubmarineHealth(float healthLeft)
    {
        gpUiManager.UpdateHealthBar(healthLeft);
    }

    void WarningBeepOn()
    {
        SoundManager.instance.PlayWarningBeepSound(true);
    }

    void WarningBeepOff()
    {
        SoundManager.instance.PlayWarningBeepSound(false);
    }

    // The menu reads the flags that the level end buttons set.
    void LoadMainMenu()
    {
        SceneManager.LoadScene("MainMenu");
    }
}
