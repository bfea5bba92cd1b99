/// <summary>
/// The PlayerPrefs keys of the saved progress, upgrades and volumes.
/// </summary>
public static class MyPlayerPrefs
{
    public const string doubleTime = "doubleTime";
    public const string doubleStamina = "doubleStamina";
    public const string doubleHealth = "doubleHealth";
    public const string removeAds = "removeAds";
    public const string LevelsUnlocked = "LevelsUnlocked";
    public const string coins = "coins";
    public const string musicValue = "musicValue";
    public const string fxValue = "fxValue";
}
