/*
 * Holds one shared ad state. Initialise subscribes to the AdsorbEvents callbacks once and
 * configures the automatic prompts. The handlers keep per-kind ready flags, which other screens
 * read before showing an ad, and credit coins when a reward is granted.
 */
using UnityEngine;

public class SSAdsManager {

	private static SSAdsManager _instance;

	private bool initialised = false;
	public bool successReady = false;
	public bool helperReady = false;
	public bool neutralReady = false;

	private int successRewardMultiplier = 10;
	private string successRewardText = "x10 Coins Earned this Level";
	private int helperCoinsReward = 50000;
	private string helperCoinsText = "50,000";
	private int neutralCoinsReward = 1000000;

	/// <summary>
	/// Created lazily on first access and kept for the rest of the run, so the flags survive scene
	/// loads.
	/// </summary>
	public static SSAdsManager instance
	{
		get
		{ 
			if(_instance == null)
				_instance = new SSAdsManager();
			
			return _instance; 
		}
	}

	public void Initialise() {
		// Main menu Start calls this on every visit; the guard keeps handlers from being
		// subscribed twice.
		if (initialised) {
			return;
		}
		initialised = true;

		AdsorbEvents.adsorbOnSuccessRewardedAdReady += adsorbOnSuccessRewardedAdReady;
		AdsorbEvents.adsorbOnSuccessRewardedAdUnavailable += adsorbOnSuccessRewardedAdUnavailable;
		AdsorbEvents.adsorbOnSuccessRewardGranted += adsorbOnSuccessRewardGranted;
		AdsorbEvents.adsorbOnHelperRewardedAdReady += adsorbOnHelperRewardedAdReady;
		AdsorbEvents.adsorbOnHelperRewardedAdUnavailable += adsorbOnHelperRewardedAdUnavailable;
		AdsorbEvents.adsorbOnHelperRewardGranted += adsorbOnHelperRewardGranted;
		AdsorbEvents.adsorbOnNeutralRewardedAdReady += adsorbOnNeutralRewardedAdReady;
		AdsorbEvents.adsorbOnNeutralRewardedAdUnavailable += adsorbOnNeutralRewardedAdUnavailable;
		AdsorbEvents.adsorbOnNeutralRewardGranted += adsorbOnNeutralRewardGranted;
		AdsorbEvents.adsorbOnVirtualCurrencyGranted += adsorbOnVirtualCurrencyGranted;

		AdsorbAds.SetSuccessAdsAutoMode ("Level Complete!", successRewardText, false);
		AdsorbAds.SetHelperAdsAutoMode ("You need more Time!", "You have 10 seconds left. Watch a short message and get an extra", "2 minutes", "Tap to get more Time", false);
		AdsorbAds.SetNeutralAdsAutoMode("Get More Coins", "Take a short survey and get 1,000,000 coins!", false);

		// Called only after every handler and auto mode is set up.
		AdsorbAds.RewardedAdSetupComplete();
	}

	public void adsorbOnSuccessRewardedAdReady(string filterName){
			successReady = true;
	}
	
	public void adsorbOnSuccessRewardedAdUnavailable(string filterName){
			successReady = false;
	}
	
	public void adsorbOnSuccessRewardGranted(string filterName){
			successReady = false;
			// The reward uses the stored best score, not this run's: a best of 1200 pays 1200 * 10
			// = 12000 coins. PopInScript.init raises the best score when a run beats it.
			SSGameManager.instance.coins += (SSGameManager.instance.getLevelScore(SSLevelManager.instance.currentLevel) * successRewardMultiplier);
	}

	public void adsorbOnHelperRewardedAdReady(string filterName){
		helperReady = true;
	}
	
	public void adsorbOnHelperRewardedAdUnavailable(string filterName){
		helperReady = false;
	}
	
	public void adsorbOnHelperRewardGranted(string filterName){
		helperReady = false;
	}

	public void adsorbOnNeutralRewardedAdReady(string filterName){
		neutralReady = true;
	}
	
	public void adsorbOnNeutralRewardedAdUnavailable(string filterName){
		neutralReady = false;
	}
	
	public void adsorbOnNeutralRewardGranted(string filterName){
		neutralReady = false;
		SSGameManager.instance.coins += neutralCoinsReward;
	}

	public void adsorbOnVirtualCurrencyGranted(int amount) {
		// Credits neutralCoinsReward, the same sum as a granted neutral reward.
		SSGameManager.instance.coins += neutralCoinsReward;
	}
}
