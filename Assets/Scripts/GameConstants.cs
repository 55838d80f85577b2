/// <summary>
/// Constants shared by the scripts: on/off values, mission levels and kill targets, PlayerPrefs
/// keys, panel names and the scene names of the build list.
/// </summary>
public class GameConstants
{
	public const int ON = 1;
	public const int OFF = 0;

	public const int MISSION_LEVEL_1 = 1;
	public const int MISSION_LEVEL_2 = 2;
	public const int MISSION_LEVEL_3 = 3;
	public const int MISSION_LEVEL_4 = 4;
	public const int MISSION_LEVEL_5 = 5;
	public const int MISSION_LEVEL_6 = 6;
	public const int TOTAL_MISSION_LEVELS = 6;
	// The two menus are stored in the same key as the missions, so they take values no mission has.
	public const int MISSION_LEVEL_MAIN_MENU = 100;
	public const int MISSION_LEVEL_MISSION_LEVELS_MENU = 101;

	public const int TARGET_KILLS_MISSION_LEVEL_1 = 5;
	public const int TARGET_KILLS_MISSION_LEVEL_2 = 8;
	public const int TARGET_KILLS_MISSION_LEVEL_3 = 10;
	public const int TARGET_KILLS_MISSION_LEVEL_4 = 12;
	public const int TARGET_KILLS_MISSION_LEVEL_5 = 14;
	public const int TARGET_KILLS_MISSION_LEVEL_6 = 16;

	public const string KEY_SOUND_ON_AND_OFF = "SoundOnAndOff";
	public const string KEY_BACKGROUND_MUSIC_ON_AND_OFF = "BackgroundMusicOnAndOff";
	public const string KEY_CURRENT_MISSION_LEVEL = "CurrentMissionLevel";
	public const string KEY_TOTAL_UNLOCKED_MISSIONS = "TotalUnlockedMissions";
	public const string KEY_TOTAL_MISSION_LEVELS = "TotalMissionLevels";

	public const string DIALOG_BOX_MAIN = "DialogBoxMain";
	public const string DIALOG_BOX_MISSION_PAUSE = "DialogBoxMissionPause";
	public const string DIALOG_BOX_MISSION_COMPLETE = "DialogBoxMissionComplete";
	public const string DIALOG_BOX_MISSION_FAILED = "DialogBoxMissionFailed";
	public const string DIALOG_BOX_MAIN_MENU = "DialogBoxMainMenu";
	public const string DIALOG_BOX_MISSIONS = "DialogBoxMissions";
	public const string DIALOG_BOX_SETTINGS = "DialogBoxSettings";
	public const string DIALOG_BOX_QUIT = "DialogBoxQuit";

	public const string LEVEL_NAME_MAIN_MENU = "MainMenu";
	public const string LEVEL_NAME_MISSION_LEVEL_1 = "MissionLevel1";
	public const string LEVEL_NAME_MISSION_LEVEL_2 = "MissionLevel2";
	public const string LEVEL_NAME_MISSION_LEVEL_3 = "MissionLevel3";
	public const string LEVEL_NAME_MISSION_LEVEL_4 = "MissionLevel4";
	public const string LEVEL_NAME_MISSION_LEVEL_5 = "MissionLevel5";
	public const string LEVEL_NAME_MISSION_LEVEL_6 = "MissionLevel6";
}
