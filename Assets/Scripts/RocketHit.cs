/*
 * Flies a rocket straight at the object named "First Person Controls" at 40 units per second. On
 * collision it spawns an explosion at the first contact point, adds explosion audio if the sound
 * setting is on, then destroys the rocket.
 */
using UnityEngine;

[System.Serializable]
public class RocketHit : MonoBehaviour
{
	public GameObject explosionPrefab;

	public GameObject explosionAudio;

	public bool startAudio;

	public Transform target;
	
	
	public virtual void  Start ()
	{
		startAudio = true;
		target = GameObject.Find("First Person Controls").transform;
		transform.LookAt(target);
	}
	
	public virtual void  Update ()
	{		
		// MoveTowards never overshoots, so the rocket halts exactly at the target's position if it
		// gets there without colliding.
		transform.position = Vector3.MoveTowards(transform.position, target.position, 40 * Time.deltaTime);
	}
	
	public virtual void  OnCollisionEnter ( Collision  collision  )
	{
		
		print("m inside : " + collision.gameObject.name);
		ContactPoint contact = collision.contacts[0];
		Instantiate(explosionPrefab, contact.point, gameObject.transform.rotation);

		// The sound plays at most once, and only while the sound setting is on.
		if (startAudio) {
			if (PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF, GameConstants.ON) == GameConstants.ON) {
				Instantiate (explosionAudio, contact.point, gameObject.transform.rotation);
			}
			startAudio = false;
		}
		
		Destroy(gameObject);
	}
	
	public virtual void  Main ()
	{
	}
	
}
