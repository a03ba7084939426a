/*
 * Shows the story map. On start it scrolls the map to the path item a few steps past the saved
 * story level, shows the coin balance and, after returning from a game, shows an interstitial ad.
 * NextLevelClicked moves the map to the map item for the current story level and then zooms the
 * camera.
 */
using UnityEngine;
using UnityEngine.UI;

public class StoryModeManager : MonoBehaviour {

	public GameObject coinsLabel, mapContainer, mapItem, scroller;
	public Material lineMaterial;
	public GameObject[] panels;

	public int xSpacing = 20;
	public int ySpacing = 10;

	public Vector3 lastMousePos = new Vector3();
	public bool mouseSwiping = false;

	// Use this for initialization
	void Start () 
	{
        coinsLabel.GetComponent<Text>().text = string.Format("{0:n0}", SSGameManager.instance.coins);

        // For example, story level 10 looks up child 13. The cap of 62 keeps the index within the
        // LevelPath children the code expects.
        int levelToCheck = Mathf.Min(SSGameManager.instance.getStoryLevel() + 3, 62);

        GameObject clickedStory = GameObject.Find("LevelPath").transform.GetChild(levelToCheck).gameObject;
		
		float storyMapPosY = clickedStory.transform.localPosition.y + 2942f;
		// Shifts and scales the item's y into the ScrollRect's 0–1 range. For example, y = -800
		// gives 2142 / 4284 = 0.5.
		float normalizedPos = storyMapPosY/4284f;
		
		scroller.GetComponent<ScrollRect>().verticalNormalizedPosition = normalizedPos;

		if (SSLevelManager.instance.fromGameScreen) 
		{
			AdsorbAds.ShowInterstitialAd();
		}
	}
	
	public void Update () 
	{
	}

	public void MenuClicked()
	{
		Application.LoadLevel(0);
	}

	public void NextLevelClicked()
	{
		// Integer division maps story progress onto map items, three levels each. Example: story
		// level 9 gives item 3.
		int newLevel = SSGameManager.instance.getStoryLevel() / 3;
		MapItemController[] mapItems = mapContainer.transform.GetComponentsInChildren<MapItemController>();
		foreach(MapItemController item in mapItems)
		{
			if(item.thisLevel == newLevel)
			{
				// Moves the container so the item lands at the camera's x and y. The 0.5 s zoom
				// starts after this 0.5 s move ends.
				LeanTween.move(mapContainer, new Vector2(Camera.main.transform.position.x - item.transform.localPosition.x, Camera.main.transform.position.y - item.transform.localPosition.y), 0.5f).setEase(LeanTweenType.linear);
				LeanTween.value(gameObject, Camera.main.orthographicSize, 11.0f, 0.5f).setOnUpdate((float val) =>
				{
					Camera.main.orthographicSize = val;
				}).setDelay(0.5f);
				break;
			}
		}
	}
}
