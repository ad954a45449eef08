using System.IO;
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A start of the game in the example's scene, as a new process would start it: its own
/// PlayerPrefs file, and the game's static state as the first start finds it.
/// </summary>
public class Game
{
	public readonly Host Host;
	public readonly string PrefsFile;
	public string Shown = "";

	public Game(string prefsFile = null)
	{
		PrefsFile = prefsFile ?? Path.Combine(Path.GetTempPath(), "darts-test-" + Path.GetRandomFileName());
		PlayerPrefs.filePath = PrefsFile;
		GameController.screenIndex = 100;
		GameController.AIturn = false;
		DailyBonus.checkedDailyBonus = 0;
		FentaNorConstants._BackButtonEnable = false;
		NativePlatform.Requests.Clear();
		NativePlatform.BillingPaid = false;
		NativePlatform.MicStatus = "0";
		TournamentService.Calls.Clear();
		TournamentService.PlayAgainAllowed = true;
		UnityEngine.Random.InitState(7);
		Host = new Host();
	}

	/// <summary>Runs the commands and returns what the last one shows.</summary>
	public string Run(params string[] commands)
	{
		foreach (var c in commands) Shown = Host.Run(c);
		Assert.Empty(UnityEngine.Debug.errors);
		return Shown;
	}

	public int Coins => PlayerPrefs.GetInt("DartsCoins");
	public GameController Controller => GameController.instance;
	public string MainScreen => Controller._guiHandler._mainScreenManager._CurrentScreen.name;
	public string Text(string name) => Object.FindObjectsOfType<GUIText>().Last(t => t.name == name).text;

	/// <summary>Waits for the player's next turn, then throws at each segment.</summary>
	public string Throw(params string[] segments)
	{
		for (int i = 0; i < 100 && !(Controller.TurnControll != TURN.AITURN && Controller.TurnControll != TURN.NONE && Controller.curDartCount == 0
			&& Controller._USERINPUTSTATES == GameController.USERINPUTSTATES.None); i++)
			Run("wait 0.5");
		foreach (var segment in segments) Run("throw " + segment);
		return Shown;
	}

	/// <summary>Past the first start's loading screen and daily bonus, on MainScreen.</summary>
	public Game AtMainMenu()
	{
		Run("wait 3", "tap BackButton");
		Assert.Equal("MainScreen", MainScreen);
		return this;
	}

	/// <summary>
	/// The way the game reaches SinglePlayerScreen: a tournament game's time-up screen restarts
	/// time attack there.
	/// </summary>
	public Game AtSinglePlayerScreen()
	{
		AtMainMenu().Run("tap Tournament", "wait 2.5", "tap Play", "wait 62", "wait 3", "tap RestartButton");
		Assert.Equal("SinglePlayerScreen", MainScreen);
		return this;
	}
}
