/*
 * Once enabled, flies the helicopter each unpaused frame toward a point verticalDistance above
 * target, capped by maxMovementSpeed. Every frame it also sets isLanded and clears the jump-out
 * and instantiation flags.
 */
using UnityEngine;

public class EnemyHeliReturn : MonoBehaviour {

	public float verticalDistance;
	public float maxMovementSpeed;
	public Transform target;
	public static bool heliDepart;

	void Start () 
	{
		heliDepart = false;
	}
	
	void Update () {
		if (Time.timeScale >= 1) {
		Vector3 movementDelta = (target.position - transform.position);
		movementDelta.y += verticalDistance;
		transform.position += Vector3.ClampMagnitude(movementDelta * Time.deltaTime, maxMovementSpeed * Time.deltaTime);
		EnemyHeli.heliEnemiesJumpOut = false;
		EnemyHeli.isLanded = true;
			EnemyHeliInvoke.shouldInstantiateHeliEnemy = false;
		}
		
	}
}
