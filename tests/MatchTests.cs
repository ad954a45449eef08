/*
 * Plays whole 301 matches against the computer through the scripted Game host. Each test sends
 * taps, throws, swipes and waits, then reads scores, the turn, coins and the result screen from
 * the controller. StartMatch opens the 301 setup, applies any extra setup taps and starts the
 * match, so the match tests begin on the player's first turn with the stake already taken. Two
 * theories check the set-count rule and the segment-code scoring directly.
 */
using UnityEngine;
using Xunit;

public class MatchTests
{
	static Game StartMatch(params string[] setup)
	{
		var game = new Game().AtSinglePlayerScreen();
		game.Run("tap 301Button");
		game.Run(setup);
		// With the default setup, StartButton takes a 50 stake from 600 coins, leaving the 550
		// that the first test checks.
		game.Run("tap StartButton", "wait 1");
		return game;
	}

	[Fact]
	public void A301MatchAgainstTheComputerIsWonOnExactlyZero()
	{
		var game = StartMatch();
		Assert.Equal(550, game.Coins);
		// The short swipe throws no dart, so the count stays at 2. The next T_20 still completes a
		// 180 turn, and 301 − 180 = 121.
		game.Run("throw T_20", "throw T_20", "swipe 540 700 0 10");
		Assert.Equal(2, game.Controller.curDartCount);
		Assert.Contains("P1Score=60, P2Score=60, P3Score=60, PTotalScore=121", game.Run("throw T_20"));

		game.Run("wait 2");
		Assert.Equal(TURN.AITURN, game.Controller.TurnControll);
		game.Throw();
		// After one computer turn its total lies between 121, the most a three-dart turn can
		// remove, and 300, so it scored at least one point.
		Assert.InRange(game.Controller.ScoreStatus.opponentTotalScore, 121, 300);
		Assert.Equal(3, game.Controller.OpponentScoresText.Length);

		// 60 + 57 + 4 = 121 takes the player from 121 to exactly zero.
		game.Throw("T_20", "T_19", "D_2");
		Assert.Equal(0, game.Controller.ScoreStatus.playerTotalScore);
		game.Run("wait 2");
		Assert.Equal(("YouWinSelectionScreen", TURN.NONE), (game.MainScreen, game.Controller.TurnControll));
		// The win pays twice the 50 stake: 550 + 100 = 650, which matches P1_cash.
		Assert.Equal(650, game.Coins);
		// Four T_20 darts were thrown in all, and both turns, 180 and 121, count in the 100
		// column.
		Assert.Equal(("4", "2", "0", "100"), (game.Text("P1_T20"), game.Text("P1_100"), game.Text("P1_Bulls"), game.Text("P1_cash")));

		game.Run("tap RestartButton", "wait 0.5");
		Assert.Equal("301SelectionScreen", game.MainScreen);
	}

	[Fact]
	public void AThrowPastZeroBustsBackToTheScoreBeforeTheTurn()
	{
		var game = StartMatch();
		game.Throw("T_20", "T_20", "T_20");
		// From 121, a 50 bull and a 60 leave 11. The next T_20 would reach −49, so the turn busts
		// back to 121.
		game.Throw("Bull'sEye_25", "T_20");
		Assert.Equal(11, game.Controller.ScoreStatus.playerTotalScore);
		game.Run("throw T_20");
		Assert.Equal(121, game.Controller.ScoreStatus.playerTotalScore);
		// The bull from the busted turn still counts in the stats.
		Assert.Equal(1, game.Controller.Player1Stats._BullsCount);
		game.Run("wait 1");
		Assert.Equal(TURN.AITURN, game.Controller.TurnControll);
	}

	[Fact]
	public void TheComputerWinsWhenThePlayerKeepsMissing()
	{
		var game = StartMatch();
		Random.InitState(1); // the computer's winning dart is the third of its turn
		// The 40-turn cap ends the loop even if the result screen never comes. Three points a turn
		// cannot finish 301 within 40 turns.
		for (int turn = 0; turn < 40 && game.MainScreen == "GamePlayScreen"; turn++)
			game.Throw("S_1", "S_1", "S_1");
		game.Run("wait 2");
		Assert.Equal(("YouLoseSelectionScreen", TURN.NONE), (game.MainScreen, game.Controller.TurnControll));
		// The lost stake is not returned, so coins stay at 550, and the computer's side shows the
		// 100 payout.
		Assert.Equal(550, game.Coins);
		Assert.Equal("100", game.Text("P2_cash"));
	}

