/*
 * Controls the main menu's sound and music toggles. On load it reads both settings from
 * PlayerPrefs, defaulting to ON, picks the matching button textures from Resources and starts the
 * menu music if allowed. OnGUI draws the two toggle buttons only while MainMenu reports the main
 * menu panel, and each click flips the setting, saves it and swaps the texture. The sound key it
 * writes is the same one GameMenu and HeliEnemySoldierAI read at load to decide whether in-mission
 * audio plays.
 */
using UnityEngine;

public class GameSettings : MonoBehaviour
{
    public AudioSource audioSourceMenuMusic;
    public AudioSource audioSourceClickSound;

    /// <summary>
    /// Runtime copies of the saved settings; the int status fields hold GameConstants.ON or OFF.
    /// </summary>
    private bool turnSoundON = true;
    private bool turnMusicON = true;

    private int soundStatus;
    private int musicStatus;

    public GUIStyle ButtonSoundStyle;
    public GUIStyle ButtonMusicStyle;

    void Awake()
    {
        //Retrieving Sound option ON or OFF
        if (PlayerPrefs.HasKey(GameConstants.KEY_SOUND_ON_AND_OFF))
        {
            soundStatus = PlayerPrefs.GetInt(GameConstants.KEY_SOUND_ON_AND_OFF);
        }
        else
        {
            soundStatus = GameConstants.ON;
        }

        if (GameConstants.ON == soundStatus)
        {
            turnSoundON = true;
            // Needs textures named SoundOn, SoundOff, MusicOn and MusicOff in a Resources folder;
            // the as cast leaves the background null if one cannot be loaded as a Texture2D.
            ButtonSoundStyle.normal.background = Resources.Load("SoundOn") as Texture2D;
        }
        else
        {
            turnSoundON = false;
            ButtonSoundStyle.normal.background = Resources.Load("SoundOff") as Texture2D;
        }

        //Retrieving Music option ON or OFF
        if (PlayerPrefs.HasKey(GameConstants.KEY_BACKGROUND_MUSIC_ON_AND_OFF))
        {
            musicStatus = PlayerPrefs.GetInt(GameConstants.KEY_BACKGROUND_MUSIC_ON_AND_OFF);
        }
        else
        {
            musicStatus = GameConstants.ON;
        }

        if (GameConstants.ON == musicStatus)
        {
            turnMusicON = true;
            ButtonMusicStyle.normal.background = Resources.Load("MusicOn") as Texture2D;

            PlayBackgroundMusic();
        }
        else
        {
            turnMusicON = false;
            ButtonMusicStyle.normal.background = Resources.Load("MusicOff") as Texture2D;
        }
    }

    void OnGUI()
    {
        if (GameConstants.DIALOG_BOX_MAIN_MENU == MainMenu.currentPanelName)
        {            
            // Both buttons sit at the left edge, 22% wide and 9% tall, at 79% and 89% of screen
            // height; on a 1080-pixel-high screen they start at y 853.2 and 961.2.
            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.79f, Screen.width * 0.22f, Screen.height * 0.09f), string.Empty, ButtonSoundStyle))
            {
                ToggleSoundButton();
            }

            if (GUI.Button(new Rect(Screen.width * 0.01f, Screen.height * 0.89f, Screen.width * 0.22f, Screen.height * 0.09f), string.Empty, ButtonMusicStyle))
            {
                ToggleMusicButton();
            }
        }       
    }

    public void PlayClickSound()
    {
        if (turnSoundON)
        {
            audioSourceClickSound.Play();
        }
    }

    public void ToggleSoundButton()
    {
        turnSoundON = !turnSoundON;

        // The click plays after the flip, so it sounds when sound is turned on and stays silent
        // when sound is turned off.
        PlayClickSound();

        if (turnSoundON)
        {
            SaveClickSoundStatus(GameConstants.ON);
            ButtonSoundStyle.normal.background = Resources.Load("SoundOn") as Texture2D;
        }
        else
        {
            SaveClickSoundStatus(GameConstants.OFF);
            ButtonSoundStyle.normal.background = Resources.Load("SoundOff") as Texture2D;
        }       
    }

    private void SaveClickSoundStatus(int status)
    {
        PlayerPrefs.SetInt(GameConstants.KEY_SOUND_ON_AND_OFF, status);
    }

    public void PlayBackgroundMusic()
    {
        if (turnMusicON)
        {
            // Keeps musicStatus in step with what is playing; the value is saved to PlayerPrefs
            // only in ToggleMusicButton.
            musicStatus = GameConstants.ON;
            audioSourceMenuMusic.Play();
        }
    }

    public void StopBackgroundMusic()
    {
        musicStatus = GameConstants.OFF;
        audioSourceMenuMusic.Stop();
    }

    public void ToggleMusicButton()
    {
        turnMusicON = !turnMusicON;

        PlayClickSound();

        if (turnMusicON)
        {
            SaveBackgroundMusicStatus(GameConstants.ON);
            ButtonMusicStyle.normal.background = Resources.Load("MusicOn") as Texture2D;
            PlayBackgroundMusic();
        }
        else
        {
            SaveBackgroundMusicStatus(GameConstants.OFF);
            ButtonMusicStyle.normal.background = Resources.Load("MusicOff") as Texture2D;
            StopBackgroundMusic();
        }
    }

    private void SaveBackgroundMusicStatus(int status)
    {
        PlayerPrefs.SetInt(GameConstants.KEY_BACKGROUND_MUSIC_ON_AND_OFF, status);
    }
}
