/*
 * Checks the game's rules end to end. Each test opens one or more Run instances in using blocks,
 * drives the game with typed commands such as waits, clicks and keys, and asserts on PlayerPrefs,
 * scene names, active objects and the text the game printed. Run redirects Console.Out and points
 * PlayerPrefs at a temporary file, so each using block must end before the next one starts, and
 * the assembly runs tests one at a time. CompleteMission, Active, With, SwitchWeapon and Fire come
 * in through the static import of MissionTests.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static MissionTests;

/// <summary>The rules the game rests on, related cases grouped.</summary>
public class RuleTests
{
	[Fact]
	public void KillTargetFollowsTheMissionAndIsZeroForAnUnknownLevel ()
	{
		// GetTotalKills is expected to reread the saved level on each call. It gives the level-3
		// target first, then 0 once the level is changed to 42, which matches no mission.
		using (Run.Mission (3)) {
			GameMenu menu = Run.Find<GameMenu> ("GameMenu");
			Assert.Equal (GameConstants.TARGET_KILLS_MISSION_LEVEL_3, menu.GetTotalKills ());
			PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, 42);
			Assert.Equal (0, menu.GetTotalKills ());
		}
	}

	[Fact]
	public void CompletionUnlocksOnceAndNeverLowersOrPassesTheLastMission ()
	{
		// Completing mission 2 would unlock 3, but with five already unlocked the count must stay
		// at 5 and not be lowered.
		using (Run.Mission (2, "TotalUnlockedMissions 5")) {
			CompleteMission ();
			Assert.Equal (5, PlayerPrefs.GetInt (GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS));
		}
		// Mission 6 is the last one, so completing it keeps the count at 6. A kill added after
		// completion must not trigger a second completion, so the completion text appears exactly
		// once after 3.1 seconds.
		using (Run run = Run.Mission (6, "TotalUnlockedMissions 6")) {
			CompleteMission ();
			Run.Find<EnemyKillsStat> ("GameMenu").AddCurrentKills ();
			Assert.Equal (6, PlayerPrefs.GetInt (GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS));
			run.Do ("wait 3.1");
			Assert.Single (Regex.Matches (run.Output, "MissionCompleteeeeee"));
		}
	}

	[Fact]
	public void NextAfterTheLastMissionShowsComingSoonAndContinueGoesHome ()
	{
		using (Run run = Run.Mission (6)) {
			CompleteMission ();
			// After the last mission, Next turns into Continue and the game stays in
			// MissionLevel6. Only Continue, followed by 0.2 seconds, prints the MainMenu scene
			// line.
			run.Do ("wait 3.1", "click Next");
			Assert.True (Active ("Continue") && !Active ("Next"));
			Assert.Equal ("MissionLevel6", Engine.sceneName);
			Assert.Contains ("[scene] MainMenu", run.Do ("click Continue", "wait 0.2"));
		}
	}

	[Fact]
	public void LoadingMapsEachLevelToItsSceneBothMenusToTheMainMenuAndIgnoresAnUnknownLevel ()
	{
		// Each pair maps a saved current level to the scene that LoadingLevel should end in. For
		// 42, an unknown level, LoadingLevel must stay with its text and slider hidden.
		foreach (KeyValuePair<int, string> level in new Dictionary<int, string> {
			{ GameConstants.MISSION_LEVEL_MAIN_MENU, "MainMenu" }, { GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU, "MainMenu" },
			{ GameConstants.MISSION_LEVEL_1, "MissionLevel1" }, { GameConstants.MISSION_LEVEL_6, "MissionLevel6" }, { 42, "LoadingLevel" }
		})
			using (Run run = new Run ("CurrentMissionLevel " + level.Key)) {
				// LoadingLevel reads CurrentMissionLevel from the prefs the Run was built with,
				// and 0.2 seconds lets it switch scenes.
				Application.LoadLevel ("LoadingLevel");
				run.Do ("wait 0.2");
				Assert.Equal (level.Value, Engine.sceneName);
				if (level.Key == 42)
					Assert.False (Active ("TextLoading") || Active ("SliderLoading"));
			}
	}

	[Fact]
	public void StandingSpotsAreClaimedOnceFreedForReuseAndEveryFreeSpotCanBeDrawn ()
	{
		using (Run.Mission (1)) {
			EnemyInstantiateLevel2 spawner = Run.Find<EnemyInstantiateLevel2> ("GameMenu");
			HashSet<int> claimed = new HashSet<int> ();
			// Claims every spot but two. HashSet.Add returns false on a repeat, so each draw must
			// be a spot not yet claimed.
			for (int spot = 0; spot < spawner.standingLocationOnDeck.Length - 2; spot++)
				Assert.True (claimed.Add (spawner.GetRandomStandingLocationNumber ()));
			HashSet<int> drawn = new HashSet<int> ();
			// With two spots free, each pass draws both, checks they differ and are unclaimed,
			// then frees them. Over 20 passes the first draw must land on both spots, so either
			// free spot can be drawn.
			for (int draw = 0; draw < 20; draw++) {
				int first = spawner.GetRandomStandingLocationNumber (), second = spawner.GetRandomStandingLocationNumber ();
				Assert.True (first != second && !claimed.Contains (first) && !claimed.Contains (second));
				drawn.Add (first);
				spawner.SetLocationVacant (first);
				spawner.SetLocationVacant (second);
			}
			Assert.Equal (2, drawn.Count);
			// With every spot taken, a draw takes none of them and frees none when its soldier dies.
			claimed.Add (spawner.GetRandomStandingLocationNumber ());
			claimed.Add (spawner.GetRandomStandingLocationNumber ());
			// none is what a draw returns once all spots are taken. Neither it nor the rocket
			// soldier's spot may lie within 0.1 units of any deck position.
			int none = spawner.GetRandomStandingLocationNumber ();
			Vector3 rocketSpot = spawner.GetRandomStandingLocationForRocketSoldier ();
			Assert.DoesNotContain (spawner.standingLocationOnDeck, spot =>
				Vector3.Distance (spot.position, spawner.GetRandomStandingLocationOnDeck (none)) < 0.1f || Vector3.Distance (spot.position, rocketSpot) < 0.1f);
			// Freeing none must release no claimed spot, so the next draw still avoids all of
			// them.
			spawner.SetLocationVacant (none);
			Assert.DoesNotContain (spawner.GetRandomStandingLocationNumber (), claimed);
		}
	}

	[Fact]
	public void SoldiersRespawnAfterADeathOnlyUntilTheKillsPassTheRespawnLimit ()
	{
		foreach (bool pastLimit in new[] { false, true })
			using (Run run = Run.Mission (1)) {
				EnemyInstantiateLevel2 spawner = Run.Find<EnemyInstantiateLevel2> ("GameMenu");
				// One soldier is on deck at a time. After 3.1 seconds it has spawned, and a second
				// appears only if a respawn is allowed.
				spawner.numberOfEnemiesToSpawn = 1;
				run.Do ("wait 3.1");
				// Kills equal to numberOfEnemiesToRespawn still allow a respawn, giving two
				// EnemyAI objects. One kill more stops it and leaves one.
				Run.Find<EnemyKillsStat> ("GameMenu").currentKills = spawner.numberOfEnemiesToRespawn + (pastLimit ? 1 : 0);
				spawner.respawnedAllowed = true;
				run.Do ("wait 3.1");
				Assert.Equal (pastLimit ? 1 : 2, With<EnemyAI> ().Count);
			}
	}

	[Fact]
	public void RocketSoldiersComeOneAtATimeNoMoreOnDeckThanAllowedAndNoMoreThanTheTotal ()
	{
		using (Run run = Run.Mission (3)) {
			EnemyInstantiateLevel2 spawner = Run.Find<EnemyInstantiateLevel2> ("GameMenu");
			// Thirty seconds lets the per-deck limit fill. After those are killed, only the total
			// minus the first batch may follow, not another full batch.
			run.Do ("wait 30");
			Assert.Equal (spawner.numberOfRocketSoldiersSpawnAtOneTime, With<EnemyAI2> ().Count);
			foreach (GameObject rocketSoldier in With<EnemyAI2> ())
				rocketSoldier.GetComponent<EnemyAI2> ().DamageHealth (100);
			run.Do ("wait 30");
			Assert.Equal (spawner.numberOfRocketSoldiersToSpawn - spawner.numberOfRocketSoldiersSpawnAtOneTime, With<EnemyAI2> ().Count);
		}
	}

	[Fact]
	public void RocketsTakeThreeForTheTransportChopperAndFourForTheCommanche ()
	{
		// Before each rocket the target is active. After each 1.6-second wait it is either gone or
		// showing its Fire1 effect, and after the last rocket it is gone.
		foreach (KeyValuePair<string, int> target in new Dictionary<string, int> { { "TChopper", 3 }, { "Commanche", 4 } })
			using (Run run = Run.Mission (1)) {
				run.Do (SwitchWeapon, "aim " + target.Key);
				for (int rocket = 1; rocket <= target.Value; rocket++) {
					Assert.True (Active (target.Key));
					run.Do (Fire, "wait 1.6");
					Assert.True (GameObject.Find (target.Key) == null || GameObject.Find (target.Key).transform.Find ("Fire1").gameObject.activeSelf);
				}
				Assert.False (Active (target.Key));
				// Cash starts unset in the fresh prefs, so it shows the reward alone: 300 for
				// TChopper, 200 for Commanche.
				Assert.Equal (target.Key == "TChopper" ? 300 : 200, PlayerPrefs.GetInt ("TotalCash"));
			}
	}

	[Fact]
	public void PauseRestoresTheTimeScaleAndEscapeWaitsForThePauseButtonAndIgnoresEndPanels ()
	{
		using (Run run = Run.Mission (1)) {
			// Escape does nothing at the very start and timeScale stays 1. After 2 seconds Escape
			// pauses, and Resume restores 1.
			run.Do ("key Escape");
			Assert.Equal (1, Time.timeScale);
			run.Do ("wait 2", "key Escape");
			Assert.True (Time.timeScale < 1);
			run.Do ("click Resume");
			Assert.Equal (1, Time.timeScale);
			// Once the player dies, Escape opens no pause menu over the fail panel: Retry shows
			// and Resume does not.
			Run.Find<FPSPlayer> ("Player").ApplyDamage (100);
			run.Do ("wait 1", "key Escape");
			Assert.True (Active ("Retry") && !Active ("Resume"));
		}
	}

	[Fact]
	public void SoundIsOnWithoutASavedSettingAndOffSilencesTheMissionsSounds ()
	{
		// Sounds are detected by the [audio] lines the game prints when they play.
		string[] missionSounds = { "[audio] heliSound", "[audio] enemyHeliAudio", "[audio] seaWaves", "[audio] explosionSound", "[audio] enemySpotted", "[audio] fireClip", "[audio] RLFireSound", "[audio] Sniper_fire", "[audio] Bomb" };
		foreach (bool off in new[] { false, true })
			using (Run run = Run.Mission (2, off ? "SoundOnAndOff 0" : "SoundOnAndOff 1")) {
				// The waits and a rocket fired at Heli11 make every listed sound play when sound
				// is on.
				run.Do ("wait 8", SwitchWeapon, "aim Heli11", Fire, "wait 12");
				foreach (string sound in missionSounds)
					if (off)
						Assert.DoesNotContain (sound, run.Output);
					else
						Assert.True (run.Output.Contains (sound), sound);
				// The explosion counts if its object is active or its sound printed. With sound
				// off, neither may happen.
				Assert.Equal (!off, Active ("ExplosionSound(Clone)") || run.Output.Contains ("[audio] explosionSound"));
			}
		// With no SoundOnAndOff saved, sound defaults to on.
		using (Run run = Run.Mission (1))
			Assert.Contains ("[audio] seaWaves", run.Output);
	}

	[Fact]
	public void EveryMissionStartsOnTheGunWhateverWasSelectedBefore ()
	{
		using (Run run = Run.Mission (1)) {
			// The first Escape comes too early to pause. The one after 2.1 seconds opens the menu
			// that holds Restart, which must reset the static IsGun and show Gun rather than RL.
			run.Do (SwitchWeapon);
			Assert.False (GameMenu.IsGun);
			run.Do ("key Escape", "wait 2.1", "key Escape", "click Restart");
			Assert.True (GameMenu.IsGun);
			Assert.True (Active ("Gun") && !Active ("RL"));
		}
	}

	[Fact]
	public void ThePlayerFailsOnceWhenHitPointsFirstReachZero ()
	{
		using (Run run = Run.Mission (1)) {
			FPSPlayer player = Run.Find<FPSPlayer> ("Player");
			// From 5 hit points, the first hit reaches zero. The second must neither push below
			// zero nor fail the mission again.
			player.hitPoints = 5;
			player.ApplyDamage (5);
			player.ApplyDamage (5);
			run.Do ("wait 1");
			Assert.Equal (0, player.hitPoints);
			Assert.True (Active ("Retry"));
			Assert.Single (Regex.Matches (run.Output, "MissionFailedddddddd"));
		}
	}

	[Fact]
	public void AMissionEndedMidWaveStartsTheNextWithTheHelicopterSoldiersStillToCome ()
	{
		using (Run run = Run.Mission (1)) {
			// By 17 seconds the enemy helicopter is dropping soldiers. Moving on to mission 2 must
			// carry over no HeliSoldier clones, and the onboard soldier there must start disabled.
			run.Do ("wait 17");
			Assert.True (EnemyHeli.heliEnemiesJumpOut);
			CompleteMission ();
			run.Do ("wait 3.1", "click Next", "wait 1");
			Assert.Equal ("MissionLevel2", Engine.sceneName);
			Assert.Null (GameObject.Find ("HeliSoldier(Clone)"));
			Assert.False (GameObject.Find ("HeliSoldierOnBoard1").GetComponent<HeliEnemySoldierAI> ().enabled);
		}
	}
}
