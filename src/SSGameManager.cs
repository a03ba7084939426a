/*
 * Keeps the player's saved progress for a run: which of 20 levels are unlocked, which have a saved
 * image, each level's score, the story level reached and the coin balance. All of it is kept in
 * PlayerPrefs. InitialiseGameData must run first, because the three lists stay empty until
 * resetData fills them. The read methods check bounds and fall back to 0 or false. setLevelScore
 * and unlockLevel write everything back through saveProgress. Coins are written through their own
 * setter instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class SSGameManager
{
    /// <summary>
    /// Created on first access and kept for the whole process, so it survives scene loads.
    /// </summary>
    static SSGameManager _instance;

    public static SSGameManager instance
    {
        get
        {
            if(_instance == null)
            {
                _instance = new SSGameManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// The 20 is only starting capacity. Count is 0 until resetData adds numberOfLevels entries.
    /// </summary>
    public List<bool>			unlockedLevels = new List<bool>(20);
	public List<bool>			savedImagesLevel = new List<bool>(20);
    public List<int>			levelScores = new List<int>(20);
    /// <summary>
    /// Cached balance. A value of 0 counts as "not loaded", so a real zero balance is re-read from
    /// PlayerPrefs on every get.
    /// </summary>
    int                         m_coins;
    public int                  numberOfLevels;
	int maxStoryLevel;
	public bool			ShouldPreCache = true;

    public int coins
    {
        get
        {
            if(m_coins == 0)
            {
                m_coins = PlayerPrefs.GetInt("coins");
            }
            return m_coins;
        }
        set
        {
            m_coins = value;
            // Written through at once, so spending coins does not depend on a later saveProgress.
            PlayerPrefs.SetInt("coins", m_coins);
        }
    }

    public void InitialiseGameData() 
    {
	    numberOfLevels = 20;
        // numberOfLevels must already be set here, since resetData sizes the lists from it.
        // loadProgress also calls resetData.
        resetData();
        loadProgress();
    }

    public void resetData()
    {
        levelScores.Clear();
        maxStoryLevel = 0;
        unlockedLevels.Clear();
        savedImagesLevel.Clear();

	    // Each list gets exactly numberOfLevels entries, so the three lists stay parallel by level
	    // index.
	    for (int i = 0; i < numberOfLevels; i++) 
        {
		    levelScores.Add(0);
		    unlockedLevels.Add(false);
		    savedImagesLevel.Add(false);
	    }
    }

    public int getLevelScore(int level)
    {
	    if (levelScores.Count > level) 
        {
		    return levelScores[level];
	    }
		
	    return 0;
    }

    public int getStoryLevel()
    {
        return maxStoryLevel;
    }

    public void setLevelScore(int level, int score)
    {
	    if (levelScores.Count > level) 
        {
		    levelScores[level] = score;
		    saveProgress ();
	    }
    }
    public bool getLevelUnlocked(int level)
    {
	    // Level 0 is always playable, even before any data is loaded.
	    if(level == 0)
            return true;
		
	    if (unlockedLevels.Count > level) 
        {
		    return unlockedLevels[level];
	    }
		
	    return false;
    }

    public int getMaxLevel()
    {
        // FindLastIndex returns -1 when nothing is unlocked, which gives 0. If the last unlocked
        // index is 5, the result is 6. The result is capped at 19, the last valid index.
        return Mathf.Min( unlockedLevels.FindLastIndex(val => val == true) + 1, 19);
    }

    public bool getLevelSaved(int level)
    {
	    if (savedImagesLevel.Count > level) 
        {
		    return savedImagesLevel[level];
	    }
		
	    return false;
    }

    public void setStoryLevel(int level)
    {
	    maxStoryLevel = level;
	    PlayerPrefs.SetInt("storyLevel", maxStoryLevel);
    }

    public void unlockLevel(int level, int cost)
    {
	    // level must be below the list count, because the indexer on the next line throws
	    // otherwise. If coins are short, nothing changes and nothing is saved.
	    if (coins >= cost) 
        {
		    unlockedLevels[level] = true;
		    coins -= cost;
		    saveProgress ();
	    }
    }

    void saveProgress()
    {
		// Each list is stored as one comma-joined string. For example, [true, false] becomes
		// "True,False" after the trailing comma is cut off.
		string levelsDoneString = string.Empty;
	    foreach (bool levelsDone in unlockedLevels)
	    {
		    levelsDoneString += levelsDone.ToString() + ",";
	    }
		
	    if (levelsDoneString.Length > 0) 
        {
		    levelsDoneString = levelsDoneString.Substring(0, levelsDoneString.Length - 1);
	    }
		
	    PlayerPrefs.SetString("unlockedLevels", levelsDoneString);

		levelsDoneString = string.Empty;
		
	    foreach (bool imageSaved in savedImagesLevel) 
	    {
		    levelsDoneString += imageSaved.ToString() + ",";
	    }
		
	    if(levelsDoneString.Length > 0) 
	    {
		    levelsDoneString = levelsDoneString.Substring(0, levelsDoneString.Length - 1);
	    }
		
	    PlayerPrefs.SetString("savedImagesLevel", levelsDoneString);

        levelsDoneString = string.Empty;
		
	    foreach (int levelScore in levelScores) 
	    {
		    levelsDoneString += levelScore.ToString() + ",";
	    }
		
	    if(levelsDoneString.Length > 0) 
	    {
		    levelsDoneString = levelsDoneString.Substring(0, levelsDoneString.Length - 1);
	    }
		
	    PlayerPrefs.SetString("levelScores", levelsDoneString);
		
	    // The story level is also saved here, not only in setStoryLevel.
	    PlayerPrefs.SetInt("storyLevel", maxStoryLevel);
    }

    void loadProgress()
    {
	    // Fills every list with defaults first, so missing keys leave zeros and false. A stored
	    // string with more items than numberOfLevels would index past the end.
	    resetData ();
		
	    int count = 0;
	    // The empty check matters because splitting "" gives one empty item, and Convert.ToBoolean
	    // cannot parse it.
	    if (PlayerPrefs.GetString ("unlockedLevels").Length > 0) 
	    {
		    string[] levelsDone = PlayerPrefs.GetString ("unlockedLevels").Split (',');
		
		    foreach (string levelDone in levelsDone) 
		    {
			    unlockedLevels [count] = System.Convert.ToBoolean (levelDone);
			    count++;
		    }
	    }

	    count = 0;
	    if (PlayerPrefs.GetString ("savedImagesLevel").Length > 0) 
	    {
		    string[] savedImages = PlayerPrefs.GetString ("savedImagesLevel").Split (',');
		    foreach (string imageSaved in savedImages) 
		    {
			    savedImagesLevel [count] = System.Convert.ToBoolean (imageSaved);
			    count++;
		    }
	    }

	    count = 0;
	    if (PlayerPrefs.GetString ("levelScores").Length > 0) 
	    {
		    string[] savedScores = PlayerPrefs.GetString ("levelScores").Split (',');
		    foreach (string levelScore in savedScores) 
		    {
			    // Scores go back through Convert.ToInt32, mirroring the ToString used in
			    // saveProgress.
			    levelScores [count] = System.Convert.ToInt32 (levelScore);
			    count++;
		    }
	    }
		
	    // GetInt returns 0 for a missing key, so a fresh install starts at story level 0.
	    maxStoryLevel = PlayerPrefs.GetInt ("storyLevel");
    }
	
}
