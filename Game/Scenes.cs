/*
 * Builds every scene of the game in code and registers each one with Engine under its scene name:
 * the splash screen, the main menu, the loading screen and one mission scene per mission level.
 * Small helpers create objects, add components and set their fields, so each builder reads as a
 * list of objects and the references between them. The mission builder lays out the ship, the
 * player, the in-level menu, the deck spawner, soldiers, rockets, helicopters and the rocket
 * launcher, and hands each script the objects it reads. Register must run before Engine.Boot, as
 * Program does, so that the names exist when a scene is loaded.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes of the build list, built in code as the editor's scenes would hold them: objects,
/// components, field values, prefabs and the buttons' onClick wiring. Art and clips are blank
/// placeholders named after their fields.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Set by the first Register call, so a second call returns early instead of adding every scene
	/// name again.
	/// </summary>
	static bool registered;

	public static void Register ()
	{
		if (registered)
			return;
		registered = true;
		Engine.AddScene ("Splash", BuildSplash);
		Engine.AddScene ("MainMenu", BuildMainMenu);
		Engine.AddScene ("LoadingLevel", BuildLoadingLevel);
		// Runs for levels 1 through 6, so it registers MissionLevel1 to MissionLevel6, the same
		// names as the LEVEL_NAME_MISSION_LEVEL constants.
		for (int level = GameConstants.MISSION_LEVEL_1; level <= GameConstants.TOTAL_MISSION_LEVELS; level++) {
			// A C# for loop has one loop variable shared by all its passes. Capturing level
			// directly would make every builder see its final value, 7. This per-pass copy gives
			// each lambda its own level.
			int missionLevel = level;
			Engine.AddScene ("MissionLevel" + level, () => BuildMission (missionLevel));
		}
	}

	/// <summary>
	/// The position is set on transform.position after parenting, so it is a world position. Child
	/// objects therefore give their full world coordinates. For example, the Parachute at (-12,
	/// 13.5, 4) sits 1.5 above the paratrooper at (-12, 12, 4).
	/// </summary>
	static GameObject Make (string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = new GameObject (name);
		if (parent != null)
			g.transform.parent = parent.transform;
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	static GameObject Make (string name, GameObject parent = null) { return Make (name, 0, 0, 0, parent); }

	/// <summary>
	/// Returns the collider so a caller can set isTrigger or tag on the same line. Setting tag
	/// through a component sets the tag of the object it is on.
	/// </summary>
	static Collider Box (GameObject g, float x, float y, float z)
	{
		Collider box = g.AddComponent<Collider> ();
		box.size = new Vector3 (x, y, z);
		return box;
	}

	/// <summary>
	/// Gravity is on for soldiers, who drop onto the deck, and off for bullets and rockets, which
	/// keep a straight course.
	/// </summary>
	static Rigidbody Body (GameObject g, bool gravity)
	{
		Rigidbody body = g.AddComponent<Rigidbody> ();
		body.useGravity = gravity;
		return body;
	}

	static AudioClip Clip (string name) { return new AudioClip { name = name }; }

	/// <summary>
	/// A null clipName gives a source with no clip. playOnAwake is passed as true only for looping
	/// scene sounds such as the sea and the helicopters.
	/// </summary>
	static AudioSource Source (GameObject g, string clipName, bool playOnAwake = false)
	{
		AudioSource source = g.AddComponent<AudioSource> ();
		source.clip = clipName == null ? null : Clip (clipName);
		source.playOnAwake = playOnAwake;
		return source;
	}

	/// <summary>
	/// The clip is added under its own name, and the returned clip is also stored in the scripts'
	/// animation fields. The length is in seconds: attacks are 0.5 and deaths are 2.
	/// </summary>
	static AnimationClip Anim (Animation animation, string name, float length)
	{
		AnimationClip clip = new AnimationClip { name = name, length = length };
		animation.AddClip (clip, name);
		return clip;
	}

	/// <summary>
	/// The menu scripts' methods are passed as method groups, so a click calls them just as onClick
	/// wiring made in the editor would.
	/// </summary>
	static GameObject Button (string name, GameObject panel, Action onClick)
	{
		GameObject g = Make (name, panel);
		g.AddComponent<Button> ().onClick.AddListener (onClick);
		return g;
	}

	static Text Label (string name, GameObject panel, string text)
	{
		Text label = Make (name, panel).AddComponent<Text> ();
		label.text = text;
		return label;
	}

	static GameObject Prefab (string name)
	{
		return Engine.Prefab (new GameObject (name));
	}

	static void BuildSplash ()
	{
		GameObject splash = Make ("Splash");
		// The texture is blank apart from its name and a 1280 by 720 size.
		splash.AddComponent<splashscreen> ().splashTexture = new Texture2D { name = "splashTexture", width = 1280, height = 720 };
		splash.AddComponent<StartAppBackPlugin> ();
	}

	static void BuildMainMenu ()
	{
		GameObject menu = Make ("MainMenu");
		MainMenu mainMenu = menu.AddComponent<MainMenu> ();
		GameSettings settings = menu.AddComponent<GameSettings> ();
		UnlockLevels unlockLevels = menu.AddComponent<UnlockLevels> ();
		settings.audioSourceMenuMusic = Source (Make ("MenuMusic", menu), "menuMusic");
		settings.audioSourceClickSound = Source (Make ("ClickSound", menu), "clickSound");
		settings.ButtonSoundStyle = new GUIStyle ();
		settings.ButtonMusicStyle = new GUIStyle ();

		mainMenu.panelMainMenu = Make ("PanelMainMenu");
		Button ("Play", mainMenu.panelMainMenu, mainMenu.Play);
		Button ("Settings", mainMenu.panelMainMenu, mainMenu.Settings);
		Button ("More", mainMenu.panelMainMenu, mainMenu.More);
		Button ("Share", mainMenu.panelMainMenu, mainMenu.Share);

		mainMenu.panelMissions = Make ("PanelMissions");
		// Index 0 is mission 1. Both button arrays are sized from this list, so they have six
		// entries each.
		Action[] loadLevels = { mainMenu.LoadLevel1, mainMenu.LoadLevel2, mainMenu.LoadLevel3, mainMenu.LoadLevel4, mainMenu.LoadLevel5, mainMenu.LoadLevel6 };
		unlockLevels.buttonLockedLevel = new GameObject[loadLevels.Length];
		unlockLevels.buttonUnlockedLevel = new GameObject[loadLevels.Length];
		for (int index = 0; index < loadLevels.Length; index++) {
			unlockLevels.buttonUnlockedLevel [index] = Button ("Mission" + (index + 1), mainMenu.panelMissions, loadLevels [index]);
			// A locked button gets an empty action, so tapping it does nothing.
			unlockLevels.buttonLockedLevel [index] = Button ("Locked" + (index + 1), mainMenu.panelMissions, () => { });
			// Each index holds one mission's pair of buttons, and exactly one of the pair is
			// active. At the start only mission 1 shows its unlocked button, and missions 2 to 6
			// show their locked ones.
			unlockLevels.buttonUnlockedLevel [index].SetActive (index == 0);
			unlockLevels.buttonLockedLevel [index].SetActive (index != 0);
		}
		Button ("Back", mainMenu.panelMissions, mainMenu.ShowMainMenu);

		mainMenu.panelSettings = Make ("PanelSettings");
		Button ("Sound", mainMenu.panelSettings, settings.ToggleSoundButton);
		Button ("Music", mainMenu.panelSettings, settings.ToggleMusicButton);
		Button ("Back", mainMenu.panelSettings, mainMenu.ShowMainMenu);

		mainMenu.panelQuit = Make ("PanelQuit");
		Button ("Yes", mainMenu.panelQuit, mainMenu.YesToQuit);
		Button ("No", mainMenu.panelQuit, mainMenu.NoToQuit);
	}

	static void BuildLoadingLevel ()
	{
		LoadMissionLevel loader = Make ("LoadingLevel").AddComponent<LoadMissionLevel> ();
		// A null parent makes the label a top-level object. The loader's field takes the label's
		// object, not the Text component.
		loader.textLoading = Label ("TextLoading", null, "Loading...").gameObject;
		loader.sliderSceneLoadingProgressBar = Make ("SliderLoading");
		loader.sliderSceneLoadingProgressBar.AddComponent<Slider> ();
	}

	/// <summary>A deck or helicopter soldier: box, clips, fire point, bullet and flame.</summary>
	static GameObject Soldier (string name, bool falls, GameObject bullet, GameObject flame, GameObject blood)
	{
		GameObject soldier = Prefab (name);
		Box (soldier, 1, 2, 1);
		if (falls)
			Body (soldier, true);
		Animation animation = soldier.AddComponent<Animation> ();
		// The soldier gets an audio source with no clip.
		Source (soldier, null);
		soldier.AddComponent<EnemyHitByFPS> ().bloodEffect = blood;
		// The fire point sits above the line to the player, so a soldier's own bullet does not block
		// its shot.
		Transform firePosition = Make ("FirePosition", 0, 0.6f, 0.8f, soldier).transform;
		// Both branches set the same fields. Deck soldiers (falls is true) get EnemyAI, and
		// helicopter soldiers get HeliEnemySoldierAI.
		if (falls) {
			EnemyAI ai = soldier.AddComponent<EnemyAI> ();
			ai.runAnimationClip = Anim (animation, "Run", 1);
			ai.idleAnimationClip = Anim (animation, "Idle", 1);
			ai.attackAnimationClip = Anim (animation, "Attack", 0.5f);
			ai.dieAnimationClip = Anim (animation, "Die", 2);
			ai.fireClip = Clip ("fireClip");
			ai.bulletFirePosition = firePosition;
			ai.bullet = bullet;
			ai.flame = flame;
		} else {
			HeliEnemySoldierAI ai = soldier.AddComponent<HeliEnemySoldierAI> ();
			ai.runAnimationClip = Anim (animation, "Run", 1);
			ai.idleAnimationClip = Anim (animation, "Idle", 1);
			ai.attackAnimationClip = Anim (animation, "Attack", 0.5f);
			ai.dieAnimationClip = Anim (animation, "Die", 2);
			ai.fireClip = Clip ("fireClip");
			ai.bulletFirePosition = firePosition;
			ai.bullet = bullet;
			ai.flame = flame;
		}
		return soldier;
	}

	static void BuildMission (int level)
	{
		// Entry 0 is a padding 0, so targetKills[level] can be read directly by mission number.
		// For example, level 3 reads 10.
		int[] targetKills = { 0, GameConstants.TARGET_KILLS_MISSION_LEVEL_1, GameConstants.TARGET_KILLS_MISSION_LEVEL_2, GameConstants.TARGET_KILLS_MISSION_LEVEL_3,
			GameConstants.TARGET_KILLS_MISSION_LEVEL_4, GameConstants.TARGET_KILLS_MISSION_LEVEL_5, GameConstants.TARGET_KILLS_MISSION_LEVEL_6 };

		// The ship: a deck whose top is at y 0, with the sea below it.
		Box (Make ("Deck", 0, -0.5f, 10), 30, 1, 40).tag = "Terrain";
		// The deck's box is centred at y -0.5 with a height of 1, so it spans y -1 to 0. The water
		// spans y -4 to -2, under it. The water is 400 wide against the deck's 30 by 40.
		Box (Make ("Water", 0, -3, 0), 400, 2, 400).tag = "Water";
		// The 1-unit box centred at y 0.5 rests on the deck's top at y 0.
		Box (Make ("HealthPickup", 8, 0.5f, 3), 1, 1, 1).tag = "Health";

		// The player stands at the origin; its body, the FPS target and the controller share one box.
		GameObject player = Make ("Player", 0, 1, 0);
		// EnemyFakeAI and WeaponBehavior find the player by this tag. They read
		// PlayerProperties222 and Ironsights from it, so both components must stay on this object.
		player.tag = "Player";
		CharacterController controller = player.AddComponent<CharacterController> ();
		controller.size = new Vector3 (1, 2, 1);
		// FPSPlayer starts at 100 hit points. When they first reach 0, it finds the menu by the
		// tagMenuObject tag and shows the failed dialog.
		player.AddComponent<FPSPlayer> ();
		player.AddComponent<Ironsights> ();
		PlayerProperties222 playerProperties = player.AddComponent<PlayerProperties222> ();
		HeliHitByRocket heliHitByRocket = player.AddComponent<HeliHitByRocket> ();
		Make ("First Person Controls", 0, 1, 0, player);
		GameObject mainCamera = Make ("Main Camera", 0, 1.6f, 0, player);
		// Camera.main returns the camera tagged MainCamera. WeaponBehavior casts its shots from
		// the centre of this camera.
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera> ();
		Make ("Capsule", 0, 1, 0, player);
		GameObject fps = Make ("FPS", 0, 1, 0);
		fps.tag = "tagMyFPS";
		Box (fps, 1, 2, 1);

		// The helicopter wave is called when the mission starts: this trigger touches the player's
		// controller, behind the player so it does not stand in the soldiers' line of fire.
		GameObject heliActivate = Make ("HeliActivate", 0, 1, -1);
		// The trigger spans z -1.75 to -0.25, and the controller's box spans z -0.5 to 0.5. They
		// overlap between -0.5 and -0.25, so the trigger touches the player from the first frame.
		Box (heliActivate, 2, 2, 1.5f).isTrigger = true;
		heliActivate.AddComponent<EnemyHeliActivate> ();

		GameObject gun = Make ("Gun", 0, 1, 0);
		gun.tag = "gun";
		gun.AddComponent<PlayerWeapons> ();
		// WeaponBehavior starts disabled. PlayerWeapons enables it when switchGun is set, and the
		// gun's Start then loads 30 rounds.
		gun.AddComponent<WeaponBehavior> ().enabled = false;

		GUISkin skin = new GUISkin { name = "skin" };
		// There are eight styles. Only indices 1, 3, 6 and 7 get names; the others keep the name
		// styleN.
		skin.customStyles = new GUIStyle[8];
		for (int index = 0; index < skin.customStyles.Length; index++)
			skin.customStyles [index] = new GUIStyle { name = "style" + index };
		skin.customStyles [1].name = "Paused";
		skin.customStyles [3].name = "GameOver";
		skin.customStyles [6].name = "SwitchToGun";
		skin.customStyles [7].name = "SwitchToRocketLauncher";

		// Effects are blank prefabs.
		GameObject explosion = Prefab ("Explosion");
		GameObject flame = Prefab ("Flame");
		GameObject blood = Prefab ("Blood");
		GameObject bullet = Prefab ("Bullet");
		Box (bullet, 0.2f, 0.2f, 0.2f);
		Body (bullet, false);
		// The Explosion prefab is shared by HeliHitByRocket, the launcher's prefabExplosion and
		// RocketHit.
		bullet.AddComponent<BulletFire> ();
		heliHitByRocket.explosionEffect = explosion;

		// The panels of the in-level menu.
		GameObject menu = Make ("GameMenu");
		// FPSPlayer and WeaponBehavior reach GameMenu and ShowAlerts through this tag.
		// EnemyKillsStat calls GetComponent for RadioSounds and GameMenu on its own object. For
		// these reasons all four components are added to this one object.
		menu.tag = "tagMenuObject";
		GameMenu gameMenu = menu.AddComponent<GameMenu> ();
		ShowAlerts showAlerts = menu.AddComponent<ShowAlerts> ();
		RadioSounds radio = menu.AddComponent<RadioSounds> ();
		menu.AddComponent<EnemyKillsStat> ();
		EnemySoldierInstantiate spawner = menu.AddComponent<EnemySoldierInstantiate> ();
		// The radio's source has no clip. The eight clips below are kept in separate fields of
		// RadioSounds.
		radio.audioSource = Source (menu, null);
		radio.takingFire = Clip ("takingFire");
		radio.itsGonnaBlow = Clip ("itsGonnaBlow");
		radio.enemySpotted = Clip ("enemySpotted");
		radio.tooManyOfThem = Clip ("tooManyOfThem");
		radio.wellDone = Clip ("wellDone");
		radio.enemyDown = Clip ("enemyDown");
		radio.goodShot = Clip ("goodShot");
		radio.actionIsHot = Clip ("actionIsHot");

		gameMenu.skin = skin;
		gameMenu.Gun = gun;
		gameMenu.panelMain = Make ("PanelMain");
		// The same pause button is later given to the launcher as PauseBtn.
		gameMenu.pauseButton = Button ("Pause", gameMenu.panelMain, gameMenu.PausePanelToggleOnOff);
		gameMenu.slider = Make ("HealthSlider", gameMenu.panelMain).AddComponent<Slider> ();
		showAlerts.ammoTextCount = Label ("AmmoText", gameMenu.panelMain, "");
		showAlerts.alertMessage = Label ("AlertMessage", gameMenu.panelMain, "");
		gameMenu.panelPause = Make ("PanelPause");
		Button ("Resume", gameMenu.panelPause, gameMenu.ResumeGame);
		Button ("Restart", gameMenu.panelPause, gameMenu.RestartMission);
		Button ("Home", gameMenu.panelPause, gameMenu.HomeMenuOnPause);
		gameMenu.panelComplete = Make ("PanelComplete");
		gameMenu.textTotalKills = Label ("TextTotalKills", gameMenu.panelComplete, "");
		gameMenu.textCashReward = Label ("TextCashReward", gameMenu.panelComplete, "");
		Button ("Next", gameMenu.panelComplete, gameMenu.NextMission);
		Button ("Replay", gameMenu.panelComplete, gameMenu.ReplayMission);
		Button ("Home", gameMenu.panelComplete, gameMenu.HomeMenuOnMissionComplete);
		gameMenu.panelFailed = Make ("PanelFailed");
		Button ("Retry", gameMenu.panelFailed, gameMenu.RetryMission);
		Button ("Home", gameMenu.panelFailed, gameMenu.HomeMenuOnMissionFailed);
		gameMenu.panelComingSoon = Make ("PanelComingSoon");
		Button ("Continue", gameMenu.panelComingSoon, gameMenu.TapToContinue);

		// The deck spawner: standing spots in a row before the player, respawn points at the far
		// end and one over the water beyond the deck's edge.
		spawner.standingLocationOnDeck = new Transform[12];
		for (int index = 0; index < spawner.standingLocationOnDeck.Length; index++)
			spawner.standingLocationOnDeck [index] = Make ("StandingLocation" + index, -11 + 2 * index, 1, 15).transform;
		// The edge point at x 22 lies past the deck's side at x 15, so it is above the water.
		spawner.respawnLocationOnDeck = new[] {
			Make ("RespawnLocation0", -12, 1, 25).transform,
			Make ("RespawnLocation1", 0, 1, 28).transform,
			Make ("RespawnLocation2", 12, 1, 25).transform,
			Make ("RespawnLocationEdge", 22, 1, 20).transform
		};
		spawner.numberOfEnemiesToSpawn = 4;
		// Respawns equal the mission's kill target. For example, mission 2 respawns 8.
		spawner.numberOfEnemiesToRespawn = targetKills [level];
		// Mission 1 has no rocket soldiers. Every other mission has as many as its number, two at
		// a time; for example, mission 4 spawns 4.
		spawner.numberOfRocketSoldiersToSpawn = level == GameConstants.MISSION_LEVEL_1 ? 0 : level;
		spawner.numberOfRocketSoldiersSpawnAtOneTime = 2;
		spawner.enemy = Soldier ("Soldier", true, bullet, flame, blood);
		spawner.enemySquat = Soldier ("SquatSoldier", true, bullet, flame, blood);

		GameObject rocketSoldier = Prefab ("RocketSoldier");
		Box (rocketSoldier, 1, 2, 1);
		Body (rocketSoldier, true);
		Source (rocketSoldier, null);
		rocketSoldier.AddComponent<EnemyHitByFPS> ().bloodEffect = blood;
		Animation rocketSoldierAnimation = rocketSoldier.AddComponent<Animation> ();
		// The rocket soldier's model is its own transform. Its fire point uses the same offset as
		// the other soldiers' fire points.
		EnemyAI2 enemyAI2 = rocketSoldier.AddComponent<EnemyAI2> ();
		enemyAI2.model = rocketSoldier.transform;
		enemyAI2.posGo = Make ("FirePosition", 0, 0.6f, 0.8f, rocketSoldier).transform;
		enemyAI2.flame = flame;
		enemyAI2.moveAnim = Anim (rocketSoldierAnimation, "Walk", 1);
		enemyAI2.attackAnim = Anim (rocketSoldierAnimation, "FireRocket", 1);
		enemyAI2.idleAnim = Anim (rocketSoldierAnimation, "Idle", 1);
		enemyAI2.dieAnim = Anim (rocketSoldierAnimation, "Die", 2);
		enemyAI2.enemyFootStep = Clip ("enemyFootStep");
		enemyAI2.enemyAttack1 = Clip ("enemyAttack1");
		enemyAI2.enemyAttack2 = Clip ("enemyAttack2");
		spawner.enemyRocket = rocketSoldier;

		// Enemy rockets come from far out at sea, one at a time.
		GameObject rocket = Prefab ("Rocket");
		rocket.tag = "tagRocket";
		Box (rocket, 0.5f, 0.5f, 0.5f);
		Body (rocket, false);
		rocket.AddComponent<RocketFire> ();
		rocket.AddComponent<RocketScript> ();
		// The launcher sits 300 units out along z. Its own transform is the fire point, so each
		// rocket starts there with the launcher's rotation. EnemyRocketAI spawns a new rocket only
		// after isRocketFire is set again.
		EnemyRocketAI enemyRocketAI = Make ("EnemyRocketLauncher", 0, 5, 300).AddComponent<EnemyRocketAI> ();
		enemyRocketAI.rocket = rocket;
		enemyRocketAI.rocketFirePosition = enemyRocketAI.transform;

		// The helicopter wave: it flies in to hover over the deck, soldiers appear at "ins" and the
		// ones on board jump out, then it leaves through the trigger that ends the wave.
		GameObject heliTarget = Make ("HeliTarget", 8, 15, 22);
		GameObject enemyHeli = Make ("EnemyHeli", 40, 20, 50);
		enemyHeli.tag = "RL_Heli";
		Box (enemyHeli, 4, 3, 8);
		// The body is kinematic, so physics does not move the helicopter; only its scripts do.
		Body (enemyHeli, false).isKinematic = true;
		AudioSource enemyHeliSound = Source (enemyHeli, "enemyHeliAudio", true);
		EnemyHeli arriving = enemyHeli.AddComponent<EnemyHeli> ();
		// Both movement scripts start disabled and are handed to EnemyHeliInvoke below. Arriving
		// heads for HeliTarget at (8, 15, 22) above the deck, and departing heads for HeliExit at
		// (-80, 20, 80).
		arriving.enabled = false;
		arriving.target = heliTarget.transform;
		arriving.helitarget = heliTarget;
		arriving.verticalDistance = 5;
		arriving.maxMovementSpeed = 20;
		EnemyHeliReturn departing = enemyHeli.AddComponent<EnemyHeliReturn> ();
		departing.enabled = false;
		departing.target = Make ("HeliExit", -80, 20, 80).transform;
		departing.verticalDistance = 10;
		departing.maxMovementSpeed = 30;
		GameObject heliDeActivate = Make ("HeliDeActivate", -80, 30, 80);
		// The 12-unit trigger is centred on HeliExit's x and z, 10 units higher, so it spans y 24
		// to 36.
		Box (heliDeActivate, 12, 12, 12).isTrigger = true;
		heliDeActivate.AddComponent<EnemyHeliDeActivate> ();

		Transform jumpLocation = Make ("JumpLocation", 8, 1, 20).transform;
		Make ("ins", 8, 1, 24);
		GameObject heliSoldier = Soldier ("HeliSoldier", false, bullet, flame, blood);
		// The jump point is set on the prefab, so every copy made from it carries it.
		heliSoldier.GetComponent<HeliEnemySoldierAI> ().jumpLocationSide = jumpLocation;
		GameObject heliSoldiersSpawner = Make ("HeliSoldiersInstantiate");
		HeliEnemySoldiersInstantiate heliSoldiersInstantiate = heliSoldiersSpawner.AddComponent<HeliEnemySoldiersInstantiate> ();
		heliSoldiersInstantiate.sittingEnemy = heliSoldier;
		heliSoldiersInstantiate.enemy1 = heliSoldier;
		heliSoldiersInstantiate.enemy2 = heliSoldier;
		heliSoldiersInstantiate.enemy3 = heliSoldier;
		// The helicopter soldiers' spawner starts inactive.
		heliSoldiersSpawner.SetActive (false);

		EnemyHeliInvoke heliInvoke = Make ("HeliInvoke").AddComponent<EnemyHeliInvoke> ();
		heliInvoke.ArrivingScript = arriving;
		heliInvoke.DepartingScript = departing;
		heliInvoke.heliEnemySoldierInstantiation = heliSoldiersInstantiate;
		heliInvoke.enemyHeliAudio = enemyHeliSound.clip;
		HeliEnemySoldierAI[] onBoard = new HeliEnemySoldierAI[4];
		for (int index = 0; index < onBoard.Length; index++) {
			// Four copies are made at x 7, 7.5, 8 and 8.5, at y 10 and z 22, which is below
			// HeliTarget. Their AI starts disabled. Copy 0 becomes the sitting soldier, and copies
			// 1 to 3 the standing ones.
			onBoard [index] = ((GameObject)UnityEngine.Object.Instantiate (heliSoldier, new Vector3 (7 + index * 0.5f, 10, 22), Quaternion.identity)).GetComponent<HeliEnemySoldierAI> ();
			onBoard [index].gameObject.name = "HeliSoldierOnBoard" + (index + 1);
			onBoard [index].enabled = false;
		}
		heliInvoke.heliSittingEnemyScriptOn = onBoard [0];
		heliInvoke.heliStandingEnemy1ScriptOn = onBoard [1];
		heliInvoke.heliStandingEnemy2ScriptOn = onBoard [2];
		heliInvoke.heliStandingEnemy3ScriptOn = onBoard [3];

		// Helicopters to shoot: one on patrol, the transport chopper and the Commanche hover.
		GameObject patrolHeli = Make ("Heli11", 0, 20, 60);
		patrolHeli.tag = "Heli11";
		Box (patrolHeli, 6, 3, 8);
		flyingscript patrol = patrolHeli.AddComponent<flyingscript> ();
		patrol.pointa = Make ("PointA", -25, 20, 60);
		patrol.pointb = Make ("PointB", 25, 20, 60);
		// Points A and B lie 50 apart along x at height 20. Point C is set back and higher, at (0,
		// 25, 90).
		patrol.pointc = Make ("PointC", 0, 25, 90);
		patrol.speed = 10;
		GameObject heliSound = Make ("HeliSound", 0, 20, 60);
		Source (heliSound, "heliSound", true);
		GameObject transportChopper = Make ("TChopper", -30, 10, 40);
		transportChopper.tag = "TChopper";
		Box (transportChopper, 6, 4, 10);
		// Each chopper has a Fire1 child at its own position, inactive at the start.
		Make ("Fire1", -30, 10, 40, transportChopper).SetActive (false);
		GameObject commanche = Make ("Commanche", 30, 12, 45);
		commanche.tag = "Commanche";
		Box (commanche, 4, 3, 8);
		Make ("Fire1", 30, 12, 45, commanche).SetActive (false);
		gameMenu.heliSound = heliSound;
		// The menu is given the helicopter object here, not its audio source.
		gameMenu.enemyHeliSound = enemyHeli;

		// The rocket launcher and its machine gun, off until the weapon switch turns them on.
		GameObject rl = Make ("RL", 0, 1, 0);
		gameMenu.RL = rl;
		PlayerRotation22222 launcher = rl.AddComponent<PlayerRotation22222> ();
		Source (rl, null);
		playerProperties.RL = Make ("RLModel", 0, 1, 0, rl);
		// The chained assignment makes AKGun and GunMachine the same object. The Fire animation
		// and the inactive state below therefore apply to both fields.
		playerProperties.GunMachine = playerProperties.AKGun = Make ("GunMachine", 0, 1, 0, rl);
		Anim (playerProperties.AKGun.AddComponent<Animation> (), "Fire", 0.2f);
		playerProperties.GunMachine.SetActive (false);
		launcher.SPlayerProperties = playerProperties;
		launcher.rlRocket = Make ("RLRocket", 0, 1, 1, rl);
		Body (launcher.rlRocket, false);
		launcher.prefebRLPartical = Make ("RLParticle", 0, 1, 1, rl);
		launcher.prefebRLPartical.SetActive (false);
		launcher.gunFireFlamePos = Make ("GunFireFlamePosition", -0.2f, 1, 1, rl);
		launcher.gunFireFlamePos2 = Make ("GunFireFlamePosition2", 0.2f, 1, 1, rl);
		launcher.enemyFirePos = Make ("EnemyFirePosition", 0, 1, 1, rl);
		launcher.Barrel1 = Make ("Barrel1", -0.2f, 1, 0.5f, rl);
		launcher.Barrel2 = Make ("Barrel2", 0.2f, 1, 0.5f, rl);
		launcher.cameraPos = mainCamera;
		launcher.character = controller;
		launcher.gunFireFlame = Prefab ("GunFireFlame");
		launcher.gunBullet = Prefab ("GunBullet");
		Body (launcher.gunBullet, false);
		launcher.prefebFireEffect = Prefab ("FireEffect");
		launcher.prefebMetal = Prefab ("MetalEffect");
		launcher.prefebWood = Prefab ("WoodEffect");
		launcher.prefebTerrain = Prefab ("TerrainEffect");
		launcher.metalEffect = Prefab ("MetalHitEffect");
		launcher.bloodEffect = blood;
		launcher.prefabExplosion = explosion;
		launcher.prefabExplosionnew = Prefab ("ExplosionNew");
		launcher.ChopperExplosion = Prefab ("ChopperExplosion");
		launcher.commancheExplosion = Prefab ("CommancheExplosion");
		// All 15 entries are set to 10.
		launcher.gunheliPower = new int[15];
		for (int index = 0; index < launcher.gunheliPower.Length; index++)
			launcher.gunheliPower [index] = 10;
		launcher.cashNormalHeli = 100;
		launcher.cashTransportChopper = 300;
		launcher.cashCommanche = 200;
		launcher.ReloadSound = Clip ("ReloadSound");
		launcher.FireSound = Clip ("FireSound");
		launcher.TTFireSound = Clip ("TTFireSound");
		launcher.EmptyBurstSound = Clip ("EmptyBurstSound");
		launcher.RLFireSound = Clip ("RLFireSound");
		launcher.woodSound = Clip ("woodSound");
		launcher.metalSound = Clip ("metalSound");
		launcher.Bomb = Clip ("Bomb");
		launcher.metalHit = Clip ("metalHit");
		launcher.guiSkin = skin;
		// The launcher gets the same pause button and the same pause and failed panels as
		// GameMenu, so both scripts act on one set of objects.
		launcher.PauseBtn = gameMenu.pauseButton;
		launcher.PauseDialogue = gameMenu.panelPause;
		launcher.GameOverDialogue = gameMenu.panelFailed;
		launcher.TransportChopper = transportChopper;
		launcher.ammoTextCount = showAlerts.ammoTextCount;

		// A parachute soldier drops onto the deck and comes at the rocket launcher.
		GameObject paratrooper = Make ("Paratrooper", -12, 12, 4);
		paratrooper.tag = "Enemy1";
		Box (paratrooper, 1, 2, 1);
		// With a gravity body, the paratrooper falls from y 12 onto the deck. Its Parachute child
		// sits 1.5 above it and moves with it.
		Body (paratrooper, true);
		Animation paratrooperAnimation = paratrooper.AddComponent<Animation> ();
		Anim (paratrooperAnimation, "Reload_standing", 1);
		Anim (paratrooperAnimation, "Daying_on_belt", 2);
		Make ("Parachute", -12, 13.5f, 4, paratrooper);
		GameObject droppedParachute = Make ("DroppedParachute", -12, 1, 4);
		// The dropped parachute waits inactive at deck height and is handed to RemoveParachute.
		droppedParachute.SetActive (false);
		paratrooper.AddComponent<RemoveParachute> ().ParachutePrefab = droppedParachute;
		NavMeshAgent agent = paratrooper.AddComponent<NavMeshAgent> ();
		agent.speed = 2;
		agent.enabled = false;
		// The agent and EnemyFakeAI both start disabled. Without this, EnemyFakeAI's Update would
		// start setting the agent's destination at once, while the soldier is still in the air.
		paratrooper.AddComponent<EnemyFakeAI> ().enabled = false;

		// An enemy rocket already on its way, with the explosion's sound object.
		GameObject explosionSound = Prefab ("ExplosionSound");
		// The explosion sound's source starts disabled, and the object carries destroyMe.
		Source (explosionSound, "explosionSound", true).enabled = false;
		explosionSound.AddComponent<destroyMe> ();
		// This rocket starts 80 units out at sea. RocketHit gets the shared explosion prefab and
		// the explosion-sound prefab.
		GameObject enemyRocket = Make ("EnemyRocket", -20, 8, 80);
		Box (enemyRocket, 0.5f, 0.5f, 0.5f);
		Body (enemyRocket, false);
		RocketHit rocketHit = enemyRocket.AddComponent<RocketHit> ();
		rocketHit.explosionPrefab = explosion;
		rocketHit.explosionAudio = explosionSound;

		GameObject sea = Make ("SeaSound");
		// The sea sound is tagged tagSounds and loops from load because playOnAwake is true.
		sea.tag = "tagSounds";
		Source (sea, "seaWaves", true);
		Make ("SoundSettings").AddComponent<SoundSettings> ();
		Make ("TestingScript").AddComponent<TestingScript> ();
	}
}
