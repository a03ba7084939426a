/*
 * Plays story mode through the program: the map in scene 3, its icons and cards, and the timed
 * levels. The icon sprites and scene numbers pair 4 with collect, 5 with clear and 6 with score
 * levels. Progress is the saved storyLevel, and each level sets its own time limit, target,
 * collect counts and background.
 */
using Xunit;

/// <summary>
/// The story map, its cards and icons, the timed story levels and their end.
/// </summary>
public class StoryTests {

	/// <summary>
	/// With storyLevel 9 the scroller opens at 0.147 and no interstitial plays on entry.
	/// NextLevelClicked moves the map to y -36 and the camera to size 11 within 12 frames.
	/// </summary>
	[Fact]
	public void storyMapScrollsToTheReachedLevelAndNextLevelPansToItsCard() {
		string output = new Game("coins=1234", "storyLevel=9").run("click StoryClicked", "show", "click NextLevelClicked", "frames 12", "show MapContainer", "show Main Camera", "click MenuClicked");
		string[] shows = Game.shows(output);

		Assert.Contains("CoinsLabel  pos (0, 0, 0)  scale (1, 1, 1)  text \"1,234\"", shows[0]);
		Assert.Contains("Scroller  pos (0, 0, 0)  scale (1, 1, 1)  scroll 0.147", shows[0]);
		Assert.DoesNotContain("ShowInterstitialAd", output);
		Assert.Contains("MapContainer  pos (0, -36, 0)", shows[1]);
		Assert.Contains("Main Camera  pos (0, 0, -10)  scale (1, 1, 1)  size 11", shows[2]);
		Assert.Contains("\nscene 0\n", shows[2]);
	}

	[Fact]
	public void mapCardCoversLiftWithStoryProgress() {
		string[] shows = Game.shows(new Game("storyLevel=7").run("click StoryClicked", "show Card1", "show Card2", "show Card3"));

		Assert.Matches("cover1  \\(inactive\\).*\n.*cover2  \\(inactive\\).*\n.*cover3  \\(inactive\\)", shows[0]);
		Assert.Matches("cover1  \\(inactive\\).*\n.*cover2  pos.*\n.*cover3  pos", shows[1]);
		Assert.Matches("cover1  pos.*\n.*cover2  pos.*\n.*cover3  pos", shows[2]);
	}

	/// <summary>
	/// Icons sit 70 units apart in y. At storyLevel 1, Icon0 wears its complete sprite, the reached
	/// Icon1 pulses between scale 1.1 and 1.4, and Icon2 stays at 1. Tapping Icon2 leaves the map
	/// in scene 3, while tapping Icon1 loads scene 4.
	/// </summary>
	[Fact]
	public void levelIconsShowKindAndCompletionPulseWhenReachedAndIgnoreTapsBeyond() {
		string output = new Game("storyLevel=1").run("click StoryClicked", "frames 5", "show LevelPath", "tap Icon2", "show Icon2", "tap Icon1");
		string[] shows = Game.shows(output);

		Assert.Matches("Icon0  pos \\(0, -2942, 0\\)  scale \\(1, 1, 1\\)  sprite scoreIconComplete", shows[0]);
		Assert.Matches("Icon1  pos \\(0, -2872, 0\\)  scale \\(1.[1-3]\\d*, 1.[1-3]\\d*, 1.[1-3]\\d*\\)  sprite collectIcon\n", shows[0]);
		Assert.Matches("Icon2  pos \\(0, -2802, 0\\)  scale \\(1, 1, 1\\)  sprite clearIcon\n", shows[0]);
		Assert.StartsWith("scene 3", shows[1]);
		Assert.Contains("analytics: startStoryLevel0 level=0", shows[1]);
		Assert.Contains("\nscene 4", shows[1]);
	}

	/// <summary>
	/// Icon11 is a score level whose 3,500 target shows in InstructionsText, Icon12 a collect level
	/// asking 12 each of four types, and Icon10 a clear level. All three get 60 seconds and four
	/// active types.
	/// </summary>
	[Fact]
	public void aTapLoadsTheLevelKindOfItsRecordWithItsSettings() {
		string[] shows = Game.shows(new Game("storyLevel=12").run("click StoryClicked", "tap Icon11", "show", "click GoToLevelSelect",
			"tap Icon12", "show", "click GoToLevelSelect", "tap Icon10", "show"));

		Assert.StartsWith("scene 6", shows[0]);
		Assert.Contains("board  score 0  active types 4  time 0 of 60  target 3500", shows[0]);
		Assert.Contains("InstructionsText  pos (0, 0, 0)  scale (1, 1, 1)  text \"3,500\"", shows[0]);
		Assert.Contains("sprite background3", shows[0]);
		Assert.StartsWith("scene 4", shows[1]);
		Assert.Contains("board  score 0  active types 4  time 0 of 60  target 3500  collect 12,12,12,12,0,0,0,0,0", shows[1]);
		Assert.Contains("sprite background4", shows[1]);
		Assert.StartsWith("scene 5", shows[2]);
		Assert.Contains("board  score 0  active types 4  time 0 of 60", shows[2]);
		Assert.Contains("sprite background3", shows[2]);
		Assert.Contains("collect 10,10,10,5,5,5,0,0,0", new Game("storyLevel=45").run("click StoryClicked", "tap Icon45", "show board"));
	}

