using UnityEngine;

/// <summary>
/// Fires enemy rockets at the player, one in flight at a time: RocketScript sets isRocketFire
/// again when a rocket hits the player.
/// </summary>
public class EnemyRocketAI : MonoBehaviour {

	public static bool isRocketFire;

	public GameObject rocket;
	public Transform rocketFirePosition;

	void Start () {
		isRocketFire = true;
	}

	void Update () {

		if (Time.timeScale >= 1 && isRocketFire) {
			isRocketFire = false;
			Instantiate(rocket, rocketFirePosition.position, rocketFirePosition.rotation);
		}
	}
}
