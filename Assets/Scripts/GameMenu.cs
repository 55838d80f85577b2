/*
 * Runs the in-mission menu layer. It swaps between the main HUD, pause, mission-complete,
 * mission-failed and coming-soon panels, freezes play by dropping Time.timeScale to a near-zero
 * value and restores it on resume, and switches the helicopter sounds according to the saved sound
 * preference. currentPanelName tracks which dialog is up, so the Escape key toggles pause only
 * during play. Other scripts report kills through AddKills and trigger the end dialogs through the
 * Show methods, which delay the real work with Invoke. Leaving the mission writes the next target
 * into PlayerPrefs and loads the LoadingLevel scene, which reads that value to pick a scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameMenu : MonoBehaviour
{
    public GameObject panelMain;
    public GameObject panelFailed;
    public GameObject panelComingSoon;
    public GameObject panelPause;
    public GameObject pauseButton;
    /// <summary>
    /// Stays false until ActivatePauseButton runs two seconds after Start; until then Escape cannot
    /// pause.
    /// </summary>
    private bool isPauseButtonActivated;
    public GameObject panelComplete;
    public Text textTotalKills;
    public Text textCashReward;
    /// <summary>
    /// Flipped by PausePanelToggleOnOff; ResumeGame also clears it, so a resume from the panel
    /// button keeps the toggle in step.
    /// </summary>
    private bool isGamePaused = false;

    /// <summary>
    /// Holds one of the GameConstants dialog names; Update reads it to block Escape while the
    /// complete or failed dialog is shown.
    /// </summary>
    private string currentPanelName; 

    private PlayerWeapons playerWeaponsScript;
    private bool isSniperRifleSelected;
    public bool isGameRunning=true;

    private WeaponBehavior weaponBehaviorScript;

    /// <summary>
    /// Time.timeScale saved just before each freeze so ResumeGame can put it back.
    /// </summary>
    private float orginalTime = 1.0F;
    /// <summary>
    /// Defaults to ON when no sound preference has been saved yet.
    /// </summary>
    private int soundOnAndOffStatus =GameConstants.ON;


    public GameObject heliSound;
    public GameObject enemyHeliSound;
    public Slider slider;
    /// <summary>
    /// Static, so the chosen weapon is shared by every instance and outlives scene loads; Awake
    /// resets it to true each time the mission scene opens.
    /// </summary>
    public static bool IsGun = true;
    private int kills;
    public GameObject Gun, RL;
    public GUISkin skin;
    public static int totleHeliBlast;

    void Awake()
    {
        AdsManager.HideBanner();
        AdsManager.ShowBanner();
        PlayerPrefs.SetInt("Intertial",1);
        PlayerPrefs.Save();
        IsGun = true;
        // Matches the active weapon object to IsGun so the HUD button drawn in OnGUI agrees with
        // what is held.
        if (IsGun)
        {
            RL.SetActive(false);
            Gun.SetActive(true);
        }
        else if(!IsGun)
        {
            RL.SetActive(true);
            Gun.SetActive(false);
        }



        //Retrieving Sound option ON or OFF
        if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF))
        {
            soundOnAndOffStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
        }

        // Mirrors the preference onto the helicopter sounds; PauseGame and the end dialogs switch
        // them off, and ResumeGame turns them back on only if this value is ON.
        if (GameConstants.ON == soundOnAndOffStatus)
        {
            heliSound.SetActive(true);
            enemyHeliSound.GetComponent<AudioSource>().enabled = true;
        }
        else
        {
            heliSound.SetActive(false);
            enemyHeliSound.GetComponent<AudioSource>().enabled = false;
        }

        // The pause button and Escape stay disabled until ActivatePauseButton runs.
        pauseButton.SetActive(false);
        isPauseButtonActivated = false;

        isGamePaused = false;

        panelMain.SetActive(true);
        panelPause.SetActive(false);
        panelComplete.SetActive(false);
        panelFailed.SetActive(false);
        panelComingSoon.SetActive(false);

        currentPanelName = GameConstants.DIALOG_BOX_MAIN;
    }

	void Start ()
    {
        kills = 0;

        isSniperRifleSelected = false;
        panelPause.SetActive(false);
        isGameRunning = true;
        if (!isSniperRifleSelected)
        {
            isSniperRifleSelected = true;
            if (!playerWeaponsScript)
            {
                // Requires an object tagged gun with a PlayerWeapons component in the scene.
                playerWeaponsScript = GameObject.FindWithTag("gun").GetComponent<PlayerWeapons>();
                
            }
            playerWeaponsScript.switchGun = true;

            // Invoked by name, so renaming ActivatePauseButton stops the pause button from ever
            // appearing.
            Invoke("ActivatePauseButton", 2f);
        }


	}

	void Update ()
    {
        // Skips the health bar refresh while frozen, since pausing and the end dialogs set the
        // scale to 0.00000001, well below 1.
        if (Time.timeScale>=1)
        {
            slider.value = GameObject.FindGameObjectWithTag("Player").GetComponent<FPSPlayer>().hitPoints;
        }
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape pauses or resumes only after the pause button is active, and never while the
            // complete or failed dialog is up.
            if (isPauseButtonActivated && currentPanelName!=GameConstants.DIALOG_BOX_MISSION_COMPLETE && currentPanelName != GameConstants.DIALOG_BOX_MISSION_FAILED)
            {
               PausePanelToggleOnOff();
            }
        }
    }
    void OnGUI()
    {

        GUI.skin = skin;
        // One top-right rect serves both states; on a 1920x1080 screen it sits at x 1593.6, y 16.2
        // and measures 192 by 86.4. Style 7 is drawn while the gun is active and style 6 while RL
        // is, and a click swaps the active object and flips IsGun.
        if (IsGun && GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.015f, Screen.width * 0.1f, Screen.height * 0.08f), string.Empty, skin.customStyles[7]))
        {
            RL.SetActive(true);
            Gun.SetActive(false);
            IsGun = false;


        }

        else if (!IsGun && GUI.Button(new Rect(Screen.width * 0.83f, Screen.height * 0.015f, Screen.width * 0.1f, Screen.height * 0.08f), string.Empty, skin.customStyles[6]))
        {
            RL.SetActive(false);
            Gun.SetActive(true);
            IsGun = true;

        }

    }


    /// <summary>
    /// Shared by Escape and the on-screen pause button: each call flips isGamePaused and runs the
    /// matching half.
    /// </summary>
    public void PausePanelToggleOnOff()
    {
        isGamePaused = !isGamePaused;

        if (isGamePaused)
        {
            PauseGame();
        }
        else
        {
            ResumeGame();
        }
    }

    public void PauseGame()
    {
        isGameRunning = false;
        // Hides the alert text of the ShowAlerts component on tagMenuObject so it does not overlay
        // the panel; ResumeGame shows it again.
        GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<ShowAlerts>().alertMessage.gameObject.SetActive(false);
        currentPanelName = GameConstants.DIALOG_BOX_MISSION_PAUSE;

        //Sound OFF
        enemyHeliSound.GetComponent<AudioSource>().enabled = false;
        heliSound.SetActive(false);

        panelMain.SetActive(false);
        panelPause.SetActive(true);
        // The scale drops to 0.00000001, which the timeScale >= 1 checks in Update here and in
        // HeliEnemySoldierAI treat as frozen.
        orginalTime = Time.timeScale;
        Time.timeScale = 0.00000001f;
        print("MissionPausedddddd");
        AdsManager.HideBanner();
        AdsManager.ShowUnityInterstitial();
    }
    public void ResumeGame()
    {
        AdsManager.ShowBanner();
        isGamePaused = false;
        // Clears any reload left in progress on the player's Ironsights before play continues.
        SetReloadGun();
        GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<ShowAlerts>().alertMessage.gameObject.SetActive(true);
        isGameRunning = true;
        currentPanelName = GameConstants.DIALOG_BOX_MAIN;

        if (GameConstants.ON == soundOnAndOffStatus)
        {
            enemyHeliSound.GetComponent<AudioSource>().enabled = true;
            heliSound.SetActive(true);
        }

        panelMain.SetActive(true);
        panelPause.SetActive(false);
        
        // Restores the scale saved by the last freeze.
        Time.timeScale = orginalTime;
    }

    public void ShowMissionCompleteDialogBox()
    {
        // The dialog appears after three seconds; MissionComplete is called by name.
        Invoke("MissionComplete", 3f);
    }

    private void MissionComplete()
    {
        isGameRunning = false;
        GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<ShowAlerts>().alertMessage.gameObject.SetActive(false);
        currentPanelName = GameConstants.DIALOG_BOX_MISSION_COMPLETE;

        //Sound OFF
        enemyHeliSound.GetComponent<AudioSource>().enabled = false;
        heliSound.SetActive(false);

        
        panelMain.SetActive(false);
        panelPause.SetActive(false);
        panelComplete.SetActive(true);
        panelFailed.SetActive(false);
        // Both figures come from GetTotalKills, the mission's target kill count, not from the
        // kills counter; a target of 10 shows 10 and "1000 $".
        textTotalKills.text = GetTotalKills().ToString ();
        textCashReward.text = (GetTotalKills()* 100).ToString ()+" $";
        orginalTime = Time.timeScale;
        Time.timeScale = 0.00000001f;
        print("MissionCompleteeeeee");
        AdsManager.HideBanner();
        AdsManager.ShowUnityInterstitial();
    }

    public void ShowMissionFailedDialogBox()
    {
        // The failed dialog appears after 0.75 seconds; MissionFailed is called by name.
        Invoke("MissionFailed",0.75f);
    }
    private void MissionFailed()
    {
        isGameRunning = false;
        GameObject.FindGameObjectWithTag("tagMenuObject").GetComponent<ShowAlerts>().alertMessage.gameObject.SetActive(false);
        currentPanelName = GameConstants.DIALOG_BOX_MISSION_FAILED;

        //Sound OFF
        enemyHeliSound.GetComponent<AudioSource>().enabled = false;
        heliSound.SetActive(false);

        panelMain.SetActive(false);
        panelPause.SetActive(false);
        panelComplete.SetActive(false);
        panelFailed.SetActive(true);
        textTotalKills.text = GetTotalKills().ToString();
        textCashReward.text = (GetTotalKills() * 100).ToString() + " $";
        orginalTime = Time.timeScale;
        Time.timeScale = 0.00000001f;
        print("MissionFailedddddddd");
        AdsManager.HideBanner();
        // Unlike the pause and complete paths, failure shows the AdMob interstitial.
        AdsManager.ShowAdmobInterstitial();
    }

    public void AddKills()
    {
        // Called from HeliEnemySoldierAI.Die; Start resets the count to zero and GetKills reads
        // it.
        kills++;
    }

    public int GetKills()
    {
        return kills;
    }

    public void ActivatePauseButton()
    {
        pauseButton.SetActive(true);

        isPauseButtonActivated = true;
    }

    public void ReplayMission()
    {
        // Time.timeScale is global and persists across scene loads, so it is set back to 1 before
        // the current scene reloads.
        Time.timeScale = 1; 
        Application.LoadLevel (Application.loadedLevel);
    }

    public void RetryMission()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }

    public void RestartMission()
    {
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
    }


    public void HomeMenuOnMissionComplete()
    {
        // Writing the levels-menu value makes LoadMissionLevel in the LoadingLevel scene choose
        // the main menu scene; time scale is reset there in its Awake.
        PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU);
        Application.LoadLevel("LoadingLevel");
    }

    public void HomeMenuOnMissionFailed()
    {
        PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU);
        Application.LoadLevel("LoadingLevel");
    }

    public void HomeMenuOnPause()
    {
        PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU);
        Application.LoadLevel("LoadingLevel");
    }

    public void NextMission()
    {
        // The stored level is the one just played; below TOTAL_MISSION_LEVELS the next one is
        // stored and loaded through LoadingLevel, otherwise the coming-soon panel replaces the
        // complete panel.
        int currentMissionLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);

        if (currentMissionLevel < GameConstants.TOTAL_MISSION_LEVELS)
        {
            PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, currentMissionLevel + 1);
            Application.LoadLevel("LoadingLevel");
        }
        else
        {
            panelComplete.SetActive(false);
            panelComingSoon.SetActive(true); 
        }
    }

    /// <summary>
    /// Returns the target kill count for the mission level stored in PlayerPrefs, or 0 for any
    /// level other than the six listed.
    /// </summary>
    public int GetTotalKills()
    {
        int currentMissionLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);
        if (GameConstants.MISSION_LEVEL_1 == currentMissionLevel)
        {
            return GameConstants.TARGET_KILLS_MISSION_LEVEL_1;
        }
        else if (GameConstants.MISSION_LEVEL_2 == currentMissionLevel)
        {
            return GameConstants.TARGET_KILLS_MISSION_LEVEL_2;
        }
        else if (GameConstants.MISSION_LEVEL_3 == currentMissionLevel)
        {
            return GameConstants.TARGET_KILLS_MISSION_LEVEL_3;
        }
        else if (GameConstants.MISSION_LEVEL_4 == currentMissionLevel)
        {
            return GameConstants.TARGET_KILLS_MISSION_LEVEL_4;
        }
        else if (GameConstants.MISSION_LEVEL_5 == currentMissionLevel)
        {
            return GameConstants.TARGET_KILLS_MISSION_LEVEL_5;
        }
        else if (GameConstants.MISSION_LEVEL_6 == currentMissionLevel)
        {
            return GameConstants.TARGET_KILLS_MISSION_LEVEL_6;
        }
        else
        {
            return 0;
        }
    }
    private void SetReloadGun()
    {
        // Requires the object tagged Player to carry Ironsights.
        Ironsights script = GameObject.FindGameObjectWithTag("Player").GetComponent<Ironsights>();

        if (script.reloading)
        {
            script.reloading = false;
        }
    }

    public void TapToContinue()
    {
        // Same as the home-menu methods: routes through LoadingLevel to the main menu.
        PlayerPrefs.SetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL, GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU);
        Application.LoadLevel("LoadingLevel");
    }
}
