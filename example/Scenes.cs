// The objects of each scene, as the Unity editor would have laid them out: those that the game's
// scripts look up by name or hold in their fields, with blank placeholder sprites where the scene
// would set art.
using System;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Scenes {

	public static void register() {
		scene(0, menu);
		scene(1, levelSelect);
		scene(2, level);
		scene(3, storyMap);
		scene(4, collectLevel);
		scene(5, clearLevel);
		scene(6, scoreLevel);
		SceneManager.sceneIndices["level"] = 2;
	}

	static void scene(int index, Action build) {
		SceneManager.builders[index] = () => {
			Console.WriteLine("scene " + index);
			build();
		};
	}

	static GameObject make(string name, GameObject parent = null) {
		GameObject made = new GameObject(name);
		if (parent != null) {
			made.transform.parent = parent.transform;
		}
		return made;
	}

	static GameObject label(string name, GameObject parent = null) {
		GameObject made = make(name, parent);
		made.AddComponent<Text>();
		return made;
	}

	static GameObject proLabel(string name, GameObject parent = null) {
		GameObject made = make(name, parent);
		made.AddComponent<TextMeshProUGUI>();
		return made;
	}

	static GameObject image(string name, Sprite sprite, GameObject parent = null) {
		GameObject made = make(name, parent);
		made.AddComponent<Image>().sprite = sprite;
		return made;
	}

	static Sprite placeholder(string name) {
		Texture2D texture = new Texture2D(1, 1);
		texture.name = name;
		return Sprite.Create(texture, new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f));
	}

	// 0: the main menu. The music object comes first, as the menu's sound settings need its source.
	static void menu() {
		GameObject music = make("Music");
		music.AddComponent<AudioSource>();
		music.AddComponent<MusicController>();
		make("Analytics").AddComponent<UnityAnalyticsIntegration>();
		MainMenuManager manager = make("MainMenuManager").AddComponent<MainMenuManager>();
		manager.coinsLabel = label("CoinsLabel");
		manager.background = image("Background", placeholder("menuBackground"));
		manager.particleEffect = make("ParticleEffect");
		manager.particleEffect.AddComponent<ParticleSystem>();
		label("MusicText");
		label("SoundText");
	}

	// 1: the level picker: a row of panels, each with a frame, a picture holding PanelBackground, and
	// the lock overlay.
	static void levelSelect() {
		LevelSelectManager manager = make("LevelSelectManager").AddComponent<LevelSelectManager>();
		manager.coinsLabel = label("CoinsLabel");
		manager.levelLabel = label("LevelLabel");
		manager.levelStatusLabel = label("LevelStatusLabel");
		manager.playButtonLabel = label("PlayButtonLabel");
		manager.background = image("Background", null);
		manager.panels = new GameObject[20];
		GameObject row = make("Panels");
		for (int i = 0; i < manager.panels.Length; i++) {
			manager.panels[i] = make("Panel" + i, row);
			make("Frame", manager.panels[i]);
			image("PanelBackground", placeholder("level" + i), make("Picture", manager.panels[i]));
			image("Lock", placeholder("lock"), manager.panels[i]);
		}
	}

	// The parts of every level scene: the background, the top HUD with the coins label, the board
	// with its AudioPlayer, which starts a new game, and the end-of-level popin, hidden until the end.
	static GameObject levelParts(out GameObject coinsLabel, out GameObject popin) {
		GameObject background = make("background");
		background.AddComponent<SpriteRenderer>();
		coinsLabel = label("CoinsLabel", make("TopHUD"));
		make("GameManagerPanel").AddComponent<AudioPlayer>();
		JMFUtils.gm.resetForStart();
		popin = make("PopIn");
		popin.AddComponent<PopInScript>();
		foreach (string name in new[] { "EndLevelTitle", "Text1", "Text2" }) {
			label(name, popin).transform.localScale = Vector3.zero;
		}
		make("RoundedMask 1", popin).transform.localScale = Vector3.zero;
		make("Particle", popin).AddComponent<ParticleSystem>();
		popin.SetActive(false);
		return background;
	}

	// The timer label and the add-time popup, hidden until the offer, of the timed story levels.
	static GameObject timerParts(out GameObject timerLabel, out GameObject popupText) {
		timerLabel = proLabel("TimerLabel", GameObject.Find("TopHUD"));
		GameObject popup = make("AddTimePopup");
		popupText = proLabel("AddTimePopupText", popup);
		popup.SetActive(false);
		return popup;
	}

	// 2: a free-play level, loaded by the name "level".
	static void level() {
		PlayAreaManager manager = make("PlayAreaManager").AddComponent<PlayAreaManager>();
		manager.background = levelParts(out manager.coinsLabel, out manager.popinPrefab);
		make("InstructionsPanel").AddComponent<ShrinkOff>();
	}

	// 3: the story map: a scroller holding the map cards and the level path (three path nodes, then
	// the 60 level icons placed upwards), and the main camera.
	static void storyMap() {
		StoryModeManager manager = make("StoryModeManager").AddComponent<StoryModeManager>();
		manager.coinsLabel = label("CoinsLabel");
		manager.scroller = make("Scroller");
		manager.scroller.AddComponent<ScrollRect>();
		manager.mapContainer = make("MapContainer", manager.scroller);
		for (int i = 0; i < 20; i++) {
			GameObject card = make("Card" + i, manager.mapContainer);
			card.transform.localPosition = new Vector3(0, 12 * i);
			card.AddComponent<MapItemController>().thisLevel = i;
			GameObject mask = make("Mask", card);
			make("cover1", mask);
			make("cover2", mask);
			make("cover3", mask);
		}
		GameObject path = make("LevelPath", manager.scroller);
		for (int i = 0; i < 3; i++) {
			make("PathNode" + i, path).transform.localPosition = new Vector3(0, -2942);
		}
		Sprite[] icons = { placeholder("collectIcon"), placeholder("collectIconComplete"), placeholder("clearIcon"), placeholder("clearIconComplete"), placeholder("scoreIcon"), placeholder("scoreIconComplete") };
		for (int i = 0; i < 60; i++) {
			GameObject icon = image("Icon" + i, null, path);
			icon.transform.localPosition = new Vector3(0, 70 * i - 2942);
			LevelIconManager iconManager = icon.AddComponent<LevelIconManager>();
			iconManager.thisLevel = i;
			iconManager.collectIcon = icons[0];
			iconManager.collectIconComplete = icons[1];
			iconManager.clearIcon = icons[2];
			iconManager.clearIconComplete = icons[3];
			iconManager.scoreIcon = icons[4];
			iconManager.scoreIconComplete = icons[5];
		}
		GameObject camera = make("Main Camera");
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
	}

	// 4: a collect story level.
	static void collectLevel() {
		CollectLevelManager manager = make("CollectLevelManager").AddComponent<CollectLevelManager>();
		manager.background = levelParts(out manager.coinsLabel, out manager.popinPrefab);
		manager.addTimePopup = timerParts(out manager.timerLabel, out manager.addTimePopupText);
	}

	// 5: a clear story level.
	static void clearLevel() {
		ClearLevelManager manager = make("ClearLevelManager").AddComponent<ClearLevelManager>();
		manager.background = levelParts(out manager.coinsLabel, out manager.popinPrefab);
		manager.addTimePopup = timerParts(out manager.timerLabel, out manager.addTimePopupText);
	}

	// 6: a score story level, whose instructions show the target score and slide away.
	static void scoreLevel() {
		ScoreLevelManager manager = make("ScoreLevelManager").AddComponent<ScoreLevelManager>();
		manager.background = levelParts(out manager.coinsLabel, out manager.popinPrefab);
		manager.addTimePopup = timerParts(out manager.timerLabel, out manager.addTimePopupText);
		GameObject instructions = make("InstructionsPanel");
		instructions.AddComponent<ShrinkOff>().forStory = true;
		manager.instructionsText = proLabel("InstructionsText", instructions);
	}
}
