/*
 * Plays the other game modes from the menus: pass-and-play 301 between two local players, time
 * attack against a one-minute clock, tic-tac-toe on dart numbers against the computer, and
 * pausing. Each test drives the Game host with taps, throws and waits, then reads the controller's
 * turn, scores and mode and the shown text. StartTicTacToe opens tic-tac-toe at the default setup
 * and checks that its 50 stake left 550 coins.
 */
using UnityEngine;
using Xunit;

public class ModeTests
{
	[Fact]
	public void PassAndPlayPlayersTakeTurnsUntilOneFinishes()
	{
		var game = new Game().AtMainMenu();
		// Pass-and-play starts on a turn popup for player 1 and plays 301.
		Assert.Contains("PopupScreenManager: Player1TurnPopup", game.Run("tap PassAndPlayButton", "tap StartButton"));
		Assert.Equal(GAMEMODES._301, game.Controller._GameMode);
		game.Throw("T_20", "T_20", "T_20");
		// With 121 left, 0.6 seconds bring player 2's popup, turn and wing material.
		Assert.Contains("PopupScreenManager: Player2TurnPopup", game.Run("wait 0.6"));
		Assert.Equal(TURN.USER2TURN, game.Controller.TurnControll);
		Assert.Equal("Player2", game.Controller.GamePlayAssets.DartArrowRef.transform.Find("Wings").GetComponent<Renderer>().material.name);
		// 1 + 1 + 60 = 62 takes player 2 from 301 to 239.
		game.Throw("S_1", "S_1", "T_20");
		game.Run("wait 1");
		Assert.Equal((121, 239), (game.Controller.ScoreStatus.playerTotalScore, game.Controller.ScoreStatus.opponentTotalScore));
		Assert.Equal(TURN.USER1TURN, game.Controller.TurnControll);
		// Exactly 121 finishes player 1, who wins with four T_20 darts to player 2's one.
		game.Throw("T_20", "T_19", "D_2");
		game.Run("wait 2");
		Assert.Equal("PassAndPlayGameOvereScreen", game.MainScreen);
		Assert.Equal(("Player 1   Win's", "4", "1"), (game.Text("WinningText"), game.Text("P1_T20"), game.Text("P2_T20")));
		game.Run("tap RestartButton");
		Assert.Equal("PassAndPlayScreen", game.MainScreen);

		// ModeNextButton switches the mode to 501, and player 1 starts on 501.
		game.Run("tap ModeNextButton", "tap StartButton");
		Assert.Equal((GAMEMODES._501, 501), (game.Controller._GameMode, game.Controller.ScoreStatus.playerTotalScore));
	}

	[Fact]
	public void TimeAttackAddsUpDartsUntilTheTimeIsUp()
	{
		var game = new Game().AtMainMenu();
		// SinglePlayerButton on the main menu starts time attack at once. OTotalScore shows the
		// seconds left: 60 here, and 50 after ten seconds in the pause test.
		Assert.Contains("OTotalScore=60", game.Run("tap SinglePlayerButton"));
		Assert.Equal(GAMEMODES._TimeAttack, game.Controller._GameMode);
		// Darts add up instead of counting down: 60 + 50 + 5 + 60 = 175.
		game.Throw("T_20", "Bull'sEye_25", "S_5");
		game.Throw("T_20");
		Assert.Contains("PTotalScore=175", game.Shown);
		Assert.InRange(int.Parse(game.Controller.TimerText.text), 50, 59);
		// After the minute, the times-up screen shows, 175 is stored and sent as the high score,
		// and the _GoCoinCustom object stays inactive.
		game.Run("wait 60");
		Assert.Equal("TimesUpScreen", game.MainScreen);
		Assert.Equal(602, game.Coins);
		Assert.False(game.Controller._guiHandler._mainScreenManager._CurrentScreen.GetComponent<TimeUpScreenMAnager>()._GoCoinCustom.activeSelf);
		Assert.Equal(175, PlayerPrefs.GetInt("DartsTimeHighScore"));
		Assert.Contains("Send_Score(175)", NativePlatform.Requests);
		Assert.Equal(("175", "175"), (game.Text("Score"), game.Text("HighScore")));
		// RestartButton here loads the main menu on level 0.
		game.Run("tap RestartButton");
		Assert.Equal(("MainScreen", 0), (game.MainScreen, Application.loadedLevel));
	}

	[Fact]
	public void TheTimeAttackClockStopsWhilePaused()
	{
		var game = new Game().AtMainMenu();
		Assert.Contains("OTotalScore=50", game.Run("tap SinglePlayerButton", "wait 10"));
		// Twenty seconds on the pause screen leave the clock at 50.
		Assert.Contains("PausedScreen", game.Run("tap PauseButton", "wait 20"));
		Assert.Contains("OTotalScore=50", game.Run("tap PlayButton"));
		Assert.Equal("GamePlayScreen", game.MainScreen);
	}

