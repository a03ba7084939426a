// Stand-in for Unity's scene loading and player loop (UnityEngine.SceneManagement, Application):
// the host registers a builder for each scene and runs the frames; Application.LoadLevel drops every
// object but those given to DontDestroyOnLoad and builds the new scene at the next frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement {

	public static class SceneManager {
		public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
		public static readonly Dictionary<string, int> sceneIndices = new Dictionary<string, int>();
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static int levelToLoad = -1;

		/// <summary>
		/// One frame: a requested scene load, then Start once on each active object's scripts that
		/// have not started, then Update on all of them. Returns true when a scene was loaded.
		/// </summary>
		public static bool RunFrame(float step) {
			bool loading = levelToLoad >= 0;
			if (loading) {
				foreach (GameObject dropped in objects.Where(o => !o.keptOnLoad).ToList()) {
					dropped.destroyed = true;
					objects.Remove(dropped);
				}
				Application.loadedLevel = levelToLoad;
				levelToLoad = -1;
				if (builders.ContainsKey(Application.loadedLevel)) {
					builders[Application.loadedLevel]();
				}
			}
			Time.deltaTime = step * Time.timeScale;
			List<MonoBehaviour> scripts = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
			foreach (MonoBehaviour script in scripts.Where(s => !s.started)) {
				if (!script.gameObject.destroyed) {
					script.started = true;
					GameObject.invoke(script, "Start");
				}
			}
			foreach (MonoBehaviour script in scripts) {
				if (!script.gameObject.destroyed && script.gameObject.activeInHierarchy) {
					GameObject.invoke(script, "Update");
				}
			}
			return loading;
		}
	}
}

namespace UnityEngine {

	public static class Application {
		public static int loadedLevel { get; internal set; } = -1;
		public static bool quitting { get; private set; }

		public static string streamingAssetsPath {
			get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); }
		}

		public static void LoadLevel(int index) {
			SceneManager.levelToLoad = index;
		}

		public static void LoadLevel(string name) {
			LoadLevel(SceneManager.sceneIndices[name]);
		}

		public static void Quit() {
			quitting = true;
		}
	}
}
