/*
 * Holds the settings for the level about to be played in a singleton, so they outlive the scene
 * change. Each load method first sends an analytics event with the level and coin balance, then
 * stores the level state and loads a scene. Free mode loads the scene named "level". Story mode
 * loads the build index passed in.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Cloud.Analytics;

public class SSLevelManager
{
    static SSLevelManager _instance;

    public static SSLevelManager instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new SSLevelManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Resource path for the level data. The load methods set it.
    /// </summary>
    public string currentLevelName = "level0";
    public int levelScore;
    public bool fromGameScreen;
    public int currentLevel;
    public int currentStoryLevel, actualStoryLevel;
    public int levelTime;
    /// <summary>
    /// activeTypes, levelTime and scoreToReach are not set here. ScoreLevelManager reads them when
    /// the level starts.
    /// </summary>
    public int activeTypes;
    public int numberOfCollectTypes;
    public int scoreToReach;
    public bool isStoryLevel;
    public int[] collectAmounts = new int[9];

    public void loadLevel(int level)
    {
        // The level number is part of the event name, so each level gets its own event name as
        // well as a "level" field.
        string eventName = "startRelaxedLevel" + level.ToString();
        Dictionary<string, object> eventDictionary = new Dictionary<string, object>();
        eventDictionary.Add("level", level);
        eventDictionary.Add("coins", SSGameManager.instance.coins);
        UnityAnalytics.CustomEvent(eventName, eventDictionary);

       
        currentLevel = level;
        isStoryLevel = false;
        // For example, level 4 gives "levels/freemode/level4".
        currentLevelName = "levels/freemode/level" + currentLevel.ToString();
        Application.LoadLevel("level");
    }

    public void loadStoryLevel(int level, string levelName, int levelType, int currentLevel)
    {
	string eventName = "startStoryLevel" + level.ToString();
        Dictionary<string, object> eventDictionary = new Dictionary<string, object>();
        eventDictionary.Add("level", level);
        eventDictionary.Add("coins", SSGameManager.instance.coins);
        UnityAnalytics.CustomEvent(eventName, eventDictionary);

        currentStoryLevel = level;
        // The parameter currentLevel hides the field with the same name. It is stored in
        // actualStoryLevel, not in the currentLevel field.
        actualStoryLevel = currentLevel;
        isStoryLevel = true;
        currentLevelName = levelName;
	    // levelType is used as a build index for the scene.
	    Application.LoadLevel(levelType);
    }
}
