/// <summary>
/// The level's counts of flying criminals: how many there are and how many are down.
/// </summary>
[System.Serializable]
public class LevelModel
{
    public int criminalCountFlying;
    public int criminalKilledFlying;
}
