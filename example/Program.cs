// The host: plays the Unity engine's part for the game's scripts. It registers the scene builders
// (Scenes.cs), starts at scene 0, then reads commands from standard input, one a line, each followed
// by one frame, until the input ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Turns each input line into an action on the running game and then advances it by one frame.
/// Actions include calling a script method, sending OnMouseDown, simulating a mouse drag, setting
/// the board's fields, raising an ad event, adding a script, or printing the scene tree. Main
/// splits each line into a command and the rest, run dispatches the command, and frame advances the
/// scene and the tweens. Because frame follows run inside the try, a command that throws prints its
/// error and gets no frame of its own.
/// </summary>
public static class Program {
	/// <summary>
	/// SceneManager sets Time.deltaTime to step times Time.timeScale, so at timeScale 1 ten frames
	/// make one second.
	/// </summary>
	const float step = 0.1f;

	public static void Main() {
		Scenes.register();
		Application.LoadLevel(0);
		// LoadLevel only requests the scene, so this first frame is what builds scene 0 and starts
		// its scripts before any input is read.
		frame();
		string line;
		while (!Application.quitting && (line = Console.ReadLine()) != null) {
			// Splitting into at most two parts keeps everything after the first space together, so
			// "click Buy 3" gives "click" and "Buy 3".
			string[] words = line.Trim().Split(' ', 2);
			try {
				run(words[0], words.Length > 1 ? words[1] : null);
				frame();
			} catch (Exception e) {
				// Exceptions raised through reflection, such as by DynamicInvoke, arrive wrapped,
				// so the inner message is printed when there is one.
				Console.WriteLine("error: " + (e.InnerException ?? e).Message);
			}
		}
		if (Application.quitting) {
			Console.WriteLine("quit");
		}
	}

	static void frame() {
		SceneManager.RunFrame(step);
		LeanTween.update();
		// The button flags hold for a single frame only, so a press or release is seen by exactly
		// one round of Update.
		Input.buttonDown = Input.buttonUp = false;
	}

	static void run(string command, string rest) {
		// With no argument, rest is null and args is a single empty string.
		string[] args = (rest ?? "").Split(' ', 2);
		switch (command) {
			case "":
				break;
			case "click":
				click(args[0], args.Length > 1 ? args[1] : null);
				break;
			case "tap":
				GameObject.Find(rest).SendMessage("OnMouseDown");
				break;
			case "drag":
				// "drag 5" presses at the origin in one frame, moves to (5, 0) in the next, and
				// leaves the release for the frame that Main runs after this command.
				Input.mousePosition = Vector3.zero;
				Input.buttonDown = true;
				frame();
				Input.mousePosition = new Vector3(float.Parse(rest, CultureInfo.InvariantCulture), 0);
				frame();
				Input.buttonUp = true;
				break;
			case "frames":
				// Counting starts at 1 because Main runs one more frame afterwards, so "frames 10"
				// advances ten frames in all, and 0 or 1 still gives one.
				for (int i = 1; i < int.Parse(rest); i++) {
					frame();
				}
				break;
			case "score":
				JMFUtils.gm.score = long.Parse(rest);
				break;
			case "time":
				JMFUtils.wc.timeKeeper = float.Parse(rest, CultureInfo.InvariantCulture);
				break;
			case "end":
				// The popin is built inactive, so all objects are searched, not just active ones;
				// First throws when the scene has no PopInScript.
				PopInScript popin = SceneManager.objects.Select(o => o.GetComponent<PopInScript>()).First(p => p != null);
				popin.gameObject.SetActive(true);
				popin.playerWon = rest == "won";
				popin.init();
				break;
			case "ad":
				FieldInfo field = typeof(AdsorbEvents).GetField(args[0]);
				// The event's single type argument, string or int, is the type the text is
				// converted to; an event with no handler does nothing.
				Type argument = field.FieldType.GetGenericArguments()[0];
				((Delegate)field.GetValue(null))?.DynamicInvoke(args.Length > 1 ? Convert.ChangeType(args[1], argument) : null);
				break;
			case "add":
				// The type is matched by its simple name in the game's assembly, then the
				// engine's, and the first match wins.
				Type type = new[] { typeof(PopInScript).Assembly, typeof(GameObject).Assembly }.SelectMany(a => a.GetTypes()).First(t => t.Name == args[0]);
				new GameObject(args[1]).AddComponent(type);
				break;
			case "show":
				show(rest);
				break;
			default:
				Console.WriteLine("commands: click <method> [arg], tap <object>, drag <dx>, frames <n>, score <n>, time <seconds>, end won|lost, ad <event> [arg], add <script> <object>, show [object]");
				break;
		}
	}

