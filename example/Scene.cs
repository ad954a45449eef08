// The scene that the Unity editor would have held, built in code: the same for every level, but
// that level 2 runs in M_Sports_Mode. References that the scene leaves unassigned are blank
// placeholder objects named after the field; art is a blank placeholder.
using System;
using System.Linq;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Builds each level's scene in code. Build is the level builder Host installs into the engine.
	/// It creates the handler objects, three GUI cameras with ScreenAdjust on one of them, and the
	/// main and popup ScreenManagers with their screens. It also makes the audio sources and the
	/// main camera carrying GameController with its helpers, and fills GameController's asset
	/// records. The screen helpers make a root object holding one GUIItemsManager subclass with
	/// named button children, then point the manager's fields at those children or at blank
	/// objects. Finished roots go through Prefab, and the static buttonCount, reset per level,
	/// gives each button its own screen slot.
	/// </summary>
	public static class Scene
	{
		/// <summary>
		/// Level names by index; Build treats only index 2 differently, and Host prints the name of
		/// the loaded index.
		/// </summary>
		public static readonly string[] Levels = { "First", "Menu", "FentanorGameScene", "darts" };
		/// <summary>
		/// The slot of the next button created; Build resets it, so each level's buttons start
		/// again at slot 0.
		/// </summary>
		static int buttonCount;

		// ------------------------------------------------------------ helpers

		static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0)
		{
			var go = new GameObject(name);
			// The parent is set before the local position, so x, y and z are relative to the
			// parent, or world coordinates when there is none.
			go.transform.parent = parent;
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}

		static T Add<T>(GameObject go, Action<T> set = null) where T : Component
		{
			T c = go.AddComponent<T>();
			// The optional setter runs right after the component is added, before the caller sees
			// it.
			set?.Invoke(c);
			return c;
		}

		/// <summary>A button: a texture that stands at its own place on the screen, and GUIItemButton.</summary>
		static GameObject Button(string name, Transform parent)
		{
			var go = Obj(name, parent);
			int id = buttonCount++;
			// Slots run 54 to a row, 20 pixels apart, as 16-pixel squares that never overlap. Id 0
			// sits at (0, 4), id 53 at (1060, 4), and id 60 wraps to (120, 24).
			Add<GUITexture>(go, t => t.pixelInset = new Rect(id % 54 * 20, 4 + id / 54 * 20, 16, 16));
			Add<GUIItemButton>(go);
			return go;
		}

		static GUIText Text(string name, Transform parent, string text) => Add<GUIText>(Obj(name, parent), t => t.text = text);

		/// <summary>
		/// The coin text starts empty and is a child of the given screen.
		/// </summary>
		static COINCLASS Coins(Transform screen) => new COINCLASS { coinText = Text("CoinText", screen, "") };

		/// <summary>
		/// Turns a finished object into a prefab through the engine, for later instantiation by the
		/// managers that hold it.
		/// </summary>
		static GameObject Prefab(GameObject go) => Engine.MakePrefab(go);

		/// <summary>A screen prefab with its manager and buttons.</summary>
		static (GameObject go, T manager) Screen<T>(string name, params string[] buttons) where T : GUIItemsManager
		{
			// The screen root has no parent; buttons are created in the order given, so their
			// slots follow that order.
			var go = Obj(name);
			T manager = Add<T>(go);
			foreach (var b in buttons) Button(b, go.transform);
			return (go, manager);
		}

		/// <summary>
		/// Looks only among direct children, so the name must be one of the buttons passed to
		/// Screen or an object created under the root.
		/// </summary>
		static GameObject Child(GameObject screen, string name) => screen.transform.Find(name).gameObject;

		static ScreenManager SubScreenManager(string name, params GameObject[] screens)
		{
			var go = Obj(name);
			// Each given screen becomes a prefab of its own; the returned manager object is not a
			// prefab until the caller passes it through Prefab.
			var manager = Add<ScreenManager>(go, m => m._Screens = screens.Select(Prefab).ToArray());
			return manager;
		}

		// ------------------------------------------------------------ the level

		public static void Build(int level)
		{
			// Resetting here makes button slots repeat identically every time a level is built.
			buttonCount = 0;
			// Host's back command addresses the handler by this object name.
			Obj("ExternalInterfaceHandler").AddComponent<ExternalInterfaceHandler>();
			Obj("videoadsScript").AddComponent<videoadsScript>();
			Obj("FentaNorHandler").AddComponent<FentaNorHandler>();

			var gamehandler = Add<Gamehandler>(Obj("Gamehandler"));
			var sceneHandler = Add<GameSceneHandler>(Obj("GameSceneHandler", gamehandler.transform));
			// The loading manager's screens: an empty screen and a loading screen with its
			// animation.
			sceneHandler._Screens = new[] { Prefab(Empty("EmptyScreen")), Prefab(Loading<EmptyScreenManagerForBG>("LoadingScreenToMain")) };
			// Level 2 is the only level that runs in M_Sports_Mode; MainScreen also disables Home
			// there.
			if (level == 2) sceneHandler._eGameStates = GameSceneHandler.eGameStates.M_Sports_Mode;
			gamehandler._LoadingScreenManager = sceneHandler;

			// The target sits at z 9.8, 0.2 in front of the board object placed at z 10.
			var target = Obj("Target", null, 0, 0, 9.8f);
			var guiCameras = new Camera[3];
			for (int i = 0; i < 3; i++)
				guiCameras[i] = Add<Camera>(Obj("GUICamera" + i), c => { c.orthographic = true; c.orthographicSize = 5; c.depth = 1 + i; });
			Add<ScreenAdjust>(guiCameras[1].gameObject, s =>
			{
				// The bars start at y 4.5 and −4.5; View reports where ScreenAdjust leaves them.
				s._GameObjectArrayUp = new[] { Obj("TopBar", null, 0, 4.5f) };
				s._GameObjectArrayDown = new[] { Obj("BottomBar", null, 0, -4.5f) };
				s._GameObjectArrayCenter = new GameObject[0];
				s._GameObjectScaleCenter = new GameObject[0];
				s._GameObjectScaleYAndSetTile = new GameObject[0];
			});

			var mainScreens = Add<ScreenManager>(Obj("MainScreenManager"));
			mainScreens._Screens = MainScreens(level).Select(Prefab).ToArray();
			var popups = Add<ScreenManager>(Obj("PopupScreenManager"));
			// Index 0 is an empty screen; each other popup carries one line of text and removes
			// itself after a delay.
			popups._Screens = new[] { Empty("EmptyScreen"), Popup("UserTurnPopup", "Your Turn"), Popup("AITurnPopup", "Computer's Turn"),
				Popup("Player1TurnPopup", "Player 1's Turn"), Popup("Player2TurnPopup", "Player 2's Turn"), Popup("GameShotPopup", "Game Shot!") }.Select(Prefab).ToArray();

			// Describe reports "music on" while this source is playing.
			var music = Add<AudioSource>(Obj("BGMusic"), a => a.clip = new AudioClip("bg_music"));
			var effects = Add<AudioSource>(Obj("SoundEffects"));

			var cameraObject = Obj("Main Camera");
			// The MainCamera tag is what Camera.main looks for, and Host.Throw uses Camera.main to
			// aim.
			cameraObject.tag = "MainCamera";
			Add<Camera>(cameraObject);
			var dailyBonus = Add<DailyBonus>(cameraObject);
			var input = Add<InputHandler>(cameraObject);
			var scoring = Add<ScoreCalculation>(cameraObject);
			Add<FPS>(cameraObject);
			var game = Add<GameController>(cameraObject);
			// Host.View finds this quad by the name "Background".
			Add<MeshRenderer>(Obj("Background")).gameObject.AddComponent<SetFront>().activeCamera = cameraObject;

			game._sInputHandler = input;
			game._sScoreCalculation = scoring;
			game._DailyBonusObj = dailyBonus;
			game.TargetTransform = target.transform;
			game.MinYToSwipe = 20;
			game._iRateCallCountOnPlayerWin = 3;
			// Sound effects are looked up by clip name; each clip is named after its entry.
			game._soundPlayer = new SOUNDCONTROLLER
			{
				BGMUSICOBJ = music, CLIPMUSICOBJ = effects,
				clips = new[] { "Button", "DartThrow", "DartHit", "BullsEye", "TimeUp" }
					.Select(n => new SOUNDCONTROLLER.AudioClips { clipName = n, clips = new AudioClip(n) }).ToArray()
			};
			game._guiHandler = new GameController.GUIHANDLER
			{
				_mainScreenManager = mainScreens, _popUpScreenManager = popups,
				BgSubScreenManagerPrefab = Prefab(BackgroundPrefab()),
				OutOfCoinSubScreenPrefab = Prefab(OutOfCoinsPrefab()),
				AySurePopupPrefab = Prefab(AreYouSurePrefab()),
				DailyBonusScreen = Prefab(DailyBonusPrefab()),
			};
			// Host.Throw reads DistanceToMaintianForTarget (10) and YDiffForTarget (0.5) from this
			// record to place its swipe.
			game.DartPostionsClass = new GameController.DartsTransform
			{
				InitialPosition = new Vector3(0, -1, 1), InitialRotation = Vector3.zero, HidingPosition = new Vector3(0, -100, 0),
				InitialScaleOfDart = Vector3.one, distanceToMaintainForDart = 1.5f, DistanceToMaintianForTarget = 10,
				YDiffForTarget = 0.5f, DistanceToCheckCollision = 0.6f
			};
			// View lists the orthographic sizes of these three cameras.
			game.ScoreStatus = new GameController.SCORESTATUSIN3D { PlayerName = "You", OpponentName = "Computer", CameraInArrayForScreenAdjust = guiCameras };
			game._AiThrowingHandler = new GameController.AITHROWINGHANDLER { TimeToBeChecked = 1 };
			// Starting scores: 301 and 501 for the countdown modes, and 0 for the time mode.
			game._301Assets = new GameController.MODEASSETS { InitialScoreToBeGiven = 301 };
			game._501Assets = new GameController.MODEASSETS { InitialScoreToBeGiven = 501 };
			game._TimeModeAssets = new GameController.MODEASSETS { InitialScoreToBeGiven = 0 };
			game._TimerValues = new GameController.TIMERVALUES { TimeGiven = 60 };
			// Arrays of three empty slots, one per dart of a turn.
			game.PlayerScoresText = new TextMesh[3];
			game.OpponentScoresText = new TextMesh[3];
			game.Player1Stats = new GameController.GAMEPLAYSTATS();
			game.Player2Stats = new GameController.GAMEPLAYSTATS();
			game._TTTAssets = new GameController.TTTASSETS
			{
				crossForPlayer = "x", crossForOpponent = "o",
				scores = TicTacToeCells.Select(n => new GameController.TTTSCOREASSTES { ObjName = n }).ToArray()
			};
			game.GamePlayAssets = new GameController.GAMEPLAYASSETS
			{
				DartBoardPrefab = Prefab(Board()),
				DartArrowPrefab = Prefab(Dart("Dart", true)),
				AIMAINDARTPrefab = Prefab(Dart("AIDart", false)),
				DartToShowOnBoardPrefab = Prefab(ShownDart("DartOnBoard")),
				AIDartToShowOnBoardPrefab = Prefab(ShownDart("AIDartOnBoard")),
				ScoringTextsGeneral = Prefab(Scoreboard()),
				TicTacToeScoring = Prefab(TicTacToeBoard()),
				DartToShowOnBoardRef = new GameObject[3], AIDartToShowRef = new GameObject[3],
				User1Material = new Material("Player1"), User2Material = new Material("Player2"),
				ScoreNameMaterial = new Material("ScoreName"), TimeLeftMaterial = new Material("TimeLeft"),
			};
		}

		// ------------------------------------------------------------ screens

		static GameObject Empty(string name) => Screen<EmptyScreenManagerForBG>(name).go;

		static GameObject Popup(string name, string text)
		{
			var (go, manager) = Screen<EmptyScreenManagerForBG>(name);
			// The popup removes itself one second after it appears.
			manager.destroyAfterTime = true;
			manager.TimeToDelay = 1f;
			Text("PopupText", go.transform, text);
			return go;
		}

		static GameObject Loading<T>(string name) where T : GUIItemsManager
		{
			var (go, _) = Screen<T>(name);
			var item = Obj("LoadingAnimation", go.transform);
			Add<GUITexture>(item);
			Add<GUIFrameAnimation>(item, a =>
			{
				// Four frames, loading_0 to loading_3, shown 0.1 s apart; Describe prints the name
				// of the current one.
				a._AnimationTextures = Enumerable.Range(0, 4).Select(i => new Texture2D("loading_" + i)).ToArray();
				a._DelayBWFrames = 0.1f;
			});
			Text("LoadingText", go.transform, "Loading...");
			return go;
		}

		static GameObject[] MainScreens(int level)
		{
			// The five result screens share TTTGameLostScreenManager and differ only in title and
			// stat keys.
			return new[]
			{
				Loading<LoadingScreenManager>("LoadingScreen"), MainScreen(level), SinglePlayerScreen(), X01Screen<_301SelectionScreenManager>("301SelectionScreen"),
				X01Screen<_501SelectionScreenManager>("501SelectionScreen"), TicTacToeScreen(), PassAndPlayScreen(), CoinShopScreen(),
				SettingsScreen(), TutorialScreen(), RulesScreen(), GamePlayScreen(), PausedScreen(),
				ResultScreen("YouWinSelectionScreen", "You Win", "P1_T20", "P1_100", "P1_Bulls", "P1_cash"),
				ResultScreen("YouLoseSelectionScreen", "You Lose", "P2_T20", "P2_100", "P2_Bulls", "P2_cash"),
				ResultScreen("TTTGameWon", "You Win", "P1_cash"), ResultScreen("TTTGameLost", "You Lose", "P2_cash"),
				PassAndPlayOverScreen(), TimesUpScreen(), TimesUpFentanorScreen()
			};
		}

		static GameObject MainScreen(int level)
		{
			var (go, m) = Screen<MainMenuScreenManager>("MainScreen", "SinglePlayerButton", "PassAndPlayButton", "SettingsButton", "CoinButton",
				"GCButton", "Tournament", "Offline", "Home", "Play", "ReturnToMainMenu");
			var t = go.transform;
			m._coinStats = Coins(t);
			m.SinglePlayer = Child(go, "SinglePlayerButton"); m._Pass = Child(go, "PassAndPlayButton"); m._SettingsBtn = Child(go, "SettingsButton");
			// Several fields point at the same button object, such as CoinBtn and _GoCoinBtn.
			m.CoinBtn = Child(go, "CoinButton"); m._GoCoinBtn = m.CoinBtn; m.GcButton = Child(go, "GCButton"); m.GameCenter = m.GcButton;
			m.Tournament = Child(go, "Tournament"); m.Offline = Child(go, "Offline"); m.Home = Child(go, "Home"); m.Play = Child(go, "Play");
			m._ReturnToMenu = Child(go, "ReturnToMainMenu"); m._PlayBtn = m.Play.GetComponent<GUITexture>(); m._BackButton = m.Home;
			m._Text = m._coinStats.coinText.gameObject;
			m._Coin = Obj("_Coin", t); m.Loading = Obj("Loading", t); m.CoinBtnFree = Obj("CoinBtnFree", t); m.CoinBtnCustom = Obj("CoinBtnCustom", t);
			m._Exit = new[] { Obj("_Exit", t) };
			// Disabling the component hides the button from both Host.FindButton and Describe.
			if (level == 2) m.Home.GetComponent<GUIItemButton>().enabled = false;
			return go;
		}

		static GameObject SinglePlayerScreen()
		{
			var (go, m) = Screen<SinglePlayerScreenManager>("SinglePlayerScreen", "301Button", "501Button", "TicTacToeButton", "TimeAttackButton", "CoinButton", "HomeButton");
			var t = go.transform;
			m._coinStats = Coins(t);
			m.CoinText = m._coinStats.coinText.gameObject;
			m._GoCoinBtn = Child(go, "CoinButton");
			m._TicTac = Obj("_TicTac", t); m._TicImage = Obj("_TicImage", t); m.Three = Obj("Three", t); m.ThreeImage = Obj("ThreeImage", t);
			m.Five = Obj("Five", t); m.FiveImage = Obj("FiveImage", t); m.Coin = Obj("Coin", t); m.CoinImage = Obj("CoinImage", t);
			m.TimeButton = Obj("TimeButton", t); m.PlauButton = Obj("PlauButton", t); m.PlayImage = Obj("PlayImage", t);
			m.TimeImage = Obj("TimeImage", t); m.TimeImage1 = Obj("TimeImage1", t); m._GoCoinCustom = Obj("_GoCoinCustom", t);
			return go;
		}

		/// <summary>
		/// Three ranks, each with three bet amounts, copied into the 301, 501 and tic-tac-toe
		/// screens' own record types.
		/// </summary>
		static readonly (string rank, int[] bets)[] Ranks = { ("Beginner", new[] { 50, 100, 150 }), ("Amateur", new[] { 100, 200, 300 }), ("Pro", new[] { 250, 500, 1000 }) };

		static GameObject X01Screen<T>(string name) where T : GUIItemsManager
		{
			var (go, manager) = Screen<T>(name, "HomeButton", "RankIndexPrevButton", "RankIndexNextButton", "SetPrevButton", "SetNextButton",
				"Bet_Value_PreviousBG", "Bet_Value_NextBG", "StartButton", "CoinButton");
			var t = go.transform;
			// dynamic lets the shared fields be set on either manager type; a field the type lacks
			// fails only when this line runs.
			dynamic m = manager;
			m._coinStats = Coins(t);
			m._GoCoinBtn = Child(go, "CoinButton");
			m._GoCoinCustom = Obj("_GoCoinCustom", t);
			// Only the 301 screen gets _GoCoinTxt.
			if (manager is _301SelectionScreenManager s301)
			{
				s301.Ranks = new _301SelectionScreenManager.RANKINDEXASSETS { RankGameObjects = Text("RankText", t, ""),
					_Rank = Ranks.Select(r => new _301SelectionScreenManager.RANKINDEXASSETS.RANKWITHBETS { RankTexts = r.rank, BetAmounts = r.bets }).ToArray() };
				s301.Sets = new _301SelectionScreenManager.SETINDEXASSETS { SetGameObject = Text("SetText", t, ""), SetTexts = new[] { "1 Set", "3 Sets", "5 Sets" } };
				s301.Bets = new _301SelectionScreenManager.BETINDEXASSETS { BetGameObject = Text("BetText", t, "") };
				s301._GoCoinTxt = Obj("_GoCoinTxt", t);
			}
			else if (manager is _501SelectionScreenManager s501)
			{
				s501.Ranks = new _501SelectionScreenManager.RANKINDEXASSETS { RankGameObjects = Text("RankText", t, ""),
					_Rank = Ranks.Select(r => new _501SelectionScreenManager.RANKINDEXASSETS.RANKWITHBETS { RankTexts = r.rank, BetAmounts = r.bets }).ToArray() };
				s501.Sets = new _501SelectionScreenManager.SETINDEXASSETS { SetGameObject = Text("SetText", t, ""), SetTexts = new[] { "1 Set", "3 Sets", "5 Sets" } };
				s501.Bets = new _501SelectionScreenManager.BETINDEXASSETS { BetGameObject = Text("BetText", t, "") };
			}
			return go;
		}

		static GameObject TicTacToeScreen()
		{
			var (go, m) = Screen<TicTacToeScreenManager>("TicTacToeScreen", "HomeButton", "RankIndexPrevButton", "RankIndexNextButton",
				"Bet_Value_PreviousBG", "Bet_Value_NextBG", "StartButton", "CoinButton");
			var t = go.transform;
			m._coinstats = Coins(t);
			m._GoCoinBtn = Child(go, "CoinButton");
			m._GoCoinCustom = Obj("_GoCoinCustom", t);
			m.Ranks = new TicTacToeScreenManager.RANKINDEXASSETS { RankGameObjects = Text("RankText", t, ""),
				_Rank = Ranks.Select(r => new TicTacToeScreenManager.RANKINDEXASSETS.RANKWITHBETS { RankTexts = r.rank, BetAmounts = r.bets }).ToArray() };
			m.Bets = new TicTacToeScreenManager.BETINDEXASSETS { BetGameObject = Text("BetText", t, "") };
			return go;
		}

		static GameObject PassAndPlayScreen()
		{
			var (go, m) = Screen<PassPlayScreenManager1>("PassAndPlayScreen", "ModePrevButton", "ModeNextButton", "StartButton", "HomeButton", "CoinButton");
			var t = go.transform;
			m._coinStats = Coins(t);
			m._GoCoinBtn = Child(go, "CoinButton");
			m._GoCoinCustom = Obj("_GoCoinCustom", t);
			// The mode text starts at "301", the first of the two mode names.
			m.Modes = new PassPlayScreenManager1.MODESELECTIONASSETS { ModeName = new[] { "301", "501" }, ModeGameObject = Text("ModeText", t, "301") };
			return go;
		}

		static GameObject CoinShopScreen()
		{
			// Buttons are named by price, from 0 to 4 dollars.
			var (go, m) = Screen<CoinShopScreenManager>("CoinShopSelectionScreen", "0DollarButton", "1DollarButton", "2DollarButton", "3DollarButton", "4DollarButton", "BackButton");
			m._coinStats = Coins(go.transform);
			Text("RemoveAdds", go.transform, "Any pack removes the ads");
			m._GoRemoveAdds = Obj("_GoRemoveAdds", go.transform);
			return go;
		}

		static GameObject SettingsScreen()
		{
			// "Privacy Policy " keeps a trailing space; Host trims button names, so "tap Privacy
			// Policy" still finds it.
			var (go, m) = Screen<SettingScreenManager>("SettingScreen2", "MusicOff", "MusicOn", "TutorialButton", "RulesButton", "Privacy Policy ", "OptOutOn", "OptOutoff", "HomeButton");
			m._OptOutOn = Child(go, "OptOutOn");
			m._OptOutoff = Child(go, "OptOutoff");
			return go;
		}

		static GameObject TutorialScreen()
		{
			var (go, _) = Screen<TutorialScreenMAnager>("TutorialScreen", "BackButton");
			Text("TutorialText", go.transform, "Swipe up to throw the dart at the point you touch.");
			return go;
		}

		static GameObject RulesScreen()
		{
			var (go, m) = Screen<RulesScreenManager>("RulesScreen", "BackButton");
			var (scroller, s) = Screen<RulesScroller>("RulesScroller");
			// Pages become children of Pages, each shifted by its index times _PageWidth along x;
			// Describe counts these children as pages.
			s._Content = Obj("Pages", scroller.transform).transform;
			string[] pages = { "301/501: score down to exactly zero.", "Tic-tac-toe: hit a number three times to close its cell.", "Time attack: score all you can in the time given." };
			for (int i = 0; i < pages.Length; i++)
				Text("Page" + (i + 1), Obj("Page" + (i + 1), s._Content, i * s._PageWidth).transform, pages[i]);
			// The scroller sits inside its own sub-screen manager, which the rules manager holds
			// as a prefab.
			m.RulesScrollerSubScreenPrefab = Prefab(SubScreenManager("RulesScrollerScreenManager", scroller).gameObject);
			return go;
		}

		static GameObject GamePlayScreen() => Screen<GamePlayScreenManager>("GamePlayScreen", "PauseButton").go;

		static GameObject PausedScreen()
		{
			var (go, m) = Screen<PauseScreenManager>("PausedScreen", "HomeButton", "RestartButton", "PlayButton");
			m._GoHomeBtn = Child(go, "HomeButton"); m._GoRestartBtn = Child(go, "RestartButton"); m._GoPlayBtn = Child(go, "PlayButton");
			Text("PausedText", go.transform, "Paused");
			return go;
		}

		static GameObject ResultScreen(string name, string title, params string[] stats)
		{
			var (go, m) = Screen<TTTGameLostScreenManager>(name, "HomeButton", "RestartButton", "CoinButton");
			var t = go.transform;
			Text("Title", t, title);
			m._coinStats = Coins(t);
			m.gamePlayStats = new TTTGameLostScreenManager.GAMEPLAYSTATS
			{
				tranformReferences = stats.Select(s => new TTTGameLostScreenManager.GAMEPLAYSTATS.REF { ValueToReadIndex = s, textToChange = Text(s, t, "") }).ToArray()
			};
			// Titles with Win or Won, namely YouWinSelectionScreen and TTTGameWon, use the real
			// CoinButton as the win button and get a blank lost button; the rest get the reverse.
			bool won = name.Contains("Win") || name.Contains("Won");
			m._goWinCoinBtn = won ? Child(go, "CoinButton") : Obj("_goWinCoinBtn", t);
			m._GoLostCoinBtn = won ? Obj("_GoLostCoinBtn", t) : Child(go, "CoinButton");
			m._GoCoinCustom = Obj("_GoCoinCustom", t);
			return go;
		}

		static GameObject PassAndPlayOverScreen()
		{
			var (go, m) = Screen<PassAndPlayScreenManager>("PassAndPlayGameOvereScreen", "HomeButton", "RestartButton", "CoinButton");
			var t = go.transform;
			m._coinStats = Coins(t);
			m._GoCoinBtn = Child(go, "CoinButton");
			m._GoCoinCustom = Obj("_GoCoinCustom", t);
			m.gamePlayStats = new PassAndPlayScreenManager.GAMEPLAYSTATS
			{
				tranformReferences = new[] { "WinningText", "P1_T20", "P1_100", "P1_Bulls", "P2_T20", "P2_100", "P2_Bulls" }
					.Select(s => new PassAndPlayScreenManager.GAMEPLAYSTATS.REF { ValueToReadIndex = s, textToChange = Text(s, t, "") }).ToArray()
			};
			return go;
		}

		static GameObject TimesUpScreen()
		{
			var (go, m) = Screen<TimeUpScreenMAnager>("TimesUpScreen", "HomeButton", "RestartButton", "RestartButtonMs", "CoinButton");
			var t = go.transform;
			m._coinStats = Coins(t);
			m.Homebtn = Child(go, "HomeButton"); m.Restart = Child(go, "RestartButton"); m.RestartBtnMs = Child(go, "RestartButtonMs");
			m._CoinButton = Child(go, "CoinButton"); m._GoCoinBtn = m._CoinButton; m._CoinText = m._coinStats.coinText.gameObject;
			// The out parameters write HighScoreText and FinalCash straight into the manager's
			// fields.
			var stats = TimeStats(t, out m.HighScoreText, out m.FinalCash);
			m.gamePlayStats = new TimeUpScreenMAnager.GAMEPLAYSTATS { tranformReferences = stats.Select(s => new TimeUpScreenMAnager.GAMEPLAYSTATS.REF { ValueToReadIndex = s.key, textToChange = s.text }).ToArray() };
			m._CoinImage = Obj("_CoinImage", t); m.HighScoreImage = Obj("HighScoreImage", t); m.CashWon = Obj("CashWon", t);
			m.CashWonImage = Obj("CashWonImage", t); m._GoCoinCustom = Obj("_GoCoinCustom", t);
			return go;
		}

		static GameObject TimesUpFentanorScreen()
		{
			var (go, m) = Screen<TimeUpFentanorScreenManager>("TimesUpFentanorScreen", "HomeButton", "RestartButton", "RestartButtonMs", "CoinButton");
			var t = go.transform;
			m._coinStats = Coins(t);
			m.Homebtn = Child(go, "HomeButton"); m._HomeBtn = m.Homebtn; m.Restart = Child(go, "RestartButton"); m._PlayButton = m.Restart;
			// Retry is a text object rather than a button, so Host cannot tap it.
			m.RestartBtnMs = Child(go, "RestartButtonMs"); m._RetryBtn = Text("RetryBtn", t, "Retry?").gameObject;
			m._CoinButton = Child(go, "CoinButton"); m._GoCoinBtn = m._CoinButton; m._CoinText = m._coinStats.coinText.gameObject;
			var stats = TimeStats(t, out m.HighScoreText, out m.FinalCash);
			m.gamePlayStats = new TimeUpFentanorScreenManager.GAMEPLAYSTATS { tranformReferences = stats.Select(s => new TimeUpFentanorScreenManager.GAMEPLAYSTATS.REF { ValueToReadIndex = s.key, textToChange = s.text }).ToArray() };
			m._CoinImage = Obj("_CoinImage", t); m.HighScoreImage = Obj("HighScoreImage", t); m.CashWon = Obj("CashWon", t);
			m.CashWonImage = Obj("CashWonImage", t); m._GoCoinCustom = Obj("_GoCoinCustom", t);
			return go;
		}

		static (string key, GUIText text)[] TimeStats(Transform t, out GameObject highScore, out GameObject cash)
		{
			// Three keys: P_Score, P_HighScore and P1_cash, shown in texts named Score, HighScore
			// and CashText.
			var stats = new[] { ("P_Score", Text("Score", t, "")), ("P_HighScore", Text("HighScore", t, "")), ("P1_cash", Text("CashText", t, "")) };
			// The HighScore text doubles as HighScoreText and the CashText text as FinalCash.
			highScore = stats[1].Item2.gameObject;
			cash = stats[2].Item2.gameObject;
			return stats;
		}

		// ------------------------------------------------------------ sub screen managers

		static GameObject BackgroundPrefab()
		{
			var (screen, _) = Screen<EmptyScreenManagerForBG>("BGScreen");
			// The background screen holds a single texture child named BG.
			Add<GUITexture>(Obj("BG", screen.transform));
			return SubScreenManager("BgScreenManager", screen).gameObject;
		}

		static GameObject OutOfCoinsPrefab()
		{
			var (go, m) = Screen<OutOfCoinsScreenManager>("OutOfCoinsScreen", "YesButton", "NoButton", "BackButton", "VideoBtn");
			var t = go.transform;
			m._coinStats = Coins(t);
			m.YesBtn = Child(go, "YesButton"); m.NoBtn = Child(go, "NoButton"); m.BackBtn = Child(go, "BackButton"); m.VideAddBtn = Child(go, "VideoBtn");
			// The four message texts are separate objects, so the manager can show them one by
			// one.
			m.FreeText = Text("FreeText", t, "Not enough coins. Buy more?").gameObject;
			m.CustomText = Text("CustomText", t, "Not enough coins.").gameObject;
			m.OrText = Text("OrText", t, "or").gameObject;
			m.VideoText = Text("VideoText", t, "Watch a video for 100 coins").gameObject;
			return SubScreenManager("OutOfCoinsScreenManager", go).gameObject;
		}

		static GameObject AreYouSurePrefab()
		{
			var (go, m) = Screen<AYSScreenManager>("AreYouSureScreen", "YesButton", "NoButton");
			m.textTochange = Text("Question", go.transform, "Are you sure?");
			m.YesButton = Child(go, "YesButton");
			// Both yes fields point at the same button.
			m.YesbuttonMain = m.YesButton;
			return SubScreenManager("AreYouSureScreenManager", go).gameObject;
		}

		static GameObject DailyBonusPrefab()
		{
			var (go, m) = Screen<DailyBonusScreenManager>("DailyBonusScreen", "BackButton");
			var t = go.transform;
			m._coinStats = Coins(t);
			m._GoCoinBtn = Obj("_GoCoinBtn", t);
			// Coins shown per day, Day 1 to Day 5; coins[i] matches row i.
			int[] coins = { 100, 250, 500, 750, 1000 };
			m.DayStats = Enumerable.Range(0, 5).Select(i =>
			{
				var row = Obj("Day" + (i + 1), t).transform;
				Transform Item<T>(string name, Action<T> set) where T : Component
				{
					var item = Obj(name, row);
					// With a null setter this just adds the component; every row item also gets
					// MenuItemEntryAnim.
					Add(item, set);
					Add<MenuItemEntryAnim>(item);
					return item.transform;
				}
				return new DailyBonusScreenManager.DayAssets
				{
					DayText = Item<GUIText>("DayText", x => x.text = "Day " + (i + 1)),
					DayCoinText = Item<GUIText>("DayCoinText", x => x.text = "" + coins[i]),
					DayBG = Item<GUITexture>("DayBG", null),
					DayCoinImage = Item<GUITexture>("DayCoinImage", null),
				};
			}).ToArray();
			return SubScreenManager("DailyBonusScreenManager", go).gameObject;
		}

		// ------------------------------------------------------------ the board, darts and scoreboards

		public static readonly int[] BoardOrder = { 20, 1, 18, 4, 13, 6, 10, 15, 2, 17, 3, 19, 7, 16, 8, 11, 14, 9, 12, 5 };
		/// <summary>
		/// The nine tic-tac-toe cells; "25" stands for the bull, which has no S_, D_ or T_ segment.
		/// </summary>
		static readonly string[] TicTacToeCells = { "10", "12", "13", "20", "25", "8", "16", "7", "17" };

		static Transform Segment(string name, Transform board, float x, float y, float z, float size, float aimY = 0)
		{
			var go = Obj(name, board, x, y, z);
			// Host.Throw accepts only objects with this tag.
			go.tag = "Board";
			Add<BoxCollider>(go, c => c.size = new Vector3(size, size, 0.1f));
			// The renderer is disabled, so segments only collide and are never drawn.
			Add<MeshRenderer>(go, r => r.enabled = false);
			// −0.2 − z cancels the segment's own depth, so every aim point lies 0.2 in front of
			// the board plane. For example, z_0 at 0.3 aims at local z −0.5.
			Obj("AimPoint", go.transform, 0, aimY, -0.2f - z);
			return go.transform;
		}

		static GameObject Board()
		{
			var board = Obj("DartBoard", null, 0, 0, 10);
			var t = board.transform;
			// The largest square sits furthest back at 0.3 and aims 3.2 above the centre, beyond
			// the doubles ring at 2.7.
			Segment("z_0", t, 0, 0, 0.3f, 40, 3.2f);
			Segment("Bull'sEye_25", t, 0, 0, 0, 0.3f);
			// Bull_25 lies just behind the eye; its aim at 0.28 is inside its own half-size of 0.4
			// but outside the eye's 0.15, so a throw at it misses the eye.
			Segment("Bull_25", t, 0, 0, 0.05f, 0.8f, 0.28f);
			for (int k = 0; k < 20; k++)
			{
				double a = k * Math.PI / 10;
				float sin = (float)Math.Sin(a), cos = (float)Math.Cos(a);
				int n = BoardOrder[k];
				// Rings at radius 1.3 for trebles, 2 for singles and 2.7 for doubles; k = 5 puts
				// T_6 at (1.3, 0).
				Segment("T_" + n, t, 1.3f * sin, 1.3f * cos, 0, 0.34f);
				Segment("S_" + n, t, 2f * sin, 2f * cos, 0, 0.5f);
				Segment("D_" + n, t, 2.7f * sin, 2.7f * cos, 0, 0.5f);
			}
			// Looks up each name among the board's direct children, which are all the segments.
			DARTTARGETS Targets(params string[] names) => new DARTTARGETS { Targets = names.Select(n => t.Find(n)).ToArray() };
			Add<AiTargets>(board, a =>
			{
				a.easyTargets = Targets("S_20", "S_1", "S_5", "S_19", "T_20", "D_20");
				a.mediumTargets = Targets("T_20", "S_20", "T_19", "S_19", "Bull_25");
				a.hardTargets = Targets("T_20", "T_19", "T_18", "Bull'sEye_25");
				a.dummyTarget = Targets("S_1", "S_3", "S_5");
				// Cells map to S_, D_ or T_ segments by difficulty, with 25 mapped to Bull_25, or
				// to Bull'sEye_25 on hard.
				a.EasyTTTTarget = Targets(TicTacToeCells.Select(c => c == "25" ? "Bull_25" : "S_" + c).ToArray());
				a.MediumTTTTarget = Targets(TicTacToeCells.Select(c => c == "25" ? "Bull_25" : "D_" + c).ToArray());
				a.HardTTTTarget = Targets(TicTacToeCells.Select(c => c == "25" ? "Bull'sEye_25" : "T_" + c).ToArray());
			});
			return board;
		}

		static GameObject Dart(string name, bool player)
		{
			// Darts start far below view at y −100; the kinematic body keeps physics from moving
			// them.
			var dart = Obj(name, null, 0, -100, 0);
			Add<Rigidbody>(dart, r => r.isKinematic = true);
			var wings = Obj("Wings", dart.transform, 0, 0, -0.1f);
			Add<MeshRenderer>(wings);
			// Only the player's dart gets UserControll; the other gets AIDart, and both are given
			// the Wings child.
			if (player) Add<UserControll>(dart, u => u.WingsTransform = wings.transform);
			else Add<AIDart>(dart, a => a.WingsTransform = wings.transform);
			return dart;
		}

		static GameObject ShownDart(string name)
		{
			var dart = Obj(name, null, 0, -100, 0);
			Add<MeshRenderer>(dart);
			return dart;
		}

		static GameObject Scoreboard()
		{
			var board = Obj("Scoreboard");
			// Describe lists these texts once they are non-empty.
			foreach (var n in new[] { "PlayerName", "P1Score", "P2Score", "P3Score", "PTotalScore", "OpponentName", "O1Score", "O2Score", "O3Score", "OTotalScore", "SetsIndex" })
				Add<TextMesh>(Obj(n, board.transform));
			Add<MeshRenderer>(Obj("PlayerTextObj", board.transform));
			Add<MeshRenderer>(Obj("OpponentTextObj", board.transform));
			return board;
		}

		static GameObject TicTacToeBoard()
		{
			var board = Obj("TicTacToeScoring");
			foreach (var cell in TicTacToeCells)
			{
				var c = Obj(cell, board.transform);
				// Each cell holds three texts, which Describe prefixes with the cell's name.
				foreach (var n in new[] { "PlayerCount", "AICount", "ClosedCross" })
					Add<TextMesh>(Obj(n, c.transform));
			}
			return board;
		}
	}
}
