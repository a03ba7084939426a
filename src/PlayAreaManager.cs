/*
 * Prepares the play scene, loading the current level's background from Resources and mirroring the
 * game's score into the coins label whenever it changes.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayAreaManager : MonoBehaviour {

	public GameObject background;
	public GameObject coinsLabel;
	private long scoreCheck = 0;
	public int thisScore = 0;
	public GameObject popinPrefab;

	// Use this for initialization
	void Start () {
		coinsLabel.GetComponent<Text> ().text = string.Format ("{0:n0}", SSGameManager.instance.coins);
		Texture2D thisTexture = (Texture2D)Resources.Load ("backgrounds/background" + SSLevelManager.instance.currentLevel.ToString ());
		background.GetComponent<SpriteRenderer> ().sprite = Sprite.Create (thisTexture, new Rect (0, 0, thisTexture.width, thisTexture.height), new Vector2 (0.0f, 0.0f));
		// Starts the background effect at full strength; PopInScript tweens it down to 0 when the
		// level ends.
		background.GetComponent<SpriteRenderer> ().material.SetFloat ("_EffectAmount", 1.0f);
		background.transform.position = new Vector3 (-12.5f, -20.0f, 100.0f);
		GameObject.Find ("GameManagerPanel").GetComponent<AudioPlayer> ().enableSoundFX = SSSoundManager.instance.isSoundOn();
	}
	
	// Update is called once per frame
	void Update () {
		// Polls the score each frame and updates the label only on change; scoreCheck keeps the
		// last value shown.
		if (JMFUtils.gm.score != scoreCheck) {
			UpdateCoinsValue(JMFUtils.gm.score - scoreCheck);
			scoreCheck = JMFUtils.gm.score;
		}
	}

	private void UpdateCoinsValue(long coinsGained) {
		coinsLabel.GetComponent<Text> ().text = string.Format ("{0:n0}", JMFUtils.gm.score);
	}

	public void GoToLevelSelect() {
		Application.LoadLevel (1);
	}
}
