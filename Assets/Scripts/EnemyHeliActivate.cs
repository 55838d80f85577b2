/*
 * When any collider enters this trigger, sets EnemyHeliInvoke.isHeliInitialized so the helicopter
 * wave begins. At mission level 2 or above it also plays the radio warning. The played flag is
 * static, so the warning sounds once across all instances. With sound off, Start marks the warning
 * already played.
 */
using UnityEngine;
using System.Collections;

public class EnemyHeliActivate : MonoBehaviour {

	private int soundOnAndOffStatus = GameConstants.ON;
	private int currentLevel = GameConstants.MISSION_LEVEL_1;

	private static bool tooManyEnemiesSoundPlayed = false;


	void Start () 
	{

		currentLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);

		EnemyHeliInvoke.isHeliInitialized = false;

		if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF)) {
			soundOnAndOffStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
		}

		if (GameConstants.OFF == soundOnAndOffStatus) {
			tooManyEnemiesSoundPlayed = true;
		}

	}
	

	void Update() {

	}
		
	void OnTriggerEnter(Collider collider)
	{

		EnemyHeliInvoke.isHeliInitialized = true;

		if ( !tooManyEnemiesSoundPlayed && (GameConstants.MISSION_LEVEL_2 <= currentLevel) ) {

			tooManyEnemiesSoundPlayed = true;
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<RadioSounds>().PlaySoundTooManyOfThem();

		}

	}

	IEnumerator PlaySoundTooManyEnemies() {

		yield return new WaitForSeconds(2);

	}
}
