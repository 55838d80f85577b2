/*
 * Updates the ammo counter and flashes a "Reload" warning when the bullet count from SetAmmoCount
 * is zero and the game menu reports the game is running. Nothing is checked until a five second
 * delay from InitializeAlert ends. The flash comes from two coroutines: Alert shows or hides the
 * text, then flips the flag after 0.25 s, and AlertColorChanger turns it green for 0.12 s, then
 * red.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class ShowAlerts : MonoBehaviour
{
	public Text ammoTextCount;
	public Text alertMessage;
	[HideInInspector]
	public
	int bulletCount;
	[HideInInspector]
	public
	int magazineCount;
	bool showReloadAlert = false;
	bool alertOn = false;
	bool isInfoUpdated;

	void Awake ()
	{
		showReloadAlert = false;
		isInfoUpdated = false;
	}

	void Start ()
	{
		alertOn = false;
		alertMessage.text = "Reload";
		alertMessage.gameObject.SetActive (false);
	}

	void Update ()
	{
		if (Time.timeScale >= 1) {
			// Until the delay ends, a new InitializeAlert coroutine starts every frame; the first
			// one to finish sets the flag.
			if (!isInfoUpdated)
				StartCoroutine ("InitializeAlert");
			else {
				if (GameMenu.IsGun) {
					ammoTextCount.text = String.Empty;
					// Reads the static bullet count on WeaponBehavior, against a fixed total of
					// 30.
					ammoTextCount.text = WeaponBehavior.bulletsLeft1.ToString () + "/30";
				}
				if (bulletCount == 0 && GameObject.FindGameObjectWithTag ("tagMenuObject").GetComponent<GameMenu> ().isGameRunning) {

					print ("i m ...");
					alertMessage.text = "Reload";
					// alertOn stays true for the 0.25 s that Alert runs, so new blink coroutines
					// start only after the last one ends.
					if (alertOn == false && isInfoUpdated) {
						StartCoroutine ("Alert");
						StartCoroutine ("AlertColorChanger");
					}

				} else {
					alertMessage.gameObject.SetActive (false);
				}
			}
		}
	}

	public void SetAmmoCount (int totalBullets, int totalMagazine)
	{
		this.bulletCount = totalBullets;
		this.magazineCount = totalMagazine;
	}

	void ShowReloadAlert ()
	{
		if (showReloadAlert) {
			alertMessage.gameObject.SetActive (true);
		} else {
			alertMessage.gameObject.SetActive (false);
		}
	}

	IEnumerator Alert ()
	{
		alertOn = true;
		ShowReloadAlert ();
		yield return new WaitForSeconds (.25f);
		ToggleReloadAlert ();
		alertOn = false;
	}

	IEnumerator AlertColorChanger ()
	{
		alertMessage.color = Color.green;
		yield return new WaitForSeconds (.12f);
		alertMessage.color = Color.red;
	}

	public void ToggleReloadAlert ()
	{
		showReloadAlert = !showReloadAlert;
	}

	IEnumerator InitializeAlert ()
	{
		yield return new WaitForSeconds (5f);
		isInfoUpdated = true;
	}
}
