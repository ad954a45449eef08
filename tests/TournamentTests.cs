/*
 * Runs the tournament path from the main menu: the mode switch, the time-attack game it plays, the
 * score it posts and what its restart buttons do. TournamentService.Calls records each service
 * call in order, and PlayAgainAllowed decides whether the play-again restart is offered.
 */
using UnityEngine;
using Xunit;

public class TournamentTests
{
	[Fact]
	public void ATournamentGamePostsItsScoreAndMayBePlayedAgain()
	{
		var game = new Game().AtMainMenu();
		Assert.Equal(GameSceneHandler.eGameStates.Normal_Mode, GameSceneHandler.Instance._eGameStates);
		// Tournament switches GameSceneHandler's state and keeps back disabled for two seconds.
		game.Run("tap Tournament");
		Assert.Equal(GameSceneHandler.eGameStates.M_Sports_Mode, GameSceneHandler.Instance._eGameStates);
		Assert.False(FentaNorConstants._BackButtonEnable);
		game.Run("wait 2");
		Assert.True(FentaNorConstants._BackButtonEnable);
		game.Run("tap Play");
		Assert.Equal((GAMEMODES._TimeAttack, "GamePlayScreen"), (game.Controller._GameMode, game.MainScreen));
		Assert.Equal(new[] { "GameStarted" }, TournamentService.Calls);
		// 60 + 5 = 65 is posted once the minute is up.
		game.Throw("T_20", "S_5");
		game.Run("wait 60");
		Assert.Equal("TimesUpFentanorScreen", game.MainScreen);
		Assert.Equal(new[] { "GameStarted", "PostScore(65)" }, TournamentService.Calls);
		// The retry content shows first, the restart buttons appear two seconds later, and coins
		// stay at 600.
		Assert.Contains("RetryBtn=", game.Shown);
		Assert.DoesNotContain("RestartButton,", game.Shown);
		Assert.Contains("buttons: RestartButton, RestartButtonMs", game.Run("wait 2"));
		Assert.Equal(600, game.Coins);

		// RestartButton reports another game start and loads the single-player screen on level 2.
		game.Run("tap RestartButton");
		Assert.Equal(new[] { "GameStarted", "PostScore(65)", "GameStarted" }, TournamentService.Calls);
		Assert.Equal(("SinglePlayerScreen", 2), (game.MainScreen, Application.loadedLevel));
	}

	[Fact]
	public void WithoutTheServicesLeaveThereIsNoPlayButton()
	{
		var game = new Game().AtMainMenu();
		// With play again refused, only RestartButtonMs appears and _PlayAgainLoad stays false.
		// The button then loads the main screen on level 2.
		TournamentService.PlayAgainAllowed = false;
		game.Run("tap Tournament", "tap Play", "wait 65");
		Assert.Contains("TimesUpFentanorScreen | buttons: RestartButtonMs |", game.Shown);
		Assert.False(FentaNorHandler.Instance._PlayAgainLoad);
		game.Run("tap RestartButtonMs");
		Assert.Equal(("MainScreen", 2), (game.MainScreen, Application.loadedLevel));
	}
}
