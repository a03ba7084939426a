/*
 * Runs the HUD for a timed level. On start it copies the level settings from SSLevelManager into
 * the match engine, reached through JMFUtils, and sets up the background. Each frame it updates
 * the score and timer labels. When fewer than 11 seconds are left, it pauses the game once and
 * offers 120 more seconds. It offers a rewarded ad if one is ready, or otherwise a coin purchase.
 * The ad and popup callbacks add the time and set Time.timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using TMPro;


public class ScoreLevelManager : MonoBehaviour {

	public GameObject background, coinsLabel, timerLabel;
	/// <summary>
	/// Last score shown, so the score label is only redrawn when the score changes.
	/// </summary>
	long scoreCheck;
	public GameObject popinPrefab;
	public GameObject instructionsText, addTimePopup, addTimePopupText;
	/// <summary>
	/// Once set, it is never cleared here, so the extra-time offer happens at most once per scene
	/// instance.
	/// </summary>
	bool adShowing;
	int globalAddCost;

	// Use this for initialization
	void Start () 
        {
            JMFUtils.gm.NumOfActiveType = SSLevelManager.instance.activeTypes;
            JMFUtils.wc.TimeGiven = SSLevelManager.instance.levelTime;
            JMFUtils.wc.scoreToReach = SSLevelManager.instance.scoreToReach;
            // The settings above are assigned before resetForStart, so the reset sees this level's
            // values.
            JMFUtils.gm.resetForStart();
			coinsLabel.GetComponent<Text>().text = string.Format("{0:n0}", 0);
			instructionsText.GetComponent<TextMeshProUGUI>().text = string.Format("{0:n0}", SSLevelManager.instance.scoreToReach);

	        Texture2D backgroundTexture = (Texture2D)Resources.Load("backgrounds/background" + SSLevelManager.instance.currentStoryLevel);
	        background.GetComponent<SpriteRenderer>().sprite = Sprite.Create(backgroundTexture, new Rect(0,0, backgroundTexture.width, backgroundTexture.height), new Vector2(0,0));
            background.GetComponent<SpriteRenderer>().material.SetFloat("_EffectAmount",1.0f);

            background.transform.position = new Vector3(-12.5f,-20, 100);

			GameObject.Find("GameManagerPanel").GetComponent<AudioPlayer>().enableSoundFX = SSSoundManager.instance.isSoundOn();
	}
	
	// Update is called once per frame
	void Update () 
        {
            if(JMFUtils.gm.score != scoreCheck)
            {
                scoreCheck = JMFUtils.gm.score;
                coinsLabel.GetComponent<Text>().text = string.Format("{0:n0}", JMFUtils.gm.score);
            }
           timerLabel.GetComponent<TextMeshProUGUI>().text = string.Format("{0:n0}", (JMFUtils.wc.TimeGiven - JMFUtils.wc.timeKeeper));
		   // Remaining time is TimeGiven minus timeKeeper, so adding to TimeGiven extends the
		   // level.
		   if((JMFUtils.wc.TimeGiven - JMFUtils.wc.timeKeeper) < 11f && !adShowing)
		   {
			   if(SSAdsManager.instance.helperReady == true)
			   {
                    adShowing = true;
                    Time.timeScale = 0;
					// The handlers are added only when the ad is shown. resumeTime removes all
					// three, so a later ad does not fire them again.
					AdsorbEvents.adsorbOnHelperRewardedAdDismissed += resumeTime;
					AdsorbEvents.adsorbOnHelperRewardedAdFailed += resumeTime;
					AdsorbEvents.adsorbOnHelperRewardGranted += helperAdSuccess;
					AdsorbAds.ShowHelperAd(null, null);
			   }
			   else 
			   {
				   // Integer division comes first: 12,345 coins gives 123 * 5 = 615, raised to the
				   // 1,000 minimum. 50,000 coins gives 2,500.
				   int cost = SSGameManager.instance.coins / 100 * 5;
				   cost = Math.Max(1000, cost);
				   // The check is strict, so a balance exactly equal to the cost gets no offer.
				   if(SSGameManager.instance.coins > cost)
				   {
					   adShowing = true;
					   Time.timeScale = 0;
					   addTimePopupText.GetComponent<TextMeshProUGUI>().text = string.Format("Would you like to add 120 seconds for {0:n0} coins?", cost);
					   globalAddCost = cost;
					   addTimePopup.SetActive(true);					   
				   }
				   else {
					   // The flag is still set so the check is not repeated every frame for the
					   // rest of the level.
					   adShowing = true;
				   }
			   }
		   }
	}

	public void addTimeFromPopup()
	{
		// Uses the cost worked out when the popup opened, not the current balance.
		SSGameManager.instance.coins -= globalAddCost;
		JMFUtils.wc.TimeGiven += 120;
		addTimePopup.SetActive(false);
		Time.timeScale = 1;
	}

	public void closeAddTimePopup()
	{
		addTimePopup.SetActive(false);
		Time.timeScale = 1;
	}

	public void helperAdSuccess(string tag)
	{
		// The time is added before resuming, so the timer never runs out in between.
		JMFUtils.wc.TimeGiven += 120;
		resumeTime (null);
	}

	public void resumeTime(string tag)
	{
		AdsorbEvents.adsorbOnHelperRewardedAdDismissed -= resumeTime;
		AdsorbEvents.adsorbOnHelperRewardedAdFailed -= resumeTime;
		AdsorbEvents.adsorbOnHelperRewardGranted -= helperAdSuccess;
		Time.timeScale = 1;
	}

	public void GoToLevelSelect()
	{
		Application.LoadLevel(3);
	}
}
