/*
 * Runs the level picker and free-play levels through the Game helper. Each test seeds a fresh
 * folder with PlayerPrefs lines, types commands, then checks the printed shows and the saved
 * prefs. A 150-unit drag turns the picker one page, and a negative drag moves toward higher
 * levels. A free level pays its score into coins, and ad callbacks typed as commands grant rewards
 * or move on to the next scene.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The level picker, free-play levels and their end, and the ad rewards.
/// </summary>
public class LevelSelectTests {
	/// <summary>
	/// Only index 2 is true, so Level 3 counts as unlocked and the picker opens on Level 4, the
	/// level after the furthest unlock.
	/// </summary>
	const string thirdUnlocked = "unlockedLevels=False,False,True,False,False,False,False,False,False,False,False,False,False,False,False,False,False,False,False,False";

	/// <summary>
	/// With 100 coins the picker opens on Level 4 priced at 8,000, so it offers Get Coins; Panel1's
	/// lock shows while Panel2's is hidden. A 50-unit drag leaves Panel2 centred, so it does not
	/// turn the page, and the last three 150 drags stop at Level 1. The single currency grant lifts
	/// 100 coins to 1,000,100.
	/// </summary>
	[Fact]
	public void pickerOpensAtMaxLevelWithLocksAndDragsPageOneLevel() {
		string[] shows = Game.shows(new Game("coins=100", thirdUnlocked, "levelScores=0,0,700").run("click PlayClicked", "frames 5", "show",
			"drag 150", "frames 5", "show", "drag 50", "frames 5", "show Panel2", "drag 150", "drag 150", "drag 150", "show LevelLabel",
			"ad adsorbOnVirtualCurrencyGranted 1", "show", "click MenuClicked"));

		Assert.Contains("text \"Level 4\"", shows[0]);
		Assert.Contains("text \"Unlock for\\n8,000 coins\"", shows[0]);
		Assert.Contains("text \"Get Coins\"", shows[0]);
		Assert.Contains("Panel3  pos (0, 135, 0)", shows[0]);
		// (.*\n){3} skips the three lines between a panel and its Lock child, so the match ties
		// the lock to Panel1 and not to a neighbour.
		Assert.Matches("Panel1  .*\n(.*\n){3}    Lock  pos \\S+ \\S+ \\S+  scale \\(1, 1, 1\\)  sprite lock", shows[0]);
		Assert.Matches("Panel2  .*\n(.*\n){3}    Lock  \\(inactive\\)", shows[0]);
		Assert.Contains("text \"Level 3\"", shows[1]);
		Assert.Contains("text \"Best score: 700\"", shows[1]);
		Assert.Contains("text \"Play\"", shows[1]);
		Assert.Contains("Background  pos (0, 0, 0)  scale (1, 1, 1)  sprite level2", shows[1]);
		Assert.Contains("Panel2  pos (0, 135, 0)", shows[2]);
		Assert.Contains("text \"Level 1\"", shows[3]);
		Assert.Contains("text \"1,000,100\"", shows[4]);
		Assert.Contains("text \"Play\"", shows[4]);
		Assert.Contains("\nscene 0\n", shows[4]);
	}

	/// <summary>
	/// With 6,000 coins each -150 drag steps up one level, and the prices read 2,000, 5,000, then
	/// 8,000. Clicking on the 8,000 level, which the coins can't cover, reports the offer wall and
	/// shows the neutral ad instead. Dragging back to Level 3 and clicking pays 5,000, which leaves
	/// 1,000.
	/// </summary>
	[Fact]
	public void unlockCostGrowsByLevelAndIsPaidOnlyWhenAffordable() {
		Game game = new Game("coins=6000");
		string output = game.run("click PlayClicked", "drag -150", "show", "drag -150", "show", "drag -150", "show",
			"click PlayClicked", "ad adsorbOnNeutralRewardedAdReady neutral", "click PlayClicked", "drag 150", "click PlayClicked", "show");
		string[] shows = Game.shows(output);

		Assert.Contains("text \"Unlock for\\n2,000 coins\"", shows[0]);
		Assert.Contains("text \"Unlock\"", shows[0]);
		Assert.Contains("text \"Unlock for\\n5,000 coins\"", shows[1]);
		Assert.Contains("text \"Unlock for\\n8,000 coins\"", shows[2]);
		Assert.Contains("text \"Get Coins\"", shows[2]);
		// The ad lines fall in shows[2] because each show's slice runs until the next show.
		Assert.Contains("ads: ReportAchievement offer_wall\nads: ShowNeutralAd", shows[2]);
		Assert.Contains("text \"1,000\"", shows[3]);
		Assert.Contains("text \"NEW Level\"", shows[3]);
		Assert.Matches("Panel2  .*\n(.*\n){3}    Lock  \\(inactive\\)", shows[3]);
		Assert.Equal("1000", game.prefs("coins"));
		Assert.Equal(thirdUnlocked.Split('=')[1], game.prefs("unlockedLevels"));

		// A second run in the same folder reads the saved unlock back, so the picker reopens on
		// Level 4.
		string restarted = game.run("click PlayClicked", "show");
		Assert.Contains("text \"Level 4\"", restarted);
		Assert.Matches("Panel2  .*\n(.*\n){3}    Lock  \\(inactive\\)", restarted);
	}

	/// <summary>
	/// Level 3 is index 2, so the analytics event and the scene number both say 2. The level's
	/// CoinsLabel starts on the saved 1,234 and reads 500 after score 500.
	/// </summary>
	[Fact]
	public void playingAFreeLevelLoadsItsBackgroundAndMirrorsTheScore() {
		string output = new Game("coins=1234", thirdUnlocked).run("click PlayClicked", "drag 150", "click PlayClicked", "show", "score 500", "show CoinsLabel", "click GoToLevelSelect");
		string[] shows = Game.shows(output);

		Assert.Contains("analytics: startRelaxedLevel2 level=2, coins=1234\nscene 2", output);
		Assert.Contains("background  pos (-12.5, -20, 100)  scale (1, 1, 1)  sprite background2  _EffectAmount 1", shows[0]);
		Assert.Contains("CoinsLabel  pos (0, 0, 0)  scale (1, 1, 1)  text \"1,234\"", shows[0]);
		Assert.Contains("text \"500\"", shows[1]);
		Assert.Contains("\nscene 1\n", shows[1]);
	}

	/// <summary>
	/// Level 1 starts with a saved best of 400. Scoring 500 replaces the best and pays 500; a 300
	/// replay keeps 500 as the best and pays 300, so coins go 100, 600, 900. Analytics reports the
	/// total from before the payment.
	/// </summary>
	[Fact]
	public void freeLevelEndPaysTheScoreKeepsTheBestAndAnimatesTheResults() {
		Game game = new Game("coins=100", "levelScores=400");
		string output = game.run("click PlayClicked", "click PlayClicked", "score 500", "end won", "frames 45", "show", "click goToMenu",
			"click PlayClicked", "score 300", "end won", "show Text2");
		string[] shows = Game.shows(output);

		Assert.Contains("analytics: levelRelaxedFinished level=0, coinsEarned=500, totalCoins=100", output);
		Assert.Contains("background  pos (-12.5, -20, 100)  scale (1, 1, 1)  sprite background0  _EffectAmount 0", shows[0]);
		Assert.Contains("TopHUD  (inactive)", shows[0]);
		Assert.Contains("Text1  pos (0, 0, 0)  scale (1, 1, 1)  text \"CoinsEarned: 500\"", shows[0]);
		Assert.Contains("Text2  pos (0, 0, 0)  scale (1, 1, 1)  text \"Best Score: 500\"", shows[0]);
		Assert.Contains("EndLevelTitle  pos (0, 0, 0)  scale (1, 1, 1)", shows[0]);
		Assert.Contains("RoundedMask 1  pos (0, 0, 0)  scale (1, 1, 1)", shows[0]);
		Assert.Contains("Particle  pos (0, 0, 0)  scale (1, 1, 1)  playing", shows[0]);
		Assert.Contains("scene 1\nads: ShowInterstitialAd", shows[0]);
		Assert.Contains("text \"Best Score: 500\"", shows[1]);
		Assert.Equal("900", game.prefs("coins"));
		Assert.StartsWith("500,", game.prefs("levelScores"));
	}

	/// <summary>
	/// A winner who leaves through goToMenu sees the success ad while it is ready, otherwise the
	/// neutral ad. The scene stays 2 until the ad is dismissed or fails, then moves to 1. A loss
	/// skips the ad and loads scene 1 at once.
	/// </summary>
	[Fact]
	public void goToMenuShowsTheSuccessOrNeutralAdToWinnersAndLeavesOnItsEnd() {
		string success = new Game().run("click PlayClicked", "click PlayClicked", "end won",
			"ad adsorbOnSuccessRewardedAdReady s", "ad adsorbOnNeutralRewardedAdReady n", "click goToMenu", "show", "ad adsorbOnSuccessRewardedAdDismissed s", "show");
		Assert.Contains("ads: ShowSuccessAd", success);
		Assert.StartsWith("scene 2", Game.shows(success)[0]);
		Assert.StartsWith("scene 1", Game.shows(success)[1]);

		string neutral = new Game().run("click PlayClicked", "click PlayClicked", "end won",
			"ad adsorbOnSuccessRewardedAdReady s", "ad adsorbOnSuccessRewardedAdUnavailable s", "ad adsorbOnNeutralRewardedAdReady n", "click goToMenu", "show", "ad adsorbOnNeutralRewardedAdFailed n", "show");
		Assert.Contains("ads: ShowNeutralAd", neutral);
		Assert.DoesNotContain("ShowSuccessAd", neutral);
		Assert.StartsWith("scene 2", Game.shows(neutral)[0]);
		Assert.StartsWith("scene 1", Game.shows(neutral)[1]);

		string lost = new Game().run("click PlayClicked", "click PlayClicked", "end lost", "ad adsorbOnSuccessRewardedAdReady s", "click goToMenu", "show");
		Assert.DoesNotContain("ShowSuccessAd", lost);
		Assert.StartsWith("scene 1", Game.shows(lost)[0]);
	}

	/// <summary>
	/// The success reward sets the label to 5,500 and leaves for scene 1; the two later grants add
	/// 2,000,000 between them.
	/// </summary>
	[Fact]
	public void adRewardsPayTenTimesTheBestScoreOrAMillionCoinsOnce() {
		Game game = new Game();
		string output = game.run("click PlayClicked", "click MenuClicked", "click PlayClicked", "click PlayClicked", "score 500", "end won",
			"ad adsorbOnSuccessRewardedAdReady s", "click goToMenu", "ad adsorbOnSuccessRewardGranted s", "show CoinsLabel",
			"ad adsorbOnVirtualCurrencyGranted 7", "ad adsorbOnNeutralRewardGranted n", "show CoinsLabel");

		Assert.Contains("text \"5,500\"", Game.shows(output)[0]);
		Assert.StartsWith("scene 1", Game.shows(output)[0]);
		Assert.Contains("text \"2,005,500\"", Game.shows(output)[1]);
		Assert.Equal("2005500", game.prefs("coins"));
	}
}
