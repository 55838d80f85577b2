using UnityEngine;

public class EnemyHeliInvoke : MonoBehaviour {

	public EnemyHeli ArrivingScript;
	public EnemyHeliReturn DepartingScript;
	public HeliEnemySoldierAI heliSittingEnemyScriptOn, heliStandingEnemy1ScriptOn, heliStandingEnemy2ScriptOn;
	public HeliEnemySoldierAI heliStandingEnemy3ScriptOn;

	public HeliEnemySoldiersInstantiate heliEnemySoldierInstantiation;
	
	private int killsToInvokeHeli;

	private bool isHeliInvoked;
	[HideInInspector]
	public static bool isHeliInitialized;

	public AudioClip enemyHeliAudio;

	public static bool shouldInstantiateHeliEnemy = false;

	// Use this for initialization
	void Start () {

		isHeliInvoked = false;
		isHeliInitialized = false;
		// The wave's other flags are static too; a mission that ended mid-wave must not start the
		// next one with its soldiers already out.
		shouldInstantiateHeliEnemy = false;
		EnemyHeli.heliEnemiesJumpOut = false;
		EnemyHeliReturn.heliDepart = false;

	}
	

	void Update() {

		if (Time.timeScale >= 1) {

			killsToInvokeHeli = GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<GameMenu>().GetKills();

			// The first pass queues HeliflyToArrive 5 s out; every frame while isHeliInitialized is
			// true re-applies the script states.
			if (!isHeliInvoked && isHeliInitialized) {

				Invoke ("HeliflyToArrive", 5);
				isHeliInvoked = true;

			}
			if (isHeliInitialized)
				InitializeScripts();

		}
			
	}

	/// <summary>
	/// Copies the static flags set by the helicopter timers onto component enabled states.
	/// </summary>
	private void InitializeScripts()
	{
		if (EnemyHeliReturn.heliDepart)
		{
			// Arrival movement is turned off so it does not fight the departure movement.
			ArrivingScript.enabled = false;
			DepartingScript.enabled = true;
		} 
		if (EnemyHeli.heliEnemiesJumpOut)
		{
			heliSittingEnemyScriptOn.enabled = true;
			heliStandingEnemy2ScriptOn.enabled = true;
			heliStandingEnemy1ScriptOn.enabled = true;
			heliStandingEnemy3ScriptOn.enabled = true;
		}
			
		if (shouldInstantiateHeliEnemy) 
		{
			// The object is activated first, because an enabled script on an inactive object does
			// not run.
			heliEnemySoldierInstantiation.gameObject.SetActive(true);
			heliEnemySoldierInstantiation.enabled = true;
			
		}
	}

	void HeliflyToArrive()
	{
		ArrivingScript.enabled = true;

	}



}
