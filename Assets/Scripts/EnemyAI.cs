/*
 * Drives one deck soldier from standing slot to repeated firing. Start reads the sound setting and
 * mission level, then claims a standing slot from the level's spawner on the tagMenuObject:
 * EnemySoldierInstantiate for MISSION_LEVEL_1, EnemyInstantiateLevel2 otherwise. Update walks the
 * soldier to that slot, then keeps one FireSingleShot coroutine running at a time through the
 * isFireShot flag. Health falls through DamageHealth or water contact. At zero or below, Die
 * returns the slot, counts the kill, lets the spawner respawn and removes the soldier about 10 s
 * later.
 */
using UnityEngine;
using System.Collections;

public class EnemyAI : MonoBehaviour {

	public float enemySpeed = 3f;

	private Transform enemyTransform;

	private Vector3 standingLocation;

	public Transform target;

	private bool reachedAtStandingLocation = false;

	public AnimationClip runAnimationClip, idleAnimationClip, attackAnimationClip, dieAnimationClip;

	/// <summary>
	/// DamageHealth subtracts with no floor, so hits of 60 and 60 leave -20; Update treats any
	/// value at or below 0 as dead.
	/// </summary>
	private int health = 100;
	/// <summary>
	/// Health stays at or below 0 every later frame, so this guard limits Die to its first call.
	/// </summary>
	private bool dieOnce = false;

	public AudioClip fireClip;

	public Transform bulletFirePosition;

	public GameObject flame;

	private Transform checkHitByEnemy;

	
	private int totalBullets;
	
	/// <summary>
	/// Set before each StartCoroutine and cleared only when FireSingleShot ends, so only one shot
	/// coroutine is pending at a time.
	/// </summary>
	private bool isFireShot = false;
	
	public GameObject bullet;
	private System.Object bulletInstance;

	/// <summary>
	/// Claimed slot index, handed back to the same spawner in Die so another enemy can take the
	/// slot.
	/// </summary>
	private int locationNumber = 0;

	private int currentMissionLevel = GameConstants.MISSION_LEVEL_1;

	private int sfxSoundOnAndOffStatus = GameConstants.ON;

	private void Awake() {
	}

