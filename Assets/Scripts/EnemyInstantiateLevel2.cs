/*
 * Spawns level-2 enemies onto the deck and tracks standing slots. Soldiers start one at a time, 3
 * s apart, up to numberOfEnemiesToSpawn. After that, each death that sets respawnedAllowed brings
 * one respawn 3 s later. Once two soldier spawns have started, rocket soldiers follow 4 s apart
 * while fewer than numberOfRocketSoldiersSpawnAtOneTime are on deck. Slots live in a static
 * vacancy array. Enemies claim slots through the GetRandomStanding methods and EnemyAI returns
 * them through SetLocationVacant. Awake builds the array, so it has to run before any enemy's
 * Start claims a slot.
 */
using UnityEngine;
using System.Collections;

public class EnemyInstantiateLevel2 : MonoBehaviour {

	public enum DutyLocation {

		Deck,
		Lift,
		Tower
		
	}
	
	public DutyLocation dutyLocation;

	public GameObject enemy, enemySquat, enemyRocket;

	private UnityEngine.Object enemyInstance;

	public Transform[] respawnLocationOnDeck;

	public Transform[] standingLocationOnDeck;
	
	private Vector3 spawnLocation;
	
	private static bool isLocationSelected;
	
	public int numberOfEnemiesToSpawn;

	public int numberOfEnemiesToRespawn;
	
	private bool areAllEnemiesSpawned;

	private bool spawnedAllowed;
	[HideInInspector]
	public bool respawnedAllowed;
	
	/// <summary>
	/// Static, so every instance shares it; each Awake rebuilds it, so a new scene starts with all
	/// slots vacant.
	/// </summary>
	private static bool[] islocationVacantOnDeck = null;

	private int spawnLoopCounter;

	public int numberOfRocketSoldiersToSpawn;
	public int numberOfRocketSoldiersSpawnAtOneTime;

	[HideInInspector]
	public int currentlyRocketSoldiersOnDeck;

	private int numberOfRocketEnemiesSpawed;

	private bool spawnedRocketAllowed;
	[HideInInspector]
	public bool respawnedRocketAllowed;

	private bool areAllRocketEnemiesSpawned;

	private int spawnRocketLoopCounter;

	private int soldiersRespawned;

	private bool enemySpottedSoundPlayed = false;

	private void Awake() {

		InitializeLocationVacancy();
		
		isLocationSelected = false;
		
		areAllEnemiesSpawned = false;
		// Cleared while SpawnSoldier is pending and set again when it ends, so only one soldier
		// spawn waits at a time.
		spawnedAllowed = true;
		respawnedAllowed = false;

		spawnLoopCounter = 0;



		areAllRocketEnemiesSpawned = false;
		spawnedRocketAllowed = true;
		respawnedRocketAllowed = false;
		spawnRocketLoopCounter = 0;

	}
	
	private void Start () {

		
		enemySpottedSoundPlayed = false;
		spawnLoopCounter = 0;

	}

	private void Update () {


		if (Time.timeScale > 0) {

			// The counter counts started spawns, so with 4 to spawn, later frames stop calling
			// Spawn once the fourth begins, even before it appears.
			if ( (numberOfEnemiesToSpawn > 0) && (spawnLoopCounter != numberOfEnemiesToSpawn) ) {
				Spawn();

				// Checked in the same frame the counter reaches 2, so the sound plays even when
				// exactly 2 soldiers are spawned.
				if ( (spawnLoopCounter == 2) && (!enemySpottedSoundPlayed) ) {
					enemySpottedSoundPlayed = true;
					GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<RadioSounds>().PlaySoundEnemySpotted();
				}
			}
			
			if (numberOfEnemiesToRespawn > 0) {
				Respawn ();
			}

			// Rocket soldiers wait until at least two soldier spawns have started.
			if ( (spawnLoopCounter >=2) && ( (numberOfRocketSoldiersToSpawn > 0) && (spawnRocketLoopCounter != numberOfRocketSoldiersToSpawn) ) ) {
				SpawnRocketEnemy();
									
			}

		}

	}
	
	private void Spawn() {
		
		if (spawnedAllowed) {
			spawnedAllowed = false;
			
			// Counted before the delay, so later frames see the new total at once.
			spawnLoopCounter++;

			StartCoroutine("SpawnSoldier");

		}
			
	}
	
	
	IEnumerator SpawnSoldier() {
		
		yield return new WaitForSeconds(3);
		
		UnityEngine.Object enemySpawn = GetRandomEnemyType();

		// Stored in the field because GetRandomStandingLocationOnDeck returns it for slot -1.
		spawnLocation = GetRandomSpawnLocationOnDeck();
			
		enemyInstance = Instantiate(enemySpawn, spawnLocation, Quaternion.identity);
		
		spawnedAllowed = true;
		
	}
	
	
	private void Respawn() {
		
		int currentKills = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<EnemyKillsStat>().currentKills;

		// With numberOfEnemiesToRespawn at 5, currentKills of 5 still passes and 6 does not.
		if ((numberOfEnemiesToRespawn - currentKills) >= 0) {

			if(respawnedAllowed) {
				
				// ReSpawnSoldier never sets this back; only the next death does, so each death
				// yields at most one respawn.
				respawnedAllowed = false;
				
				StartCoroutine("ReSpawnSoldier");
				
			}

		}

	}

	
	IEnumerator ReSpawnSoldier() {

		yield return new WaitForSeconds(3);

		soldiersRespawned = soldiersRespawned+1;
		
		UnityEngine.Object enemySpawn = GetRandomEnemyType();

		spawnLocation = GetRandomSpawnLocationOnDeck();

		enemyInstance = Instantiate(enemySpawn, spawnLocation, Quaternion.identity);
		
	}


	
	private void SpawnRocketEnemy() {

		// As Spawn does for soldiers: one spawn at a time, with at most
		// numberOfRocketSoldiersSpawnAtOneTime on deck at once.
		if (spawnedRocketAllowed && (currentlyRocketSoldiersOnDeck < numberOfRocketSoldiersSpawnAtOneTime)) {
			spawnedRocketAllowed = false;

			spawnRocketLoopCounter++;
			currentlyRocketSoldiersOnDeck++;

			StartCoroutine("SpawnRocketSoldier");
		}
	
	}

