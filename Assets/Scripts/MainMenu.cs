/*
 * Runs the main menu: it seeds the saved mission progress, shows a splash or banner ad and
 * possibly a delayed interstitial, and then switches between four panels (main menu, missions,
 * settings, quit). The static currentPanelName records which panel is shown, and Update reads it
 * to decide what Escape does. Every button handler plays the click sound from the GameSettings
 * component on the same object, so that component must be present. Mission buttons store the
 * chosen level in PlayerPrefs and then load the "LoadingLevel" scene, and quitting through the
 * dialog resets the ad flags that Start reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu : MonoBehaviour
{
	public GameObject panelMainMenu;
	public GameObject panelMissions;
	public GameObject panelQuit;
	/// <summary>
	/// Flipped only by ToggleQuitPanel; it chooses whether the next toggle opens the quit dialog or
	/// returns to the main menu.
	/// </summary>
	bool showQuitPanel = false;
	public GameObject panelSettings;
	/// <summary>
	/// Static, so it can be read without a reference to this component; Start sets it to the main
	/// menu name.
	/// </summary>
	public static string currentPanelName;
	int currentMissionLevel;
   

	void Awake ()
	{
		// On the first run this seeds the unlocked count with MISSION_LEVEL_1; saved progress is
		// never overwritten here.
		if (PlayerPrefs.HasKey (GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS) == false)
			PlayerPrefs.SetInt (GameConstants.KEY_TOTAL_UNLOCKED_MISSIONS, GameConstants.MISSION_LEVEL_1);

		if (PlayerPrefs.HasKey (GameConstants.KEY_CURRENT_MISSION_LEVEL)) {
			currentMissionLevel = PlayerPrefs.GetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL);
		} else {
			currentMissionLevel = 0;
			PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MAIN_MENU);
		}

		// Written on every Awake, so the stored total always matches the constant.
		PlayerPrefs.SetInt (GameConstants.KEY_TOTAL_MISSION_LEVELS, GameConstants.TOTAL_MISSION_LEVELS);
	}
	void Admob()
	{
		AdsManager.ShowInterstitial ();
    }

	// Use this for initialization
	void Start ()
	{
		// A missing key reads as 0, so the splash ad shows on the first launch and again after
		// YesToQuit stores 0; otherwise a banner is shown.
		if (PlayerPrefs.GetInt("StartAppID") == 0)
		{
			PlayerPrefs.SetInt("StartAppID", 1);
			PlayerPrefs.Save();

			print("StartAppID");
			StartApp.StartAppWrapper.showSplash();
		}
		else {
			AdsManager.ShowBanner();
		}

		// When the stored value is 1 it is cleared at once, so the interstitial from Admob runs
		// only once per time the flag is set, 2 seconds after Start.
		if(PlayerPrefs.GetInt("Intertial") == 1)
		{
			PlayerPrefs.SetInt("Intertial", 0);
			PlayerPrefs.Save();
			print("Intertial");
			Invoke("Admob", 2f);
		}
		panelSettings.SetActive (false);
		panelQuit.SetActive (false);
		showQuitPanel = false;
		panelMainMenu.SetActive (true);
		panelMissions.SetActive (false);
		currentPanelName = GameConstants.DIALOG_BOX_MAIN_MENU;
	}
	void OnBannerClicked() {
		Debug.Log("Clicked!\n");
	}

	void OnBannerLoaded() {
		Debug.Log("Loaded!\n");
	}

	void Update ()
	{
		// Escape is ignored while timeScale is below 1, which includes after YesToQuit sets it to
		// 0.
		if (Time.timeScale >= 1) {
			if (Input.GetKeyDown (KeyCode.Escape)) {
				if (GameConstants.DIALOG_BOX_MAIN_MENU == currentPanelName || GameConstants.DIALOG_BOX_QUIT == currentPanelName) {
					AdsManager.ShowStaticInterstitial ();
					ToggleQuitPanel ();
				}
			}
			// Both checks see the same key press, but the first one only changes the panel name to
			// the main menu or the quit dialog, so one press never triggers both branches.
			if (Input.GetKeyDown (KeyCode.Escape)) {
				if (GameConstants.DIALOG_BOX_SETTINGS == currentPanelName) {
					ShowMainMenu ();
				} else if (GameConstants.DIALOG_BOX_MISSIONS == currentPanelName) {
					ShowMainMenu ();
				}
			}
		}
	}

	public void AdsLagao()
	{
	}

	public void Play ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		currentPanelName = GameConstants.DIALOG_BOX_MISSIONS;
		panelMainMenu.SetActive (false);
		panelMissions.SetActive (true);
		panelSettings.SetActive (false);
		panelQuit.SetActive (false);
	}

	public void More ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Games");
	}

	public void Share ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		SocialNetworks.ShareURL ("Navy Surgical Strike", "https://play.google.com/store/apps/details?id=com.example.navy.surgical.strike");
	}

	public void Settings ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		currentPanelName = GameConstants.DIALOG_BOX_SETTINGS;
		panelMainMenu.SetActive (false);
		panelMissions.SetActive (false);
		panelSettings.SetActive (true);
		panelQuit.SetActive (false);
	}

	public void ShowMainMenu ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		currentPanelName = GameConstants.DIALOG_BOX_MAIN_MENU;
		panelMainMenu.SetActive (true);
		panelMissions.SetActive (false);
		panelSettings.SetActive (false);
		panelQuit.SetActive (false);
	}

	void ToggleQuitPanel ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		// From main menu to quit dialog, the background music stops; on the way back it starts
		// again.
		showQuitPanel = !showQuitPanel;

		if (showQuitPanel) {
			// Show Quit Dialog
			currentPanelName = GameConstants.DIALOG_BOX_QUIT;
			this.GetComponent<GameSettings> ().StopBackgroundMusic ();
			panelMainMenu.SetActive (false);
			panelQuit.SetActive (true);
		} else {
			// Show Main Menu
			currentPanelName = GameConstants.DIALOG_BOX_MAIN_MENU;
			this.GetComponent<GameSettings> ().PlayBackgroundMusic ();
			panelMainMenu.SetActive (true);
			panelQuit.SetActive (false);
		}
	}

   

	public void NoToQuit ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		ToggleQuitPanel ();
	}

	/// <summary>
	/// If the saved level is the mission levels menu value, it is set back to the main menu value.
	/// The flags are then reset so that the next launch shows the splash ad and no interstitial.
	/// </summary>
	public void YesToQuit ()
	{
		currentMissionLevel = PlayerPrefs.GetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL);
		if (GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU == currentMissionLevel) {
			PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MAIN_MENU);
		}

		this.GetComponent<GameSettings> ().PlayClickSound ();
		PlayerPrefs.SetInt("StartAppID", 0);
		PlayerPrefs.SetInt("Intertial", 0);
		PlayerPrefs.Save();

		Application.Quit ();
		Time.timeScale = 0;
	}

	/// <summary>
	/// Stores the chosen mission before the scene changes. LoadLevel2 to LoadLevel6 do the same
	/// with their own level constants.
	/// </summary>
	public void LoadLevel1 ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_1);
		Application.LoadLevel ("LoadingLevel");
	}

	public void LoadLevel2 ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_2);
		Application.LoadLevel ("LoadingLevel");
	}

	public void LoadLevel3 ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_3);
		Application.LoadLevel ("LoadingLevel");
	}

	public void LoadLevel4 ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_4);
		Application.LoadLevel ("LoadingLevel");
	}

	public void LoadLevel5 ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_5);
		Application.LoadLevel ("LoadingLevel");
	}

	public void LoadLevel6 ()
	{
		this.GetComponent<GameSettings> ().PlayClickSound ();
		PlayerPrefs.SetInt (GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_6);
		Application.LoadLevel ("LoadingLevel");
	}
}
