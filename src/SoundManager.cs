/*
 * A single SoundManager that persists across scene loads owns every game AudioSource, and other
 * scripts reach it through SoundManager.instance. Awake loads the music and effects volumes from
 * PlayerPrefs. Each play method writes one of those volumes into its source just before playing,
 * so a changed volume takes effect on the next play. The exception is mm, whose volume
 * musicValueChanged updates live. Besides the volumes, the shared state is three flags: playerDied
 * silences enemy fire, levelCompleted freezes the minigun, and playRocketSoundOnce latches the
 * rocket sound.
 */
using UnityEngine;
using System;

public class SoundManager : MonoBehaviour {

	public bool playerDied;
	public bool levelCompleted;
	private void Awake() {
		// The first SoundManager to wake becomes the instance and is kept across scene loads.
		// Every instance, later ones included, still reads the stored volumes below.
		if (instance == null) {
			instance = this;
			DontDestroyOnLoad(this.gameObject);
		}
		// With no stored key, music defaults to 0.6 and effects to 0.8.
		musicValue = PlayerPrefs.GetFloat(MyPlayerPrefs.musicValue, 0.6f);
		soundValue = PlayerPrefs.GetFloat(MyPlayerPrefs.fxValue, 0.8f);
	}
	/// <summary>
	/// Null until the first Awake runs, so callers using it earlier get a NullReferenceException.
	/// </summary>
	public static SoundManager instance;
	/// <summary>
	/// NAMES of all this audio sources.
	/// </summary>
	public float musicValue;
	public float soundValue;

