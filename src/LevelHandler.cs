using UnityEngine;

/// <summary>
/// Holds the data of the level being played.
/// </summary>
public class LevelHandler : MonoBehaviour
{
    public LevelModel levelModel;
}
