/*
 * Walks the menus through the Game host with taps, key presses and back, then checks the shown
 * text, the loaded level, coins and the requests recorded by NativePlatform. Buttons picks the
 * main screen manager's line out of the shown text, so the layout asserts compare only that
 * screen's buttons and texts. The tests cover the main menu on each level, the single-player setup
 * screens with their rank, set and bet limits, the out-of-coins popup, settings, a custom build
 * and pass-and-play.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// First throws if no shown line mentions MainScreenManager.
	/// </summary>
	static string Buttons(string shown) => shown.Split('\n').First(l => l.Contains("MainScreenManager:"));

	[Fact]
	public void MainMenuLayoutAndButtonsFollowTheLevel()
	{
		var game = new Game().AtMainMenu();
		Assert.EndsWith("buttons: SinglePlayerButton, PassAndPlayButton, SettingsButton, CoinButton, GCButton, Tournament, Offline, Home, Play | texts: CoinText=\"500\"", Buttons(game.Shown));
		// GCButton asks for the score board through Show_Score.
		Assert.Contains("Show_Score()", game.Run("tap GCButton"));

		// Tournament loads level 2 with only Play at first. After two seconds Home joins it.
		Assert.EndsWith("MainScreen | buttons: Play", Buttons(game.Run("tap Tournament")));
		Assert.Equal(2, Application.loadedLevel);
		Assert.EndsWith("MainScreen | buttons: Home, Play", Buttons(game.Run("wait 2")));
		// Home asks for confirmation. NoButton and back both close the prompt without leaving, and
		// YesButton loads level 1.
		Assert.Contains("AreYouSureScreen", game.Run("tap Home"));
		Assert.DoesNotContain("AreYouSureScreen", game.Run("tap NoButton"));
		Assert.DoesNotContain("AreYouSureScreen", game.Run("tap Home", "back"));
		Assert.Contains("MainScreen |", game.Shown);
		game.Run("tap Home", "tap YesButton");
		Assert.Equal(1, Application.loadedLevel);
		// The level 1 menu has no SinglePlayerButton, PassAndPlayButton, Home or Play, and its
		// coin label reads 600.
		Assert.EndsWith("MainScreen | buttons: SettingsButton, CoinButton, GCButton, Tournament, Offline | texts: CoinText=\"600\"", Buttons(game.Shown));

		// Offline loads level 3 with SinglePlayerButton and Home. Escape and Home both return to
		// level 1, where Escape quits the app.
		Assert.EndsWith("MainScreen | buttons: SinglePlayerButton, Home", Buttons(game.Run("tap Offline")));
		Assert.Equal(3, Application.loadedLevel);
		game.Run("key Escape");
		Assert.Equal(1, Application.loadedLevel);
		game.Run("tap Offline", "tap Home");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("the app quits", game.Run("key Escape"));
	}

	[Fact]
	public void BackOnTheMainMenuAsksThePlatformToQuit()
	{
		var game = new Game().AtMainMenu();
		// Back on the main menu asks NativePlatform to quit, and the first main-menu session event
		// has been sent exactly once.
		Assert.Contains("platform: ApplicationQuit()", game.Run("back"));
		Assert.True(Application.quitRequested);
		Assert.Equal(1, NativePlatform.Requests.Count(r => r == "GoogleAnalyticsEvent(Session_FirstMainMenu_Success)"));
	}

	[Fact]
	public void SinglePlayerScreenLeadsToEachMode()
	{
		var game = new Game().AtSinglePlayerScreen();
		// Each setup screen can be left through HomeButton or back, the coin shop through
		// BackButton, and TimeAttackButton skips setup and starts play.
		game.Run("tap 301Button");
		Assert.Equal("301SelectionScreen", game.MainScreen);
		game.Run("tap HomeButton", "tap 501Button");
		Assert.Equal("501SelectionScreen", game.MainScreen);
		game.Run("back", "tap TicTacToeButton");
		Assert.Equal("TicTacToeScreen", game.MainScreen);
		game.Run("tap HomeButton", "tap CoinButton");
		Assert.Equal("CoinShopSelectionScreen", game.MainScreen);
		game.Run("tap BackButton");
		Assert.Equal("SinglePlayerScreen", game.MainScreen);
		game.Run("tap TimeAttackButton");
		Assert.Equal("GamePlayScreen", game.MainScreen);
		Assert.Equal(GAMEMODES._TimeAttack, game.Controller._GameMode);

		// A fresh game checks back on its own: it reaches MainScreen, and the background screen
		// manager is not shown.
		var other = new Game().AtSinglePlayerScreen();
		Assert.DoesNotContain("BgScreenManager", other.Run("back"));
		Assert.Equal("MainScreen", other.MainScreen);
	}

	[Fact]
	public void SetupClampsRankSetAndBetAndStakesBetTimesSets()
	{
		var game = new Game().AtSinglePlayerScreen();
		// Previous taps at the lowest values leave Beginner, 1 Set and 50, so none of them goes
		// below its floor.
		game.Run("tap 301Button", "tap RankIndexPrevButton", "tap SetPrevButton", "tap Bet_Value_PreviousBG");
		Assert.Equal(("Beginner", "1 Set", "50"), (game.Text("RankText"), game.Text("SetText"), game.Text("BetText")));
		// Sets step from 1 to 3 to 5 and stop at 5. BetText shows the bet for all sets, here 100 ×
		// 5 = 500.
		game.Run("tap SetNextButton", "tap SetNextButton", "tap SetNextButton", "tap Bet_Value_NextBG");
		Assert.Equal(("5 Sets", "500"), (game.Text("SetText"), game.Text("BetText")));
		game.Run("tap RankIndexNextButton", "tap RankIndexNextButton", "tap RankIndexNextButton", "tap Bet_Value_NextBG", "tap Bet_Value_NextBG", "tap SetPrevButton");
		// At Pro with three sets, BetText reads 3000, which is 1000 per set.
		Assert.Equal(("Pro", "3 Sets", "3000"), (game.Text("RankText"), game.Text("SetText"), game.Text("BetText")));
		// Back at one set and two bet steps down, starting takes 250: 600 − 250 = 350. The match
		// stores that stake as BettedAmount, with one set and DifficultyIndex 2.
		game.Run("tap SetPrevButton", "tap Bet_Value_PreviousBG", "tap Bet_Value_PreviousBG", "tap StartButton");
		Assert.Equal(350, game.Coins);
		Assert.Equal("GamePlayScreen", game.MainScreen);
		Assert.Equal((GAMEMODES._301, 250, 1, 2), (game.Controller._GameMode, game.Controller.ScoreStatus.BettedAmount, game.Controller.ScoreStatus.NoOfSetsToBePlayed, game.Controller.DifficultyIndex));

		var ttt = new Game().AtSinglePlayerScreen();
		// Tic-tac-toe setup has the same controls. One step up in rank and in bet stakes 200,
		// leaving 400.
		ttt.Run("tap TicTacToeButton", "tap RankIndexNextButton", "tap Bet_Value_NextBG", "tap StartButton");
		Assert.Equal(400, ttt.Coins);
		Assert.Equal((GAMEMODES._TicTacToe, 200), (ttt.Controller._GameMode, ttt.Controller.ScoreStatus.BettedAmount));
	}

	[Fact]
	public void AStakeAboveTheCoinsOpensTheOutOfCoinsPopup()
	{
		var game = new Game().AtSinglePlayerScreen();
		// Two rank steps and two bet steps ask for more than the 600 coins, so StartButton opens
		// the popup instead of starting.
		game.Run("tap 501Button", "tap RankIndexNextButton", "tap RankIndexNextButton", "tap Bet_Value_NextBG", "tap Bet_Value_NextBG");
		Assert.Contains("OutOfCoinsScreen | buttons: YesButton, NoButton, VideoBtn", game.Run("tap StartButton"));
		// While the popup is open, the setup screen takes no input and no coins are taken.
		Assert.Contains("MainScreenManager: 501SelectionScreen (no input)", game.Shown);
		Assert.Equal(600, game.Coins);
		// NoButton and back close the popup. VideoBtn closes it and pays 100 through the video ad
		// request, and the label updates to 700.
		Assert.DoesNotContain("OutOfCoinsScreen", game.Run("tap NoButton"));
		Assert.DoesNotContain("OutOfCoinsScreen", game.Run("tap StartButton", "back"));
		game.Run("tap StartButton", "tap VideoBtn");
		Assert.Equal(700, game.Coins);
		Assert.Equal("700", game.Text("CoinText"));
		Assert.Contains("platform: Show_Video_Ads(1)", game.Shown);
		// YesButton goes to the coin shop, whose BackButton returns to the 501 setup rather than
		// the main menu.
		game.Run("tap StartButton", "tap YesButton");
		Assert.Equal("CoinShopSelectionScreen", game.MainScreen);
		game.Run("tap BackButton");
		Assert.Equal("501SelectionScreen", game.MainScreen);
		// One bet step down makes the stake fit: 700 − 650 leaves 50 taken.
		game.Run("tap Bet_Value_PreviousBG", "tap StartButton");
		Assert.Equal(("GamePlayScreen", 650), (game.MainScreen, game.Coins));
	}

	[Fact]
	public void SettingsTurnMusicOffAndOnAndLeadToTheirScreens()
	{
		var game = new Game().AtMainMenu();
		// OptOutOn and OptOutoff swap places in the button list as the setting flips.
		Assert.Contains(", OptOutOn, HomeButton", game.Run("tap SettingsButton"));
		Assert.Contains("music off", game.Run("tap MusicOff"));
		// Opting out stops button sounds and sends MicStatus(1). Opting back in plays the Button
		// sound and sends MicStatus(0).
		Assert.DoesNotContain("sounds", game.Run("tap OptOutOn"));
		Assert.Contains(", OptOutoff, HomeButton", game.Shown);
		Assert.Contains("platform: MicStatus(1)", game.Shown);
		Assert.Contains("opened: http://privacy.example/privacy-policy/", game.Run("tap Privacy Policy"));
		Assert.Contains("music on", game.Run("tap MusicOn"));
		Assert.Contains("sounds: Button", game.Run("tap OptOutoff"));
		Assert.Contains(", OptOutOn, HomeButton", game.Shown);
		Assert.Contains("platform: MicStatus(0)", game.Shown);
		// SoundIndex 0 is stored once music is on. A later start reads 1 after MusicOff.
		Assert.Equal(0, PlayerPrefs.GetInt("SoundIndex"));

		// Back and BackButton both leave the tutorial for SettingScreen2.
		Assert.Contains("TutorialScreen", game.Run("tap TutorialButton"));
		game.Run("back");
		Assert.Equal("SettingScreen2", game.MainScreen);
		game.Run("tap TutorialButton", "tap BackButton");
		Assert.Equal("SettingScreen2", game.MainScreen);

		// The rules open on page 1 of 3. A 300-pixel swipe is too short to turn the page, while a
		// 700-pixel swipe turns one page. Extra swipes stay on page 3, and swiping right goes back
		// a page.
		Assert.Contains("RulesScroller | page 1 of 3 | texts: Page1=", game.Run("tap RulesButton"));
		Assert.Contains("page 1 of 3", game.Run("swipe 900 900 -300 0", "wait 1"));
		Assert.Contains("page 2 of 3", game.Run("swipe 900 900 -700 0", "wait 1"));
		Assert.Contains("page 3 of 3 | texts: Page3=", game.Run("swipe 900 900 -700 0", "wait 1", "swipe 900 900 -700 0", "wait 1"));
		Assert.Contains("page 2 of 3", game.Run("swipe 100 900 700 0", "wait 1"));
		// Escape, back and BackButton each close the rules.
		Assert.DoesNotContain("RulesScroller", game.Run("key Escape"));
		Assert.Equal("SettingScreen2", game.MainScreen);
		Assert.DoesNotContain("RulesScroller", game.Run("tap RulesButton", "back"));
		Assert.DoesNotContain("RulesScroller", game.Run("tap RulesButton", "tap BackButton"));
		Assert.Equal("SettingScreen2", game.MainScreen);

		// Back from settings reaches MainScreen on the same level, while HomeButton loads level 0.
		Assert.DoesNotContain("BgScreenManager", game.Run("back"));
		Assert.Equal("MainScreen", game.MainScreen);
		game.Run("tap SettingsButton", "tap HomeButton");
		Assert.Equal(("MainScreen", 0), (game.MainScreen, Application.loadedLevel));
	}

	[Fact]
	public void ACustomBuildHidesTheCoinShopAndMayReturnToTheHostMenu()
	{
		Game CustomBuild()
		{
			var custom = new Game();
			// BuildType is set before AtMainMenu so that the menu is laid out for the custom
			// build.
			ExternalInterfaceHandler.Instance.BuildType = eEXTERNAL_Build_Type.CustomWithQuit;
			return custom.AtMainMenu();
		}
		var game = CustomBuild();
		// The custom build drops CoinButton and GCButton and adds ReturnToMainMenu.
		Assert.EndsWith("buttons: SinglePlayerButton, PassAndPlayButton, SettingsButton, Tournament, Offline, Home, Play, ReturnToMainMenu | texts: CoinText=\"500\"", Buttons(game.Shown));
		Assert.EndsWith("PassAndPlayScreen | buttons: ModePrevButton, ModeNextButton, StartButton, HomeButton | texts: CoinText=\"600\", ModeText=\"301\"", Buttons(game.Run("tap PassAndPlayButton")));
		// A second fresh custom game checks that ReturnToMainMenu asks the platform to quit.
		Assert.Contains("platform: ApplicationQuit()", CustomBuild().Run("tap ReturnToMainMenu"));
	}

	[Fact]
	public void PassAndPlayScreenReturnsHome()
	{
		var game = new Game().AtMainMenu();
		// HomeButton and back both take the pass-and-play setup back to MainScreen.
		game.Run("tap PassAndPlayButton", "tap HomeButton");
		Assert.Equal("MainScreen", game.MainScreen);
		Assert.DoesNotContain("BgScreenManager", game.Run("tap PassAndPlayButton", "back"));
		Assert.Equal("MainScreen", game.MainScreen);
	}
}
