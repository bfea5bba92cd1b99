/// <summary>
/// State shared by the scripts of a run; the level selection sets currentLevel before a level loads.
/// </summary>
public static class GameConstants
{
    public const int TotalLevels = 20;

    public static bool levelFailed;
    public static bool levelComplete;
    public static bool isShowingWarning;
    public static bool TakeToSs;
    public static bool PlayLevel;
    public static bool takeToMm;
    public static bool isWatchVideoLevel;
    public static bool unlockNextLevel;

    public static int currentLevel;
    public static int reasonOfFailure;
    public static int levelFailCount;
}
