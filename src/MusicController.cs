using UnityEngine;

public class MusicController : MonoBehaviour {

	/// <summary>
	/// True once a music object has survived a scene load, so copies in reloaded scenes remove
	/// themselves.
	/// </summary>
	static bool instance = false;

	// Use this for initialization
	void Start () {
		//dont destroy this for music
		if (instance) {
			// Destroyed at once so the duplicate never plays alongside the surviving music.
			DestroyImmediate(gameObject);
		} else {
			DontDestroyOnLoad (gameObject);
			instance = true;
			SSSoundManager.instance.setMusicSource(transform.GetComponent<AudioSource> ());
		}
	}
}
