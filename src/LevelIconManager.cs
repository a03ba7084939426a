/*
 * Sets a story-map icon's sprite from its level's type and from whether the player has passed that
 * level, and pulses the icon of the current level. On a press, it parses the same level entry into
 * SSLevelManager and then loads the level. Each entry in StoryLevels.levels is comma-separated:
 * type, time, background number and active types, followed by a count and that many amounts for
 * collect levels, or by the target score for score levels.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class LevelIconManager : MonoBehaviour {




    public int thisLevel;

    public Sprite collectIcon;
    public Sprite collectIconComplete;

    public Sprite clearIcon;
    public Sprite clearIconComplete;

    public Sprite scoreIcon;
    public Sprite scoreIconComplete;

    bool levelComplete;




	void Start () {

        var level = StoryLevels.levels[thisLevel];

	    string[] tempLevelArray = level.Split(',');

        // Levels below the player's story progress count as complete; the current level equals it.
        levelComplete = SSGameManager.instance.getStoryLevel() > thisLevel;

        switch (tempLevelArray[0])
        {
            case "collect":
                GetComponent<Image>().sprite = levelComplete
                    ? collectIconComplete
                    : collectIcon;
                break;
            case "clear":
                GetComponent<Image>().sprite = levelComplete
                    ? clearIconComplete
                    : clearIcon;
                break;
            case "score":
                GetComponent<Image>().sprite = levelComplete
                    ? scoreIconComplete
                    : scoreIcon;
                break;
        }

        if (SSGameManager.instance.getStoryLevel() == thisLevel)
        {
            // Loops the icon between normal size and 1.4 times that size over one second to mark
            // the current level.
            LeanTween.scale(gameObject, new Vector3(1.4f, 1.4f, 1.4f), 1.0f).setEase(LeanTweenType.easeInOutQuad).setLoopPingPong();
        }
	}

    public void OnMouseDown()
    {
        // Presses on levels beyond the player's progress are ignored.
        if (SSGameManager.instance.getStoryLevel() < thisLevel)
        {
            return;
        }


        var level = StoryLevels.levels[thisLevel];

        string[] tempLevelArray = level.Split(',');

        string type = tempLevelArray[0];

        SSLevelManager.instance.levelTime = Convert.ToInt32(tempLevelArray[1]);

        string backgroundNum = tempLevelArray[2];

        SSLevelManager.instance.activeTypes = Convert.ToInt32(tempLevelArray[3]);

        if (type == "clear")
        {
            // Integer division: level 7 passes 7 / 3 = 2.
            SSLevelManager.instance.loadStoryLevel(thisLevel / 3, backgroundNum, 5, thisLevel);
        }

        if (type == "collect")
        {
            // For the entry "collect,90,2,5,2,20,15" this reads a count of 2, then amounts 20 and
            // 15 from fields 5 and 6.
            var numberOfCollects = Convert.ToInt32(tempLevelArray[4]);
            SSLevelManager.instance.numberOfCollectTypes = numberOfCollects;
            SSLevelManager.instance.collectAmounts = new int[numberOfCollects];

            for (var i = 0; i < numberOfCollects; i++)
            {
                SSLevelManager.instance.collectAmounts[i] = Convert.ToInt32(tempLevelArray[i + 5]);
            }

            SSLevelManager.instance.loadStoryLevel(thisLevel / 3, backgroundNum, 4, thisLevel);
        }

        if (type == "score")
        {
            SSLevelManager.instance.scoreToReach = Convert.ToInt32(tempLevelArray[4]);
            SSLevelManager.instance.loadStoryLevel(thisLevel / 3, backgroundNum, 6, thisLevel);
        }
    }
	
}
