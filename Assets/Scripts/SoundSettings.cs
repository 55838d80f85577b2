/*
 * Reads the saved sound setting in Awake, falling back to ON when none is stored. It then shows or
 * hides the object tagged "tagSounds", which must exist and have an AudioSource.
 */
using UnityEngine;

public class SoundSettings : MonoBehaviour
{
	int soundOnAndOffStatus = GameConstants.ON;	// 1 = OPEN, 0 = CLOSE

	void Awake ()
	{
		if (PlayerPrefs.HasKey (GameConstants.KEY_SOUND_ON_AND_OFF)) {
			soundOnAndOffStatus = PlayerPrefs.GetInt (GameConstants.KEY_SOUND_ON_AND_OFF);
		}

		if (GameConstants.ON == soundOnAndOffStatus) {
			GameObject.FindGameObjectWithTag ("tagSounds").GetComponent<AudioSource> ().gameObject.SetActive (true);
		} else {
			GameObject.FindGameObjectWithTag ("tagSounds").GetComponent<AudioSource> ().gameObject.SetActive (false);
		}
	}
}
