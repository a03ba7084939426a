// Stand-in for the Adsorb ads SDK: each AdsorbAds call prints itself and returns, and no ad is ever
// ready by itself. The AdsorbEvents are plain static delegates that the ad network raises; here the
// host's `ad` command raises them.
using System;
using System.Runtime.CompilerServices;

public static class AdsorbAds {

	static void print(string values = "", [CallerMemberName] string call = null) {
		Console.WriteLine(("ads: " + call + " " + values).TrimEnd());
	}

	public static void EnableLocalNotification(string message) {
		print(message);
	}

	public static void EnterGameScreen(string screenName, bool showAds) {
		print(screenName + " " + showAds);
	}

	public static void LeaveGameScreen() {
		print();
	}

	public static void ShowNewsletter() {
		print();
	}

	public static void ShowInterstitialAd() {
		print();
	}

	public static void ShowSuccessAd() {
		print();
	}

	public static void ShowHelperAd(string title = null, string text = null) {
		print();
	}

	public static void ShowNeutralAd() {
		print();
	}

	public static void ReportAchievement(string achievement) {
		print(achievement);
	}

	public static void SetSuccessAdsAutoMode(string title, string text, bool autoMode) {
		print(title + " / " + text);
	}

	public static void SetHelperAdsAutoMode(string title, string text, string reward, string button, bool autoMode) {
		print(title + " / " + text + " " + reward);
	}

	public static void SetNeutralAdsAutoMode(string title, string text, bool autoMode) {
		print(title + " / " + text);
	}

	public static void RewardedAdSetupComplete() {
		print();
	}
}

public static class AdsorbEvents {
	public static Action<string> adsorbOnSuccessRewardedAdReady, adsorbOnSuccessRewardedAdUnavailable, adsorbOnSuccessRewardGranted;
	public static Action<string> adsorbOnSuccessRewardedAdDismissed, adsorbOnSuccessRewardedAdFailed;
	public static Action<string> adsorbOnHelperRewardedAdReady, adsorbOnHelperRewardedAdUnavailable, adsorbOnHelperRewardGranted;
	public static Action<string> adsorbOnHelperRewardedAdDismissed, adsorbOnHelperRewardedAdFailed;
	public static Action<string> adsorbOnNeutralRewardedAdReady, adsorbOnNeutralRewardedAdUnavailable, adsorbOnNeutralRewardGranted;
	public static Action<string> adsorbOnNeutralRewardedAdDismissed, adsorbOnNeutralRewardedAdFailed;
	public static Action<int> adsorbOnVirtualCurrencyGranted;
}
