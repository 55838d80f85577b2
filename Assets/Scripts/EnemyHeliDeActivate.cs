/*
 * When any collider enters this trigger, clears EnemyHeliInvoke.isHeliInitialized so
 * EnemyHeliInvoke stops reapplying the wave's script states. On mission level 1 it also plays the
 * radio warning once. Its static played flag is separate from EnemyHeliActivate's. With sound off,
 * Start marks the warning played, so it never sounds.
 */
using UnityEngine;
using System.Collections;

public class EnemyHeliDeActivate : MonoBehaviour {

	private static bool tooManyEnemiesSoundPlayed = false;
	private int soundOnAndOffStatus = GameConstants.ON;
	private int currentLevel = GameConstants.MISSION_LEVEL_1;


	void Start () {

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
		EnemyHeliInvoke.isHeliInitialized = false;

		if ( !tooManyEnemiesSoundPlayed && (GameConstants.MISSION_LEVEL_1 == currentLevel) ) {
			
			tooManyEnemiesSoundPlayed = true;
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<RadioSounds>().PlaySoundTooManyOfThem();

		}

	}

	IEnumerator PlaySoundTooManyEnemies() {
		
		yield return new WaitForSeconds(2);
		
	}

}
