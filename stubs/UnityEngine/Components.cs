// Stand-in for the Unity engine's components and assets (Camera, AudioSource, ParticleSystem,
// SpriteRenderer, Material, Texture2D, Sprite) and its Resources and PlayerPrefs: only the members
// the game's scripts call, plus what the host shows. Images are decoded with StbImageSharp.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using StbImageSharp;
using UnityEngine.SceneManagement;

namespace UnityEngine {

	public class Camera : Component {
		public float orthographicSize = 5;

		/// <summary>
		/// The first active camera of the scene.
		/// </summary>
		public static Camera main {
			get { return SceneManager.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null); }
		}
	}

	public class AudioSource : Component {
		public float volume = 1;
	}

	public class ParticleSystem : Component {
		public bool isPlaying;

		public void Play() {
			isPlaying = true;
		}
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public Material material = new Material();
	}

	public class Material : Object {
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();
		public Texture2D mainTexture;

		public void SetFloat(string name, float value) {
			floats[name] = value;
		}
	}

	public class Texture2D : Object {
		public int width, height;

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}

		/// <summary>
		/// Decodes PNG or JPG bytes and takes the image's width and height.
		/// </summary>
		public bool LoadImage(byte[] data) {
			ImageResult image = ImageResult.FromMemory(data, ColorComponents.RedGreenBlueAlpha);
			width = image.Width;
			height = image.Height;
			return true;
		}
	}

	public class Sprite : Object {
		public Texture2D texture;
		public Rect rect;
		public Vector2 pivot;

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) {
			return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture.name };
		}
	}

	/// <summary>
	/// Reads the Resources/ folder beside the program; a path names a PNG without its extension.
	/// </summary>
	public static class Resources {
		public static Object Load(string path) {
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
			if (!File.Exists(file)) {
				return null;
			}
			Texture2D texture = new Texture2D(0, 0);
			texture.name = Path.GetFileName(path);
			texture.LoadImage(File.ReadAllBytes(file));
			return texture;
		}
	}

	/// <summary>
	/// Keeps its keys in a plain text file, one key=value a line, written on each change so that
	/// they survive a restart.
	/// </summary>
	public static class PlayerPrefs {
		public static string path = "PlayerPrefs.txt";
		static string loadedPath;
		static Dictionary<string, string> values;

		static Dictionary<string, string> load() {
			if (loadedPath != path) {
				loadedPath = path;
				values = new Dictionary<string, string>();
				if (File.Exists(path)) {
					foreach (string line in File.ReadAllLines(path)) {
						int split = line.IndexOf('=');
						values[line.Substring(0, split)] = line.Substring(split + 1);
					}
				}
			}
			return values;
		}

		static void save(string key, string value) {
			load()[key] = value;
			File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
		}

		public static bool HasKey(string key) {
			return load().ContainsKey(key);
		}

		public static string GetString(string key, string defaultValue = "") {
			return load().TryGetValue(key, out string value) ? value : defaultValue;
		}

		public static int GetInt(string key) {
			int.TryParse(GetString(key), out int value);
			return value;
		}

		public static void SetString(string key, string value) {
			save(key, value);
		}

		public static void SetInt(string key, int value) {
			save(key, value.ToString());
		}
	}
}
