/*
 * Tracks the hero's health for the current level and broadcasts it through a static event as a
 * fraction of that level's maximum. Other static events pass pick-up, hand-switch and landing
 * notifications on to subscribers. Unity runs OnEnable before Start, so when Start fills
 * healthLeft from the maximum, any doubling from the preference is already applied.
 */
using UnityEngine;

public class HeroControllerExtension : MonoBehaviour
{
    public delegate void NormalizedHealth(float value);
    public static event NormalizedHealth NormalizedHealthLeft;
    public delegate void PickedUpPerson();
    public static event PickedUpPerson HasPickedUpPerson;
    public delegate void SwitchPerson();
    public static event SwitchPerson SwitchPersons;
    public delegate void LandingEffect();
    public static event LandingEffect OnLandingEffect;

    public GameObject miniGun;
    public GameObject miniGun2;
    public GameObject rocketLauncher;

    public float healthLeft;
    public float[] totalHealth;
    int crntLvl;
    public GameObject[] flyParticles;

	public AudioSource metalSound;
	/// <summary>
	/// With the double-health preference set to 1, this doubles the current level's maximum, and
	/// Start then copies that doubled value into healthLeft.
	/// </summary>
	void OnEnable(){
		if(PlayerPrefs.GetInt(MyPlayerPrefs.doubleHealth,0)==1){
			crntLvl = GameConstants.currentLevel;
			healthLeft *= 2;
			totalHealth [crntLvl] *= 2;

		}
	}
    // Use this for initialization
	public void Start()
	{
		crntLvl = GameConstants.currentLevel;
        healthLeft = totalHealth[crntLvl];
	}
    public void ApplyDamage(float damage)
    {
        // Damage is ignored once the level is failed or complete. Health is clamped at zero, so 30
        // health taking 50 damage reports 0.
        if(GameConstants.levelFailed == false && GameConstants.levelComplete == false){

		healthLeft -= damage;
		if (healthLeft < 0)
		{
			healthLeft = 0;
		}

			NormalizedHealthLeft?.Invoke(normalizeHealth());
		}
    }
    float normalizeHealth()
    {
        // For example, 50 left of a 200 maximum gives 0.25.
        return healthLeft / totalHealth[crntLvl];
    }
    public void pickupAnimHandler()
    {
        GetComponent<HeroCtrl>().SetPickUpAnimValue(false);
        GetComponent<HeroCtrl>().ChangeAnimator();
    }
    public void ShowWeaponary()
    {
        miniGun.SetActive(true);
        miniGun2.SetActive(true);
		rocketLauncher.SetActive(true);
    }
	public void HasPickedUp()
	{
		HasPickedUpPerson?.Invoke();
	}

	public void SwitchPersonInHand()
    {
        SwitchPersons?.Invoke();
    }
    public void SetFlyParticles(bool check)
    {
        for (int i = 0; i < flyParticles.Length; i++)
        {
            flyParticles[i].SetActive(check);
        }
    }
    public void AddHealth(float amount)
    {
        // Healing caps at the maximum: 180 of 200 plus 50 gives 200, not 230.
        if(healthLeft + amount > totalHealth[crntLvl])
        {
            healthLeft = totalHealth[crntLvl];
        }
        else
        {
            healthLeft += amount;
        }


		NormalizedHealthLeft?.Invoke(normalizeHealth());
    }

	public void HandleLandingEffect()
    {
        OnLandingEffect?.Invoke();
    }

	public void OnCollisionEnter(Collision colinfo)
	{
        // Hitting an object tagged Airport deals 100 damage through ApplyDamage, so the same
        // level-state check applies.
        if (colinfo.gameObject.CompareTag("Airport"))
        {
            Debug.Log("waterwaterwaterwaterwaterwaterwater");
			ApplyDamage(100);
        }
	}
}
