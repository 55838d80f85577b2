/*
 * ShowBulletHitEffect spawns bloodEffect, unrotated, at the enemy's position; bloodInstance holds
 * only the latest instance.
 */
using UnityEngine;

public class EnemyHitByFPS : MonoBehaviour {

	public GameObject bloodEffect;

	private GameObject bloodInstance;	
	private Transform enemyTransform;

	private void Start () {

		enemyTransform = transform;
	
	}
	
	private void Update () {
	
	}
	
	
	public void ShowBulletHitEffect() {
		
		bloodInstance = (GameObject) Instantiate(bloodEffect, enemyTransform.position, Quaternion.identity);
		
	}
}
