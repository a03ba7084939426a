/*
 * Checks the menu scene through whole runs of the program. It covers the coin and setting labels,
 * the daily bonus tied to PlayedDate, the music and sound toggles saved as 0 or 1, the scene each
 * button loads, and a few tween scripts attached with add and stepped with frames.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// The menu scene, its settings and buttons, analytics and the small animations.
/// </summary>
public class MenuTests {

	/// <summary>
	/// The menu is entered twice, but the rewarded-ad setup line appears once while the main_menu
	/// screen event appears on each visit.
	/// </summary>
	[Fact]
	public void menuStartShowsCoinsAndSettingsAndSetsUpAdsOnlyOnce() {
		string output = new Game("coins=1234").run("show", "click PlayClicked", "click MenuClicked");

		Assert.Contains("CoinsLabel  pos (0, 0, 0)  scale (1, 1, 1)  text \"1,234\"", Game.shows(output)[0]);
		Assert.Contains("text \"Music On\"", Game.shows(output)[0]);
		Assert.Contains("text \"Sound On\"", Game.shows(output)[0]);
		Assert.Single(Regex.Matches(output, "ads: RewardedAdSetupComplete"));
		Assert.Equal(2, Regex.Matches(output, "ads: EnterGameScreen main_menu").Count);
	}

	/// <summary>
	/// A first run stores PlayedDate but no coins. A date 23 hours back pays nothing and is kept. A
	/// date 25 hours back adds 5,000 to 100 and is replaced, so a second run in that folder pays
	/// nothing more.
	/// </summary>
	[Fact]
	public void dailyBonusIsPaidOnlyAFullDayAfterTheStoredDate() {
		Game first = new Game();
		first.run();
		Assert.NotNull(first.prefs("PlayedDate"));
		Assert.Null(first.prefs("coins"));

		// DateTime.ToString uses the current culture, so the seeded text and the later Equal check
		// share one format.
		string earlier = DateTime.Now.AddHours(-23).ToString();
		Game sameDay = new Game("coins=100", "PlayedDate=" + earlier);
		sameDay.run();
		Assert.Equal("100", sameDay.prefs("coins"));
		Assert.Equal(earlier, sameDay.prefs("PlayedDate"));

		string yesterday = DateTime.Now.AddHours(-25).ToString();
		Game nextDay = new Game("coins=100", "PlayedDate=" + yesterday);
		Assert.Contains("text \"5,100\"", nextDay.run("show CoinsLabel"));
		Assert.Equal("5100", nextDay.prefs("coins"));
		Assert.NotEqual(yesterday, nextDay.prefs("PlayedDate"));
		Assert.Contains("text \"5,100\"", nextDay.run("show CoinsLabel"));
		Assert.Equal("5100", nextDay.prefs("coins"));
	}

	[Fact]
	public void togglesFlipLabelsVolumeAndSavedSettingsAndOneMusicObjectIsKept() {
		Game game = new Game();
		// Both toggles go off first. In the level, GameManagerPanel reports soundFX off, and back
		// at the menu the multiline ^Music match must find exactly one Music object.
		string[] shows = Game.shows(game.run("click toggleMusic", "click toggleSound", "show", "click PlayClicked", "click PlayClicked", "show GameManagerPanel", "click GoToLevelSelect", "click MenuClicked", "show"));

		Assert.Contains("text \"Music Off\"", shows[0]);
		Assert.Contains("text \"Sound Off\"", shows[0]);
		Assert.Contains("Music  pos (0, 0, 0)  scale (1, 1, 1)  volume 0", shows[0]);
		Assert.Equal("0", game.prefs("musicOn"));
		Assert.Equal("0", game.prefs("soundOn"));
		Assert.Contains("soundFX off", shows[1]);
		Assert.Single(Regex.Matches(shows[2], "(?m)^Music  "));

		// A restart reads both zeros back into the labels and the volume before one more toggle
		// saves 1.
		string restarted = game.run("show", "click toggleMusic", "show MusicText");
		Assert.Contains("text \"Music Off\"", Game.shows(restarted)[0]);
		Assert.Contains("text \"Sound Off\"", Game.shows(restarted)[0]);
		Assert.Contains("volume 0", Game.shows(restarted)[0]);
		Assert.Contains("text \"Music On\"", Game.shows(restarted)[1]);
		Assert.Equal("1", game.prefs("musicOn"));
	}

	[Fact]
	public void menuButtonsLoadTheirScenesShowTheNewsletterAndQuit() {
		string output = new Game().run("click PlayClicked", "click MenuClicked", "click StoryClicked", "click MenuClicked", "click EmailClicked", "click QuitClicked", "show");

		// The first scene 0 is the start-up load. EmailClicked adds no scene line, and nothing is
		// printed after quit even though a show was typed after it.
		Assert.Equal(new[] { "scene 0", "scene 1", "scene 0", "scene 3", "scene 0" }, output.Split('\n').Where(l => l.StartsWith("scene")).ToArray());
		Assert.Contains("ads: ShowNewsletter", output);
		Assert.EndsWith("quit\n", output);
	}

	[Fact]
	public void analyticsStartsTheSdkAndSendsGameStart() {
		string output = new Game().run();

		Assert.Contains("analytics: StartSDK", output);
		Assert.Contains("analytics: gameStart potions=5, coins=100, activeWeapon=Weapon_102", output);
	}

	[Fact]
	public void smallAnimationsPopShrinkSlideAndTurn() {
		// After 9 frames the logo has turned to 360 on y and the panel is still full size. After
		// 39 frames the panel and Text0 have shrunk to zero, Text0 holds one of five praise words,
		// and Praise is gone.
		string[] shows = Game.shows(new Game().run("add Text Text0", "add TextPopInScript Praise", "add ShrinkOff Panel", "add TestingRotateAround LeanTweenLogo",
			"frames 9", "show", "frames 30", "show"));

		Assert.Contains("Panel  pos (0, 0, 0)  scale (1, 1, 1)", shows[0]);
		Assert.Contains("LeanTweenLogo  pos (0, 0, 0)  scale (1, 1, 1)  rot (0, 360, 0)", shows[0]);
		Assert.Contains("Praise", shows[0]);
		Assert.Matches("Text0  pos \\(0, 0, 0\\)  scale \\(0, 0, 0\\)  text \"(Amazing|Fantastic|Great|Super|Good Job)!\"", shows[1]);
		Assert.DoesNotContain("Praise", shows[1]);
		Assert.Contains("Panel  pos (0, 0, 0)  scale (0, 0, 0)", shows[1]);
	}
}
