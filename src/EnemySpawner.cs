using UnityEngine;

/// <summary>
/// Spawns the level's enemies while shouldSpawn is set; flashEnemies marks the remaining ones.
/// </summary>
public class EnemySpawner : MonoBehaviour
{
    public static EnemySpawner Instance;

    public bool shouldSpawn = true;
    public bool flashEnemies;

    void Awake()
    {
        Instance = this;
    }
}
