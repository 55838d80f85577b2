/*
 * Each unpaused frame, moves the bullet toward the tagMyFPS object (looked up once in Start) at 50
 * units per second; any collision destroys it.
 */
using UnityEngine;

public class BulletFire : MonoBehaviour {

	private Transform bulletTransform;
	private Transform target;	
	
	private void Start () {
		
		bulletTransform = transform;
		target = GameObject.FindGameObjectWithTag("tagMyFPS").transform;
		
	}

	private void Update () {

		if (Time.timeScale > 0) {
			bulletTransform.position = Vector3.MoveTowards(bulletTransform.position, target.position, 50 * Time.deltaTime);
		}
		
	}

	
	private void OnCollisionEnter(Collision collisionObject)
	{
		Destroy (gameObject);
	}
	
	private void DestroyBullet() {
		
		Destroy (gameObject);
		
	}

}
