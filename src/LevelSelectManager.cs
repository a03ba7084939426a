/*
 * Runs the level select screen, a row of level panels spaced levelPanelOffset apart that the
 * player swipes between. MoveToLevel is the one place that tweens the panels to centre a level and
 * rewrites the level, status and button labels. Update moves the panels with the pointer during a
 * drag. It calls MoveToLevel once a swipe passes the threshold or the button is released, and
 * again whenever the coin total changes so the button text stays correct.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectManager : MonoBehaviour {

	public GameObject coinsLabel;
	public GameObject background;
	public GameObject levelLabel;
	public GameObject levelStatusLabel;
	public GameObject playButtonLabel;
	public Transform defaultPanel;
	public Transform canvas;
	public Texture2D[] textures;
	private int currentLevel;
	public  GameObject[] panels;
	/// <summary>
	/// Last coin total shown; Update compares it with SSGameManager to spot changes made elsewhere,
	/// such as ad rewards.
	/// </summary>
	public int coinValue = 0;
	public int startCoinCost = 2000;
	public int coinCostIncrease = 3000;
	public int levelPanelOffset = 320;
	public Vector3 lastMousePos;
	public bool mouseSwiping = false;
	
	// Use this for initialization
	
	void Start () {
		coinValue = SSGameManager.instance.coins;
		coinsLabel.GetComponent<Text> ().text = string.Format ("{0:n0}", SSGameManager.instance.coins);
		SetUpLevels ();
		// The interstitial shows only when returning from a finished game, since goToMenu in
		// PopInScript sets this flag and the main menu clears it.
		if (SSLevelManager.instance.fromGameScreen) {
			AdsorbAds.ShowInterstitialAd();
		}
	}
	
	// Update is called once per frame
	public void Update () {
		if (coinValue != SSGameManager.instance.coins) {
			coinsLabel.GetComponent<Text> ().text = string.Format ("{0:n0}", SSGameManager.instance.coins);
			MoveToLevel (currentLevel);
			coinValue = SSGameManager.instance.coins;
		}
		if (Input.GetMouseButtonDown (0)) {
			lastMousePos = Input.mousePosition;
			mouseSwiping = true;
		}
		if (mouseSwiping) {
			for (int i = 0; i < panels.Length; i++) {
				// Panels follow the pointer: with offset 320, currentLevel 2 and a 100-pixel drag
				// to the left, panel 3 sits at 320*3 - 640 - 100 = 220.
				panels [i].transform.localPosition = new Vector3(levelPanelOffset*i-(currentLevel*levelPanelOffset)-(lastMousePos-Input.mousePosition).x,135);
			}
		}
		// A drag of more than 100 pixels left advances one level and one to the right goes back; a
		// shorter drag snaps back on release.
		if (mouseSwiping && (Input.mousePosition-lastMousePos).x < -100) {
			MoveToLevel (currentLevel + 1);
			mouseSwiping = false;
		} else if (mouseSwiping && (Input.mousePosition-lastMousePos).x > 100) {
			MoveToLevel (currentLevel - 1);
			mouseSwiping = false;
		} else if (Input.GetMouseButtonUp (0) && mouseSwiping) {
			mouseSwiping = false;
			MoveToLevel (currentLevel);
		}

	}

	public void MoveToLevel(int levelNumber) {
		// Out-of-range targets, such as swiping past either end, re-centre on the current level
		// instead.
		if (levelNumber >= SSGameManager.instance.numberOfLevels || levelNumber < 0) {
			MoveToLevel (currentLevel);
			return;
		}	

		levelLabel.GetComponent<Text> ().text = "Level " + (levelNumber + 1).ToString ();

		for (int i = 0; i < panels.Length; i++) {
			LeanTween.cancel(panels[i]);
			LeanTween.moveLocal(panels[i], new Vector3(-(levelNumber*levelPanelOffset)+(levelPanelOffset)*i,135), 0.3f);
		}
		SetAverageColour (panels [levelNumber].transform.GetChild (1).FindChild ("PanelBackground").GetComponent<Image> ().sprite);
		currentLevel = levelNumber;
		if (SSGameManager.instance.getLevelUnlocked (currentLevel)) {
			if (SSGameManager.instance.getLevelScore (currentLevel) == 0) {
				levelStatusLabel.GetComponent<Text> ().text = "NEW Level";
			} else {
				levelStatusLabel.GetComponent<Text> ().text = "Best score: " + SSGameManager.instance.getLevelScore (currentLevel).ToString ();
			}
			playButtonLabel.GetComponent<Text>().text = "Play";
		} else {
			// Unlock price grows linearly: level index 3 costs (2 * 3000) + 2000 = 8000 coins with
			// the default values.
			int coinCost = ((currentLevel-1)*coinCostIncrease) + startCoinCost;
			levelStatusLabel.GetComponent<Text> ().text = "Unlock for\n" + string.Format ("{0:n0}", coinCost) + " coins";
			if (coinCost > SSGameManager.instance.coins) {
				playButtonLabel.GetComponent<Text>().text = "Get Coins";
			} else {
				playButtonLabel.GetComponent<Text>().text = "Unlock";
			}
		}
	}

	public void SetUpLevels() {
		for (int i = 0; i < panels.Length; i++) {
			// Panels start one offset left of their slot before MoveToLevel tweens them to centre
			// the highest level; the third child of each panel is shown only while its level is
			// locked.
			panels [i].transform.localPosition = new Vector3 (levelPanelOffset * i - levelPanelOffset, 135);
			if (SSGameManager.instance.getLevelUnlocked (i)) {
				panels [i].transform.GetChild (2).gameObject.SetActive (false);
			} else {
				panels [i].transform.GetChild (2).gameObject.SetActive (true);
			}
		}
		MoveToLevel (SSGameManager.instance.getMaxLevel ());
	}

	public void SetAverageColour(Sprite sprite) {
		background.GetComponent<Image> ().sprite = sprite;
	}

	public void MenuClicked() {
		Application.LoadLevel (0);
	}

	public void saveImageClicked() {
	}

	public void PlayClicked() {
		if (SSGameManager.instance.getLevelUnlocked (currentLevel)) {
			SSLevelManager.instance.loadLevel (currentLevel);
		} else {
			int coinCost = ((currentLevel-1)*coinCostIncrease) + startCoinCost;
			if (coinCost > SSGameManager.instance.coins) {
				if (SSAdsManager.instance.neutralReady) {
					AdsorbAds.ShowNeutralAd();
				} else {
					AdsorbAds.ReportAchievement("offer_wall");
				}
			} else {
				// unlockLevel receives the price; hiding the third child and rerunning MoveToLevel
				// switches the labels to Play.
				SSGameManager.instance.unlockLevel(currentLevel,coinCost);
				panels[currentLevel].transform.GetChild (2).gameObject.SetActive (false);
				coinsLabel.GetComponent<Text> ().text = string.Format ("{0:n0}", SSGameManager.instance.coins);
				MoveToLevel(currentLevel);
			}
		}
	}

}
