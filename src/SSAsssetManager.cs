/*
 * Loads image files from the streaming assets folder into textures, caching each by filename, and
 * applies them to UI images, materials or sprite renderers.
 */
using UnityEngine;
using System.Collections.Generic;

public class SSAsssetManager {
	
	private static SSAsssetManager _instance;
	private Dictionary<string,Texture2D> textureDictionary = new Dictionary<string, Texture2D>();

	public static SSAsssetManager instance
	{
		get
		{ 
			if(_instance == null)
				_instance = new SSAsssetManager();
			
			return _instance; 
		}
	}


	public  UnityEngine.Texture2D LoadTexture2D(string filename) 
	{
		string path = System.IO.Path.Combine(Application.streamingAssetsPath, filename);
		
		// ReadAllBytes throws if the file is missing.
		byte[] jpgData = System.IO.File.ReadAllBytes(path);
		
		// LoadImage resizes the texture to the decoded image's dimensions, so this starting size
		// is replaced.
		Texture2D tex2D = new Texture2D(1024, 1024);
		
		tex2D.LoadImage(jpgData);
		
		jpgData = null;

		// Dictionary.Add throws on a filename already cached, so callers check ContainsKey before
		// loading.
		textureDictionary.Add (filename,tex2D);
		
		return tex2D;
	}

	public void LoadTextureForImage(UnityEngine.UI.Image image, string filename) {
		if (textureDictionary.ContainsKey (filename)) {
			// A new Sprite covering the whole texture, with its pivot at the centre, is made on
			// every call, even when the texture comes from the cache.
			image.sprite = Sprite.Create (textureDictionary [filename], new Rect (0, 0, textureDictionary [filename].width, textureDictionary [filename].height), new Vector2 (0.5f, 0.5f));
		} else {
			Texture2D thisTexture = LoadTexture2D (filename);
			image.sprite = Sprite.Create (thisTexture, new Rect (0, 0, thisTexture.width, thisTexture.height), new Vector2 (0.5f, 0.5f));
		}
	}

	public void LoadTextureForMaterial(Material material, string filename) {
		if (textureDictionary.ContainsKey (filename)) {
			// Materials take the cached texture directly, with no sprite.
			material.mainTexture = textureDictionary [filename];
		} else {
			Texture2D thisTexture = LoadTexture2D (filename);
			material.mainTexture = thisTexture;
		}
	}

	public void LoadTextureForSprite(SpriteRenderer sprite, string filename) {
		if (textureDictionary.ContainsKey (filename)) {
			sprite.sprite = Sprite.Create (textureDictionary [filename], new Rect (0, 0, textureDictionary [filename].width, textureDictionary [filename].height), new Vector2 (0.5f, 0.5f));
		} else {
			Texture2D thisTexture = LoadTexture2D (filename);
			sprite.sprite = Sprite.Create (thisTexture, new Rect (0, 0, thisTexture.width, thisTexture.height), new Vector2 (0.5f, 0.5f));
		}
	}
}
