/*
 * Starts the game from a new or saved preferences file, then checks the loading screen, the saved
 * coins and music setting, and the daily bonus popup. DailyBonusFollowsTheStreak writes its own
 * prefs file, one line per entry as type, key and value separated by tabs. That file sets the last
 * bonus date back by the case's months and days and starts coins at zero, so the coins after three
 * seconds equal the bonus paid.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstStartShowsTheLoadingScreenThenTheMainMenuWithMusic()
	{
		var game = new Game();
		Assert.Equal(500, game.Coins);
		Assert.Equal("LoadingScreen", game.MainScreen);
		Assert.True(game.Controller._soundPlayer.BGMUSICOBJ.isPlaying);
		game.Run("wait 1.5");
		Assert.Equal("MainScreen", game.MainScreen);
		Assert.Equal("500", game.Text("CoinText"));
	}

	[Fact]
	public void ASecondStartKeepsTheCoinsAndTheMusicSettingAndShowsNoBonusThatDay()
	{
		var first = new Game().AtMainMenu();
		first.Run("tap SettingsButton", "tap MusicOff");
		// Passing the first game's PrefsFile carries its settings into the second start:
		// soundIndex 1 keeps music off. The bonus was already paid that day, so coins stay at 600
		// and no popup shows.
		var second = new Game(first.PrefsFile);
		Assert.False(second.Controller._soundPlayer.BGMUSICOBJ.isPlaying);
		Assert.Equal(1, second.Controller._soundPlayer.soundIndex);
		Assert.DoesNotContain("DailyBonusScreen", second.Run("wait 3"));
		Assert.Equal(600, second.Coins);
		Assert.Equal("MainScreen", second.MainScreen);
	}

	[Fact]
	public void DailyBonusPopupPaysTheFirstDayAndClosesOnBackButtonOrBack()
	{
		var game = new Game();
		// The bonus popup appears between 1.9 and 2.9 seconds, pays 100 and blocks the main
		// screen's input.
		Assert.DoesNotContain("DailyBonusScreen", game.Run("wait 1.9"));
		Assert.Contains("MainScreenManager: MainScreen (no input)", game.Run("wait 1"));
		Assert.Equal(600, game.Coins);
		// Day 1 is marked red and day 2 white.
		Assert.Equal(Color.red, GameObject.Find("DailyBonusScreen").transform.Find("Day1/DayText").GetComponent<GUIText>().color);
		Assert.Equal(Color.white, GameObject.Find("DailyBonusScreen").transform.Find("Day2/DayText").GetComponent<GUIText>().color);
		string shown = game.Run("tap BackButton");
		Assert.DoesNotContain("DailyBonusScreen", shown);
		Assert.Contains("SettingScreen2", game.Run("tap SettingsButton"));

		var other = new Game();
		// Back also closes the popup and leaves the main screen taking input.
		Assert.DoesNotContain("DailyBonusScreen", other.Run("wait 3", "back"));
		Assert.Contains("MainScreenManager: MainScreen |", other.Shown);
	}

	[Theory]
	[InlineData(0, 1, 2, 250)]
	[InlineData(0, 1, 3, 500)]
	[InlineData(0, 1, 4, 750)]
	[InlineData(0, 1, 5, 1000)]
	[InlineData(0, 1, 7, 1000)]
	[InlineData(0, 2, 4, 100)]
	[InlineData(0, 0, 3, 0)]
	[InlineData(0, 0.001, 2, 250)]
	[InlineData(12, 0, 4, 100)]
	public void DailyBonusFollowsTheStreak(int monthsSinceLastBonus, double daysSinceLastBonus, int streak, int bonus)
	{
		string prefs = Path.Combine(Path.GetTempPath(), "darts-test-" + Path.GetRandomFileName());
		// Convert.ToString writes the date in the current culture's format, and year, month and
		// day are also stored as separate ints.
		DateTime last = DateTime.Today.AddMonths(-monthsSinceLastBonus).AddDays(-daysSinceLastBonus);
		File.WriteAllLines(prefs, new[]
		{
			"i\tfirstTime\t1", "i\tOneTime\t1", "i\tDartsCoins\t0", "i\tBounsSequence1\t1", "i\tBounsSequence\t" + streak,
			"s\tstorDate\t" + Convert.ToString(last), "i\tStoreYear\t" + last.Year, "i\tStoreMonth\t" + last.Month, "i\tStoreDay\t" + last.Day
		});
		var game = new Game(prefs);
		game.Run("wait 3");
		Assert.Equal(bonus, game.Coins);
		Assert.Equal(bonus > 0, GameObject.Find("DailyBonusScreen") != null);
	}
}
