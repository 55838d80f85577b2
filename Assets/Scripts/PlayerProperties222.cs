using UnityEngine;

/// <summary>
/// The rocket-launcher player's health, where 1000 is full, and its weapon models.
/// </summary>
[System.Serializable]
public class PlayerProperties222 : MonoBehaviour
{
	public int playerHealth = 1000;

	public GameObject AKGun;
	public GameObject RL;
	public GameObject GunMachine;
}
