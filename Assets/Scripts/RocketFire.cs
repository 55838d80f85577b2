/*
 * Moves the object tagged "tagRocket" toward the object tagged "Player" at 50 units per second.
 * While it moves, its scale is kept fixed. When the rocket is within 2 units of the player, this
 * object is destroyed one second later.
 */
using UnityEngine;

public class RocketFire : MonoBehaviour
{
	Transform rocketTransform;
	Transform target;

	void Start ()
	{
		rocketTransform = GameObject.FindGameObjectWithTag ("tagRocket").transform;
		target = GameObject.FindGameObjectWithTag ("Player").transform;	// Equals to player's position
	}

	void Update ()
	{
		if (Time.timeScale > 0) {
			// The player is looked up again every frame, so the rocket follows the current object
			// with that tag.
			target = GameObject.FindGameObjectWithTag ("Player").transform;	// Equals to player's position
			rocketTransform.position = Vector3.MoveTowards (rocketTransform.position, target.position, 50 * Time.deltaTime);
			rocketTransform.transform.localScale = new Vector3 (0.5f, .4f, .3f);
		}

		// This check runs even when time is paused, using the last target found.
		if (Vector3.Distance (rocketTransform.position, target.position) < 2) {
			// Kill rocket
			Destroy (this.gameObject, 1);
		}
	}
}
