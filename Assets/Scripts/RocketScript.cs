using UnityEngine;

public class RocketScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnCollisionEnter (Collision collisionObject)
	{
		// A hit on the player collider deals 5 damage and tells EnemyRocketAI it may fire again.
		if (collisionObject.collider.tag == "tagMyFPS") {
			GameObject.FindGameObjectWithTag ("Player").gameObject.GetComponent<FPSPlayer> ().ApplyDamage (5f);
			EnemyRocketAI.isRocketFire = true;
			// Removes the first object found by this clone name, which need not be this rocket.
			GameObject.Destroy (GameObject.Find ("Rocket(Clone)"));
		}
	}
}
