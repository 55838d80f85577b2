// Stand-in for the first-person player kit (outside code, not its source): only the members the
// game's scripts call, written from those callers, doing the work they expect.
using UnityEngine;
using System.Collections;

/// <summary>
/// The player's hit points; the first time they reach zero the mission fails.
/// </summary>
public class FPSPlayer : MonoBehaviour
{
	public float hitPoints = 100;

	public void ApplyDamage (float damage)
	{
		if (hitPoints <= 0)
			return;
		hitPoints -= damage;
		if (hitPoints <= 0) {
			hitPoints = 0;
			GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<GameMenu> ().ShowMissionFailedDialogBox ();
		}
	}
}

/// <summary>
/// Aim state of the gun; reloading is true while a reload runs.
/// </summary>
public class Ironsights : MonoBehaviour
{
	public bool reloading;
}

/// <summary>
/// Weapon selection: setting switchGun readies the gun on this object and clears the flag.
/// </summary>
public class PlayerWeapons : MonoBehaviour
{
	public bool switchGun;

	void Update ()
	{
		if (switchGun) {
			switchGun = false;
			GetComponent<WeaponBehavior> ().enabled = true;
		}
	}
}

/// <summary>
/// The gun: a tap fires one round from the centre of the main camera, key R reloads a 30-round
/// magazine in about two seconds.
/// </summary>
public class WeaponBehavior : MonoBehaviour
{
	public static int bulletsLeft1;
	public int magazines = 5;
	public int damage = 40;
	public float reloadTime = 2;

	private Ironsights ironsights;

	void Start ()
	{
		ironsights = GameObject.FindGameObjectWithTag ("Player").GetComponent<Ironsights> ();
		bulletsLeft1 = 30;
		ReportAmmo ();
	}

	void Update ()
	{
		if (Time.timeScale < 1 || ironsights.reloading)
			return;
		if (Input.GetKeyDown (KeyCode.R)) {
			StartCoroutine (Reload ());
		} else if (Input.touchCount > 0 && bulletsLeft1 > 0) {
			bulletsLeft1--;
			ReportAmmo ();
			Fire ();
		}
	}

	void Fire ()
	{
		RaycastHit hit;
		if (!Physics.Raycast (Camera.main.ViewportPointToRay (new Vector3 (0.5f, 0.5f, 0)), out hit))
			return;
		EnemyAI soldier = hit.collider.GetComponent<EnemyAI> ();
		EnemyAI2 rocketSoldier = hit.collider.GetComponent<EnemyAI2> ();
		HeliEnemySoldierAI heliSoldier = hit.collider.GetComponent<HeliEnemySoldierAI> ();
		if (soldier)
			soldier.DamageHealth (damage);
		else if (rocketSoldier)
			rocketSoldier.DamageHealth (damage);
		else if (heliSoldier)
			heliSoldier.DamageHealth (damage);
		else
			return;
		EnemyHitByFPS blood = hit.collider.GetComponent<EnemyHitByFPS> ();
		if (blood)
			blood.ShowBulletHitEffect ();
	}

	IEnumerator Reload ()
	{
		ironsights.reloading = true;
		yield return new WaitForSeconds (reloadTime);
		// A pause clears the flag, which cancels this reload.
		if (ironsights.reloading) {
			ironsights.reloading = false;
			bulletsLeft1 = 30;
			ReportAmmo ();
		}
	}

	void ReportAmmo ()
	{
		GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<ShowAlerts> ().SetAmmoCount (bulletsLeft1, magazines);
	}
}