	/// <summary>
	/// A button: the public method of the first script in the scene that has it.
	/// </summary>
	static void click(string methodName, string arg) {
		// Only active objects are searched, and only public methods match, because GetMethod has
		// no binding flags here.
		MonoBehaviour script = SceneManager.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(s => s.GetType().GetMethod(methodName) != null);
		if (script == null) {
			throw new ArgumentException("no script in this scene has " + methodName);
		}
		MethodInfo method = script.GetType().GetMethod(methodName);
		// Every parameter receives the same text, converted to that parameter's type.
		object[] values = method.GetParameters().Select(p => Convert.ChangeType(arg, p.ParameterType)).ToArray();
		method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, values, null);
	}

	static void show(string name) {
		Console.WriteLine("scene " + Application.loadedLevel + "  timeScale " + number(Time.timeScale));
		// The board line appears only while an active GameManagerPanel exists, which is the case
		// in the level scenes.
		if (GameObject.Find("GameManagerPanel") != null) {
			Console.WriteLine("board  score " + JMFUtils.gm.score + "  active types " + JMFUtils.gm.NumOfActiveType + "  time " + number(JMFUtils.wc.timeKeeper) + " of " + JMFUtils.wc.TimeGiven
				+ "  target " + JMFUtils.wc.scoreToReach + "  collect " + string.Join(",", JMFUtils.wc.numToGet));
		}
		// With no name, every root object is printed with its subtree; with a name, only the first
		// object of that name is printed, whether active or not.
		IEnumerable<GameObject> shown = SceneManager.objects.Where(o => name == null ? o.transform.parent == null : o.name == name);
		foreach (GameObject o in shown.Take(name == null ? int.MaxValue : 1)) {
			print(o.transform, "");
		}
	}

	static void print(Transform transform, string indent) {
		Console.WriteLine(indent + describe(transform.gameObject));
		for (int i = 0; i < transform.childCount; i++) {
			print(transform.GetChild(i), indent + "  ");
		}
	}

	static string describe(GameObject o) {
		Transform t = o.transform;
		List<string> parts = new List<string> { o.name };
		if (!o.activeInHierarchy) {
			parts.Add("(inactive)");
		}
		parts.Add("pos " + t.position);
		parts.Add("scale " + t.localScale);
		if (t.eulerAngles.x != 0 || t.eulerAngles.y != 0 || t.eulerAngles.z != 0) {
			parts.Add("rot " + t.eulerAngles);
		}
		string text = o.GetComponent<Text>()?.text ?? o.GetComponent<TextMeshProUGUI>()?.text;
		if (text != null) {
			parts.Add("text \"" + text.Replace("\n", "\\n") + "\"");
		}
		if (o.GetComponent<Image>() != null) {
			parts.Add("sprite " + o.GetComponent<Image>().sprite?.name);
		}
		SpriteRenderer renderer = o.GetComponent<SpriteRenderer>();
		if (renderer != null) {
			parts.Add("sprite " + renderer.sprite?.name);
			parts.AddRange(renderer.material.floats.Select(f => f.Key + " " + number(f.Value)));
		}
		if (o.GetComponent<ScrollRect>() != null) {
			parts.Add("scroll " + number(o.GetComponent<ScrollRect>().verticalNormalizedPosition));
		}
		if (o.GetComponent<Camera>() != null) {
			parts.Add("size " + number(o.GetComponent<Camera>().orthographicSize));
		}
		if (o.GetComponent<AudioSource>() != null) {
			parts.Add("volume " + number(o.GetComponent<AudioSource>().volume));
		}
		if (o.GetComponent<ParticleSystem>() != null) {
			parts.Add(o.GetComponent<ParticleSystem>().isPlaying ? "playing" : "stopped");
		}
		if (o.GetComponent<AudioPlayer>() != null) {
			parts.Add("soundFX " + (o.GetComponent<AudioPlayer>().enableSoundFX ? "on" : "off"));
		}
		return string.Join("  ", parts);
	}

	static string number(float value) {
		// Gives at most three decimals and a dot as the separator, so 2.5 prints "2.5" and 1
		// prints "1".
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
