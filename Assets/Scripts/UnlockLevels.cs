/*
 * Swaps locked buttons for unlocked ones for every index from 1 up to the saved unlocked count
 * minus one. Index 0 is never changed. For example, a saved value of 3 unlocks indices 1 and 2, so
 * both arrays need at least that many entries.
 */
using UnityEngine;

public class UnlockLevels : MonoBehaviour
{
	public GameObject[] buttonLockedLevel;
	public GameObject[] buttonUnlockedLevel;

	void Awake ()
	{
		if (PlayerPrefs.HasKey (GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS)) {
			int unlockedMissionLevels = PlayerPrefs.GetInt (GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS);

			for (int index = 1; index < unlockedMissionLevels; index++) {
				buttonLockedLevel [index].SetActive (false);
				buttonUnlockedLevel [index].SetActive (true);
			}
		}
	}
}