	/// <summary>
	/// After score 250 and 20 seconds, the CoinsLabel shows the score rather than the 500 saved
	/// coins, and the timer reads 60 − 20 = 40.
	/// </summary>
	[Fact]
	public void timedLevelShowsScoreAndTimeLeftAndSlidesItsInstructionsAway() {
		string[] shows = Game.shows(new Game("coins=500").run("click StoryClicked", "tap Icon0", "score 250", "time 20", "frames 40", "show", "click GoToLevelSelect"));

		Assert.Contains("background  pos (-12.5, -20, 100)  scale (1, 1, 1)  sprite background0  _EffectAmount 1", shows[0]);
		Assert.Contains("CoinsLabel  pos (0, 0, 0)  scale (1, 1, 1)  text \"250\"", shows[0]);
		Assert.Contains("TimerLabel  pos (0, 0, 0)  scale (1, 1, 1)  text \"40\"", shows[0]);
		Assert.Contains("InstructionsPanel  pos (0, -29, 0)", shows[0]);
		Assert.Contains("\nscene 3\n", shows[0]);
	}

	/// <summary>
	/// At time 49, 11 seconds remain and nothing happens; at 50 the ready helper ad plays with
	/// timeScale 0, and its reward raises the limit from 60 to 180. A failed ad adds no time. With
	/// no ad, a popup pauses the game and offers 120 seconds: closing it resumes at 60, and
	/// accepting charges 2,500 of the 50,000 coins and sets 180.
	/// </summary>
	[Fact]
	public void underElevenSecondsLeftOneOfferComesByAdOrByCoins() {
		Game game = new Game("coins=50000", "storyLevel=2");
		string[] shows = Game.shows(game.run("click StoryClicked", "ad adsorbOnHelperRewardedAdReady h", "tap Icon0", "time 49", "show", "time 50", "show",
			"ad adsorbOnHelperRewardGranted h", "time 55", "show", "click GoToLevelSelect",
			"ad adsorbOnHelperRewardedAdReady h", "tap Icon2", "time 50", "ad adsorbOnHelperRewardedAdFailed h", "show", "ad adsorbOnHelperRewardedAdUnavailable h", "click GoToLevelSelect",
			"tap Icon1", "time 50", "show", "click closeAddTimePopup", "show", "click GoToLevelSelect",
			"tap Icon1", "time 50", "click addTimeFromPopup", "show"));

		Assert.StartsWith("scene 6  timeScale 1", shows[0]);
		Assert.EndsWith("\nads: ShowHelperAd\n", shows[0]);
		Assert.StartsWith("scene 6  timeScale 0", shows[1]);
		Assert.StartsWith("scene 6  timeScale 1\nboard  score 0  active types 4  time 55 of 180", shows[2]);
		Assert.StartsWith("scene 5  timeScale 1\nboard  score 0  active types 4  time 50 of 60", shows[3]);
		Assert.StartsWith("scene 4  timeScale 0", shows[4]);
		Assert.Contains("AddTimePopupText  pos (0, 0, 0)  scale (1, 1, 1)  text \"Would you like to add 120 seconds for 2,500 coins?\"", shows[4]);
		Assert.StartsWith("scene 4  timeScale 1\nboard  score 0  active types 5  time 50 of 60", shows[5]);
		Assert.Contains("AddTimePopup  (inactive)", shows[5]);
		Assert.StartsWith("scene 4  timeScale 1\nboard  score 0  active types 5  time 50 of 180", shows[6]);
		Assert.Equal("47500", game.prefs("coins"));

		// With 1,000 coins no popup appears and the game keeps running, while 1,001 coins get the
		// offer priced at 1,000.
		string poor = new Game("coins=1000").run("click StoryClicked", "tap Icon0", "time 50", "show");
		Assert.Contains("timeScale 1", poor);
		Assert.Contains("AddTimePopup  (inactive)", poor);
		string justEnough = new Game("coins=1001").run("click StoryClicked", "tap Icon0", "time 50", "show");
		Assert.Contains("text \"Would you like to add 120 seconds for 1,000 coins?\"", justEnough);
	}

	/// <summary>
	/// Winning Icon1, the furthest level reached, moves storyLevel to 2 and pays 300; replaying
	/// Icon0 pays 200 without moving it, so coins reach 600. Losing Icon2 shows Level Failed and
	/// returns to scene 3 with no success ad, even though one was ready.
	/// </summary>
	[Fact]
	public void storyLevelEndAdvancesOnlyFromTheFurthestLevelAndLosersSkipAds() {
		Game game = new Game("coins=100", "storyLevel=1");
		string output = game.run("click StoryClicked", "tap Icon1", "score 300", "time 42", "end won", "frames 20", "show PopIn", "click goToMenu",
			"tap Icon0", "score 200", "end won", "click goToMenu",
			"tap Icon2", "end lost", "ad adsorbOnSuccessRewardedAdReady s", "show PopIn", "click goToMenu", "show Scroller");
		string[] shows = Game.shows(output);

		Assert.Contains("analytics: level1StoryWon level=1, coinsEarned=300, totalCoins=100, timeTaken=42", output);
		Assert.Contains("EndLevelTitle  pos (0, 0, 0)  scale (1, 1, 1)  text \"Level Complete\"", shows[0]);
		Assert.Contains("Text1  pos (0, 0, 0)  scale (1, 1, 1)  text \"CoinsEarned: 300\"", shows[0]);
		Assert.Contains("scene 3\nads: ShowInterstitialAd", shows[0]);
		// This analytics line falls in shows[0] because it is printed at the loss, before the next
		// show.
		Assert.Contains("analytics: level2StoryFailed level=2, totalCoins=600", shows[0]);
		Assert.Contains("text \"Level Failed\"", shows[1]);
		Assert.DoesNotContain("ShowSuccessAd", output);
		Assert.StartsWith("scene 3", shows[2]);
		Assert.Equal("2", game.prefs("storyLevel"));
		Assert.Equal("600", game.prefs("coins"));
	}
}