	static Game StartTicTacToe()
	{
		var game = new Game().AtSinglePlayerScreen();
		game.Run("tap TicTacToeButton", "tap StartButton", "wait 1");
		Assert.Equal(550, game.Coins);
		return game;
	}

	[Fact]
	public void TicTacToeMarksCloseCellsAndALineWins()
	{
		var game = StartTicTacToe();
		// S_16 gives 16 one mark, D_7 gives 7 two, and S_1 gives 1 one.
		game.Throw("S_16", "D_7", "S_1");
		Assert.Contains("16/PlayerCount=_,", game.Shown);
		Assert.Contains(", 7/PlayerCount=__", game.Shown);
		// T_10 closes 10 with three marks. Bull'sEye_25 counts as two marks on 25.
		game.Throw("T_10", "Bull'sEye_25", "T_17");
		Assert.Contains("10/ClosedCross=x", game.Shown);
		Assert.Contains("25/PlayerCount=__,", game.Shown);
		Assert.Equal("GamePlayScreen", game.MainScreen);
		// Bull_25 adds the third mark on 25. With 10 and 17 already closed by triples, this
		// completes a line and wins, paying 100 on the 50 stake.
		game.Throw("Bull_25");
		Assert.Contains("25/ClosedCross=x", game.Shown);
		Assert.Equal("TTTGameWon", game.MainScreen);
		Assert.Equal(650, game.Coins);
		Assert.Equal("100", game.Text("P1_cash"));
	}

	[Fact]
	public void TicTacToeMarkClosingARowAndAColumnPaysOnceAndACellClosedByTheComputerTakesNoMarks()
	{
		var game = StartTicTacToe();
		// scores[5] is marked as closed by the computer, and after T_8 it holds no player closing
		// marks.
		game.Controller._TTTAssets.scores[5].OpponentClosed = true;
		game.Throw("T_8");
		Assert.Equal(0, game.Controller._TTTAssets.scores[5].PlayerClosedCount);
		game.Run("throw T_12", "throw T_13");
		game.Throw("T_20", "T_16");
		Assert.Equal("GamePlayScreen", game.MainScreen);
		// T_10 completes a row and a column at once, yet it pays a single 100, so coins reach 650.
		game.Throw("T_10");
		Assert.Equal(("TTTGameWon", 650, "100"), (game.MainScreen, game.Coins, game.Text("P1_cash")));
	}

	[Fact]
	public void TicTacToeIsLostWhenTheComputerClosesALine()
	{
		var game = StartTicTacToe();
		// One point a dart never closes a cell here, so the computer closes a line first; the cap
		// ends the loop if it never does. The stake is lost, so coins stay at 550.
		for (int turn = 0; turn < 40 && game.MainScreen == "GamePlayScreen"; turn++)
			game.Throw("S_1", "S_1", "S_1");
		Assert.Equal("TTTGameLost", game.MainScreen);
		Assert.Equal(550, game.Coins);
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeRestartOrGoHome()
	{
		var game = new Game().AtMainMenu();
		game.Run("tap PassAndPlayButton", "tap StartButton", "wait 1", "tap PauseButton");
		// Pausing sets Time.timeScale to 0 and PlayButton restores it to 1. Back toggles between
		// the pause and play screens.
		Assert.Equal(("PausedScreen", 0f), (game.MainScreen, Time.timeScale));
		game.Run("tap PlayButton");
		Assert.Equal(("GamePlayScreen", 1f), (game.MainScreen, Time.timeScale));
		game.Run("back");
		Assert.Equal("PausedScreen", game.MainScreen);
		game.Run("back");
		Assert.Equal("GamePlayScreen", game.MainScreen);
		// RestartButton on the pause screen loads the level 0 menu with time running again, while
		// HomeButton loads level 1.
		game.Run("tap PauseButton", "tap RestartButton");
		Assert.Equal(("MainScreen", 0, 1f), (game.MainScreen, Application.loadedLevel, Time.timeScale));
		game.Run("tap PassAndPlayButton", "tap StartButton", "wait 1", "tap PauseButton", "tap HomeButton");
		Assert.Equal(("MainScreen", 1), (game.MainScreen, Application.loadedLevel));
	}

	[Fact]
	public void BackDoesNotPauseDuringTheComputersTurn()
	{
		var game = new Game().AtSinglePlayerScreen();
		// Three one-point darts and 1.5 seconds put the computer on its turn, when back does not
		// open the pause screen.
		game.Run("tap 301Button", "tap StartButton", "wait 1", "throw S_1", "throw S_1", "throw S_1", "wait 1.5");
		Assert.Equal(TURN.AITURN, game.Controller.TurnControll);
		game.Run("back");
		Assert.Equal("GamePlayScreen", game.MainScreen);
	}
}
