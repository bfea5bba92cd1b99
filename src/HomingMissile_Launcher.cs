/*
 * Flies a missile at the object tagged Target and raises a static event when it hits an enemy, so
 * subscribers can apply the damage. LateUpdate turns the missile toward the target on the first
 * frame the target exists, then moves it straight along that heading. Any collision stops the
 * movement and triggers an explosion. A separate path picks the nearest enemy and tweens toward it
 * over one second.
 */
using UnityEngine;

public class HomingMissile_Launcher : MonoBehaviour
{
    public delegate void RocketLauncherFired(GameObject enemy, HomingMissile_Launcher referenceObject);
    public static event RocketLauncherFired RocketFired;
    private bool followTarget = true;
    private bool shouldLookAt = true;

    public GameObject closestTarget;
    public GameObject rocketLauncher;
	public GameObject explosion;

    public GameObject            noTarget;
    public GameObject            target;
    public GameObject[]          enemiesInScene;
    private GameObject           closestEnemy;


    public float velocity;
    public bool enemyFound;

    Vector3 vDirection;

    RaycastHit hit;
	// Use this for initialization
	void Start ()
    {
        // These tag lookups run once, so enemies spawned later are not in enemiesInScene.
        enemiesInScene = GameObject.FindGameObjectsWithTag("Enemy");
        rocketLauncher = GameObject.FindWithTag("Launcher");

        noTarget = GameObject.FindGameObjectWithTag("RocketDistraction");
        target = GameObject.FindGameObjectWithTag("Target");
    }
	void LateUpdate()
    {
        if (target != null && Physics.Linecast(rocketLauncher.transform.position, target.transform.position, out hit))
        {
        }

        if (followTarget)
        {
            if(target != null)
            {
                // shouldLookAt makes aiming a one-time step. After it, the missile keeps its
                // heading and does not track a moving target.
                if (shouldLookAt)
                {
                    shouldLookAt = false;
                    this.transform.LookAt(target.transform);
                }
                // Movement is per frame, not per second: a velocity of 0.5 at 60 frames per second
                // covers 30 units a second.
                transform.position = transform.position + velocity * transform.forward;
            }
        }
    }
    void onCompletePart1()
    {
        this.transform.LookAt(closestTarget.transform);
        iTween.MoveTo(gameObject, iTween.Hash("x", closestTarget.transform.position.x, "y", closestTarget.transform.position.y, "z", closestTarget.transform.position.z, "time", 1f));
    }
    void fireRocket()
    {
        // Only the first entry is checked for null. With no enemies, the missile aims at the
        // object tagged RocketDistraction.
        if (enemiesInScene.Length > 0 && enemiesInScene[0] != null)
        {
            closestTarget = findClosestTarget();
				
            enemyFound = true;
             
        }
        else
        {
            closestTarget = noTarget;
        }
    }

    private GameObject findClosestTarget()
    {
        float closestSqrDist = Mathf.Infinity;
        for (int i = 0; i < enemiesInScene.Length; i++) 
        {
            Vector3 dirToTarget = enemiesInScene[i].transform.position - rocketLauncher.transform.position;
            float dSqrToTarget = dirToTarget.sqrMagnitude;
            // Squared distances keep the same order as real ones, so enemies 3 and 4 units away
            // compare as 9 and 16. The strict comparison keeps the earlier enemy on a tie.
            if (dSqrToTarget < closestSqrDist) {
                closestEnemy = enemiesInScene[i];
                closestSqrDist = dSqrToTarget;
            }
        }

        // With an empty list this returns whatever closestEnemy held before, possibly null.
        return closestEnemy;
    }
	void OnCollisionEnter(Collision col)
	{
		// Cleared on any contact so that LateUpdate stops moving the missile.
		followTarget = false;
        if (col.transform.CompareTag("Enemy") || col.transform.CompareTag("Flying"))
        {
            ApplyDamage(col.transform.gameObject);
            CreateExplosion();
        }
        else
        {
            CreateExplosion();
        }

    }
    void ApplyDamage(GameObject enemy)
    {
        RocketFired?.Invoke(enemy, this);
    }
	void CreateExplosion()
	{
        GetComponent<AudioSource>().enabled = true;
        GameObject expl = Instantiate(explosion, transform.position, transform.rotation);
        // Hiding the mesh and first child makes the missile look gone while its destruction, and
        // the explosion's, waits five seconds.
        gameObject.GetComponent<MeshRenderer>().enabled = false;
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        Destroy(expl, 5);
        Destroy(gameObject, 5);
        
	}
    public void DestroyGameobject()
    {
        Destroy(gameObject);
    }
}
