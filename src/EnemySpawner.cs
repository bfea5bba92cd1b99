using UnityEngine;

/// <summary>
/// Holds the scene's spawner instance and its two flags, which FlyingEnemyHandler sets once the
/// level's flying enemies are all destroyed: shouldSpawn (whether more enemies come) and
/// flashEnemies (whether the enemies flash).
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
