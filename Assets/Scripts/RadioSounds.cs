/*
 * Plays short radio voice clips on one AudioSource through a single PlaySound helper, which the
 * public methods call with their own clip. The sound setting is read from PlayerPrefs only in
 * Awake and is ON by default, so a later change to the saved setting is not seen by an existing
 * instance.
 */
using UnityEngine;

public class RadioSounds : MonoBehaviour
{
	public AudioSource audioSource;
	public AudioClip takingFire;
	public AudioClip itsGonnaBlow;
	public AudioClip enemySpotted;
	public AudioClip tooManyOfThem;
	public AudioClip wellDone;
	public AudioClip enemyDown;
	public AudioClip goodShot;
	public AudioClip actionIsHot;
	int soundOnAndOffStatus = GameConstants.ON;	// 1 = OPEN, 0 = CLOSE

	void Awake ()
	{

		if (PlayerPrefs.HasKey (GameConstants.KEY_SOUND_ON_AND_OFF)) {
			soundOnAndOffStatus = PlayerPrefs.GetInt (GameConstants.KEY_SOUND_ON_AND_OFF);
		}
	}

	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void PlaySoundGoodShot ()
	{
		PlaySound (goodShot);
	}

	public void PlaySoundEnemyDown ()
	{
		PlaySound (enemyDown);
	}

	public void PlaySoundActionIsHot ()
	{
		PlaySound (actionIsHot);
	}

	public void PlaySoundEnemySpotted ()
	{
		PlaySound (enemySpotted);
	}

	public void PlaySoundWellDone ()
	{
		PlaySound (wellDone);
	}

	public void PlaySoundTakingEnemyFire ()
	{
		PlaySound (takingFire);
	}

	public void PlaySoundItsGonnaBlow ()
	{
		PlaySound (itsGonnaBlow);
	}

	public void PlaySoundTooManyOfThem ()
	{
		PlaySound (tooManyOfThem);
	}

	/// <summary>
	/// Volume and pitch are reset to 1 first, so the PlayOneShot scale 1 / volume comes to 1.
	/// PlayOneShot lets clips overlap instead of cutting off one already playing.
	/// </summary>
	void PlaySound (AudioClip audioClip)
	{
		if (GameConstants.ON == soundOnAndOffStatus) {
			audioSource.volume = 1;
			audioSource.pitch = 1;
			audioSource.clip = audioClip;
			audioSource.PlayOneShot (audioSource.clip, 1 / audioSource.volume);
		}
	}
}
