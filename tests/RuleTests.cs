using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests
{
	[Fact]
	public void KillTargetFollowsTheMissionAndIsZeroForAnUnknownLevel ()
	{
		using (Run.Mission (3)) {
			GameMenu menu = Run.Find<GameMenu> ("GameMenu");
			Assert.Equal (GameConstants.TARGET_KILLS_MISSION_LEVEL_3, menu.GetTotalKills ());
			PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, 42);
			Assert.Equal (0, menu.GetTotalKills ());
		}
	}
}
