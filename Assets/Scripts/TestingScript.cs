/*
 * Runs once at scene start: the first LateUpdate tells PlayerWeapons to switch guns. That
 * component is found through the "gun" tag if none was assigned. LateUpdate runs after Update, so
 * the GameMenu main panel is turned on in the next frame's Update, and the initialized flag stops
 * both steps from running again.
 */
using UnityEngine;

public class TestingScript : MonoBehaviour
{
	public PlayerWeapons playerWeaponsScript;
	bool isSniperRifleSelected;
	bool initialized;

	// Use this for initialization
	void Start ()
	{
	}
	
	void LateUpdate ()
	{
		if (isSniperRifleSelected == false) {
			isSniperRifleSelected = true;
			print ("Called");
			if (!playerWeaponsScript) {
				playerWeaponsScript = GameObject.FindWithTag ("gun").GetComponent<PlayerWeapons> ();
			}
			playerWeaponsScript.switchGun = true;
			initialized = true;
		}
	}

	void Update ()
	{
		if (initialized == true) {
			initialized = false;
			GameObject.FindWithTag ("tagMenuObject").GetComponent<GameMenu> ().panelMain.SetActive (true);
		}
	}
}
