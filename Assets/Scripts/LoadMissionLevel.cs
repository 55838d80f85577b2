/*
 * Runs in the loading scene. It reads the mission level that other scenes stored in PlayerPrefs,
 * maps it to a scene name and loads that scene asynchronously while a slider shows progress. Start
 * chooses the scene; Update starts the load on the first frame after that and then copies progress
 * into the slider each frame.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LoadMissionLevel : MonoBehaviour
{
    private bool startLoading;
    private bool isLoading;

    private AsyncOperation asyncLoadLevel;

    public GameObject textLoading;
    public GameObject sliderSceneLoadingProgressBar;

    private Text loadingText;
    private Slider sliderLoadingProgressBar;

    private string levelNameToLoad;
    private int currentMissionLevel;

    void Awake()
    {
        // Scene loads keep the near-zero scale the mission menus set, so it is reset to normal
        // before anything runs here.
        Time.timeScale = 1;
    }

    void Start()
    {
        startLoading = false;

        textLoading.SetActive(false);
        sliderSceneLoadingProgressBar.SetActive(false);

        levelNameToLoad = GameConstants.LEVEL_NAME_MAIN_MENU;

        loadingText = textLoading.GetComponent<Text>();
        sliderLoadingProgressBar = sliderSceneLoadingProgressBar.GetComponent<Slider>();
        
        currentMissionLevel = PlayerPrefs.GetInt(GameConstants.KEY_CURRENT_MISSION_LEVEL);

        InitializeLoading(currentMissionLevel);
    }

    void Update()
    {
        if (startLoading)
        {
            if (!isLoading)
            {
                isLoading = true;
                StartCoroutine("ShowSceneLoadingProgressBar");
            }
            else
            {
                // StartCoroutine runs ShowSceneLoadingProgressBar up to its first yield at once,
                // so asyncLoadLevel is already set when this branch first reads it; progress rises
                // from 0 toward 1.
                sliderLoadingProgressBar.value = asyncLoadLevel.progress;
            }
        }
    }

    IEnumerator ShowSceneLoadingProgressBar()
    {
        asyncLoadLevel = Application.LoadLevelAsync(levelNameToLoad);

        yield return asyncLoadLevel;
    }

    void InitializeLoading(int missionLevel)
    {
        // Both the main menu value and the mission levels menu value lead to the main menu scene.
        if (GameConstants.MISSION_LEVEL_MAIN_MENU == missionLevel || GameConstants.MISSION_LEVEL_MISSION_LEVELS_MENU == missionLevel)
        {
            levelNameToLoad = GameConstants.LEVEL_NAME_MAIN_MENU;
        }
        else if (GameConstants.MISSION_LEVEL_1 == missionLevel)
        {
            levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_1;
        }
        else if (GameConstants.MISSION_LEVEL_2 == missionLevel)
        {
            levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_2;
        }
        else if (GameConstants.MISSION_LEVEL_3 == missionLevel)
        {
            levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_3;
        }
        else if (GameConstants.MISSION_LEVEL_4 == missionLevel)
        {
            levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_4;
        }
        else if (GameConstants.MISSION_LEVEL_5 == missionLevel)
        {
            levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_5;
        }
        else if (GameConstants.MISSION_LEVEL_6 == missionLevel)
        {
            levelNameToLoad = GameConstants.LEVEL_NAME_MISSION_LEVEL_6;
        }
        else
        {
            // An unknown level leaves the text and slider hidden and startLoading false, so no
            // scene is loaded.
            return;
        }

        textLoading.SetActive(true);
        sliderSceneLoadingProgressBar.SetActive(true);

        startLoading = true;
        isLoading = false;
    }
}
