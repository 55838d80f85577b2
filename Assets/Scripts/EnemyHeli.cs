/*
 * Each unpaused frame until isLanded, moves the helicopter toward a point verticalDistance below
 * target. Start schedules static flags that EnemyHeliInvoke reads: soldier instantiation at 5 s,
 * the jump-out at 11 s, and at 15 s heliDepart, which switches control to the returning script.
 */
using UnityEngine;

public class EnemyHeli : MonoBehaviour {

	public float verticalDistance;
	public float maxMovementSpeed;
	public Transform target;
	public GameObject helitarget;
	public static bool heliArrival = false;
	private int killsToInvokeHeli;

	private bool isHeliInvoked;

	public static bool heliEnemiesJumpOut;
	public static bool isLanded;



	void Start () 
	{
		isLanded = false;
		isHeliInvoked = false;
		Invoke("EnemiesJumpOut", 11);
		Invoke ("heliReadyToFly", 15);
		Invoke ("ShouldInstantiateHeliEnemy", 5);
	}
	

	void Update(){
		if (Time.timeScale >= 1) {
			if(!isLanded){
		Vector3 movementDelta = (target.position - transform.position);
		// Aiming below target keeps the helicopter verticalDistance under it on arrival.
		movementDelta.y -= verticalDistance;
		// A proportional step, capped at maxMovementSpeed whichever way the target lies.
		transform.position += Vector3.ClampMagnitude(movementDelta * Time.deltaTime, maxMovementSpeed * Time.deltaTime);
			}
		}
		
	}
	private void heliReadyToFly()
	{
		heliArrival = false;
		EnemyHeliReturn.heliDepart = true;

	}

	private void EnemiesJumpOut()
	{
		heliEnemiesJumpOut = true;
	}

	private void ShouldInstantiateHeliEnemy()
	{
		EnemyHeliInvoke.shouldInstantiateHeliEnemy = true;
	}

	void OnCollisionEnter(Collision collisionObject)
	{
		if(collisionObject.collider.tag == "Water"){
			GetComponent<EnemyAI>().DamageHealth(100);
		}	
		
	}
}
