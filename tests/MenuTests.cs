/*
 * Drives the menu scenes through a Run, whose Do takes typed commands such as wait, click, key,
 * tap, show and quit and returns the logged lines that each test searches for scene, ads, audio,
 * url and share entries. Each using block is a fresh run. A Run built with strings starts from
 * those saved preference entries, and prefsFile is read back to check what was stored. Active
 * counts a name as shown when GameObject.Find returns an object for it.
 */
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>The splash, the main menu and the way into a mission, as a player types them.</summary>
public class MenuTests
{
	static bool Active (string name) { return GameObject.Find (name) != null; }

	[Fact]
	public void SplashOpensTheMainMenuAfterFiveSecondsAndTheBackKeyQuits ()
	{
		using (Run run = new Run ()) {
			// The two waits bracket the five-second splash: 4.9 s is short of it, and 0.2 s more
			// reaches 5.1 s, when the main menu scene must have loaded.
			Assert.DoesNotContain ("[scene] MainMenu", run.Do ("wait 4.9"));
			Assert.Contains ("[scene] MainMenu", run.Do ("wait 0.2"));
		}
		using (Run run = new Run ()) {
			// A second fresh run presses Escape while the splash is still up, which must log the
			// back press and set the engine's quit flag.
			Assert.Contains ("[ads] StartApp back pressed on Splash", run.Do ("key Escape"));
			Assert.True (Engine.quit);
		}
	}

	[Fact]
	public void PlayAndSettingsOpenTheirPanelsAndEscapeGoesBack ()
	{
		using (Run run = new Run ()) {
			// Waiting 5.1 s gets past the splash, so every later click lands on the main menu.
			run.Do ("wait 5.1", "click Play");
			Assert.True (Active ("Mission1"));
			run.Do ("key Escape");
			Assert.True (Active ("Play"));
			run.Do ("click Settings");
			Assert.True (Active ("Sound") && !Active ("Play"));
			run.Do ("key Escape");
			Assert.True (Active ("Play"));
		}
	}

	[Fact]
	public void QuitDialogTogglesWithEscapeAndYesResetsTheAdFlagsAndQuits ()
	{
		using (Run run = new Run ()) {
			run.Do ("wait 5.1", "key Escape");
			Assert.True (Active ("Yes") && !Active ("Play"));
			// The second Escape closes the quit dialog, and the menu music is heard again.
			Assert.Contains ("[audio] menuMusic", run.Do ("key Escape"));
			run.Do ("key Escape", "click No");
			Assert.True (Active ("Play") && !Active ("Yes"));
			run.Do ("key Escape", "click Yes");
			Assert.True (Engine.quit);
			// The saved file holds one key and value per line, split by a tab, so after Yes both
			// ad flags read 0.
			string prefs = File.ReadAllText (run.prefsFile);
			Assert.Contains ("StartAppID\t0", prefs);
			Assert.Contains ("Intertial\t0", prefs);
		}
	}

	[Fact]
	public void MoreOpensTheStoreAndShareSharesTheGame ()
	{
		using (Run run = new Run ()) {
			run.Do ("wait 5.1");
			Assert.Contains ("[url] https://play.google.com/store/apps/developer?id=Example+Games", run.Do ("click More"));
			Assert.Matches (@"\[share\] \w.* https://\S+", run.Do ("click Share"));
		}
	}

	[Fact]
	public void SplashAdOnTheFirstVisitThenBannerAndAnInterstitialAfterAMission ()
	{
		// A run with no saved preferences counts as a first visit and shows the splash ad. With
		// both flags at 1 the menu shows only the banner, and the interstitial follows 2 s later.
		using (Run run = new Run ())
			Assert.Contains ("[ads] StartApp splash", run.Do ("wait 5.1"));
		using (Run run = new Run ("StartAppID 1", "Intertial 1")) {
			string menu = run.Do ("wait 5.1");
			Assert.Contains ("[ads] show banner", menu);
			Assert.DoesNotContain ("[ads] StartApp splash", menu);
			Assert.DoesNotContain ("[ads] interstitial", menu);
			Assert.Contains ("[ads] interstitial", run.Do ("wait 2"));
		}
	}

	[Fact]
	public void SoundAndMusicTogglesAreSavedShownAndHeard ()
	{
		using (Run run = new Run ("StartAppID 1")) {
			// The two taps at fixed screen points are expected to turn sound and music off, stored
			// as OFF and shown as SoundOff and MusicOff. After that, 3 s of mission 1 logs no
			// audio at all.
			run.Do ("wait 5.1", "tap 100 120", "tap 100 50");
			Assert.Equal (GameConstants.OFF, PlayerPrefs.GetInt (GameConstants.KEY_SOUND_ON_AND_OFF));
			Assert.Equal (GameConstants.OFF, PlayerPrefs.GetInt (GameConstants.KEY_BACKGROUND_MUSIC_ON_AND_OFF));
			string shown = run.Do ("show");
			Assert.Contains ("SoundOff", shown);
			Assert.Contains ("MusicOff", shown);
			Assert.DoesNotContain ("[audio]", run.Do ("click Play", "click Mission1", "wait 3"));
		}
		// Starting with both saved as 0, the same two taps turn them back on, so the click sound
		// and the menu music are heard.
		using (Run run = new Run ("StartAppID 1", "SoundOnAndOff 0", "BackgroundMusicOnAndOff 0")) {
			Assert.DoesNotContain ("[audio] menuMusic", run.Do ("wait 5.1"));
			string turnedOn = run.Do ("tap 100 120", "tap 100 50");
			Assert.Contains ("[audio] clickSound", turnedOn);
			Assert.Contains ("[audio] menuMusic", turnedOn);
		}
	}

	[Fact]
	public void ACompletedMissionUnlocksTheNextOneAfterARestart ()
	{
		string[] saved;
		// Adding exactly the target number of kills completes mission 1. The preference lines
		// saved at quit then seed a new run, so the unlock must survive a restart.
		using (Run run = Run.Mission (1)) {
			for (int kill = 0; kill < GameConstants.TARGET_KILLS_MISSION_LEVEL_1; kill++)
				Run.Find<EnemyKillsStat> ("GameMenu").AddCurrentKills ();
			run.Do ("quit");
			saved = File.ReadAllLines (run.prefsFile);
		}
		using (Run run = new Run (saved)) {
			run.Do ("wait 5.1", "click Play");
			Assert.True (Active ("Mission2") && !Active ("Locked2"));
			Assert.True (Active ("Locked3") && !Active ("Mission3"));
		}
	}

	[Fact]
	public void ChoosingAMissionSavesItAndLoadsItBehindTheProgressBar ()
	{
		// TotalUnlockedMissions 6 leaves Mission4 open to click. Choosing it stores level 4 before
		// the loading scene starts. The bar reads 0.3 after 0.04 s, and 0.1 s more reaches the
		// mission scene.
		using (Run run = new Run ("StartAppID 1", "TotalUnlockedMissions 6")) {
			run.Do ("wait 5.1", "click Play");
			Assert.Contains ("[scene] LoadingLevel", run.Do ("click Mission4"));
			Assert.Equal (GameConstants.MISSION_LEVEL_4, PlayerPrefs.GetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL));
			Assert.Contains ("Text TextLoading: Loading...", run.Do ("show"));
			Assert.Contains ("Slider SliderLoading: 0.3", run.Do ("wait 0.04", "show"));
			Assert.Contains ("[scene] MissionLevel4", run.Do ("wait 0.1"));
		}
	}
}