	IEnumerator SpawnRocketSoldier() {
		
		yield return new WaitForSeconds(4);
		
		UnityEngine.Object enemySpawn = enemyRocket;
		
		spawnLocation = GetRandomSpawnLocationOnDeck();
			
		enemyInstance = Instantiate(enemySpawn, spawnLocation, Quaternion.identity);
		
		spawnedRocketAllowed = true;
		
	}

	private Vector3 GetRandomSpawnLocationOnDeck() {
		
		int randomIndex;
		
		// The int upper bound is exclusive, so any spawn point from 0 to Length - 1 can be picked.
		randomIndex = UnityEngine.Random.Range(0, respawnLocationOnDeck.Length);
		
		return respawnLocationOnDeck[randomIndex].position;

		
	}

	/// <summary>
	/// Lists vacant slots and claims one, or returns -1 when none is vacant. index ends at the
	/// vacant count minus one.
	/// </summary>
	public int GetRandomStandingLocationNumber() {

		int[] vacantList;
		
		vacantList = new int[standingLocationOnDeck.Length];

		int index = -1;
		
		// Packs vacant indices to the front: vacancy [false, true, false, true] gives vacantList
		// [1, 3] and index 1.
		for (int counter = 0;counter <= (standingLocationOnDeck.Length - 1); counter++) {
			if (islocationVacantOnDeck[counter]){
				index++;
				vacantList[index] = counter; 
			}		
		}
		
		// With no vacant slot none is claimed; -1 stands for the last spawn point.
		if (index == -1) {
			return -1;
		}

		// With a single vacant slot, it is taken without a random draw.
		if (index == 0) {

			islocationVacantOnDeck[vacantList[0]] = false;

			return vacantList[0];
		}
		
		int randomIndex;
		
		// The upper bound is exclusive, so index + 1 lets every vacant slot be drawn.
		randomIndex = UnityEngine.Random.Range(0, index + 1);
		
		// Marked taken before returning, so two enemies starting in the same frame cannot get the
		// same slot.
		islocationVacantOnDeck[vacantList[randomIndex]] = false;
		
		return vacantList[randomIndex];
		
	}
	
	/// <summary>
	/// The number must come from GetRandomStandingLocationNumber. With -1, no vacant slot, the
	/// soldier keeps to the last spawn point rather than share a taken slot.
	/// </summary>
	public Vector3 GetRandomStandingLocationOnDeck( int vacantLocationNumber ) {

		if (vacantLocationNumber == -1) {
			return spawnLocation;
		}

		return standingLocationOnDeck[vacantLocationNumber].position;
		
	}
	
	
	/// <summary>
	/// -1 claimed no slot and is ignored; freeing a slot twice leaves it vacant.
	/// </summary>
	public void SetLocationVacant(int vacantLocationNumber) {
		
		if (vacantLocationNumber == -1) {
			return;
		}

		islocationVacantOnDeck[vacantLocationNumber] = true;
		
	}
	
	private void InitializeLocationVacancy() {
		
		// Sized to standingLocationOnDeck, so each slot index in the claim methods maps to one
		// flag.
		islocationVacantOnDeck = new bool[standingLocationOnDeck.Length];
		
		for (int counter = 0; counter <= ( standingLocationOnDeck.Length - 1); counter++) {
			
			islocationVacantOnDeck[counter] = true;
			
		}
		
	}

	private GameObject GetRandomEnemyType() {
		
		// The int range gives 1 or 2, so each soldier type is picked about half the time.
		int randomIndex = UnityEngine.Random.Range(1,3);
		
		if (randomIndex == 1) {
			return enemy;
		} 
		else {
			return enemySquat;
		}

		
	}

	/// <summary>
	/// Scans only slots 0 to 7, so standingLocationOnDeck needs at least eight entries.
	/// </summary>
	public Vector3 GetRandomStandingLocationForRocketSoldier() {

		int[] vacantList;
		
		vacantList = new int[8];

		int index = -1;
		
		for (int counter = 0;counter < 8; counter++) {
			if (islocationVacantOnDeck[counter]){
				index++;
				vacantList[index] = counter; 
			}		
		}
		
		// With none vacant among them, the soldier keeps to the last spawn point.
		if (index == -1) {
			return spawnLocation;
		}

		if (index == 0) {

			islocationVacantOnDeck[vacantList[0]] = false;

			return standingLocationOnDeck[vacantList[0]].position;

		}
		
		int randomIndex;
		
		randomIndex = UnityEngine.Random.Range(0, index + 1);
		
		islocationVacantOnDeck[vacantList[randomIndex]] = false;
		
		return standingLocationOnDeck[vacantList[randomIndex]].position;
		
	}

	
}
