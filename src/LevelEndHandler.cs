/*
 * Handles the end-of-level buttons: each one sets shared GameConstants flags, resets
 * Time.timeScale to 1 and raises a static event for subscribers to act on. Watching a rewarded
 * video sets unlockNextLevel. The completion event, heard only while this object is enabled, then
 * runs VideoCompleted, which may unlock the next level and continues as Next.
 */
using UnityEngine;

public class LevelEndHandler : MonoBehaviour
{
    public delegate void NextButtonPressed();
    public static event NextButtonPressed OnNextPressed;
    public delegate void HomeButtonPressed();
    public static event HomeButtonPressed OnHomePressed;
    public delegate void RestartButtonPressed();
    public static event RestartButtonPressed OnRestartPressed;

    void OnEnable()
    {
        // Paired with the removal in OnDisable, so the static event does not call this handler
        // while it is disabled.
        ConsoliAds.RewardedVideoCompleted += RewardedVideoCompleted;
    }
    void OnDisable()
    {
        ConsoliAds.RewardedVideoCompleted -= RewardedVideoCompleted;
    }
    void RewardedVideoCompleted()
    {
        // Only a video watched to unlock the next level is rewarded here.
        if (GameConstants.unlockNextLevel)
        {
            VideoCompleted();
        }
    }
    private void Start()
    {
        int selectedLevel = PlayerPrefs.GetInt("Selected_level", 1);
        Debug.Log("selectedLevel_PrefsselectedLevel_PrefsselectedLevel_Prefs..." + selectedLevel);
        // Level 10, read from the Selected_level preference (default 1), turns on the second
        // child.
        if (selectedLevel == 10){
            transform.GetChild(1).gameObject.SetActive(true);
        }
    }
    public void MoreGames(){
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
	}

    public void NextClicked()
    {
        GameConstants.TakeToSs = true;
        GameConstants.PlayLevel = true;
        Time.timeScale = 1;

        // A watch-video level is a one-shot case: the flag is cleared and the navigation flags
        // switch from TakeToSs to takeToMm.
        if (GameConstants.isWatchVideoLevel == true)
        {
            GameConstants.isWatchVideoLevel = false;

            GameConstants.takeToMm = true;
            GameConstants.PlayLevel = false;
            GameConstants.TakeToSs = false;
        }

        OnNextPressed?.Invoke();
    }
    public void HomeClicked()
    {
        Time.timeScale = 1;
        OnHomePressed?.Invoke();
    }
    public void RestartClicked()
    {
        GameConstants.PlayLevel = true;
        Time.timeScale = 1;
        OnRestartPressed?.Invoke();
    }
    public void WatchVideoClicked()
    {
        Time.timeScale = 1;
        SoundManager.instance.PlayButtonClickSound();

        GameConstants.unlockNextLevel = true;
        ConsoliGSSUtills.showRewardedVideo();
    }
    public void VideoCompleted()
    {
        GameConstants.unlockNextLevel = false;

        // Unlocks only when the current level is the highest unlocked and below the total. With 4
        // of 4 unlocked and 20 levels, the count becomes 5; replaying level 2 changes nothing.
        if (PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) == GameConstants.currentLevel
            && PlayerPrefs.GetInt(MyPlayerPrefs.LevelsUnlocked, 0) < GameConstants.TotalLevels)
        {
            PlayerPrefs.SetInt(MyPlayerPrefs.LevelsUnlocked, GameConstants.currentLevel + 1);
        }
        NextClicked();
    }

}
