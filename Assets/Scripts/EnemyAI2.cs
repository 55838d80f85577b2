/*
 * Moves a rocket soldier to a standing spot and then attacks the player. Start gets the spot from
 * EnemyInstantiateLevel2.GetRandomStandingLocationForRocketSoldier. While farther than attackDist
 * from the spot, each frame turns toward it and moves the Rigidbody forward at localSpeed. Within
 * attackDist, each frame faces the Player, drops localSpeed to 0, freezes the Rigidbody and calls
 * Attack. Attack shows a brief flame and draws debug lines along a raycast toward the Capsule
 * object. Die updates the kill counters, frees one place in the spawner's rocket count and
 * destroys the soldier after 2 s.
 */
using UnityEngine;

public class EnemyAI2 : MonoBehaviour {

	public Transform player;
	public Transform target;

	public Transform checkHitByEnemy;

	public AnimationClip moveAnim, attackAnim, idleAnim, dieAnim;
	
	public AudioClip enemyFootStep, enemyAttack1, enemyAttack2;


	public Transform model;

	private int health = 100;
	private float tempspeed;
	public float attackDist = 0.1f, localSpeed = 0.8f;
	public GameObject flame;
	public Transform posGo;

	private bool dieOnce;

	private Vector3 locationOnDeck;

	//Use this for initialization
	void Start () {

		health = 100;
		dieOnce = false;

		tempspeed = localSpeed;
		model.animation[moveAnim.name].wrapMode = WrapMode.Loop;
		// Once-mode attack stops playing after each run, which lets Attack's guard pass again on a
		// later frame.
		model.animation[attackAnim.name].wrapMode = WrapMode.Once;

		Invoke ("EnemySound", 3f);

		// A spot from slots 0 to 7, or the spawner's last spawn point when all of those are taken.
		locationOnDeck = (GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().GetRandomStandingLocationForRocketSoldier());

	}


	//Update is called once per frame
	void Update () {

		if (Time.timeScale >= 1) {

			if (health <= 0) {
				if(!dieOnce) {
					Die();
				}
				// A dead soldier does no movement or attack at all.
				return;
			}

			if (Vector3.Distance(model.position, locationOnDeck) > attackDist) {
					
				// While a death clip plays, walking stops.
				if (model.animation.IsPlaying("Daying_on_belt") || model.animation.IsPlaying("Daying_squat")) {
					model.animation.Stop(moveAnim.name);
				} 
				else {
			
					model.rotation = Quaternion.Slerp(model.rotation,
					                             Quaternion.LookRotation(locationOnDeck - model.position), Time.deltaTime* 9);
					// Keeps only the yaw, so the soldier stays upright while it turns toward a
					// spot above or below it.
					model.eulerAngles = new Vector3 (0.0f, model.eulerAngles.y, 0.0f);

					// The local forward axis scaled by localSpeed; at 0.8 the soldier moves 0.8
					// units per second along its facing.
					Vector3 moveDirection = model.TransformDirection(0, 0, localSpeed);

					rigidbody.MovePosition (new Vector3(rigidbody.position.x, rigidbody.position.y, rigidbody.position.z) + moveDirection*Time.deltaTime);
						
					model.animation.Play(moveAnim.name);
				}			

			}
			
			// The step above can bring the soldier within range in the same frame, and then it
			// attacks at once.
			if (Vector3.Distance(model.position, locationOnDeck) <= attackDist) {

				target= GameObject.FindGameObjectWithTag("Player").transform;	

				Vector3 relativePos = (target.position) -  transform.position;
				Quaternion rotation = Quaternion.LookRotation(relativePos * 2);
				// Attack casts its ray toward this object, so it has to be found before Attack
				// runs.
				checkHitByEnemy = GameObject.Find("Capsule").transform;	

				// Clearing x and z leaves a turn about the vertical axis only; scaling relativePos
				// does not change the LookRotation direction.
				rotation.x = 0;
				rotation.z = 0;
				transform.rotation = rotation;

				target= GameObject.FindGameObjectWithTag("Player").transform;	

				localSpeed = 0;
				
				Attack ();
				// None is zero, so this equals FreezeAll and holds the body in place.
				rigidbody.constraints = RigidbodyConstraints.FreezeAll | RigidbodyConstraints.None;

			}
			else {
				// Out of range, the attack layer drops below the move clip and the original speed
				// returns.
				model.animation[attackAnim.name].layer = -1;
				localSpeed = tempspeed;
			}

		}

	}


	void Attack() {

		// No new flame starts while an attack or any death clip is already playing.
		if (
			(!model.animation.IsPlaying(attackAnim.name)) &&
			(!model.animation.IsPlaying("Daying_on_belt")) && 
			(!model.animation.IsPlaying("MRG_Daying_squat")) &&
			(!model.animation.IsPlaying("Daying_squat"))



			) {
						
						
			UnityEngine.Object flameInstance;
						
			flameInstance = Instantiate (flame, posGo.transform.position, posGo.transform.rotation);
						
			model.animation [attackAnim.name].layer = 1;
			model.animation.Play (attackAnim.name);
			Destroy (flameInstance, 0.07f);
						
			animation.CrossFade (idleAnim.name, 0.2f);
			model.animation.Stop (idleAnim.name);
						
		}
					

		Vector3 targetDir = checkHitByEnemy.transform.position - transform.position;
		RaycastHit hit;
		int shockShow;
		shockShow = Random.Range (0, 5);
		// The hit and its reflection are only drawn in the Scene view.
		if (Physics.Raycast (transform.position, targetDir, out hit)) {
			if (hit.collider.tag == "Player") {

				Vector3 direction = hit.point - transform.position;
				Vector3 reflect = Vector3.Reflect (direction, hit.normal);
				Debug.DrawLine (transform.position, hit.point, Color.red);
				Debug.DrawRay (hit.point, reflect, Color.green);

			}
		}
			
	}

	public void DamageHealth(int hitPoints) {
		
		// Sleeping the Rigidbody stops its motion on each hit.
		rigidbody.Sleep();

		health = health - hitPoints;
		
	}

	public void Die() {

		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyKillsStat>().AddCurrentKills ();
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<GameMenu>().AddKills();

		dieOnce = true;
		animation.Play(dieAnim.name, PlayMode.StopAll); 

		// Frees one of the numberOfRocketSoldiersSpawnAtOneTime places so SpawnRocketEnemy can
		// start another.
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().currentlyRocketSoldiersOnDeck--;

		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().respawnedAllowed = true;

		// dieOnce is already true, so the 2 s before removal do not repeat Die.
		Destroy (gameObject,2);
	}


	void OnCollisionEnter(Collision collisionObject)
	{
		if(collisionObject.collider.tag == "Water"){
			health = 0;
		}	
		
	}
		
}