	private void Start () {

		if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF)) {
			sfxSoundOnAndOffStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
		}

		reachedAtStandingLocation = false;
		isFireShot = false;
		dieOnce = false;

		enemyTransform = transform;

		totalBullets = 1;
		
		target = GameObject.FindGameObjectWithTag("tagMyFPS").transform;

		currentMissionLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);

		if (GameConstants.MISSION_LEVEL_1 == currentMissionLevel) {

			// The slot number is claimed first because the position lookup needs it.
			locationNumber = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().GetRandomStandingLocationNumber();
			standingLocation = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().GetRandomStandingLocationOnDeck( locationNumber );

		}
		else {

			locationNumber = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().GetRandomStandingLocationNumber();
			standingLocation = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().GetRandomStandingLocationOnDeck( locationNumber );

		}
		
	}
	

	private void Update () {

		// Runs only at full time scale or above, so a slowed game freezes this soldier as well as
		// a paused one.
		if (Time.timeScale >= 1) {

			if (health <= 0) {
				if (!dieOnce) {
					Die();
				}
			}
			else {

				// While walking, StandToTargetLocation turns the soldier to face its slot instead;
				// once it has arrived, this call leaves it facing the player.
				enemyTransform.LookAt(target);
				
				StandToTargetLocation();

			}	

		}	
	}
	

	private void StandToTargetLocation() {
		
		if(!reachedAtStandingLocation) {

			// MoveTowards never overshoots, so the soldier lands on the slot and the next frame
			// falls inside 0.1 and counts as arrived.
			if (Vector3.Distance(enemyTransform.position, standingLocation) > 0.1) {
	
				enemyTransform.LookAt(standingLocation);
				enemyTransform.position = Vector3.MoveTowards(enemyTransform.position, standingLocation, enemySpeed * Time.deltaTime);
				
			}
			else { 

				// Arrival and the first shot happen in the same frame.
				reachedAtStandingLocation = true;
			
				if (!isFireShot) {
					isFireShot = true;
					StartCoroutine("FireSingleShot");
					Attack();
				}
			
			}

		}
		else {
			  
			// After arrival, a new shot starts each time the last coroutine clears isFireShot,
			// which is about every 2.5 s.
			if (!isFireShot) {
				isFireShot = true;
				StartCoroutine("FireSingleShot");
				Attack();
			}

		}
		
	}

	/// <summary>
	/// The death check happens on the next Update at full time scale, not here.
	/// </summary>
	public void DamageHealth(int hitPoints) {
		
		health = health - hitPoints;
		
	}

	private void Die() {

		if (GameConstants.MISSION_LEVEL_1 == currentMissionLevel) {
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().SetLocationVacant(locationNumber);
		} 
		else {
			GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().SetLocationVacant(locationNumber);
		}

		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyKillsStat>().AddCurrentKills ();
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<GameMenu>().AddKills();

		dieOnce = true;

		// StopAll halts the attack and idle clips so only the death clip plays.
		animation.Play(dieAnimationClip.name,PlayMode.StopAll);
		
		// HideOnDeath waits 5 s and then destroys with a further 5 s delay, about 10 s in total.
		StartCoroutine("HideOnDeath");

		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemySoldierInstantiate>().respawnedAllowed = true;
		// Setting respawnedAllowed lets EnemyInstantiateLevel2.Respawn start one ReSpawnSoldier on
		// its next frame.
		GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyInstantiateLevel2>().respawnedAllowed = true;

	}
	
	private void Attack() {
		
		totalBullets = totalBullets - 1;
		
		// Holds a muzzle flash only when the attack clip is already playing and no death clip is;
		// either way, it is destroyed 0.07 s later.
		UnityEngine.Object flameObject = new UnityEngine.Object();
		
		if (animation.IsPlaying(attackAnimationClip.name) && !animation.IsPlaying(dieAnimationClip.name)) {
			flameObject = Instantiate(flame,bulletFirePosition.position,bulletFirePosition.rotation);
		}
		// Layer 1 sits above the default layer 0, so the attack clip overrides the other clips
		// while it plays.
		animation[attackAnimationClip.name].layer = 1;
		animation.Play(attackAnimationClip.name);
		Destroy (flameObject,0.07f);
		animation.CrossFade (idleAnimationClip.name, 0.2f);
		animation.Stop (idleAnimationClip.name);
		
	}

	IEnumerator FireSingleShot() {
		
		checkHitByEnemy = GameObject.FindGameObjectWithTag("Player").transform;
		// Damage comes from this ray, not from the spawned bullet; the bullet is only what the
		// player sees.
		Vector3 targetDir = checkHitByEnemy.transform.position - enemyTransform.position;
		
		Instantiate(bullet,bulletFirePosition.position,Quaternion.identity);
		
		RaycastHit hit;
		if (Physics.Raycast (transform.position, targetDir, out hit)) {
			Debug.DrawLine (transform.position, hit.point, Color.red);
			// Only a first hit on a Player-tagged collider applies the 1 damage, so anything in
			// between stops the shot.
			if(hit.collider.tag == "Player"){
				GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().ApplyDamage(1);
			}		
		}

		if (GameConstants.ON == sfxSoundOnAndOffStatus) {
			enemyTransform.GetComponent<AudioSource>().PlayOneShot(fireClip);
		}

		// This wait sets the rate of fire; isFireShot stays true until it ends.
		yield return new WaitForSeconds(2.5f);
		
		if (GameConstants.ON == sfxSoundOnAndOffStatus) {
			enemyTransform.GetComponent<AudioSource>().Stop();
		}

		// Clearing the flag lets StandToTargetLocation start the next shot on the next frame.
		isFireShot = false;
		
	}

	private void PlayFireSound() {
		audio.mute = false;
	}
	
	private void StopFireSound() {
		audio.mute = true;
	}

	IEnumerator HideOnDeath() {
		
		yield return new WaitForSeconds(5);
		
		Destroy(gameObject, 5f);
		
	}

	void OnCollisionEnter(Collision collisionObject)
	{
		// Setting health to 0 makes the next Update call Die.
		if(collisionObject.collider.tag == "Water"){
			health = 0;
		}	

	}
}
