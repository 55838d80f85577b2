using UnityEngine;

/// <summary>
/// Counts the mission's kills. The kill that reaches the mission's target unlocks the next mission
/// and shows the complete dialog.
/// </summary>
public class EnemyKillsStat : MonoBehaviour {

	[HideInInspector]
	public int currentKills = 0;

	public void AddCurrentKills () {

		currentKills++;
		GetComponent<RadioSounds>().PlaySoundEnemyDown();

		// Equality makes this run once; an unknown level has a target of 0 and never completes.
		if (currentKills == GetComponent<GameMenu>().GetTotalKills()) {

			GetComponent<RadioSounds>().PlaySoundWellDone();

			// The unlock count is never lowered, and never goes past the last mission.
			int nextMissionLevel = Mathf.Min(PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL) + 1, GameConstants.TOTAL_MISSION_LEVELS);
			if (nextMissionLevel > PlayerPrefs.GetInt(GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS)) {
				PlayerPrefs.SetInt(GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS, nextMissionLevel);
			}

			GetComponent<GameMenu>().ShowMissionCompleteDialogBox();
		}
	}
}
