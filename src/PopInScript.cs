/*
 * Runs the end-of-level popup. init records an analytics event, credits the score as coins and
 * animates the result texts, taking one of three paths: relaxed level, story win or story loss.
 * goToMenu then shows a rewarded ad when one is ready and the player won, leaving the scene only
 * from that ad's dismissed, failed or granted callback; otherwise it leaves at once. The
 * background fade is driven by onTweenValue.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Cloud.Analytics;
using System.Collections.Generic;

public class PopInScript : MonoBehaviour {

	public GameObject background;
	public bool playerWon = true;

	// Use this for initialization
	void Start () {
		background = GameObject.Find ("background");
	}

	public void init() {
		if (!SSLevelManager.instance.isStoryLevel) {
			string eventName = "levelRelaxedFinished";
			Dictionary<string, object> eventDictionary = new Dictionary<string, object>();
			eventDictionary.Add ("level",SSLevelManager.instance.currentLevel);
			// Convert.ToInt32 throws OverflowException if the long score is beyond the int range.
			eventDictionary.Add ("coinsEarned", System.Convert.ToInt32(JMFUtils.gm.score));
			// totalCoins is logged before this level's score is added below.
			eventDictionary.Add ("totalCoins", SSGameManager.instance.coins);
			UnityAnalytics.CustomEvent (eventName,eventDictionary);
			SSGameManager.instance.coins += System.Convert.ToInt32 (JMFUtils.gm.score);
			// Best score only rises; a lower run leaves it unchanged, and Text2 then shows the
			// stored best.
			if (SSGameManager.instance.getLevelScore(SSLevelManager.instance.currentLevel) < JMFUtils.gm.score) {
				SSGameManager.instance.setLevelScore (SSLevelManager.instance.currentLevel, System.Convert.ToInt32 (JMFUtils.gm.score));
			}
			GameObject.Find("Text1").GetComponent<Text> ().text = "CoinsEarned: " + JMFUtils.gm.score.ToString();
			GameObject.Find("Text2").GetComponent<Text> ().text = "Best Score: " + SSGameManager.instance.getLevelScore(SSLevelManager.instance.currentLevel).ToString();
			GameObject.Find ("TopHUD").SetActive (false);
			LeanTween.value (gameObject, onTweenValue, 1.0f, 0.0f, 2.0f);
			GameObject.Find ("Particle").GetComponent<ParticleSystem> ().Play();
			GameObject.Find ("RoundedMask 1").transform.localScale = Vector3.zero;
			// The reveal is staggered 0.5 s apart after the 2-second fade: title at 2.0 s, Text1
			// at 2.5 s, Text2 at 3.0 s, mask at 3.5 s, each scaling up over 0.8 s.
			LeanTween.scale (GameObject.Find ("EndLevelTitle"),new Vector3 (1.0f, 1.0f, 1.0f), 0.8f).setEase (LeanTweenType.easeOutBack).setDelay (2.0f);
			LeanTween.scale (GameObject.Find ("Text1"),new Vector3 (1.0f, 1.0f, 1.0f), 0.8f).setEase (LeanTweenType.easeOutBack).setDelay (2.5f);
			LeanTween.scale (GameObject.Find ("Text2"),new Vector3 (1.0f, 1.0f, 1.0f), 0.8f).setEase (LeanTweenType.easeOutBack).setDelay (3.0f);
			LeanTween.scale (GameObject.Find ("RoundedMask 1"),new Vector3 (1.0f, 1.0f, 1.0f), 0.8f).setEase (LeanTweenType.easeOutBack).setDelay (3.5f);
		} else {
			if (playerWon) {
				// Event names embed the level, so story level 4 logs level4StoryWon.
				string eventName = "level" + SSLevelManager.instance.actualStoryLevel.ToString () + "StoryWon";
				Dictionary<string, object> eventDictionary = new Dictionary<string, object>();
				eventDictionary.Add ("level",SSLevelManager.instance.actualStoryLevel);
				eventDictionary.Add ("coinsEarned", System.Convert.ToInt32(JMFUtils.gm.score));
				eventDictionary.Add ("totalCoins", SSGameManager.instance.coins);
				eventDictionary.Add ("timeTaken", JMFUtils.wc.timeKeeper);
				UnityAnalytics.CustomEvent (eventName,eventDictionary);
				// Progress advances only when the finished level is the furthest reached, so
				// replaying an earlier one does not skip ahead.
				if (SSLevelManager.instance.actualStoryLevel == SSGameManager.instance.getStoryLevel()) {
					SSGameManager.instance.setStoryLevel (SSGameManager.instance.getStoryLevel () + 1);
				}
				SSGameManager.instance.coins += System.Convert.ToInt32 (JMFUtils.gm.score);
				GameObject.Find ("TopHUD").SetActive (false);
				GameObject.Find ("EndLevelTitle").GetComponent<Text> ().text = "Level Complete";
				GameObject.Find("Text1").GetComponent<Text> ().text = "CoinsEarned: " + JMFUtils.gm.score.ToString();
				LeanTween.scale (GameObject.Find ("EndLevelTitle"),new Vector3 (1.0f, 1.0f, 1.0f), 0.8f).setEase (LeanTweenType.easeOutBack);
				LeanTween.scale (GameObject.Find ("Text1"),new Vector3 (1.0f, 1.0f, 1.0f), 0.8f).setEase (LeanTweenType.easeOutBack).setDelay (0.8f);
				LeanTween.value (gameObject, onTweenValue, 1.0f, 0.0f, 2.0f);
			} else {
				string eventName = "level" + SSLevelManager.instance.actualStoryLevel.ToString () + "StoryFailed";
				Dictionary<string, object> eventDictionary = new Dictionary<string, object>();
				// The failure event records the stored story level as its level.
				eventDictionary.Add ("level",SSGameManager.instance.getStoryLevel ());
				eventDictionary.Add ("totalCoins", SSGameManager.instance.coins);
				UnityAnalytics.CustomEvent (eventName,eventDictionary);
				GameObject.Find ("TopHUD").SetActive (false);
				GameObject.Find ("EndLevelTitle").GetComponent<Text> ().text = "Level Failed";
				LeanTween.scale (GameObject.Find ("EndLevelTitle"),new Vector3 (1.0f, 1.0f, 1.0f), 0.8f).setEase (LeanTweenType.easeOutBack);
			}
		}
	}

	void onTweenValue(float val) {
		// Receives each tween step, 1 down to 0 over 2 s, and writes it to the background
		// material's _EffectAmount.
		background.GetComponent<SpriteRenderer> ().material.SetFloat ("_EffectAmount", val);
	}

	public void goToMenu() {
		if (SSAdsManager.instance.successReady && playerWon) {
			// All three outcomes lead to the same handler, so the scene changes whether the ad is
			// watched, skipped or fails.
			AdsorbEvents.adsorbOnSuccessRewardedAdDismissed += loadMenuFromSuccess;
			AdsorbEvents.adsorbOnSuccessRewardedAdFailed += loadMenuFromSuccess;
			AdsorbEvents.adsorbOnSuccessRewardGranted += loadMenuFromSuccess;
			AdsorbAds.ShowSuccessAd();
		} else if (SSAdsManager.instance.neutralReady && playerWon) {
			AdsorbEvents.adsorbOnNeutralRewardedAdDismissed += loadMenuFromNeutral;
			AdsorbEvents.adsorbOnNeutralRewardedAdFailed += loadMenuFromNeutral;
			AdsorbEvents.adsorbOnNeutralRewardGranted += loadMenuFromNeutral;
			AdsorbAds.ShowNeutralAd();
		} else {
			SSLevelManager.instance.fromGameScreen = true;
			// From scene 2 the player returns to scene 1, the scene PlayAreaManager also loads for
			// level select; from anywhere else, to scene 3. fromGameScreen makes level select show
			// an interstitial.
			if (Application.loadedLevel == 2) {
				Application.LoadLevel (1);
			} else {
				Application.LoadLevel (3);
			}
		}
	}

	public void loadMenuFromNeutral(string tag) {
		// Unsubscribes from all three events first, so later callbacks from the same ad cannot
		// load the scene again and handlers do not pile up over repeated visits.
		AdsorbEvents.adsorbOnNeutralRewardedAdDismissed -= loadMenuFromNeutral;
		AdsorbEvents.adsorbOnNeutralRewardedAdFailed -= loadMenuFromNeutral;
		AdsorbEvents.adsorbOnNeutralRewardGranted -= loadMenuFromNeutral;
		SSLevelManager.instance.fromGameScreen = true;
		if (Application.loadedLevel == 2) {
			Application.LoadLevel (1);
		} else {
			Application.LoadLevel (3);
		}
	}

	public void loadMenuFromSuccess(string tag) {
		AdsorbEvents.adsorbOnSuccessRewardedAdDismissed -= loadMenuFromSuccess;
		AdsorbEvents.adsorbOnSuccessRewardedAdFailed -= loadMenuFromSuccess;
		AdsorbEvents.adsorbOnSuccessRewardGranted -= loadMenuFromSuccess;
		SSLevelManager.instance.fromGameScreen = true;
		if (Application.loadedLevel == 2) {
			Application.LoadLevel (1);
		} else {
			Application.LoadLevel (3);
		}
	}
}
