/*
 * Plays missions built by Game through Run.Mission and typed commands, and checks kills, health,
 * ammo text, sounds, ads and scene changes in the returned log and in live objects. Tests that
 * need frame-exact timing call Engine.Frame directly instead of wait. The helpers read shared
 * state through Run.Find on the GameMenu and Player objects. With lists the active holders of a
 * component, so soldiers that have died or been destroyed drop out of counts.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A mission as Game builds it, played by typed commands and frames.</summary>
public class MissionTests
{
	/// <summary>
	/// Screen points the tests tap: Fire and SwitchWeapon are expected to hit those buttons, and
	/// Shoot fires the gun through the view.
	/// </summary>
	internal const string Fire = "tap 1180 150", SwitchWeapon = "tap 1120 680", Shoot = "tap 640 360";

	internal static bool Active (string name) { return GameObject.Find (name) != null; }

	internal static int Kills { get { return Run.Find<EnemyKillsStat> ("GameMenu").currentKills; } }

	internal static float Health { get { return Run.Find<FPSPlayer> ("Player").hitPoints; } }

	/// <summary>
	/// Adds kills one at a time until the counter reaches GetTotalKills. If the counter is already
	/// there, nothing is added.
	/// </summary>
	internal static void CompleteMission ()
	{
		EnemyKillsStat kills = Run.Find<EnemyKillsStat> ("GameMenu");
		while (kills.currentKills < Run.Find<GameMenu> ("GameMenu").GetTotalKills ())
			kills.AddCurrentKills ();
	}

	/// <summary>The active objects holding a T, in scene order.</summary>
	internal static List<GameObject> With<T> () where T : Component
	{
		// activeInHierarchy is false for destroyed objects and for children of inactive parents,
		// so those are left out.
		return Engine.objects.FindAll (g => g.activeInHierarchy && g.GetComponent<T> () != null);
	}

	static bool OnSpot (GameObject soldier)
	{
		// A soldier is on a spot when it stands within 0.1 of any of the deck locations listed by
		// EnemyInstantiateLevel2.
		return Array.Exists (Run.Find<EnemyInstantiateLevel2> ("GameMenu").standingLocationOnDeck,
			spot => Vector3.Distance (spot.position, soldier.transform.position) <= 0.1f);
	}

	[Fact]
	public void DeckSoldiersSpawnOneAtATimeTakeFreeSpotsAndHitThePlayer ()
	{
		using (Run run = Run.Mission (1)) {
			// The first deck soldier is expected at about 3 s, and a second one 3 s after it. By
			// 12 s at least one has reached a free spot and fired.
			run.Do ("wait 3.05");
			Assert.Single (With<EnemyAI> ());
			run.Do ("wait 3");
			Assert.Equal (2, With<EnemyAI> ().Count);
			run.Do ("wait 6");
			Assert.Contains (With<EnemyAI> (), OnSpot);
			Assert.Contains ("[audio] fireClip", run.Output);
			Assert.True (Health < 95, "soldiers' hits come on top of the one enemy rocket so far");
			Assert.True (Run.Find<Slider> ("HealthSlider").value < 95);
		}
	}

	[Fact]
	public void TheGunFiresCountsKillsWarnsWhenEmptyAndReloads ()
	{
		using (Run run = Run.Mission (1)) {
			// After 13 s a soldier stands on a spot. Turning the camera toward it makes the three
			// centre taps hit, which costs one kill's worth of health and 3 rounds, so 30 becomes
			// 27.
			run.Do ("wait 13");
			GameObject soldier = With<EnemyAI> ().Find (OnSpot);
			Camera.main.transform.LookAt (soldier.transform);
			int kills = Kills;
			run.Do (Shoot, Shoot, Shoot);
			Assert.Equal (kills + 1, Kills);
			Assert.True (Active ("Blood(Clone)"));
			Assert.Contains ("Text AmmoText: 27/30", run.Do ("show"));
			int soldiers = With<EnemyAI> ().Count;
			// Within 3.1 s a new soldier replaces the one that died, so the count goes up by one.
			run.Do ("wait 3.1");
			Assert.Equal (soldiers + 1, With<EnemyAI> ().Count);
			// The 27 remaining rounds empty the magazine. After 0.3 s the alert asks for a reload,
			// and R refills it to 30 within 2.1 s.
			for (int shot = 0; shot < 27; shot++)
				run.Do (Shoot);
			Assert.Contains ("Text AlertMessage: Reload", run.Do ("wait 0.3", "show"));
			run.Do ("key R");
			Assert.True (Run.Find<Ironsights> ("Player").reloading);
			Assert.Contains ("Text AmmoText: 30/30", run.Do ("wait 2.1", "show"));
		}
	}

	[Fact]
	public void RocketSoldiersComeFromLevelTwoAndEnemyRocketsHitForFive ()
	{
		using (Run run = Run.Mission (2)) {
			run.Do ("wait 5.5");
			float before = Health;
			// The loop steps one frame at a time and keeps the health from before each frame. The
			// frame that sets isRocketFire must be the one that takes exactly 5 points.
			while (!EnemyRocketAI.isRocketFire) {
				before = Health;
				Engine.Frame ();
			}
			Assert.Equal (5, before - Health);
			run.Do ("wait 20");
			GameObject rocketSoldier = With<EnemyAI2> () [0];
			Assert.Equal (RigidbodyConstraints.FreezeAll, rocketSoldier.rigidbody.constraints);
		}
		// Mission 1 has no rocket soldiers even after 20 s.
		using (Run run = Run.Mission (1)) {
			run.Do ("wait 20");
			Assert.Empty (With<EnemyAI2> ());
		}
	}

	[Fact]
	public void TheHelicopterArrivesItsSoldiersJumpOutAndItLeavesWithARadioWarning ()
	{
		// A new start of the program: the radio call plays once a run.
		typeof(EnemyHeliDeActivate).GetField ("tooManyEnemiesSoundPlayed", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, false);
		using (Run run = Run.Mission (1)) {
			GameObject heli = GameObject.Find ("EnemyHeli");
			run.Do ("wait 5.1");
			Assert.True (heli.GetComponent<EnemyHeli> ().enabled);
			// It flies in down and toward the player, never faster than its top speed.
			float fastest = 0;
			// 306 frames of 1/60 s each. Multiplying each frame's move by 60 gives a speed per
			// second, which may exceed maxMovementSpeed by at most 0.01.
			for (int frame = 0; frame < 306; frame++) {
				Vector3 before = heli.transform.position;
				Engine.Frame ();
				fastest = Math.Max (fastest, Vector3.Distance (before, heli.transform.position) * 60);
			}
			Assert.True (fastest <= heli.GetComponent<EnemyHeli> ().maxMovementSpeed + 0.01f);
			// By then four soldiers have been cloned out of the helicopter, and it hovers within 1
			// of (8, 10, 22).
			Assert.Equal (4, With<HeliEnemySoldierAI> ().FindAll (g => g.name == "HeliSoldier(Clone)").Count);
			Assert.True (Vector3.Distance (heli.transform.position, new Vector3 (8, 10, 22)) < 1);
			// The on-board soldier stays disabled until 6.5 s later. It then runs its AI and has
			// dropped below a height of 10.
			GameObject onBoard = GameObject.Find ("HeliSoldierOnBoard1");
			Assert.False (onBoard.GetComponent<HeliEnemySoldierAI> ().enabled);
			run.Do ("wait 6.5");
			Assert.True (onBoard.GetComponent<HeliEnemySoldierAI> ().enabled);
			Assert.True (onBoard.transform.position.y < 10);
			// 8 s later the return script is running, isHeliInitialized is cleared and the radio
			// warning has played.
			string leaving = run.Do ("wait 8");
			Assert.True (heli.GetComponent<EnemyHeliReturn> ().enabled);
			Assert.False (EnemyHeliInvoke.isHeliInitialized);
			Assert.Contains ("[audio] tooManyOfThem", leaving);
		}
	}

	[Fact]
	public void TheWeaponSwitchSwapsGunAndRocketLauncher ()
	{
		using (Run run = Run.Mission (1)) {
			// Each tap of the switch toggles between the rocket launcher and the gun. While the
			// launcher is held, the switch offers SwitchToGun.
			run.Do ("wait 1", SwitchWeapon);
			Assert.True (Active ("RL") && !Active ("Gun"));
			Assert.Contains ("SwitchToGun", run.Do ("show"));
			run.Do (SwitchWeapon);
			Assert.True (Active ("Gun") && !Active ("RL"));
		}
	}

	[Fact]
	public void TheRocketLauncherDestroysAHelicopterAndSavesScoreAndCash ()
	{
		using (Run run = Run.Mission (1)) {
			// One rocket at Heli11 must within 0.6 s fire, vibrate, explode and remove it. It
			// stores 100 cash and a best score of 20 and leaves 3 of 4 rockets.
			run.Do ("wait 1", SwitchWeapon, "aim Heli11");
			string fired = run.Do (Fire, "wait 0.6");
			Assert.Contains ("[audio] RLFireSound", fired);
			Assert.Contains ("[vibrate]", fired);
			Assert.Contains ("[audio] Bomb", fired);
			Assert.False (Active ("Heli11"));
			Assert.Equal (100, PlayerPrefs.GetInt ("TotalCash"));
			Assert.Equal (20, PlayerPrefs.GetInt ("bestScore"));
			Assert.Contains ("Text AmmoText: 3/4", run.Do ("show"));
			// Held within the fire rate, the button neither fires nor clicks again.
			Assert.DoesNotContain ("[audio] Sniper_fire", run.Do (Fire));
		}
	}

	[Fact]
	public void PauseStopsTimeAndSoundsAndResumeClearsAReload ()
	{
		using (Run run = Run.Mission (1)) {
			// A reload is started before pausing. While paused, 3 s of waits move Time.time by
			// less than 0.001. Escape resumes at timeScale 1 and must have cancelled the reload.
			run.Do ("wait 2.5", "key R");
			Assert.Contains ("[ads] Unity interstitial", run.Do ("click Pause"));
			Assert.True (Active ("Resume") && !Active ("HeliSound"));
			float time = Time.time;
			run.Do ("wait 3");
			Assert.True (Time.time - time < 0.001f);
			Assert.Contains ("[audio] heliSound", run.Do ("key Escape"));
			Assert.Equal (1, Time.timeScale);
			Assert.True (Active ("Pause") && !Active ("Resume"));
			Assert.False (Run.Find<Ironsights> ("Player").reloading);
		}
	}

	[Fact]
	public void MissionCompleteShowsKillsAndRewardThenReplayAndNext ()
	{
		using (Run run = Run.Mission (1)) {
			// Mission 1 shows 5 kills and a 500 $ reward 3.1 s after completion. Replay reloads it
			// at normal speed, and a second completion followed by Next loads mission 2.
			CompleteMission ();
			string shown = run.Do ("wait 3.1", "show");
			Assert.Contains ("[audio] wellDone", run.Output);
			Assert.Contains ("Text TextTotalKills: 5", shown);
			Assert.Contains ("Text TextCashReward: 500 $", shown);
			Assert.Contains ("[scene] MissionLevel1", run.Do ("click Replay"));
			Assert.Equal (1, Time.timeScale);
			CompleteMission ();
			Assert.Contains ("[scene] MissionLevel2", run.Do ("wait 3.1", "click Next", "wait 0.2"));
		}
	}

	[Fact]
	public void MissionFailsWhenThePlayerDiesThenRetryAndHome ()
	{
		using (Run run = Run.Mission (1)) {
			// Left idle for 45 s, the player dies. This brings up the AdMob interstitial and the
			// Retry button.
			Assert.Contains ("[ads] AdMob interstitial", run.Do ("wait 45"));
			Assert.Equal (0, Health);
			Assert.True (Active ("Retry"));
			Assert.Contains ("[scene] MissionLevel1", run.Do ("click Retry"));
			// 100 damage kills the player at once in the retried mission, so Home is on screen 1 s
			// later.
			Run.Find<FPSPlayer> ("Player").ApplyDamage (100);
			Assert.Contains ("[scene] MainMenu", run.Do ("wait 1", "click Home", "wait 0.2"));
		}
	}

	[Fact]
	public void ParachuteSoldierBringsTheRocketLauncherToGameOver ()
	{
		using (Run run = Run.Mission (1)) {
			// Holding the launcher for 20 s lets the parachute soldier reach the player. That
			// draws the Game Over label, sets playerDead and puts SelWeapon back to 0.
			run.Do ("wait 1", SwitchWeapon, "wait 20");
			Assert.Contains ("gui Label (410, 180, 360, 144) Game Over", run.Do ("show"));
			Assert.True (EnemyFakeAI.playerDead);
			Assert.True (Active ("Retry"));
			Assert.Equal (0, Run.Find<PlayerRotation22222> ("RL").SelWeapon);
		}
	}

	[Fact]
	public void ParachuteSoldierLandsDropsTheParachuteAndARocketKillsIt ()
	{
		using (Run run = Run.Mission (1)) {
			GameObject soldier = GameObject.Find ("Paratrooper");
			// By 3.2 s the soldier has landed. The parachute is hidden, the Rigidbody and
			// RemoveParachute are gone, and both AI and agent are on, so 0.5 s later it is closer
			// to the world origin.
			run.Do ("wait 3.2");
			Assert.False (soldier.transform.Find ("Parachute").gameObject.activeSelf);
			Assert.Null (soldier.GetComponent<Rigidbody> ());
			Assert.Null (soldier.GetComponent<RemoveParachute> ());
			Assert.True (soldier.GetComponent<EnemyFakeAI> ().enabled && soldier.GetComponent<NavMeshAgent> ().enabled);
			float distance = Vector3.Distance (soldier.transform.position, Vector3.zero);
			run.Do ("wait 0.5");
			Assert.True (Vector3.Distance (soldier.transform.position, Vector3.zero) < distance);
			run.Do (SwitchWeapon, "aim Paratrooper", Fire, "wait 1.2");
			Assert.False (Active ("Paratrooper"));
		}
	}

	[Fact]
	public void EnemyRocketExplodesWithASoundThatMutesOnPauseAndGoes ()
	{
		using (Run run = Run.Mission (1)) {
			// Within 3 s the enemy rocket hits the player and its explosion sound is cloned. The
			// sound mutes while the game is paused, unmutes on resume, and is destroyed within
			// 19.5 s more, so the Object's bool conversion turns false.
			string hit = run.Do ("wait 3");
			Assert.Contains ("m inside : Player", hit);
			Assert.Contains ("[audio] explosionSound", hit);
			Assert.False (Active ("EnemyRocket"));
			GameObject sound = GameObject.Find ("ExplosionSound(Clone)");
			run.Do (SwitchWeapon, "key Escape");
			Assert.True (sound.audio.mute);
			run.Do ("key Escape", "wait 0.1");
			Assert.False (sound.audio.mute);
			run.Do ("wait 19.5");
			Assert.False (sound);
		}
	}

	[Fact]
	public void PatrolFlightLoopsAThenBThenC ()
	{
		using (Run.Mission (1)) {
			Transform heli = GameObject.Find ("Heli11").transform;
			string order = "";
			// Runs at most 1800 frames, 30 s at 60 frames a second, or until four points are
			// logged. A point counts when the helicopter is within 3 of it on x and z and it is
			// not the last one logged, so "abca" proves the loop returns to A.
			for (int frame = 0; frame < 30 * 60 && order.Length < 4; frame++) {
				Engine.Frame ();
				foreach (string point in new[] { "a", "b", "c" }) {
					Vector3 p = GameObject.Find ("Point" + point.ToUpper ()).transform.position;
					if (Math.Abs (heli.position.x - p.x) <= 3 && Math.Abs (heli.position.z - p.z) <= 3 && !order.EndsWith (point))
						order += point;
				}
			}
			Assert.Equal ("abca", order);
		}
	}

	[Fact]
	public void ASoldierThatFallsIntoTheWaterDies ()
	{
		using (Run run = Run.Mission (1)) {
			// A soldier cloned at the edge location is expected to fall below height 0 within 1.5
			// s and count as one kill.
			UnityEngine.Object.Instantiate (Run.Find<EnemyInstantiateLevel2> ("GameMenu").enemy, GameObject.Find ("RespawnLocationEdge").transform.position, Quaternion.identity);
			run.Do ("wait 1.5");
			Assert.Equal (1, Kills);
			Assert.True (GameObject.Find ("Soldier(Clone)").transform.position.y < 0);
		}
	}

	[Fact]
	public void TheLaunchersMachineGunWearsDownEachTargetByItsTag ()
	{
		using (Run run = Run.Mission (1)) {
			run.Do ("wait 3", SwitchWeapon);
			PlayerRotation22222 launcher = Run.Find<PlayerRotation22222> ("RL");
			PlayerProperties222 player = Run.Find<PlayerProperties222> ("Player");
			// The launcher's machine gun is chosen by setting SelWeapon and calling changeWeapon,
			// which swaps the visible models.
			launcher.SelWeapon = launcher.WEAPON_GUN;
			launcher.changeWeapon ();
			Assert.True (Active ("GunMachine") && !Active ("RLModel"));
			run.Do ("aim Heli11", Fire);
			// Each tag loses its own counter. Heli11's first entry reads 9 after one hit, and
			// setting the transport chopper's power to 2 lets one hit set it alight and a later
			// one destroy it.
			Assert.Equal (9, launcher.gunheliPower [0]);
			launcher.transportChopperPower = 2;
			run.Do ("wait 0.3", "aim TChopper", Fire);
			Assert.True (GameObject.Find ("TChopper").transform.Find ("Fire1").gameObject.activeSelf);
			run.Do ("wait 1.1");
			Assert.False (Active ("TChopper"));
			run.Do ("aim Commanche", Fire);
			Assert.Equal (97, launcher.commanchePower);
			// A hit on the health pickup takes the player from 500 to 1000.
			player.playerHealth = 500;
			run.Do ("wait 0.3", "aim HealthPickup", Fire);
			Assert.Equal (1000, player.playerHealth);
			run.Do ("wait 0.3", "aim Paratrooper", Fire);
			Assert.Equal (4, EnemyFakeAI.myHealth);
			// The killing shot waits before it stops the soldier; a shot at another target meanwhile
			// must not change what it hit.
			EnemyFakeAI.myHealth = 1;
			string shots = run.Do ("wait 0.3", Fire, "aim Commanche", "wait 0.2", Fire, "wait 0.6");
			Assert.False (GameObject.Find ("Paratrooper").GetComponent<EnemyFakeAI> ().enabled);
			Assert.DoesNotContain ("[error]", shots);
		}
	}

	[Fact]
	public void TestingScriptSelectsTheGunOnceAndShowsTheMainPanel ()
	{
		using (Run run = Run.Mission (1)) {
			Assert.Contains ("Called", run.Output);
			Assert.True (Run.Find<PlayerWeapons> ("Gun").switchGun);
			GameObject panel = Run.Find<GameMenu> ("GameMenu").panelMain;
			panel.SetActive (false);
			Engine.Frame ();
			Assert.True (panel.activeSelf);
			Assert.False (Run.Find<PlayerWeapons> ("Gun").switchGun);
			Assert.True (Run.Find<WeaponBehavior> ("Gun").enabled);
		}
	}
}
