/*
 * Calls the game's singletons inside the test process, pointing the static PlayerPrefs.path at
 * temporary files. That static state is shared between tests, and the assembly attribute runs
 * tests one at a time.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's own singletons, called directly as the scripts call them.
/// </summary>
public class ScriptTests {

	[Fact]
	public void progressSavedThroughGameManagerIsReadBackFromThePlayerPrefsFile() {
		string folder = Directory.CreateTempSubdirectory().FullName;
		PlayerPrefs.path = Path.Combine(folder, "PlayerPrefs.txt");
		File.WriteAllText(PlayerPrefs.path, "coins=10000");
		SSGameManager.instance.InitialiseGameData();
		SSGameManager.instance.unlockLevel(3, 8000);
		SSGameManager.instance.setLevelScore(3, 1234);
		SSGameManager.instance.setStoryLevel(7);

		// Copying the file and calling InitialiseGameData again makes the same singleton reread
		// everything from disk. Unlocking index 3 for 8,000 leaves 2,000 of the 10,000 coins and
		// makes 4 the max level.
		PlayerPrefs.path = Path.Combine(folder, "restarted.txt");
		File.Copy(Path.Combine(folder, "PlayerPrefs.txt"), PlayerPrefs.path);
		SSGameManager.instance.InitialiseGameData();

		Assert.True(SSGameManager.instance.getLevelUnlocked(3));
		Assert.False(SSGameManager.instance.getLevelUnlocked(2));
		Assert.Equal(4, SSGameManager.instance.getMaxLevel());
		Assert.Equal(1234, SSGameManager.instance.getLevelScore(3));
		Assert.Equal(7, SSGameManager.instance.getStoryLevel());
		Assert.Equal(2000, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void assetManagerPutsAStreamingAssetsPngOnASpriteRendererAndCachesIt() {
		Directory.CreateDirectory(Application.streamingAssetsPath);
		string file = Path.Combine(Application.streamingAssetsPath, "photo.png");
		File.Copy(Path.Combine(AppContext.BaseDirectory, "Resources/backgrounds/background0.png"), file, true);
		SpriteRenderer first = new GameObject("first").AddComponent<SpriteRenderer>();
		SpriteRenderer second = new GameObject("second").AddComponent<SpriteRenderer>();

		SSAsssetManager.instance.LoadTextureForSprite(first, "photo.png");
		// Because the file is deleted before the second load, the second sprite can only get its
		// texture from the first load's cache, which Assert.Same checks.
		File.Delete(file);
		SSAsssetManager.instance.LoadTextureForSprite(second, "photo.png");

		Assert.Equal(8, first.sprite.rect.width);
		Assert.Equal(12, first.sprite.rect.height);
		Assert.Same(first.sprite.texture, second.sprite.texture);
	}
}