	[Fact]
	public void SetsWonDecideTheMatch()
	{
		// One SetNextButton tap makes three sets at 50 each, so 600 − 150 = 450.
		var game = StartMatch("tap SetNextButton");
		Assert.Equal(450, game.Coins);
		game.Throw("T_20", "T_20", "T_20");
		game.Throw("T_20", "T_19", "D_2");
		Assert.Contains("SetsIndex=1 - 0", game.Run("wait 1"));
		// Winning one set resets both totals to 301 and play goes on, because with three sets a
		// side must win more than one.
		Assert.Equal((301, 301), (game.Controller.ScoreStatus.playerTotalScore, game.Controller.ScoreStatus.opponentTotalScore));
		Assert.Equal("GamePlayScreen", game.MainScreen);
		game.Throw("T_20", "T_20", "T_20");
		game.Throw("T_20", "T_19", "D_2");
		game.Run("wait 2");
		Assert.Equal("YouWinSelectionScreen", game.MainScreen);
		// Winning the match pays twice the 150 stake: 450 + 300 = 750.
		Assert.Equal(750, game.Coins);
	}

	[Fact]
	public void AFiveSetMatchGoesOnUntilASideHasWonThree()
	{
		// Two taps make five sets, so a side needs three set wins.
		var game = StartMatch("tap SetNextButton", "tap SetNextButton");
		game.Throw("T_20", "T_20", "T_20");
		game.Throw("T_20", "T_19", "D_2");
		// Zero-point darts let the computer take a set. The cap stops the loop if it never does.
		for (int turn = 0; turn < 40 && game.Controller.ScoreStatus.SetsLost == 0; turn++)
			game.Throw("z_0", "z_0", "z_0");
		game.Throw("T_20", "T_20", "T_20");
		game.Throw("T_20", "T_19", "D_2");
		// With five sets the limit is 2, so a 2 − 1 score keeps the match going and the next set
		// win ends it.
		Assert.Contains("SetsIndex=2 - 1", game.Run("wait 1"));
		Assert.Equal("GamePlayScreen", game.MainScreen);
		game.Throw("T_20", "T_20", "T_20");
		game.Throw("T_20", "T_19", "D_2");
		game.Run("wait 2");
		Assert.Equal("YouWinSelectionScreen", game.MainScreen);
	}

	/// <summary>
	/// Each case is the set count halved and rounded down, for example 9 gives 4 and 2 gives 1. A
	/// side wins once its set wins exceed this value.
	/// </summary>
	[Theory]
	[InlineData(1, 0)]
	[InlineData(3, 1)]
	[InlineData(5, 2)]
	[InlineData(7, 3)]
	[InlineData(9, 4)]
	[InlineData(2, 1)]
	public void SetsToBeCheckedIsHowManySetsASideMustWinMoreThan(int sets, int toBeChecked) =>
		Assert.Equal(toBeChecked, new GameController.SCORESTATUSIN3D { NoOfSetsToBePlayed = sets }.SetsToBeChecked());

	/// <summary>
	/// ScoreValue's second argument picks the result: 1 gives the points, 2 the multiplier and 3
	/// the segment number. For example, D_20 gives 40, 2 and 20, and Bull'sEye_25 scores 50 with
	/// multiplier 2 on number 25.
	/// </summary>
	[Theory]
	[InlineData("S_20", 20, 1, 20)]
	[InlineData("D_20", 40, 2, 20)]
	[InlineData("T_20", 60, 3, 20)]
	[InlineData("Bull_25", 25, 1, 25)]
	[InlineData("Bull'sEye_25", 50, 2, 25)]
	[InlineData("z_0", 0, 0, 0)]
	public void ScoreCalculationReadsTheSegmentName(string code, int points, int multiplier, int number)
	{
		var score = new GameObject("Score").AddComponent<ScoreCalculation>();
		Assert.Equal((points, multiplier, number), (score.ScoreValue(code, 1), score.ScoreValue(code, 2), score.ScoreValue(code, 3)));
	}

	[Fact]
	public void ScoreCalculationRefusesACodeWithoutANumber()
	{
		var score = new GameObject("Score").AddComponent<ScoreCalculation>();
		// The bare code z has no number, and ScoreValue throws on it.
		Assert.ThrowsAny<System.Exception>(() => score.ScoreValue("z", 1));
	}
}