	public AudioSource MainMenuMusic;
	public AudioSource SSMusic; 
	public AudioSource gp;
	public AudioSource mm;
	public AudioSource ss;
	public AudioSource rocketFireSound;
	public AudioSource miniGunFireSound;
	public AudioSource blastSound;
	public AudioSource enemyDieSound;
	public AudioSource enemyFireSound;
	public AudioSource buttonClickSound;
	public AudioSource robotDeath;
	public AudioSource cutScene1;
	public AudioSource cutScene2;
	public AudioSource cutScene3;
	public AudioSource cutScene4;
	public AudioSource cutScene6;
	public AudioSource cutScene7;
	public AudioSource cutScene8;
	public AudioSource cutScene9;
	public AudioSource ignitionFailure;
	public AudioSource carEngine;
	public AudioSource carCrash;
	public AudioSource dialogueBox;
	public AudioSource levelComplete;
	public AudioSource levelFail;
	public AudioSource ouch;
	public AudioSource flyTakeOff;
	public AudioSource flying;
	public AudioSource coinSound;
	public AudioSource stampSound;
	public AudioSource warningBeep;
	public AudioSource robotOff;
	public AudioSource spark;
	public AudioSource claimReward;
	public AudioSource scrollSound;
	public AudioSource metalSound;
	/// <summary>
	/// The play onlym once bool is using by FireRocket function
	/// because rocket sound should be played only once
	/// That is, For each rocket Sound should be played once only
	/// </summary>
	public bool playRocketSoundOnce;
	/// <summary>
	/// The music and sound values can be set through Pause Menu 
	/// </summary>
	/// <param name="val">Value.</param>
	public void musicValueChanged(float val) {
		musicValue = val;
		// The value is saved at once, so the next Awake starts with it.
		PlayerPrefs.SetFloat(MyPlayerPrefs.musicValue, musicValue);
		// Only mm changes volume while playing. Every other music source picks up musicValue on
		// its next play call.
		if (mm) {
			mm.volume = musicValue;
		}
		
	}
	public void soundValueChanged(float val) {
		soundValue = val;
		// No playing source is touched here. Effects read soundValue each time they are started.
		PlayerPrefs.SetFloat(MyPlayerPrefs.fxValue, soundValue);
	}
	/// <summary>
	/// Functions for setting Sounds in the Game
	/// For Both Main Scene and GamePlay Scene (other then HUD Sounds)
	/// </summary>
	/// <param name="check">If set to <c>true</c> check.</param>
	public void SetMainMenuMusic(bool check) {
		// true applies the current music volume and plays; false pauses.
		if (check) {
			mm.volume = musicValue;
			mm.Play();
		} else {
			mm.Pause();
		}
	}
	public void SetSelectionScreenMusic(bool check) {
		if (check) {
			ss.volume = musicValue;
			ss.Play();
		} else {
			ss.Pause();
		}
	}
	public void SetGp(bool check) {
		if (check) {

			gp.volume = musicValue;
			gp.Play();
		} else {
			
			gp.Pause();
		}
	}
	public void SetMiniGunFiredSound(bool check) {
		// While levelCompleted is set, this method neither starts nor stops the loop, so a minigun
		// sound already playing keeps going.
		if (!levelCompleted) {
			if (check) {
				// The isPlaying check lets callers pass true on every frame without restarting the
				// clip each time.
				if (!miniGunFireSound.isPlaying) {
					miniGunFireSound.volume = soundValue;
					miniGunFireSound.Play();
				}
			} else {
				miniGunFireSound.Stop();
			}
		}
	}
	/// <summary>
	/// If Condition is only checking that whether played rocket sound or not!
	/// to maintain that rocket sound played only once for one rocket
	/// </summary>
	/// <param name="check">If set to <c>true</c> check.</param>
	public void SetRocketFiredSound(bool check) {
		if (check) {


			// The latch makes repeated true calls for one rocket play the sound once. The false
			// branch stops the sound but leaves the latch set, so only clearing
			// playRocketSoundOnce lets the next true call play again.
			if (!playRocketSoundOnce) {
				playRocketSoundOnce = true;
				rocketFireSound.volume = soundValue;
				rocketFireSound.Play();
			}


		} else {
			rocketFireSound.Stop();
		}
	}
	public void PlayEnemyDieSound() {
		enemyDieSound.volume = soundValue;
		enemyDieSound.Play();
	}
	public void PlayBlastSound() {
		blastSound.volume = soundValue;
		blastSound.Play();
	}
	public void PlayStampSound() {
		stampSound.volume = soundValue;
		stampSound.Play();
	}
	public void PlayWarningBeepSound(bool check) {
		if (check) {
            // The warning beep, spark and robot-off sounds take musicValue rather than soundValue,
            // so the music slider controls them.
            if (warningBeep)
            {
                warningBeep.volume = musicValue;
                warningBeep.Play();
            }
		} else {
            if (warningBeep)
            {
                warningBeep.Pause();
            }
		}
	}
	public void PlaySparkSound(bool check) {
		if (check) {
			spark.volume = musicValue;
			spark.Play();
		} else {
			spark.Pause();
		}
	}
	public void PlayRobotOffSound(bool check) {
		if (check) {
			robotOff.volume = musicValue;
			robotOff.Play();
		} else {
			robotOff.Pause();
		}
	}
	public void PlaycoinSound() {
		coinSound.volume = soundValue;
		coinSound.Play();
	}
	/// <summary>
	/// Sounds which will only play with volume  manager 
	/// NOT WITH PAUSE BUTTON CONTROLLER
	/// </summary>
	public void PlayEnemyFireSound() {

		// Enemy fire is silent once playerDied is set.
		if (!playerDied) {
			// The source is set to a third of the effects volume. For example, 0.8 gives about
			// 0.267, and PlayOneShot then scales that by 0.2 to about 0.053.
			enemyFireSound.volume = soundValue/3;
			// Each shot gets a random pitch between 0.86 and 1.0. Because PlayOneShot lets shots
			// overlap, rapid fire does not cut off earlier shots.
			enemyFireSound.pitch = UnityEngine.Random.Range(0.86f, 1.0f);
			// When the effects volume is 0, no shot is started at all.
			if (enemyFireSound.volume > 0)
				enemyFireSound.PlayOneShot(enemyFireSound.clip,0.2f);
		}
	}
	public void PlayButtonClickSound() {
	// The null check lets scenes without a button-click source call this without throwing.
	if(buttonClickSound)
      {
		buttonClickSound.volume = soundValue;
		buttonClickSound.Play();
      }
	}
	public void PlayRobotDeathSound() {
	if(robotDeath)
       {
		robotDeath.volume = soundValue;
		robotDeath.Play();
       }
	}
	public void SetCutScene1(bool check) {

		if (check) {

			// Cutscene audio follows the effects volume, not the music volume.
			cutScene1.volume = soundValue;
			cutScene1.Play();
		} else {
			cutScene1.Pause();
		}

	}
	public void SetCutScene2(bool check) {

		if (check) {

			cutScene2.volume = soundValue;
			cutScene2.Play();
		} else {
			cutScene2.Pause();
		}

	}
	public void SetCutScene3(bool check) {

		if (check) {

			cutScene3.volume = soundValue;
			cutScene3.Play();
		} else {
			cutScene3.Pause();
		}

	}
	public void SetCutScene4(bool check) {

		if (check) {

			cutScene4.volume = soundValue;
			cutScene4.Play();
		} else {
			cutScene4.Pause();
		}

	}
	public void SetCutScene6(bool check) {

		if (check) {

			cutScene6.volume = soundValue;
			cutScene6.Play();
		} else {
			cutScene6.Pause();
		}

	}
	public void SetCutScene7(bool check) {

		if (check) {

			cutScene7.volume = soundValue;
			cutScene7.Play();
		} else {
			cutScene7.Pause();
		}

	}
	public void SetCutScene8(bool check) {

		if (check) {

			cutScene8.volume = soundValue;
			cutScene8.Play();
		} else {
			cutScene8.Pause();
		}

	}
	public void SetCutScene9(bool check) {

		if (check) {

			cutScene9.volume = soundValue;
			cutScene9.Play();
		} else {
			cutScene9.Pause();
		}

	}
	public void SetIgnitionFailureSound(bool check) {

		if (check) {

			ignitionFailure.volume = soundValue;
			ignitionFailure.Play();
		} else {
			ignitionFailure.Pause();
		}

	}
	public void PlayCarCrashSound() {
		carCrash.volume = soundValue;
		carCrash.Play();

	}
	public void SetCarEngineSound(bool check) {

		if (check) {

			carEngine.volume = soundValue;
			carEngine.Play();
		} else {
			carEngine.Pause();
		}

	}
	public void PlayDialogueBoxSound() {

		dialogueBox.volume = soundValue;
		dialogueBox.Play();

	}
	public void PlayLevelCompleteSound() {

		levelComplete.volume = soundValue;
		levelComplete.Play();

	}
	public void PlayLevelFailSound() {

		levelFail.volume = soundValue;
		levelFail.Play();

	}
	public void PlayOuchSound() {

		ouch.volume = soundValue;
		ouch.Play();

	}
	public void PlayFlyTakeOffSound() {

		flyTakeOff.volume = soundValue;
		flyTakeOff.Play();

	}
	public void PlayClaimRewardSound() {

		claimReward.volume = soundValue;
		claimReward.Play();
	}
	public void PlayScrollSound() {

		scrollSound.volume = soundValue;
		scrollSound.Play();

	}
	public void PlayMetalSound(){

		metalSound.volume = soundValue;
		metalSound.Play();
	}
	public void PlayMainMenuMusic()
	{
		// MainMenuMusic and SSMusic are separate sources from mm and ss. Their stop methods call
		// Stop rather than Pause.
		MainMenuMusic.volume = musicValue;
		MainMenuMusic.Play();
	}
	public void PlaySSMusic()
	{
		SSMusic.volume = musicValue;
		SSMusic.Play();	
	}
	public void StopMainMenuMusic()
	{
		MainMenuMusic.Stop();
	}
	public void StopSSMusic()
	{
		SSMusic.Stop();
	}

}
