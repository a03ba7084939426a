/*
 * Sets up the main menu: it starts the sound, game data and ad services, grants a daily coin bonus
 * and shows the music and sound states, with buttons that toggle those settings or load other
 * scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuManager : MonoBehaviour {

	public GameObject coinsLabel;
	public GameObject background;
	public GameObject particleEffect;

	// Use this for initialization
	void Start () {
		coinsLabel.GetComponent<Text> ().text = string.Format ("{0:n0}", SSGameManager.instance.coins);
		SSSoundManager.instance.init ();
		SSGameManager.instance.InitialiseGameData ();
		SSAdsManager.instance.Initialise ();
		AdsorbAds.EnableLocalNotification("Come back to collect your daily reward!");
		AdsorbAds.EnterGameScreen ("main_menu", true);
		// PlayedDate holds DateTime.Now.ToString() from the last bonus or the first launch; the
		// first launch only records it.
		string playedDateText = PlayerPrefs.GetString ("PlayedDate", string.Empty);
		if (playedDateText != string.Empty) {
			System.DateTime previousDate = new System.DateTime ();
			System.DateTime.TryParse (playedDateText, out previousDate);
			System.DateTime now = System.DateTime.Now;
			// Days counts whole elapsed days, so the bonus needs 24 full hours: last bonus at
			// 10:00, now 09:00 the next day gives 0. If parsing fails, previousDate is
			// DateTime.MinValue and the bonus is granted.
			int dayCount = (now - previousDate).Days;
			if (dayCount > 0) {
				PlayerPrefs.SetString ("PlayedDate", System.DateTime.Now.ToString ());
				SSGameManager.instance.coins += 5000;
				coinsLabel.GetComponent<Text> ().text = string.Format ("{0:n0}", SSGameManager.instance.coins);
			}
		} else {
			playedDateText = System.DateTime.Now.ToString ();
			PlayerPrefs.SetString ("PlayedDate", playedDateText);
		}
		if (SSSoundManager.instance.isMusicOn ()) {
			GameObject.Find ("MusicText").GetComponent<Text> ().text = "Music On";
		} else {
			GameObject.Find ("MusicText").GetComponent<Text> ().text = "Music Off";
		}
		
		if (SSSoundManager.instance.isSoundOn ()) {
			GameObject.Find ("SoundText").GetComponent<Text> ().text = "Sound On";
		} else {
			GameObject.Find ("SoundText").GetComponent<Text> ().text = "Sound Off";
		}
	}

	public void PlayClicked() {
		AdsorbAds.LeaveGameScreen ();
		// Cleared so the level select screen skips its interstitial ad when reached from the menu.
		SSLevelManager.instance.fromGameScreen = false;
		Application.LoadLevel (1);
	}

	public void StoryClicked() {
		AdsorbAds.LeaveGameScreen ();
		SSLevelManager.instance.fromGameScreen = false;
		Application.LoadLevel (3);
	}

	public void EmailClicked() {
		AdsorbAds.ShowNewsletter();
	}

	public void QuitClicked() {
		Application.Quit ();
	}

	public void toggleMusic() {
		SSSoundManager.instance.toggleMusic ();
		// Label text is read back from the sound manager after toggling rather than flipped
		// locally.
		if (SSSoundManager.instance.isMusicOn ()) {
			GameObject.Find ("MusicText").GetComponent<Text> ().text = "Music On";
		} else {
			GameObject.Find ("MusicText").GetComponent<Text> ().text = "Music Off";
		}
	}

	public void toggleSound() {
		SSSoundManager.instance.toggleSound ();
		if (SSSoundManager.instance.isSoundOn ()) {
			GameObject.Find ("SoundText").GetComponent<Text> ().text = "Sound On";
		} else {
			GameObject.Find ("SoundText").GetComponent<Text> ().text = "Sound Off";
		}
	}

}
