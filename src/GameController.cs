/*
 * Runs a darts game scene as a singleton MonoBehaviour: on load it opens a first screen chosen by
 * a static index, and during play it turns touch swipes into user throws, times AI throws, scores
 * each dart in 301, 501, time-attack or TTT grid modes, and passes turns between user, AI or two
 * local players. Turn, input and phase state live in shared fields (TurnControll,
 * _USERINPUTSTATES, _GUIEVENTS, curDartCount, ScoreStatus), which Update reads every frame and the
 * collision callbacks and coroutines write. Each dart's collision callback scores it, counts it
 * against three darts per turn, and after the third starts changeTurn. A finished set, a bust or a
 * completed grid line sets TurnControll to NONE first, so the callbacks start no second turn
 * change. Coins, high score and first-run flags persist in PlayerPrefs, and restarts reload the
 * scene after storing which screen Awake should reopen.
 */
using UnityEngine;
using System.Collections;
using System;

public class GameController : MonoBehaviour
{
	
	/// <summary>
	/// Top-level game phase. Update only handles input, AI timing and the clock while this is
	/// GamePlay; SetFinished, TTTGameFinished, showRevivePopup and ShowTimesUpPopUP move it out of
	/// that phase, which freezes all three.
	/// </summary>
	public GUIEVENTS _GUIEVENTS;
	/// <summary>
	/// Set in Awake to the controller of the current scene load; the nested GUIHANDLER methods
	/// reach back through it because they hold no reference of their own.
	/// </summary>
	public static GameController instance;
	
	/// <summary>
	/// Static so it survives Application.LoadLevel. RestartGame and HomeFromGame set it before
	/// reloading, and Awake opens the matching screen and then sets it to 0. Its starting value of
	/// 100 makes the very first load show LoadingScreen.
	/// </summary>
	public static int screenIndex=100;
	
	
	
	
	/// <summary>
	/// Static flag that Update sets true while it is timing an AI throw and false once TurnControll
	/// is USERTURN; pass-and-play turns never touch it.
	/// </summary>
	public static bool AIturn;
	/// <summary>
	/// Current step of the user's swipe. Update's switch moves it from None to Swiping and then to
	/// Thrown or Cancelled, and PauseEvent parks it at Paused, a value the switch ignores.
	/// </summary>
	public USERINPUTSTATES _USERINPUTSTATES;
	
	/// <summary>
	/// Thrown has no work in Update and waits until userDartCollided resets the dart. Cancelled is
	/// handled on the next frame by hiding the dart and returning to None.
	/// </summary>
	public enum USERINPUTSTATES
	{
		None=0,
		Swiping=1,
		Thrown=2,
		Cancelled=3,
		Paused=4
	}
	
	//<summary>
	//Structure to add the darts for transform positions
	//</summary>
	
	[Serializable]
	public class DartsTransform
	{
		public Vector3 InitialPosition;
		public Vector3 InitialRotation;
		/// <summary>
		/// Every hidden dart is moved here: after each hit, on cancel, on time-up, on pause and at
		/// every turn change.
		/// </summary>
		public Vector3 HidingPosition;
		/// <summary>
		/// Restored on both the user and the AI dart on each reset and on each AI throw.
		/// </summary>
		public Vector3 InitialScaleOfDart;
		/// <summary>
		/// Distance along the touch ray at which the dart is held, so the dart tracks the finger at
		/// a fixed depth from the camera.
		/// </summary>
		public float distanceToMaintainForDart;
		/// <summary>
		/// Distance along the same ray that supplies TargetTransform's x and y; the target's own z
		/// is kept.
		/// </summary>
		public float DistanceToMaintianForTarget;
		/// <summary>
		/// Added to the target's y, so the aim point is offset from the finger point by this
		/// amount.
		/// </summary>
		public float YDiffForTarget;
		public float DistanceToCheckCollision;
	}
	public DartsTransform DartPostionsClass;
	
	
	//<summary>
	//Structure to add the Scores and bullseye section for variuos modes
	//<summary>
	
	
	
	[Serializable]
	public class GAMEPLAYASSETS
	{
		//Untill the scoring Part the prefabs
		public GameObject DartBoardPrefab;
		public GameObject DartArrowPrefab;
		public GameObject DartToShowOnBoardPrefab;
		public GameObject ScoringTextsGeneral;
		public GameObject AIMAINDARTPrefab;
		public GameObject AIDartToShowOnBoardPrefab;
		
		//Used for Reference
		public GameObject DartBoardRef;
		/// <summary>
		/// Instances created by StartGamePlayEvent. changeTurn, RestartSet and setUserTurnMaterial
		/// reach into them, so they must exist before any turn logic runs.
		/// </summary>
		public GameObject DartArrowRef;
		public GameObject ScoringTextRef;
		public GameObject AiDartArrowRef;
		/// <summary>
		/// Per-dart markers for the user and the AI, indexed 0 to 2 by every loop over
		/// dartcountneeded, so both serialized arrays need at least three slots.
		/// </summary>
		public GameObject[] DartToShowOnBoardRef;
		public GameObject[] AIDartToShowRef;
		
		
		/// <summary>
		/// Wing and marker materials that tell player one from player two in pass-and-play;
		/// setUserTurnMaterial applies them.
		/// </summary>
		public Material User1Material;
		public Material User2Material;
		/// <summary>
		/// Swapped onto the two name labels by getScoringTexts, only in single-player time attack.
		/// </summary>
		public Material ScoreNameMaterial;
		public Material TimeLeftMaterial;
		
		//added after TTT
		public GameObject TicTacToeScoring;
		
		/// <summary>
		/// Found in the scoring object by getScoringTexts; they are retextured only in
		/// single-player time attack.
		/// </summary>
		public Transform PlayerNameObjIn3DScoring;
		public Transform AINAmeScoringIn3DScoring;
		
	}
	
	public GAMEPLAYASSETS GamePlayAssets;
	 
	[Serializable]
	public class SCORESTATUSIN3D
	{
		
		public string PlayerName;
		public string OpponentName;
		public int playerScore;
		public int opponentScore;
		/// <summary>
		/// Points still needed in 301/501, counted down by UpdateTotalScore. In time attack
		/// playerTotalScore instead counts up.
		/// </summary>
		public int playerTotalScore;
		public int opponentTotalScore;
		/// <summary>
		/// Snapshot of the totals at the end of the last completed turn, taken by
		/// savePreviousTurnScore; BustEvent puts the busting side's total back to this value.
		/// </summary>
		public int playerTotalScoreBeforeSet;
		public int opponentTotalScoreBeforeSet;
		/// <summary>
		/// createBG switches off the camera at index 2 and RemoveBG switches it back on, so the
		/// array needs at least three entries.
		/// </summary>
		public Camera[] CameraInArrayForScreenAdjust;
		
		/// <summary>
		/// Match length set by setMode; SetsToBeChecked turns it into the win threshold that
		/// SetFinished uses.
		/// </summary>
		public int NoOfSetsToBePlayed;
		public int SetsWon;
		public int SetsLost;
		public int SetsPlayed;
		/// <summary>
		/// Coins staked through setMode; a single-player or TTT win pays back twice this amount.
		/// </summary>
		public int BettedAmount;
		
		/// <summary>
		/// Returns how many set wins a side must exceed to take the match, which is half the set
		/// count rounded down: 1→0, 3→1, 5→2, 7→3, 9→4. With 5 sets, SetFinished ends the match
		/// once SetsWon or SetsLost passes 2, that is at the third win. Any other count falls back
		/// to 1, which behaves like three sets.
		/// </summary>
		public  int SetsToBeChecked(){
			if(NoOfSetsToBePlayed==1)
				return 0;
			else if(NoOfSetsToBePlayed==3)
				return 1;
			else if(NoOfSetsToBePlayed==5)
				return 2;
			else if(NoOfSetsToBePlayed==7)
				return 3;
			else if(NoOfSetsToBePlayed==9)
				return 4;
			
			return 1;
		}
		
	}
	public SCORESTATUSIN3D ScoreStatus;
	
	
	//<summary>
	//Structure to add variuos AI throwiing Statistics for quality
	//</summary>
	
	
	[Serializable]
	public class AITHROWINGHANDLER
	{
		
		/// <summary>
		/// Seconds since AiStartingTime, recomputed by Update every frame while the AI dart is
		/// idle.
		/// </summary>
		public float AI_TimerCount;
		/// <summary>
		/// Wait before each AI throw; Update throws on the first frame where AI_TimerCount exceeds
		/// it.
		/// </summary>
		public float TimeToBeChecked;
		/// <summary>
		/// Reset by ThrowAiDartEvent, ResetAiDart and changeTurn, so each AI dart waits the full
		/// delay counted from its own start.
		/// </summary>
		public float AiStartingTime;
		
	}
	public AITHROWINGHANDLER _AiThrowingHandler;
	
	//<summary>
	//Structure to add mode values
	//</summary>
	
	[Serializable]
	public class MODEASSETS
	{
		
		/// <summary>
		/// Starting total that StartGamePlayEvent copies into both sides' totals and their
		/// before-set snapshots.
		/// </summary>
		public int InitialScoreToBeGiven;
		
	}
	
	public MODEASSETS _301Assets;
	public MODEASSETS _501Assets;
	public MODEASSETS _TimeModeAssets;
	
	[Serializable]
	public class TIMERVALUES
	{
		
		/// <summary>
		/// Seconds elapsed since StartingTime in time attack. Once it exceeds TimeGiven, Update
		/// ends the run.
		/// </summary>
		public float TimerCount;
		/// <summary>
		/// Length of a time-attack run in seconds.
		/// </summary>
		public float TimeGiven=60;
		
	}
	public TIMERVALUES _TimerValues;
	
	
	
	//<summary>
	//Structure to add GUI Handler
	//</summary>
	[Serializable]
	public class GUIHANDLER
	{
		
		/// <summary>
		/// Manager for full screens. DisableInput and EnableInput on it block the screen under each
		/// popup while the popup is open.
		/// </summary>
		public ScreenManager _mainScreenManager;
		/// <summary>
		/// Loads the turn popups and the game-shot popup over play.
		/// </summary>
		public ScreenManager _popUpScreenManager;
		
		
		public GameObject BgSubScreenManagerPrefab;
		public GameObject BgSubScreenManagerRef;
		public GameObject BackScreenForShop;
		
		public GameObject OutOfCoinSubScreenPrefab;
		public GameObject OutOfCoinSubScreenRef;
		
		/// <summary>
		/// True while the background made by createBG is open; CreateShop checks it so that a
		/// second background is not instantiated.
		/// </summary>
		bool BgCreated=false;
		/// <summary>
		/// Name of the screen to return to when the shop closes; DestroyShop loads it and then
		/// clears it.
		/// </summary>
		string bakScreenForShop;
		/// <summary>
		/// Screen that opened the out-of-coins popup; closeOutOfCoinsPopUp(true) presses that
		/// screen's CoinButton on its behalf.
		/// </summary>
		Transform backScreenForPopup;
		
		public GameObject AySurePopupPrefab;
		public GameObject AySurepopupRef;
		
		/// <summary>
		/// Action the confirmation popup is about; DestroyAreUSure(true) acts on it.
		/// </summary>
		public RUS RUSureIndex;
		
		/// <summary>
		/// changeTurn shows it when play passes from the AI to the user and hides it when play
		/// passes to the AI, so it is visible only during user turns in single player. Set ends
		/// hide it too.
		/// </summary>
		public GameObject pauseScreen;
		
		
		public GameObject  DailyBonusScreen;
		GameObject DailyBonusScreenRef;
		
		GameObject mainScreenRef;
		
		/// <summary>
		/// Instantiates the background sub screen and switches off camera index 2 of
		/// ScoreStatus.CameraInArrayForScreenAdjust. RemoveBG undoes both steps;
		/// RemoveBgWithoutActivationBG undoes only the first.
		/// </summary>
		public void createBG()
		{
			BgCreated=true;
			
			BgSubScreenManagerRef=(GameObject)Instantiate(BgSubScreenManagerPrefab);
			
			GameController.instance.ScoreStatus.CameraInArrayForScreenAdjust[2].gameObject.SetActive(false);
		}
		
		/// <summary>
		/// Needs an earlier createBG, since it closes the screen manager on BgSubScreenManagerRef.
		/// </summary>
		public void RemoveBG()
		{
			BgCreated=false;
			
			BgSubScreenManagerRef.transform.GetComponent<ScreenManager>().closeScreenManager();
			GameController.instance.ScoreStatus.CameraInArrayForScreenAdjust[2].gameObject.SetActive(true);
			
		}
		
		
		/// <summary>
		/// Remembers the calling screen by name, opens the shop and adds the background only if
		/// none is open yet.
		/// </summary>
		public void CreateShop(Transform backScreen)
		{
			bakScreenForShop=backScreen.name;
			_mainScreenManager.LoadScreen("CoinShopSelectionScreen");
			if(BgCreated==false){
				createBG();
			}
		}
		
		/// <summary>
		/// Returns to the stored screen. Only when that screen is MainScreen is the background
		/// closed, and then camera index 2 stays off.
		/// </summary>
		public void DestroyShop()
		{
			_mainScreenManager.LoadScreen(bakScreenForShop);
			if(bakScreenForShop=="MainScreen")
				RemoveBgWithoutActivationBG();
			
			bakScreenForShop=null;
			
		}
		
		/// <summary>
		/// Same as RemoveBG but leaves camera index 2 inactive.
		/// </summary>
		public void RemoveBgWithoutActivationBG()
		{
			BgCreated=false;
			
			BgSubScreenManagerRef.transform.GetComponent<ScreenManager>().closeScreenManager();
			
		}
		
		/// <summary>
		/// Blocks main-screen input while the out-of-coins popup is open; closeOutOfCoinsPopUp
		/// enables it again.
		/// </summary>
		public void ceateOutOfCoinsPopup(Transform currentscreen)
		{
			backScreenForPopup=currentscreen;
			_mainScreenManager.DisableInput();
			OutOfCoinSubScreenRef=(GameObject)Instantiate(OutOfCoinSubScreenPrefab);
		}
		
		
		
		
		/// <summary>
		/// Always closes the popup and restores input. With state true it also sends a selection of
		/// the stored screen's CoinButton through its GUIItemsManager, as if the user had pressed
		/// it.
		/// </summary>
		public void closeOutOfCoinsPopUp(bool state)
		{
			OutOfCoinSubScreenRef.GetComponent<ScreenManager>().closeScreenManager();
			 _mainScreenManager.EnableInput();
			
			if(state==true)
			{
				backScreenForPopup.GetComponent<GUIItemsManager>().OnSelectedEvent(backScreenForPopup.Find("CoinButton").GetComponent<GUIItemButton>());
			
			}
		}
		
		
		/// <summary>
		/// Stores which action is to be confirmed and blocks main-screen input until
		/// DestroyAreUSure.
		/// </summary>
		public void createAreUSure(RUS clickedState)
		{
			
			RUSureIndex=clickedState;
			AySurepopupRef=(GameObject)Instantiate(AySurePopupPrefab);
			_mainScreenManager.DisableInput();
			
		}
		
		/// <summary>
		/// False closes the popup and restores input. True leaves the popup and the input block in
		/// place and calls HomeFromGame or RestartGame, both of which reload the scene.
		/// </summary>
		public void DestroyAreUSure(bool state)
		{
			if(state==false)
			{
				AySurepopupRef.GetComponent<ScreenManager>().closeScreenManager();
			 	_mainScreenManager.EnableInput();
				
				
			}
			else if(state==true)
			{
			
				if(RUSureIndex==RUS.Home)
				{
					
					GameController.instance.HomeFromGame();
				}
				else if(RUSureIndex==RUS.Restart)
				{
					
					GameController.instance.RestartGame();
				}
				
			}
			
			
		}
		
		
		/// <summary>
		/// Opens the bonus screen with main input blocked. It credits coins by the stored
		/// BounsSequence value (1:100, 2:250, 3:500, 4:750, 5:1000; any other value credits
		/// nothing) and then calls _DailyBonusObj.storeCurrentDate. The coins are paid when the
		/// screen opens, not when RemoveDailyBonusScreen closes it.
		/// </summary>
		public void createDailyBonusScreen()
		{
			
			
			_mainScreenManager.DisableInput();
			mainScreenRef=	 GameObject.Find("MainScreen");
			DailyBonusScreenRef=(GameObject)Instantiate(DailyBonusScreen);
			
			int bonusSequneceIndex=PlayerPrefs.GetInt("BounsSequence");
			
			if(bonusSequneceIndex==1)
			{
				
				PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+100);
			}
			else if(bonusSequneceIndex==2)
			{
				
				PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+250);
			}
			else if(bonusSequneceIndex==3)
			{
				
				PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+500);
				
			}
			else if(bonusSequneceIndex==4)
			{
				
				PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+750);
				
			}
			else if(bonusSequneceIndex==5)
			{
				
				PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+1000);
				
			}
			
			GameController.instance._DailyBonusObj.storeCurrentDate();
			
			
			
			
			
		}
		
		/// <summary>
		/// Closes the bonus screen and re-enables the main input that createDailyBonusScreen
		/// blocked.
		/// </summary>
		public void RemoveDailyBonusScreen()
		{
			
			DailyBonusScreenRef.GetComponent<ScreenManager>().closeScreenManager();
			_mainScreenManager.EnableInput();
			
		}
		
		
	}
	public GUIHANDLER _guiHandler;
	
	[Serializable]
	public class TTTSCOREASSTES
	{
		public string ObjName;
		
		
		/// <summary>
		/// Cell object found by name in getScoringTexts; its children PlayerCount, AICount and
		/// ClosedCross hold the marks.
		/// </summary>
		public Transform ScoreObj;
		public Transform PlayerCountObj;
		public Transform OpponentCountObj;
		public Transform ClosedObj;
		
		/// <summary>
		/// Hits counted toward closing the cell for each side; showTTTScore caps them at 3.
		/// </summary>
		public int PlayerClosedCount;
		public int OpponentClosedCount;
		
		/// <summary>
		/// Set once a side's count reaches 3. A cell closed by one side no longer counts hits from
		/// the other, and checkGameShotForTTT looks for three such cells in a line.
		/// </summary>
		public bool PlayerClosed;
		public bool OpponentClosed;
		
		
	}
	[Serializable]
	public class TTTASSETS
	{
		/// <summary>
		/// Nine cells in grid order, where index i sits at row i/3 and column i%3, as the line
		/// checks in checkGameShotForTTT show.
		/// </summary>
		public TTTSCOREASSTES[] scores;
		public string crossForPlayer;
		public string crossForOpponent;
		
	}
	public TTTASSETS _TTTAssets;
	
	
	
	
	/// <summary>
	/// Scratch values reused each frame by setDartPositionAccToFinger and highlightTarget.
	/// </summary>
	Ray ray;
	Ray rayForTarget;
	public Transform TargetTransform;
	Camera cam;
	RaycastHit hit;
	RaycastHit hitForTarget;
	Transform dartTransform;
	/// <summary>
	/// Board segment currently lit. highlightTarget turns its renderer off when the aim moves to a
	/// segment with another name.
	/// </summary>
	Transform TargettedPointOnBoard;
	/// <summary>
	/// Vertical finger movement from the latest move event of the swipe. It starts at 1 and is
	/// compared with MinYToSwipe on release.
	/// </summary>
	float mPrevDelta=1;
	
	
	public InputHandler _sInputHandler;
	
	/// <summary>
	/// Replaced in StartGamePlayEvent by the components on the newly created darts.
	/// </summary>
	public UserControll _sUserControll;
	public AIDart _sAIDart;
	/// <summary>
	/// Whose turn it is. NONE blocks both user input and AI throws and is set while a set, a bust
	/// or a grid game is being resolved.
	/// </summary>
	public TURN TurnControll;
	public GAMEMODES _GameMode;
	public GAMEPLAYTYPES _GamePlayTypes;
	
	
	
	
	/// <summary>
	/// The last move delta must exceed this threshold for a release to count as a throw; otherwise
	/// the swipe is cancelled.
	/// </summary>
	public float MinYToSwipe;
	/// <summary>
	/// Darts thrown in the current turn, from 0 to 3. It indexes the per-dart score texts and
	/// DartSequenceScore, and reaching dartcountneeded ends the turn.
	/// </summary>
	public int curDartCount;
	/// <summary>
	/// Three darts per turn. It sizes DartSequenceScore and bounds every per-dart loop.
	/// </summary>
	int dartcountneeded=3;
	
	
	//<summary>
	//Structure to storee the gameplay data/scores
	//<summary>
	[Serializable]
	public class GAMEPLAYSTATS
	{
		/// <summary>
		/// Counters updated by scoreCalculationForIndividualDart: a 60 adds to _T20Count, a 50 to
		/// _BullsCount, and a turn whose three darts sum to 100 or more adds to _100Count.
		/// </summary>
		public int _T20Count;
		public int _100Count;
		public int _BullsCount;
		
		
		public GAMEPLAYSTATS()
		{
			
			
			
		}
		
		public void clearScores()
		{
			_T20Count=_100Count=_BullsCount=0;
			
		}
	}
	
	
	/// <summary>
	/// Player1Stats collects the user or player one, and Player2Stats the AI or player two.
	/// </summary>
	public GAMEPLAYSTATS Player1Stats;
	public GAMEPLAYSTATS Player2Stats;
	
	/// <summary>
	/// Coins awarded for the last win or time-up, read back through getValueOfStats.
	/// cashWonForPlayer2 is only recorded and is never added to the stored coins.
	/// </summary>
	int cashWonForPlayer1=0;
	int cashWonForPlayer2=0;
	/// <summary>
	/// Scores of the current turn's darts, written by whichever side is throwing and read only when
	/// the third dart lands.
	/// </summary>
	int[] DartSequenceScore;
	/// <summary>
	/// Set only when a pass-and-play match ends; getValueOfStats compares it with the player one
	/// text.
	/// </summary>
	string winningName;
	
	
	
	
	/** Rate call stuff **/
	static int miRateCallCount = 0;
	/// <summary>
	/// Number of finished 301/501 matches after which a rating request is sent. The static counter
	/// miRateCallCount survives scene reloads and goes back to 0 after each request.
	/// </summary>
	public int _iRateCallCountOnPlayerWin = 0;
	
	
	
	
	//*******************************************************************************************************************
	
	//Scoring Texts
	
	 
	public TextMesh[] PlayerScoresText;
	public TextMesh[] OpponentScoresText;
	public TextMesh PlayerNameText;
	public TextMesh OpponentNameText;
	public TextMesh PlayerTotalScoreText;
	public TextMesh OpponentTotalScoreText;
	/// <summary>
	/// getScoringTexts assigns it the OTotalScore text, the same object as OpponentTotalScoreText,
	/// so in time attack the countdown appears where the opponent total would be.
	/// </summary>
	public TextMesh TimerText;
	public TextMesh SetsText;
	public ScoreCalculation _sScoreCalculation;
	/// <summary>
	/// Time.time when a time-attack run began. ResumeEvent and RevievEvent push it forward so that
	/// paused time does not count.
	/// </summary>
	public float StartingTime;
	
	//Sound handler
	
	public SOUNDCONTROLLER _soundPlayer;
	
	//<summary>
	//Structure to add Daily Bonus Handler
	//<summary>
	public DailyBonus _DailyBonusObj;
	
	
	
	/// <summary>
	/// Seeds a new install with 500 coins and music on, and sets the flag that stops Awake from
	/// running this again.
	/// </summary>
	void firstTimeData()
	{
		PlayerPrefs.SetInt("firstTime",1);
		PlayerPrefs.SetInt("DartsCoins",500);
		PlayerPrefs.SetString("DartsMusic","MusicOn");
		
		
	}
	
	/// <summary>
	/// Lets result screens read stats by key; unknown keys return 0. WinningText returns 1 only
	/// when winningName is exactly the player one text, so it returns 2 for player two and also
	/// when no pass-and-play match has set the name.
	/// </summary>
	public  int getValueOfStats(string valueToReturn)
	{
		switch(valueToReturn)
		{
			
			
		case "P1_T20":
			return Player1Stats._T20Count;
			
		case "P1_100":
			return Player1Stats._100Count;
		case "P1_Bulls":
			return Player1Stats._BullsCount;
			
		case "P2_T20":
			return Player2Stats._T20Count;
		case "P2_100":
			return Player2Stats._100Count;
		case "P2_Bulls":
			return Player2Stats._BullsCount;
			
		case "P1_cash":
			return cashWonForPlayer1;
		case "P2_cash":
			return cashWonForPlayer2;
			
		case "P_Score":
			return ScoreStatus.playerTotalScore;
		case "P_HighScore":
			return PlayerPrefs.GetInt("DartsTimeHighScore");
			
			
			
		case "WinningText":
			
			if(winningName=="Player 1   Win's"){
				
				return  1;	
				
			}else {return 2;}
			
			
			
		}
		
		
		return 0;
	}
	
	/// <summary>
	/// Registers the singleton, seeds first-run data and opens the screen chosen by screenIndex,
	/// then clears the index so that a later plain scene load falls back to MainScreen. Indexes 1
	/// to 5 also create the background and set the play type, which puts _GUIEVENTS at
	/// ModeSelection. Any value other than 0 to 5 or 100 loads no screen.
	/// </summary>
	void Awake()
	{
			
		
			
		instance=this;
		cam=Camera.main;
		// Taken from this same GameObject, so the InputHandler must sit next to the controller.
		_sInputHandler=transform.GetComponent<InputHandler>();
		
		
		if(PlayerPrefs.GetInt("firstTime")!=1)
		{
			firstTimeData();
		}
		
		
		
		// Sized to three before any dart can be scored.
		DartSequenceScore=new int[dartcountneeded];
		cam.clearFlags =CameraClearFlags.SolidColor;
		switch(screenIndex)
		{
		case 0:
			
			_guiHandler._mainScreenManager.LoadScreen("MainScreen");
			break;
			
		case 1:
			
			
			_guiHandler.createBG();
			
			setGamePlayMode( GAMEPLAYTYPES.PassAndPlay);
			_guiHandler._mainScreenManager.LoadScreen("PassAndPlayScreen");
			
			
			break;
			
			
		case 2:
			
			
			_guiHandler.createBG();
			
			
			setGamePlayMode( GAMEPLAYTYPES.SinglePlayer);
			
			_guiHandler._mainScreenManager.LoadScreen("301SelectionScreen");
			
			
			
			
			
			break;
			
		case 3:
			
			
			_guiHandler.createBG();
			
			
			setGamePlayMode( GAMEPLAYTYPES.SinglePlayer);
			
			_guiHandler._mainScreenManager.LoadScreen("501SelectionScreen");
			
			
			
			
			
			break;
			
			
			
			
		case 4:
			_guiHandler.createBG();
			
			
			setGamePlayMode( GAMEPLAYTYPES.SinglePlayer);
			
			_guiHandler._mainScreenManager.LoadScreen("SinglePlayerScreen");
			
			break;
			
		case 5:
			_guiHandler.createBG();
			
			
			setGamePlayMode( GAMEPLAYTYPES.SinglePlayer);
			
			_guiHandler._mainScreenManager.LoadScreen("TicTacToeScreen");
			
			break;
			
			
			
		case 100:
			_guiHandler._mainScreenManager.LoadScreen("LoadingScreen");
			
			break;
			
			
		}
		
		screenIndex=0;
		
		
		// A SoundIndex of 0 starts the background music; any other value only sets the sound
		// player's soundIndex to 1, and no music is played.
		if(PlayerPrefs.GetInt("SoundIndex")==0)
		{
			_soundPlayer.BGMUSICOBJ.GetComponent<AudioSource>().Play();
		}
		else 
		{
			
			_soundPlayer.soundIndex=1;
		}
		
		// When checkDailyBouns reports true, CheckDailyBonus is invoked by name two seconds later
		// and opens the bonus screen.
		if(_DailyBonusObj.checkDailyBouns())
		{
			
			Invoke("CheckDailyBonus",2.0f);
		}
		
		
		
		
		
		
	}
	
	void CheckDailyBonus()
	{
	
		
		_guiHandler.createDailyBonusScreen();
		
	}
	
	/// <summary>
	/// Binds the text meshes of a freshly instantiated scoring object by child name and blanks
	/// them. The general modes bind the names, three per-dart score slots per side, the totals and
	/// the set counter; TTT binds nine cells whose names match the cases in TTTScore. It must run
	/// after the scoring prefab exists and before any dart is scored.
	/// </summary>
	void getScoringTexts(Transform scoringObj)
	{
		
		if(_GameMode!=GAMEMODES._TicTacToe)
		{
			PlayerNameText=scoringObj.Find("PlayerName").GetComponent<TextMesh>();
			PlayerNameText.text=ScoreStatus.PlayerName;
			
			// PlayerScoresText and OpponentScoresText need three slots, filled here by index.
			PlayerScoresText[0]=scoringObj.Find("P1Score").GetComponent<TextMesh>();
			PlayerScoresText[1]=scoringObj.Find("P2Score").GetComponent<TextMesh>();
			PlayerScoresText[2]=scoringObj.Find("P3Score").GetComponent<TextMesh>();
			
			OpponentNameText=scoringObj.Find("OpponentName").GetComponent<TextMesh>();
			OpponentNameText.text=ScoreStatus.OpponentName;
			OpponentScoresText[0]=scoringObj.Find("O1Score").GetComponent<TextMesh>();
			OpponentScoresText[1]=scoringObj.Find("O2Score").GetComponent<TextMesh>();
			OpponentScoresText[2]=scoringObj.Find("O3Score").GetComponent<TextMesh>();
			
			GamePlayAssets.PlayerNameObjIn3DScoring=scoringObj.Find("PlayerTextObj");
			GamePlayAssets.AINAmeScoringIn3DScoring=scoringObj.Find("OpponentTextObj");
			
			
			if(_GamePlayTypes==GAMEPLAYTYPES.SinglePlayer&&_GameMode==GAMEMODES._TimeAttack)
			{
				
				GamePlayAssets.PlayerNameObjIn3DScoring.GetComponent<Renderer>().material=GamePlayAssets.ScoreNameMaterial;
				GamePlayAssets.AINAmeScoringIn3DScoring.GetComponent<Renderer>().material=GamePlayAssets.TimeLeftMaterial;
				
			}
			
			
			
			for(int i=0;i<dartcountneeded;i++)
			{
				PlayerScoresText[i].text=string.Empty;
				OpponentScoresText[i].text=string.Empty;
				
				
			}
			PlayerTotalScoreText=scoringObj.Find("PTotalScore").GetComponent<TextMesh>();
			OpponentTotalScoreText=scoringObj.Find("OTotalScore").GetComponent<TextMesh>();
			SetsText=scoringObj.Find("SetsIndex").GetComponent<TextMesh>();
			// A one-set match leaves SetsText as it is; longer matches start it at 0 - 0.
			if(ScoreStatus.NoOfSetsToBePlayed!=1){
				SetsText.text="0 - 0";
			}
			PlayerTotalScoreText.text=string.Empty+ScoreStatus.playerTotalScore;
			OpponentTotalScoreText.text=string.Empty+ScoreStatus.opponentTotalScore;
			
			TimerText=scoringObj.Find("OTotalScore").GetComponent<TextMesh>();
			
		}
		else if (_GameMode==GAMEMODES._TicTacToe)
		{
			
			// The order here fixes each cell's grid position, which checkGameShotForTTT and the
			// case-to-index mapping in TTTScore both depend on.
			_TTTAssets.scores[0].ScoreObj=scoringObj.Find("10");
			_TTTAssets.scores[1].ScoreObj=scoringObj.Find("12");
			_TTTAssets.scores[2].ScoreObj=scoringObj.Find("13");
			_TTTAssets.scores[3].ScoreObj=scoringObj.Find("20");
			_TTTAssets.scores[4].ScoreObj=scoringObj.Find("25");
			_TTTAssets.scores[5].ScoreObj=scoringObj.Find("8");
			_TTTAssets.scores[6].ScoreObj=scoringObj.Find("16");
			_TTTAssets.scores[7].ScoreObj=scoringObj.Find("7");
			_TTTAssets.scores[8].ScoreObj=scoringObj.Find("17");
			
			// Expects nine entries in _TTTAssets.scores and the three named children under every
			// cell.
			for(int i=0;i<9;i++)
			{
				
				
				_TTTAssets.scores[i].PlayerCountObj=_TTTAssets.scores[i].ScoreObj.Find("PlayerCount");
				_TTTAssets.scores[i].OpponentCountObj=_TTTAssets.scores[i].ScoreObj.Find("AICount");
				_TTTAssets.scores[i].ClosedObj=_TTTAssets.scores[i].ScoreObj.Find("ClosedCross");
				
				_TTTAssets.scores[i].PlayerCountObj.GetComponent<TextMesh>().text=string.Empty;
				_TTTAssets.scores[i].OpponentCountObj.GetComponent<TextMesh>().text=string.Empty;
				_TTTAssets.scores[i].ClosedObj.GetComponent<TextMesh>().text=string.Empty;
				
				
				
				
			}
		}
		
	}
	
	
	/// <summary>
	/// Per-frame driver while _GUIEVENTS is GamePlay. It runs the swipe state machine on any user
	/// turn, counts down to the next AI throw on AI turns, and in time attack runs the clock.
	/// Leaving GamePlay freezes all three.
	/// </summary>
	void Update()
	{
		
		
		
		
		
		if(_GUIEVENTS==GUIEVENTS.GamePlay)
		{
			if( TurnControll==TURN.USERTURN || TurnControll==TURN.USER1TURN || TurnControll==TURN.USER2TURN)
			{
				if(_GUIEVENTS==GUIEVENTS.GamePlay)
				{
					
					
					switch(_USERINPUTSTATES)
					{
						
						
					case USERINPUTSTATES.None:
						
						// A new touch places the dart under the finger and starts the swipe.
						if(_sInputHandler.isTouchBegan())
						{
							
							ShowDartAndChangeSwipeState();
							
							
						}
						break;
						
						
					case USERINPUTSTATES.Swiping:
						
						// The dart and the aim marker follow the finger on every frame of the
						// swipe.
						setDartPositionAccToFinger();
							
						if(_sInputHandler.isTouchMoving())
						{
							
							CalcForDelta();
							// istouch records that the finger moved at least once, so a tap that
							// never moves cannot start a throw on release.
							istouch=true;	
							
						}
						if(_sInputHandler.isTouchEnded()&&istouch)
						{
							print("throw");
							ThrowDartEvent();
						}
						break;
						
						
					case USERINPUTSTATES.Thrown:
						
										
						break;
						
						
					case USERINPUTSTATES.Cancelled:
						
						
						
						
						// One frame after a short swipe the dart is hidden and the state goes back
						// to None, so the next touch starts over.
						dartTransform.position=DartPostionsClass.HidingPosition;
						
						ResetUserDart();
						
						
						break;
						
					}
					
				}
				
			}
			
			
			
			
			
			
			if(TurnControll==TURN.USERTURN)
			{
				AIturn=false;	
			}
			
			
			// The AI waits only while its dart is idle, and the wait runs from AiStartingTime. For
			// example, with a start at 10.0 and TimeToBeChecked 1.5, the throw fires on the first
			// frame after 11.5.
			if(TurnControll==TURN.AITURN&&_sAIDart._DartState==DARTSTATE.NONE)
			{
				AIturn=true;	
				_AiThrowingHandler.AI_TimerCount=Time.time-_AiThrowingHandler.AiStartingTime;
				
				if(_AiThrowingHandler.AI_TimerCount>_AiThrowingHandler.TimeToBeChecked)
				{
					
					ThrowAiDartEvent();
					
				}
				
			}
			
			
			
			// The Paused state stops the clock update, and ResumeEvent shifts StartingTime by the
			// paused span so that the display resumes at the same value.
			if(_GameMode==GAMEMODES._TimeAttack && _USERINPUTSTATES!=USERINPUTSTATES.Paused)
			{
				
				if(_TimerValues.TimerCount<=_TimerValues.TimeGiven)
				{
					
					// Example: StartingTime 5, Time.time 20 and TimeGiven 60 give TimerCount 15,
					// and the text shows CeilToInt(45) = 45.
					_TimerValues.TimerCount=Time.time-StartingTime;
					TimerText.text=string.Empty+Mathf.CeilToInt(_TimerValues.TimeGiven-_TimerValues.TimerCount);
				}
				
				else 
				{
					
					// When RevivePage is set or the build type is Custom, the run ends at once:
					// turns stop and the time-up screen follows 0.7 s later. This branch repeats
					// on every frame while still in GamePlay, so ShowTimesUpPopUP uses the TimeUp
					// state to act only once.
					if(videoadsScript.instance.RevivePage==true ||ExternalInterfaceHandler.Instance.BuildType==eEXTERNAL_Build_Type.Custom)
						
					{
						TurnControll=TURN.NONE;
						dartTransform.position=DartPostionsClass.HidingPosition;
						deHighlightTarget();
						ResetUserDart();
						
						Invoke("ShowTimesUpPopUP",0.7f);
					}
					
					else
					{
						// Otherwise a revive coroutine starts on every frame until one of them
						// leaves GamePlay; the GamePlay check in showRevivePopup lets only the
						// first one act.
						StartCoroutine(showRevivePopup());
						
					}
					
					
				}
				
				
				
				
			}
			
			
		}
		
		
		
		
		
	}
	
	
	
	
	/// <summary>
	/// Ends a time-attack run without delay: it stops turns, hides the dart, clears the highlight
	/// and shows the time-up result.
	/// </summary>
	public void AfterRevivePopUp()
	{
		TurnControll=TURN.NONE;
		dartTransform.position=DartPostionsClass.HidingPosition;
		deHighlightTarget();
		ResetUserDart();
		
		ShowTimesUpPopUP();
		
		
	}
	
	
	
	/******************************************************************************************************
	 * 
	 * Function Relates to Swiping and touch Input
	 * 
	 * ************************************************************************/
	
	void ShowDartAndChangeSwipeState()
	{
		// The dart is positioned before the state switch, so it appears at the finger on the same
		// frame the touch began.
		setDartPositionAccToFinger();
		
		
		_USERINPUTSTATES=USERINPUTSTATES.Swiping;
	}
	
	/// <summary>
	/// Casts a ray from the main camera through the touch point. The aim target takes the point at
	/// DistanceToMaintianForTarget, shifted by YDiffForTarget in y and keeping its own z, and the
	/// dart sits at distanceToMaintainForDart on the same ray. Any exception is caught and ignored,
	/// which leaves whatever had already moved on that frame.
	/// </summary>
	void setDartPositionAccToFinger()
	{
		
		
		try {
			
			
			ray=cam.ScreenPointToRay(_sInputHandler.touchPositions());
			TargetTransform.position=
				new Vector3(ray.GetPoint(DartPostionsClass.DistanceToMaintianForTarget).x
				            ,ray.GetPoint(DartPostionsClass.DistanceToMaintianForTarget).y+DartPostionsClass.YDiffForTarget
				            ,TargetTransform.position.z);
			
			dartTransform.position=ray.GetPoint(DartPostionsClass.distanceToMaintainForDart);
			
			highlightTarget();
			
		}catch (Exception){
			
			
			
		}
		
		
		
		
	}
	
	/// <summary>
	/// Casts 1 unit along +z from the aim target. On a Board-tagged hit it lights that segment's
	/// MeshRenderer and switches off a previously lit segment with a different name. A miss leaves
	/// the last highlight lit.
	/// </summary>
	void highlightTarget()
	{
		
		rayForTarget=new Ray(TargetTransform.position,Vector3.forward);
		
		if(Physics.Raycast(rayForTarget,out hitForTarget,1f))
		{
			
			if(hitForTarget.collider.tag=="Board")
			{
				
				if(TargettedPointOnBoard!=null && TargettedPointOnBoard.name!=hitForTarget.transform.name)
				{
					
					if(TargettedPointOnBoard.GetComponent<MeshRenderer>()!=null)
					{
						
						TargettedPointOnBoard.GetComponent<MeshRenderer>().enabled=false;
						
						
						
					}
					
					
				}
				
				
				TargettedPointOnBoard=hitForTarget.transform;
				
				if(TargettedPointOnBoard.GetComponent<MeshRenderer>()!=null)
				{
					
					TargettedPointOnBoard.GetComponent<MeshRenderer>().enabled=true;
					
					
				}
				
			}
			
			
		}
	}
	
	/// <summary>
	/// Turns off the last lit segment; TargettedPointOnBoard still points at it, so aiming at the
	/// same segment later only enables it again.
	/// </summary>
	public void deHighlightTarget()
	{
		if(TargettedPointOnBoard!=null)
		{
			
			if(TargettedPointOnBoard.GetComponent<MeshRenderer>()!=null)
			{
				
				TargettedPointOnBoard.GetComponent<MeshRenderer>().enabled=false;
				
				
			}
			
			
			
		}
		
		
	}
	
	/// <summary>
	/// Overwrites rather than adds, so the throw test on release uses the y delta of the last move
	/// event only.
	/// </summary>
	void CalcForDelta()
	{
		
		mPrevDelta=_sInputHandler.deltaXAndDeltaY().y;
		
		
		print(mPrevDelta);
		
	}
	bool istouch=false;
	/// <summary>
	/// Decides on release. A last y delta above MinYToSwipe hands the throw to UserControll and
	/// waits in Thrown for the collision; anything else, a negative delta included, becomes
	/// Cancelled.
	/// </summary>
	void ThrowDartEvent()
	{
		istouch=false;
		
		if(mPrevDelta>MinYToSwipe)
		{
			
			
			_USERINPUTSTATES=USERINPUTSTATES.Thrown;
			
			
			
			_sUserControll.throwDart();
			
			deHighlightTarget();
		}
		else 
		{
			
			_USERINPUTSTATES=USERINPUTSTATES.Cancelled;
			
		}
		
	}
	
	
	
	/// <summary>
	/// Flags the AI dart to throw, restarts the AI timer so the next dart waits the full delay, and
	/// restores the dart's scale.
	/// </summary>
	void ThrowAiDartEvent()
	{
		
		
		
		
		_sAIDart.throwDart=true;
		_AiThrowingHandler.AiStartingTime=Time.time;
		_sAIDart.aidartTransform.localScale=DartPostionsClass.InitialScaleOfDart;
		
		
	}
	
	/// <summary>
	/// Called when the user's dart hits the part given as hittedPart. It scores the dart by mode,
	/// counts it, hides it, and then either readies the next dart or, after the third, starts the
	/// turn change. The TurnControll != NONE test skips that step when a bust or a finished set has
	/// already taken over the turn.
	/// </summary>
	public void userDartCollided(Transform hittedPart)
	{
		
		_soundPlayer.playClip("DartHit");
		if(_GameMode==GAMEMODES._301||_GameMode==GAMEMODES._501)
		{
			if(_GamePlayTypes==GAMEPLAYTYPES.SinglePlayer)
			{
				// Single player always scores as USERTURN. Pass-and-play passes the current
				// USER1TURN or USER2TURN so that the right side's total changes.
				scoreCalculationForIndividualDart(hittedPart,TURN.USERTURN);
				
			}
			else if(_GamePlayTypes==GAMEPLAYTYPES.PassAndPlay)
			{
				
				scoreCalculationForIndividualDart(hittedPart,TurnControll);
				
			}
			
				curDartCount++;
				dartTransform.position=DartPostionsClass.HidingPosition;
				if(curDartCount<dartcountneeded)
				{
					ResetUserDart();
				}
				else if(TurnControll!=TURN.NONE)
				{
					
					// Snapshot of the totals after a completed turn, so a later bust rolls back to
					// this point. Example: with 161 left, darts of 60 and 60 leave 41; a third 60
					// would leave -19, so the total goes back to 161.
					savePreviousTurnScore();
					
					if(_GamePlayTypes==GAMEPLAYTYPES.SinglePlayer)
					{
						StartCoroutine(changeTurn(TURN.USERTURN));
						
					}
					else if (_GamePlayTypes==GAMEPLAYTYPES.PassAndPlay)
					{
						
						StartCoroutine(changeTurn(TurnControll));
						
					}
					
					
				}
				
			
		}
		
		else if(_GameMode==GAMEMODES._TimeAttack)
		{
			
			scoreCalculationForIndividualDart(hittedPart,TURN.USERTURN);
				
			curDartCount++;
			dartTransform.position=DartPostionsClass.HidingPosition;
			if(curDartCount<dartcountneeded)
			{ResetUserDart();}
			else 
			{
				// Time attack has no AI turn: changeTurn(AITURN) gives the turn back to the user
				// and clears the markers, and in this mode it shows no popup.
				StartCoroutine(changeTurn(TURN.AITURN));
				
			}
			
			
			
			
		}
		else if(_GameMode==GAMEMODES._TicTacToe)
		{
			// In TTT the turn passes to the AI after the third dart only in single player; this
			// branch starts no turn change for pass-and-play.
			TTTScoreCalcForIndividualDart(hittedPart,TURN.USERTURN);
			
			curDartCount++;
			dartTransform.position=DartPostionsClass.HidingPosition;
			
			if(curDartCount<dartcountneeded)
			{
				ResetUserDart();
			}
				
			else if(_GamePlayTypes==GAMEPLAYTYPES.SinglePlayer&&TurnControll!=TURN.NONE)
			{
				
				StartCoroutine(changeTurn(TURN.USERTURN));
			}
			
			
			
		}
	}
	
	
	/// <summary>
	/// Same flow for the AI's dart: it scores by mode (time attack scores nothing here), counts the
	/// dart and hides it, then resets for the next AI dart or, after the third, starts the switch
	/// back to the user.
	/// </summary>
	public void aiDartCollided(Transform hittedPart)
	{
		_soundPlayer.playClip("DartHit");
		
		if(_GameMode==GAMEMODES._301 || _GameMode==GAMEMODES._501)
		{
			
			scoreCalculationForIndividualDart(hittedPart,TURN.AITURN);
			
			
			
		}
		else if(_GameMode==GAMEMODES._TicTacToe)
		{
			
			TTTScoreCalcForIndividualDart(hittedPart,TURN.AITURN);
			
			
			
			
		}
		
		curDartCount++;
		
		
		_sAIDart.aidartTransform.position=DartPostionsClass.HidingPosition;
		if(curDartCount<dartcountneeded)
		{ResetAiDart();}
		else if(TurnControll!=TURN.NONE)
		{
			
			// Also runs in TTT, where UpdateTotalScore never changes the totals.
			savePreviousTurnScore();
			
			StartCoroutine(changeTurn(TURN.AITURN));
			
			
		}
	}
	//Common to user ,ai and two player
	
	public void ResetUserDart()
	{
		
		// Readies the user's dart for the next throw: input back to None, dart state idle, a
		// kinematic body so physics stops moving it, initial rotation and scale, straightened
		// wings and a cleared highlight. The position is left to the caller, which hides the dart
		// first.
		_USERINPUTSTATES=USERINPUTSTATES.None;
		
		_sUserControll._DartState=DARTSTATE.NONE;
		dartTransform.GetComponent<Rigidbody>().isKinematic=true;
		dartTransform.eulerAngles=DartPostionsClass.InitialRotation;
		dartTransform.Find("Wings").localEulerAngles=Vector3.zero;
		dartTransform.localScale=DartPostionsClass.InitialScaleOfDart;
		
		deHighlightTarget();
		
	}
	
	
	void ResetAiDart()
	{
		
		// Restarting the timer here gives each AI dart its own full wait before Update throws it.
		_AiThrowingHandler.AiStartingTime=Time.time;
		
		
		
		
		
		_sAIDart._DartState=DARTSTATE.NONE;
		
		_sAIDart.aidartTransform.GetComponent<Rigidbody>().isKinematic=true;
		_sAIDart.aidartTransform.eulerAngles=DartPostionsClass.InitialRotation;
		_sAIDart.aidartTransform.Find("Wings").localEulerAngles=Vector3.zero;
		_sAIDart.aidartTransform.localScale=DartPostionsClass.InitialScaleOfDart;
	}
	
	
	/// <summary>
	/// Named after the turn that just ended. After 0.5 s it hides all dart markers, clears the
	/// incoming side's per-dart texts from its previous turn, and hands over: USERTURN leads to
	/// AITURN with the AI enabled, the timer restarted and the difficulty re-rolled; AITURN leads
	/// to USERTURN; USER1TURN and USER2TURN swap through setUserTurnMaterial. The switch reads only
	/// the argument, not TurnControll.
	/// </summary>
	IEnumerator changeTurn(TURN _TURN)
	{
		
		yield return new WaitForSeconds(.5f);
		switch(_TURN)
		{
			
		case TURN.USERTURN:
			
			if(_guiHandler.pauseScreen!=null)
			{
				_guiHandler.pauseScreen.SetActive(false);
			}
			
			GamePlayAssets.DartArrowRef.transform.position=DartPostionsClass.HidingPosition;
			for(int i=0;i<dartcountneeded;i++)
			{
				
				
				GamePlayAssets.DartToShowOnBoardRef[i].transform.position=DartPostionsClass.HidingPosition;
				GamePlayAssets.AIDartToShowRef[i].transform.position=DartPostionsClass.HidingPosition;
				
				if(_GameMode!=GAMEMODES._TicTacToe)
				{
					
					OpponentScoresText[i].text=string.Empty;
					
				}
				
			}
			TurnControll=TURN.AITURN;
			
			// Gives the AI dart a reference back to this controller before enabling it.
			_sAIDart._sGameController=this;
			_sAIDart.enabled=true;
			_sAIDart._DartState=DARTSTATE.NONE;
			_AiThrowingHandler.AiStartingTime=Time
				.time;
			
			_sAIDart.changeDifficultyRandomly();
			
			
			curDartCount=0;
			
			_guiHandler._popUpScreenManager.LoadScreen("AITurnPopup");
			break;
			
		case TURN.AITURN:
			
			if(_guiHandler.pauseScreen!=null)
			{
				_guiHandler.pauseScreen.SetActive(true);
			}
			
			GamePlayAssets.AiDartArrowRef.transform.position=DartPostionsClass.HidingPosition;
			
			for(int i=0;i<dartcountneeded;i++)
			{
				
				
				GamePlayAssets.DartToShowOnBoardRef[i].transform.position=DartPostionsClass.HidingPosition;
				GamePlayAssets.AIDartToShowRef[i].transform.position=DartPostionsClass.HidingPosition;
				
				if(_GameMode!=GAMEMODES._TicTacToe)
				{
					
					PlayerScoresText[i].text=string.Empty;
					
				}
			}
			_sAIDart.enabled=false;
			TurnControll=TURN.USERTURN;
			_sUserControll._DartState=DARTSTATE.NONE;
			ResetUserDart();
			curDartCount=0;
			// No user-turn popup in time attack, where this case runs after every third user dart.
			if(_GameMode!=GAMEMODES._TimeAttack)
				_guiHandler._popUpScreenManager.LoadScreen("UserTurnPopup");
			
			
			break;
			
		case TURN.USER1TURN:
			
			GamePlayAssets.DartArrowRef.transform.position=DartPostionsClass.HidingPosition;
			for(int i=0;i<dartcountneeded;i++)
			{
				GamePlayAssets.DartToShowOnBoardRef[i].transform.position=DartPostionsClass.HidingPosition;
				GamePlayAssets.AIDartToShowRef[i].transform.position=DartPostionsClass.HidingPosition;
				if(_GameMode!=GAMEMODES._TicTacToe)
				{OpponentScoresText[i].text=string.Empty;}
			}
			setUserTurnMaterial(TURN.USER2TURN);
			_sUserControll._DartState=DARTSTATE.NONE;
			
			ResetUserDart();
			curDartCount=0;
			_guiHandler._popUpScreenManager.LoadScreen("Player2TurnPopup");
			break;
			
		case TURN.USER2TURN:
			
			GamePlayAssets.DartArrowRef.transform.position=DartPostionsClass.HidingPosition;
			for(int i=0;i<dartcountneeded;i++)
			{
				
				GamePlayAssets.DartToShowOnBoardRef[i].transform.position=DartPostionsClass.HidingPosition;
				
				GamePlayAssets.AIDartToShowRef[i].transform.position=DartPostionsClass.HidingPosition;
				
				if(_GameMode!=GAMEMODES._TicTacToe)
				{
					
					PlayerScoresText[i].text=string.Empty;
				}
			}
			
			setUserTurnMaterial(TURN.USER1TURN);
			_sUserControll._DartState=DARTSTATE.NONE;
			ResetUserDart();
			curDartCount=0;
			_guiHandler._popUpScreenManager.LoadScreen("Player1TurnPopup");
			break;
			
			
			
			
		}
		
	}
	void savePreviousTurnScore()
	{
		
		ScoreStatus.playerTotalScoreBeforeSet=ScoreStatus.playerTotalScore;
		ScoreStatus.opponentTotalScoreBeforeSet=ScoreStatus.opponentTotalScore;
		
	}
	
	
	/// <summary>
	/// Stores the play type and moves to ModeSelection, which keeps Update idle until
	/// StartGamePlayEvent sets GamePlay.
	/// </summary>
	public void setGamePlayMode(GAMEPLAYTYPES clickedType)
	{
		_GamePlayTypes=clickedType;
		_GUIEVENTS=GUIEVENTS.ModeSelection;
	}
	
	
	
	/// <summary>
	/// Scales a rect laid out for a 320x480 screen. On 640x960 both factors are 2, so
	/// (10,20,100,40) becomes (20,40,200,80).
	/// </summary>
	Rect ResolutionHelper(Rect rect)
	{
		print("Rect");widthfactor=Screen.width/320f; heightfactor=Screen.height/480f;
		return new Rect(rect.x*widthfactor,rect.y*heightfactor,rect.width*widthfactor,rect.height*heightfactor);
	}
	
	
	float widthfactor; float heightfactor;
	
	
	
	
	//Functions
	/// <summary>
	/// Set GameMde and Clear Score values.
	/// </summary>
	public void setMode(GAMEMODES ModeSelected,int BetAmount,int NoOfSets,int DiffIndex)
	{
		///Set Sets Betamount AI Difficulty
		
		//SCORE STATUS
		ScoreStatus.NoOfSetsToBePlayed=NoOfSets;
		ScoreStatus.BettedAmount=BetAmount;
		DifficultyIndex=DiffIndex;
		//MODE SELECTION
		_GameMode=ModeSelected;
		StartGamePlayEvent();
		 
		// The match is built first and the bet charged afterwards; a win in loadRespectiveUI or
		// TTTGameFinished pays back twice the bet. Example: 500 coins with a bet of 100 leave 400,
		// and a win adds 200 for 600.
		PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")-BetAmount);
		
	}
	
	public int DifficultyIndex=0;
	
	/// <summary>
	/// Builds a match. It sets starting totals for the mode (TTT keeps whatever totals are stored)
	/// and the time-attack start time. It then instantiates the board, both darts, three markers
	/// per side and the mode's scoring object, binds the texts and dart components, and enters
	/// GamePlay with the first turn and its popup. getScoringTexts and setUserTurnMaterial rely on
	/// the objects created above, so the order matters.
	/// </summary>
	void StartGamePlayEvent()
	{
		
		// Uses the Camera on this GameObject, not the cached main camera.
		GetComponent<Camera>().clearFlags=CameraClearFlags.Depth;
		//Values for Scores
		switch(_GameMode)
		{
			
		case GAMEMODES._301:
			
			ScoreStatus.playerTotalScore=_301Assets.InitialScoreToBeGiven;
			ScoreStatus.opponentTotalScore=_301Assets.InitialScoreToBeGiven;
			
			ScoreStatus.playerTotalScoreBeforeSet=_301Assets.InitialScoreToBeGiven;
			ScoreStatus.opponentTotalScoreBeforeSet=_301Assets.InitialScoreToBeGiven;
			
			
			break;
			
		case GAMEMODES._501:
			
			
			ScoreStatus.playerTotalScore=_501Assets.InitialScoreToBeGiven;
			ScoreStatus.opponentTotalScore=_501Assets.InitialScoreToBeGiven;
			
			ScoreStatus.playerTotalScoreBeforeSet=_501Assets.InitialScoreToBeGiven;
			ScoreStatus.opponentTotalScoreBeforeSet=_501Assets.InitialScoreToBeGiven;
			
			break;
			
		case GAMEMODES._TimeAttack:
			
			
			ScoreStatus.playerTotalScore=_TimeModeAssets.InitialScoreToBeGiven;
			ScoreStatus.opponentTotalScore=_TimeModeAssets.InitialScoreToBeGiven;
			
			ScoreStatus.playerTotalScoreBeforeSet=_TimeModeAssets.InitialScoreToBeGiven;
			ScoreStatus.opponentTotalScoreBeforeSet=_TimeModeAssets.InitialScoreToBeGiven;
			
			StartingTime=Time.time;
			
			break;
			
		}
		
		
		
		
		/**Board SCoring and ARrow Closed Generation**/
		GamePlayAssets.DartBoardRef=(GameObject)Instantiate(GamePlayAssets.DartBoardPrefab);
		GamePlayAssets.DartArrowRef=(GameObject)Instantiate(GamePlayAssets.DartArrowPrefab);
		GamePlayAssets.AiDartArrowRef=(GameObject)Instantiate(GamePlayAssets.AIMAINDARTPrefab);
		
		
		
		for(int i=0;i<dartcountneeded;i++)
		{
			
			GamePlayAssets.DartToShowOnBoardRef[i]=(GameObject)Instantiate(GamePlayAssets.DartToShowOnBoardPrefab);
			
			GamePlayAssets.AIDartToShowRef[i]=(GameObject)Instantiate(GamePlayAssets.AIDartToShowOnBoardPrefab);
			
			
		}
		
		
		if(_GameMode==GAMEMODES._301||_GameMode==GAMEMODES._501 ||_GameMode==GAMEMODES._TimeAttack)
		{
			GamePlayAssets.ScoringTextRef=(GameObject)Instantiate(GamePlayAssets.ScoringTextsGeneral);
		}
		else if (_GameMode==GAMEMODES._TicTacToe)
		{
			GamePlayAssets.ScoringTextRef=(GameObject)Instantiate(GamePlayAssets.TicTacToeScoring);
		}
		
		getScoringTexts(GamePlayAssets.ScoringTextRef.transform);
		
		
		dartTransform=GamePlayAssets.DartArrowRef.transform;
		
		_sUserControll=dartTransform.GetComponent<UserControll>();
		
		_sAIDart=GamePlayAssets.AiDartArrowRef.GetComponent<AIDart>();
		
		_GUIEVENTS=GUIEVENTS.GamePlay;
		
		// Single player always opens with the user. Pass-and-play sets USER1TURN through
		// setUserTurnMaterial, which writes TurnControll as well.
		if(_GamePlayTypes==GAMEPLAYTYPES.SinglePlayer)
		{
			_guiHandler._popUpScreenManager.LoadScreen("UserTurnPopup");
			
			TurnControll=TURN.USERTURN;
		}
		else if(_GamePlayTypes==GAMEPLAYTYPES.PassAndPlay)
		{
			
			_guiHandler._popUpScreenManager.LoadScreen("Player1TurnPopup");
			
			setUserTurnMaterial(TURN.USER1TURN);
			
		}
		
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads ,string.Empty,null);
		
	}
	
	
	//Functions
	

	
	void setUserTurnMaterial(TURN presentTurn)
	{
		
		// Writing TurnControll here is what makes the USER1TURN and USER2TURN cases of changeTurn
		// pass the turn. The user dart's wings and the user markers then get the matching player
		// material.
		TurnControll=presentTurn;
		
		if(presentTurn==TURN.USER1TURN){
			GamePlayAssets.DartArrowRef.transform.Find("Wings").GetComponent<Renderer>().material=GamePlayAssets.User1Material;
			
			
			for(int i=0;i<dartcountneeded;i++)
			{
				GamePlayAssets
					.DartToShowOnBoardRef[i].transform
						.GetComponent<Renderer>().material=GamePlayAssets.User1Material;
				
			}
			
		}
		else if(presentTurn==TURN.USER2TURN){
			
			GamePlayAssets.DartArrowRef.transform.Find("Wings").GetComponent<Renderer>().material=GamePlayAssets.User2Material;
			
			
			for(int i=0;i<dartcountneeded;i++)
			{
				GamePlayAssets
					.DartToShowOnBoardRef[i].transform
						.GetComponent<Renderer>().material=GamePlayAssets.User2Material;
				
				
				
			}
			
		}
		
		
		
		
		
	}
	
	/// <summary>
	/// Scores one dart from the name of the part it hit (ScoreValue with 1), writes the score into
	/// the current dart's slot, applies it to the side's total and updates that side's stats.
	/// USERTURN and USER1TURN feed the player fields and Player1Stats; AITURN and USER2TURN feed
	/// the opponent fields and Player2Stats.
	/// </summary>
	void scoreCalculationForIndividualDart(Transform hittedPart,TURN presentTurn)
	{
		
		if(presentTurn==TURN.USERTURN)
		{
			ScoreStatus.playerScore= _sScoreCalculation.ScoreValue(hittedPart.name,1);
			PlayerScoresText[curDartCount].text=string.Empty+ScoreStatus.playerScore;
			// UpdateTotalScore may finish the set or bust the turn here, before the stats below
			// change.
			UpdateTotalScore(ScoreStatus.playerScore,TURN.USERTURN);
			
			// The three stored scores are summed only on the third dart (curDartCount 2). For
			// example, 60+20+20 = 100 adds one to _100Count.
			DartSequenceScore[curDartCount]=ScoreStatus.playerScore;
			
			if(ScoreStatus.playerScore==50){
				Player1Stats._BullsCount+=1;
				
			}
			
			else if(ScoreStatus.playerScore==60){
				Player1Stats._T20Count+=1;
				
			}
			
			if(curDartCount==2&&DartSequenceScore[0]+DartSequenceScore[1]+DartSequenceScore[2]>=100){
				
				Player1Stats._100Count+=1;
				
			}
			
			
			
		}
		else if(presentTurn==TURN.AITURN)
		{
			ScoreStatus.opponentScore= _sScoreCalculation.ScoreValue(hittedPart.name,1);
			OpponentScoresText[curDartCount].text=string.Empty+ScoreStatus.opponentScore;
			UpdateTotalScore(ScoreStatus.opponentScore,TURN.AITURN);
			
			DartSequenceScore[curDartCount]=ScoreStatus.opponentScore;
			if(ScoreStatus.opponentScore==50){
				
				Player2Stats._BullsCount+=1;
				
			}else if(ScoreStatus.opponentScore==60){
				Player2Stats._T20Count+=1;
				
			}
			
			if( curDartCount==2 &&DartSequenceScore[0]+DartSequenceScore[1]+DartSequenceScore[2]>=100){
				
				Player2Stats._100Count+=1;
				
			}
			
		}
		else if(presentTurn==TURN.USER1TURN)
		{
			
			ScoreStatus.playerScore= _sScoreCalculation.ScoreValue(hittedPart.name,1);
			PlayerScoresText[curDartCount].text=string.Empty+ScoreStatus.playerScore;
			UpdateTotalScore(ScoreStatus.playerScore,TURN.USER1TURN);
			
			DartSequenceScore[curDartCount]=ScoreStatus.playerScore;
			
			if(ScoreStatus.playerScore==50){
				Player1Stats._BullsCount+=1;
				
			}
			
			else if(ScoreStatus.playerScore==60){
				Player1Stats._T20Count+=1;
				
			}
			
			if(curDartCount==2&&DartSequenceScore[0]+DartSequenceScore[1]+DartSequenceScore[2]>=100){
				
				Player1Stats._100Count+=1;
				
			}
			
			
			
		}
		else if(presentTurn==TURN.USER2TURN)
		{
			ScoreStatus.opponentScore= _sScoreCalculation.ScoreValue(hittedPart.name,1);
			OpponentScoresText[curDartCount].text=string.Empty+ScoreStatus.opponentScore;
			UpdateTotalScore(ScoreStatus.opponentScore,TURN.USER2TURN);
			
			DartSequenceScore[curDartCount]=ScoreStatus.opponentScore;
			if(ScoreStatus.opponentScore==50){
				
				Player2Stats._BullsCount+=1;
				
			}else if(ScoreStatus.opponentScore==60){
				Player2Stats._T20Count+=1;
				
			}
			
			if( curDartCount==2 &&DartSequenceScore[0]+DartSequenceScore[1]+DartSequenceScore[2]>=100){
				
				Player2Stats._100Count+=1;
				
			}
		}
	}
	
	
	/// <summary>
	/// In 301/501 a dart comes off the side's remaining total only if that leaves 0 or more.
	/// Exactly 0 ends the set through SetFinished, and below 0 busts through BustEvent with nothing
	/// subtracted. Example: with 40 left, a 40 ends the set and a 60 busts. In time attack every
	/// dart adds to playerTotalScore, and TTT changes nothing here.
	/// </summary>
	void UpdateTotalScore(int curScore,TURN present_turn)
	{
		
		if(_GameMode==GAMEMODES._301||_GameMode==GAMEMODES._501)
		{
			
			if(present_turn==TURN.USERTURN)
			{
				
				if(ScoreStatus.playerTotalScore-curScore>0)
				{
					
					ScoreStatus.playerTotalScore-=curScore;
					PlayerTotalScoreText.text=string.Empty+ScoreStatus.playerTotalScore;
				}
				else if(ScoreStatus.playerTotalScore-curScore==0)
				{
					
					ScoreStatus.playerTotalScore-=curScore;
					PlayerTotalScoreText.text=string.Empty+ScoreStatus.playerTotalScore;
					SetFinished(present_turn);
					
				}
				else if(ScoreStatus.playerTotalScore-curScore<0)
				{
					BustEvent(present_turn);
				}
				
				
				
				
			}
			
			
			else if(present_turn==TURN.AITURN)
			{
				if(ScoreStatus.opponentTotalScore-curScore>0)
				{
					
					
					ScoreStatus.opponentTotalScore-=curScore;
					OpponentTotalScoreText.text=string.Empty+ScoreStatus.opponentTotalScore;
				}
				else if(ScoreStatus.opponentTotalScore-curScore==0)
				{
					
					
					ScoreStatus.opponentTotalScore-=curScore;
					OpponentTotalScoreText.text=string.Empty+ScoreStatus.opponentTotalScore;
					SetFinished(present_turn);
					
					
				}
				
				else if(ScoreStatus.opponentTotalScore-curScore<0)
				{
					BustEvent(present_turn);
					
				}
				
				
				
			}
			
			
			
			else if(present_turn==TURN.USER1TURN)
			{
				
				if(ScoreStatus.playerTotalScore-curScore>0)
				{
					
					ScoreStatus.playerTotalScore-=curScore;
					PlayerTotalScoreText.text=string.Empty+ScoreStatus.playerTotalScore;
				}
				else if(ScoreStatus.playerTotalScore-curScore==0)
				{
					
					ScoreStatus.playerTotalScore-=curScore;
					PlayerTotalScoreText.text=string.Empty+ScoreStatus.playerTotalScore;
					SetFinished(present_turn);
					
				}
				else if(ScoreStatus.playerTotalScore-curScore<0)
				{
					BustEvent(present_turn);
				}
				
				
				
				
			}
			else if(present_turn==TURN.USER2TURN)
			{
				if(ScoreStatus.opponentTotalScore-curScore>0)
				{
					
					
					ScoreStatus.opponentTotalScore-=curScore;
					OpponentTotalScoreText.text=string.Empty+ScoreStatus.opponentTotalScore;
				}
				else if(ScoreStatus.opponentTotalScore-curScore==0)
				{
					
					
					ScoreStatus.opponentTotalScore-=curScore;
					OpponentTotalScoreText.text=string.Empty+ScoreStatus.opponentTotalScore;
					SetFinished(present_turn);
					
					
				}
				
				else if(ScoreStatus.opponentTotalScore-curScore<0)
				{
					BustEvent(present_turn);
					
				}
				
			}
		}
		
		else if(_GameMode==GAMEMODES._TimeAttack)
		{
			
			ScoreStatus.playerTotalScore+=curScore;
			PlayerTotalScoreText.text=string.Empty+ScoreStatus.playerTotalScore;
			
			
			
		}
		
		
		
		
	}
	
	
	
	
	/// <summary>
	/// Stops turn play, puts the busting side back to the total saved at the end of its last turn,
	/// and passes the turn through changeTurn. Setting NONE first keeps the collision handlers from
	/// starting their own turn change, and the turn's remaining darts are not thrown.
	/// </summary>
	void BustEvent(TURN present_turn)
	{
		TurnControll=TURN.NONE;
		if(present_turn==TURN.USERTURN)
			
		{
			
			
			
			
			ScoreStatus.playerTotalScore=ScoreStatus.playerTotalScoreBeforeSet;
			PlayerTotalScoreText.text=string.Empty+ScoreStatus.playerTotalScore;
			
			StartCoroutine(changeTurn(present_turn));
			
		}
		else if(present_turn==TURN.AITURN)
		{
			
			ScoreStatus.opponentTotalScore=ScoreStatus.opponentTotalScoreBeforeSet;
			OpponentTotalScoreText.text=string.Empty+ScoreStatus.opponentTotalScore;
			
			
			StartCoroutine(changeTurn(present_turn));
			
		}
		else if(present_turn==TURN.USER1TURN)
		{
			
			
			
			
			ScoreStatus.playerTotalScore=ScoreStatus.playerTotalScoreBeforeSet;
			PlayerTotalScoreText.text=string.Empty+ScoreStatus.playerTotalScore;
			
			StartCoroutine(changeTurn(present_turn));
			
		}
		else if(present_turn==TURN.USER2TURN)
		{
			
			ScoreStatus.opponentTotalScore=ScoreStatus.opponentTotalScoreBeforeSet;
			OpponentTotalScoreText.text=string.Empty+ScoreStatus.opponentTotalScore;
			
			
			StartCoroutine(changeTurn(present_turn));
			
		}
	}
	
	
	/// <summary>
	/// Sets score values to beginning after each set
	/// </summary>
	void SetFinished(TURN present_turn)
	{
		
		
		// Ends a set: it shows GameShotPopup, stops turns and counts the set. In single player the
		// winner's set tally rises; pass-and-play records only won or lost and goes straight to
		// the result. A single-player match ends once either tally exceeds SetsToBeChecked, and
		// otherwise RestartSet starts the next set. Example: with 3 sets the threshold is 1, so at
		// 1-0 the next set starts and at 2-0 or 2-1 the user takes the match.
		print("game over"+ScoreStatus.NoOfSetsToBePlayed+"  "+ScoreStatus.SetsWon);
		
		_guiHandler._popUpScreenManager.LoadScreen("GameShotPopup");
		TurnControll=TURN.NONE;
		
		ScoreStatus.SetsPlayed++;
		
		
		//USER WON
		
		if(present_turn==TURN.USERTURN)
		{
			
			_soundPlayer.playClip("BullsEye");
			
			_GUIEVENTS=GUIEVENTS.GameWon;
			
			
			
			ScoreStatus.SetsWon++;
			
			
			
			
		}
		
		else if(present_turn==TURN.AITURN)
		{
			_GUIEVENTS=GUIEVENTS.GameLost;
			
			
			
			ScoreStatus.SetsLost++;
			
		}
		else if(present_turn==TURN.USER1TURN)
		{
			_GUIEVENTS=GUIEVENTS.GameWon;
		}
		
		else if(present_turn==TURN.USER2TURN)
		{
			_GUIEVENTS=GUIEVENTS.GameLost;
			
		}
		
		
		
		
		
		if(_GamePlayTypes==GAMEPLAYTYPES.PassAndPlay)
		{
			
			StartCoroutine(loadRespectiveUI(present_turn));
			
		}
		else if(_GamePlayTypes==GAMEPLAYTYPES.SinglePlayer)
		{
			if(ScoreStatus.SetsWon>ScoreStatus.SetsToBeChecked()||ScoreStatus.SetsLost>ScoreStatus.SetsToBeChecked())
			{
				
				if(ScoreStatus.SetsWon>ScoreStatus.SetsLost)
				{
					
					StartCoroutine(loadRespectiveUI(TURN.USERTURN));
					
				}
				
				else
				{
					if(ScoreStatus.SetsLost>ScoreStatus.SetsWon)
					{
						StartCoroutine(loadRespectiveUI(TURN.AITURN));
					}
					else if(ScoreStatus.SetsWon==ScoreStatus.SetsLost)
					{
						StartCoroutine(RestartSet());
					}
				}
				
			}
			
			else{
				StartCoroutine(RestartSet());
			}
			
		}
		
	}
	/// <summary>
	/// After 1.5 s it opens the background and, for 301/501, the result screen. A user win credits
	/// twice the bet; an AI win records the same amount for display without crediting it. Each call
	/// advances the rating counter, which sends the rating request and resets when it reaches
	/// _iRateCallCountOnPlayerWin.
	/// </summary>
	IEnumerator loadRespectiveUI(TURN present_turn)
	{
		_guiHandler.pauseScreen.SetActive(false);
		
		yield return new WaitForSeconds(1.5f);
		_guiHandler.createBG();
		
		
		if(_GameMode==GAMEMODES._301 || _GameMode==GAMEMODES._501)
		{
			/** rate call related logic **/
			miRateCallCount++;
			if(miRateCallCount == _iRateCallCountOnPlayerWin) {
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.RateApplication,
				                                              string.Empty,null);
				miRateCallCount = 0;
			}
			
			if(present_turn==TURN.USERTURN)
			{ 
				cashWonForPlayer1=2*ScoreStatus.BettedAmount;
				PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+cashWonForPlayer1) ;
				
				_guiHandler._mainScreenManager.LoadScreen("YouWinSelectionScreen");
				
			}
			else if(present_turn==TURN.AITURN) {
				cashWonForPlayer2=2*ScoreStatus.BettedAmount;
				_guiHandler._mainScreenManager.LoadScreen("YouLoseSelectionScreen");
			}
			else if(present_turn==TURN.USER1TURN)
			{
				
				winningName="Player 1   Win's";
				_guiHandler._mainScreenManager.LoadScreen("PassAndPlayGameOvereScreen");
				
			}
			else if(present_turn==TURN.USER2TURN)
			{
				
				winningName="Player 2   Win's";
				_guiHandler._mainScreenManager.LoadScreen("PassAndPlayGameOvereScreen");
				
			}
		}
		
		
		
	}
	/// <summary>
	/// Starts the next set after 0.5 s: back to GamePlay, sets counter updated, every dart marker
	/// hidden, both sides' per-dart texts cleared, and all four totals reset to 301 or 501 by mode.
	/// The turn then goes to the user through changeTurn(AITURN).
	/// </summary>
	IEnumerator RestartSet()
	{
		_guiHandler.pauseScreen.SetActive(false);
		
		yield return new WaitForSeconds(.5f);
		_GUIEVENTS=GUIEVENTS.GamePlay;
		
		// User wins come first and AI wins second, for example 1 - 0.
		SetsText.text=string.Empty+ScoreStatus.SetsWon+" - "+ScoreStatus.SetsLost;
		
		GamePlayAssets.DartArrowRef.transform.position=DartPostionsClass.HidingPosition;
		for(int i=0;i<dartcountneeded;i++)
		{
			GamePlayAssets.DartToShowOnBoardRef[i].transform.position=DartPostionsClass.HidingPosition;
			GamePlayAssets.AIDartToShowRef[i].transform.position=DartPostionsClass.HidingPosition;
			
			if(_GameMode!=GAMEMODES._TicTacToe)
			{
				OpponentScoresText[i].text=string.Empty;
			}
		}
		for(int i=0;i<dartcountneeded;i++)
		{
			GamePlayAssets.DartToShowOnBoardRef[i].transform.position=DartPostionsClass.HidingPosition;
			GamePlayAssets.AIDartToShowRef[i].transform.position=DartPostionsClass.HidingPosition;
			if(_GameMode!=GAMEMODES._TicTacToe)
			{
				PlayerScoresText[i].text=string.Empty;
			}
		}
		
		
		switch(_GameMode)
		{
			
		case GAMEMODES._301:
			ScoreStatus.playerTotalScore=	ScoreStatus.opponentTotalScore=	ScoreStatus.playerTotalScoreBeforeSet=ScoreStatus.opponentTotalScoreBeforeSet=301;
			break;
			
		case GAMEMODES._501:
			ScoreStatus.playerTotalScore=	ScoreStatus.opponentTotalScore=	ScoreStatus.playerTotalScoreBeforeSet=ScoreStatus.opponentTotalScoreBeforeSet=501;
			break;
			
		}
		
		
		PlayerTotalScoreText.text=string.Empty+ScoreStatus.playerTotalScore;
		OpponentTotalScoreText.text=string.Empty+ScoreStatus.opponentTotalScore;
		
		
		
		StartCoroutine(changeTurn(TURN.AITURN));
	}
	
	
	
	IEnumerator showRevivePopup()
	{
		yield return new WaitForSeconds(.7f);
		// Only the first coroutine that finds the game still in GamePlay acts. Switching to Reviev
		// also stops the GamePlay branch of Update.
		if(_GUIEVENTS==GUIEVENTS.GamePlay)
		{
			
			_GUIEVENTS=GUIEVENTS.Reviev;
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,
			                                              string.Empty,null);
			
			
			// Scene index 2 loads TimesUpFentanorScreen; any other scene goes straight to
			// ShowTimesUpPopUP.
			if(Application.loadedLevel==2)
			{
				
				_guiHandler._mainScreenManager.LoadScreen("TimesUpFentanorScreen");
				
				
			}
			else 
			{
				instance.ShowTimesUpPopUP();
				
			}
			
			
		}
		
		
		
		
	}
	/// <summary>
	/// The TimeUp check lets it run at most once per run. It pays one coin for each started 100
	/// points (a score of 250 gives CeilToInt(2.5) = 3 coins, a score of 0 gives none), stores a
	/// higher score as the new high score, sends the score out, and loads TimesUpScreen.
	/// </summary>
	public void ShowTimesUpPopUP()
	{
		
		
		if(_GUIEVENTS!=GUIEVENTS.TimeUp)
		{
			
			
			
			_soundPlayer.playClip("TimeUp");
			
			cashWonForPlayer1=Mathf.CeilToInt(ScoreStatus.playerTotalScore/100f);
			PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+cashWonForPlayer1) ;
			
			if(PlayerPrefs.GetInt("DartsTimeHighScore")<ScoreStatus.playerTotalScore)
			{
				
				PlayerPrefs.SetInt("DartsTimeHighScore",ScoreStatus.playerTotalScore);
			}
			
			_GUIEVENTS=GUIEVENTS.TimeUp;
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,string.Empty+ScoreStatus.playerTotalScore,null);
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,
			                                              string.Empty,null);
			
			_guiHandler._mainScreenManager.LoadScreen("TimesUpScreen");
			
			
		}
		
		
	}
	
	
	/// <summary>
	/// TIC TAC CTOE Sctives STARTS HEREE
	/// </summary>
	/// <param name="hittedPart">Hitted part.</param>
	/// <param name="presentTurn">Present turn.</param>
	void TTTScoreCalcForIndividualDart(Transform hittedPart,TURN presentTurn)
	{
		
		
		// Thin wrapper that hands the hit straight to TTTScore.
		TTTScore(hittedPart,presentTurn);
		
	}
	/// <summary>
	/// Scratch values for the dart being scored: the cell value, the amount to add, and the mark
	/// text built by showTTTScore.
	/// </summary>
	int TTTscore;
	int multiplicationFactor;
	string TextCountToShow;
	
	/// <summary>
	/// Asks ScoreCalculation for the value that picks the cell (mode 3) and the amount to add (mode
	/// 2) for the hit part. If that value is one of the nine cases, the amount goes on the
	/// thrower's count unless the other side already closed the cell; any other value is ignored.
	/// Only USERTURN and AITURN are handled, so pass-and-play turns do not mark the grid.
	/// </summary>
	void TTTScore(Transform hittedPart,TURN present_turn)
	{
		TTTscore=_sScoreCalculation.ScoreValue(hittedPart.name,3);
		multiplicationFactor=_sScoreCalculation.ScoreValue(hittedPart.name,2);
		switch(TTTscore)
		{
		case 10:
			if(present_turn==TURN.USERTURN && _TTTAssets.scores[0].OpponentClosed==false )
			{_TTTAssets.scores[0].PlayerClosedCount=_TTTAssets.scores[0].PlayerClosedCount+multiplicationFactor;
				
				
				
				showTTTScore(_TTTAssets.scores[0],present_turn);
				
			}
			else if(present_turn==TURN.AITURN && _TTTAssets.scores[0].PlayerClosed==false)
			{_TTTAssets.scores[0].OpponentClosedCount=_TTTAssets.scores[0].OpponentClosedCount+multiplicationFactor;	
				
				showTTTScore(_TTTAssets.scores[0],present_turn);
				
			}
			break;
			
		case 12:
			if(present_turn==TURN.USERTURN && _TTTAssets.scores[1].OpponentClosed==false)
			{_TTTAssets.scores[1].PlayerClosedCount=_TTTAssets.scores[1].PlayerClosedCount+multiplicationFactor;showTTTScore(_TTTAssets.scores[1],present_turn);				
				
			}
			else if(present_turn==TURN.AITURN && _TTTAssets.scores[1].PlayerClosed==false)
			{_TTTAssets.scores[1].OpponentClosedCount=_TTTAssets.scores[1].OpponentClosedCount+multiplicationFactor;
				showTTTScore(_TTTAssets.scores[1],present_turn);
				
				
				
				
			}
			break;
			
		case 13:
			if(present_turn==TURN.USERTURN && _TTTAssets.scores[2].OpponentClosed==false){_TTTAssets.scores[2].PlayerClosedCount=_TTTAssets.scores[2].PlayerClosedCount+multiplicationFactor;
				showTTTScore(_TTTAssets.scores[2],present_turn);
				
				
			}
			else if(present_turn==TURN.AITURN && _TTTAssets.scores[2].PlayerClosed==false){_TTTAssets.scores[2].OpponentClosedCount=_TTTAssets.scores[2].OpponentClosedCount+multiplicationFactor;
				showTTTScore(_TTTAssets.scores[2],present_turn);
				
				
				
				
			}
			break;
			
		case 20:
			
			if(present_turn==TURN.USERTURN && _TTTAssets.scores[3].OpponentClosed==false){_TTTAssets.scores[3].PlayerClosedCount=_TTTAssets.scores[3].PlayerClosedCount+multiplicationFactor;showTTTScore(_TTTAssets.scores[3],present_turn);
				
				
			}
			else if(present_turn==TURN.AITURN && _TTTAssets.scores[3].PlayerClosed==false){_TTTAssets.scores[3].OpponentClosedCount=_TTTAssets.scores[3].OpponentClosedCount+multiplicationFactor;
				showTTTScore(_TTTAssets.scores[3],present_turn);
				
				
				
				
			}
			break;
			
		case 25:
			if(present_turn==TURN.USERTURN && _TTTAssets.scores[4].OpponentClosed==false){_TTTAssets.scores[4].PlayerClosedCount=_TTTAssets.scores[4].PlayerClosedCount+multiplicationFactor;showTTTScore(_TTTAssets.scores[4],present_turn);
				
				
			}
			else if(present_turn==TURN.AITURN && _TTTAssets.scores[4].PlayerClosed==false){_TTTAssets.scores[4].OpponentClosedCount=_TTTAssets.scores[4].OpponentClosedCount+multiplicationFactor;
				showTTTScore(_TTTAssets.scores[4],present_turn);
				
				
				
				
			}
			break;
			
		case 8:
			if(present_turn==TURN.USERTURN && _TTTAssets.scores[5].OpponentClosed==false){_TTTAssets.scores[5].PlayerClosedCount=_TTTAssets.scores[5].PlayerClosedCount+multiplicationFactor;showTTTScore(_TTTAssets.scores[5],present_turn);
				
				
			}
			else if(present_turn==TURN.AITURN && _TTTAssets.scores[5].PlayerClosed==false){_TTTAssets.scores[5].OpponentClosedCount=_TTTAssets.scores[5].OpponentClosedCount+multiplicationFactor;
				showTTTScore(_TTTAssets.scores[5],present_turn);
			}
			break;
			
		case 16:
			if(present_turn==TURN.USERTURN && _TTTAssets.scores[6].OpponentClosed==false){_TTTAssets.scores[6].PlayerClosedCount=_TTTAssets.scores[6].PlayerClosedCount+multiplicationFactor;showTTTScore(_TTTAssets.scores[6],present_turn);
				
				
			}
			else if(present_turn==TURN.AITURN && _TTTAssets.scores[6].PlayerClosed==false){_TTTAssets.scores[6].OpponentClosedCount=_TTTAssets.scores[6].OpponentClosedCount+multiplicationFactor;
				showTTTScore(_TTTAssets.scores[6],present_turn);
				
				
				
				
			}
			break;
			
		case 7:
			if(present_turn==TURN.USERTURN && _TTTAssets.scores[7].OpponentClosed ==false){_TTTAssets.scores[7].PlayerClosedCount=_TTTAssets.scores[7].PlayerClosedCount+multiplicationFactor;showTTTScore(_TTTAssets.scores[7],present_turn);
				
				
				
			}
			else if(present_turn==TURN.AITURN && _TTTAssets.scores[7].PlayerClosed==false){_TTTAssets.scores[7].OpponentClosedCount=_TTTAssets.scores[7].OpponentClosedCount+multiplicationFactor;
				showTTTScore(_TTTAssets.scores[7],present_turn);
				
			}
			break;
			
		case 17:
			if(present_turn==TURN.USERTURN && _TTTAssets.scores[8].OpponentClosed==false){_TTTAssets.scores[8].PlayerClosedCount=_TTTAssets.scores[8].PlayerClosedCount+multiplicationFactor;showTTTScore(_TTTAssets.scores[8],present_turn);
				
				
			}
			else if(present_turn==TURN.AITURN && _TTTAssets.scores[8].PlayerClosed==false){_TTTAssets.scores[8].OpponentClosedCount=_TTTAssets.scores[8].OpponentClosedCount+multiplicationFactor;
				showTTTScore(_TTTAssets.scores[8],present_turn);
				
				
				
				
			}
			break;
			
			
		}
	}
	
	
	
	/// <summary>
	/// Caps the thrower's count at 3 and marks the cell closed, then shows one to three underscore
	/// lines for the count. On closing it hides both counts and shows x for the user or o for the
	/// AI. Example: a count of 1 plus an amount of 3 gives 4, capped to 3, so the cell closes in
	/// one dart. Every scored hit then checks the grid.
	/// </summary>
	void showTTTScore(TTTSCOREASSTES currentScore,TURN present_turn)
	{
		if(present_turn==TURN.USERTURN)
		{
			if(currentScore.PlayerClosedCount>=3)
			{
				currentScore.PlayerClosedCount=3;
				currentScore.PlayerClosed=true;
				
			}
			
			if( currentScore.PlayerClosedCount==1)
			{
				
				TextCountToShow="_";
				
				
				
			}
			else if( currentScore.PlayerClosedCount==2)
			{
				
				
				
				TextCountToShow="_\n_";
				
				
			}
			else if( currentScore.PlayerClosedCount==3)
			{
				
				
				
				
				TextCountToShow="_\n_\n_";
				
				
				
				
			}
			
			
			currentScore.PlayerCountObj.GetComponent<TextMesh>().text=TextCountToShow;
			
			if(currentScore.PlayerClosedCount==3)
			{
				
				currentScore.PlayerCountObj.gameObject.SetActive(false);
				currentScore.OpponentCountObj.gameObject.SetActive(false);
				currentScore.ClosedObj.GetComponent<TextMesh>().text="x";
				
			}
			
			
			
		}
		
		
		else if(present_turn==TURN.AITURN)
		{
			
			
			if(currentScore.OpponentClosedCount>=3)
			{
				currentScore.OpponentClosedCount=3;	
				currentScore.OpponentClosed=true;
				
				
			}
			
			if( currentScore.OpponentClosedCount==1)
			{
				TextCountToShow="_";
				
				
				
				
			}
			else if( currentScore.OpponentClosedCount==2)
			{
				
				TextCountToShow="_\n_";
				
				
			}
			else if( currentScore.OpponentClosedCount==3)
			{
				
				TextCountToShow="_\n_\n_";
				
				
				
				
				
			}
			
			
			currentScore.OpponentCountObj.GetComponent<TextMesh>().text=TextCountToShow;
			
			
			
			if(currentScore.OpponentClosedCount==3)
			{
				
				
				currentScore.PlayerCountObj.gameObject.SetActive(false);
				currentScore.OpponentCountObj.gameObject.SetActive(false);
				currentScore.ClosedObj.GetComponent<TextMesh>().text="o";
				
				
			}
			
			
			
			
		}
		
		
		
		
		checkGameShotForTTT(present_turn);
		
		
		
		
		
		
	}
	
	/// <summary>
	/// Tests the eight lines of the 3x3 grid (rows 0-1-2, 3-4-5, 6-7-8; columns 0-3-6, 1-4-7,
	/// 2-5-8; diagonals 0-4-8, 2-4-6), first on the user's closed cells and then on the AI's. A
	/// complete line calls TTTGameFinished with present_turn, the side that threw this dart.
	/// </summary>
	void checkGameShotForTTT(TURN present_turn)
	{
		
		//STATUS
		
		
		/*** HORIZONTAL```````````````````````````````````````****/
		
		
		if(
			_TTTAssets.scores[0].PlayerClosed==true &&_TTTAssets.scores[1].PlayerClosed==true&& _TTTAssets.scores[2].PlayerClosed==true ||
			_TTTAssets.scores[6].PlayerClosed==true &&_TTTAssets.scores[7].PlayerClosed==true&& _TTTAssets.scores[8].PlayerClosed==true  )    
		{
			TTTGameFinished(present_turn);
			
			
		}
		
		else if(
			
			_TTTAssets.scores[3].PlayerClosed==true &&_TTTAssets.scores[4].PlayerClosed==true&& _TTTAssets.scores[5].PlayerClosed==true  ||
			_TTTAssets.scores[1].PlayerClosed==true &&_TTTAssets.scores[4].PlayerClosed==true&& _TTTAssets.scores[7].PlayerClosed==true  
			
			
			)    
		{
			TTTGameFinished(present_turn);
			
			
		}
		
		
		else if(
			
			_TTTAssets.scores[0].PlayerClosed==true &&_TTTAssets.scores[3].PlayerClosed==true&& _TTTAssets.scores[6].PlayerClosed==true  ||
			_TTTAssets.scores[2].PlayerClosed==true &&_TTTAssets.scores[5].PlayerClosed==true&& _TTTAssets.scores[8].PlayerClosed==true 
			
			
			)    
		{
			TTTGameFinished(present_turn);
			
			
		}
		
		else if(
			
			_TTTAssets.scores[0].PlayerClosed==true &&_TTTAssets.scores[4].PlayerClosed==true&& _TTTAssets.scores[8].PlayerClosed==true ||
			_TTTAssets.scores[2].PlayerClosed==true &&_TTTAssets.scores[4].PlayerClosed==true&& _TTTAssets.scores[6].PlayerClosed==true  
			
			)    
		{
			TTTGameFinished(present_turn);
			
			
		}
		
		
		
		/***** OPPONWENT WIN****/
		
		/*** HORIZONTAL```````````````````````````````````````****/
		
		
		if(
			_TTTAssets.scores[0].OpponentClosed==true &&_TTTAssets.scores[1].OpponentClosed==true&& _TTTAssets.scores[2].OpponentClosed==true ||
			_TTTAssets.scores[6].OpponentClosed==true &&_TTTAssets.scores[7].OpponentClosed==true&& _TTTAssets.scores[8].OpponentClosed==true  )    
		{
			TTTGameFinished(present_turn);
			
			
		}
		
		else if(
			
			_TTTAssets.scores[3].OpponentClosed==true &&_TTTAssets.scores[4].OpponentClosed==true&& _TTTAssets.scores[5].OpponentClosed==true  ||
			_TTTAssets.scores[1].OpponentClosed==true &&_TTTAssets.scores[4].OpponentClosed==true&& _TTTAssets.scores[7].OpponentClosed==true  
			
			
			)    
		{
			TTTGameFinished(present_turn);
			
			
		}
		
		
		else if(
			
			_TTTAssets.scores[0].OpponentClosed==true &&_TTTAssets.scores[3].OpponentClosed==true&& _TTTAssets.scores[6].OpponentClosed==true  ||
			_TTTAssets.scores[2].OpponentClosed==true &&_TTTAssets.scores[5].OpponentClosed==true&& _TTTAssets.scores[8].OpponentClosed==true 
			
			
			)    
		{
			TTTGameFinished(present_turn);
			
			
		}
		
		else if(
			
			_TTTAssets.scores[0].OpponentClosed==true &&_TTTAssets.scores[4].OpponentClosed==true&& _TTTAssets.scores[8].OpponentClosed==true  ||
			_TTTAssets.scores[2].OpponentClosed==true &&_TTTAssets.scores[4].OpponentClosed==true&& _TTTAssets.scores[6].OpponentClosed==true 
			
			
			
			)    
		{
			TTTGameFinished(present_turn);
			
			
		}
		
		
		
		
		
		
		
		
		
	}
	
	/// <summary>
	/// Ends a TTT game at once, with no sets. It opens the background and stops turns. A user win
	/// plays the clip, credits twice the bet and loads TTTGameWon; an AI win records that amount
	/// and loads TTTGameLost.
	/// </summary>
	void TTTGameFinished(TURN presentTurn)
	{
	
		
		_guiHandler.createBG();
		
		TurnControll=TURN.NONE;
		
		
		if(presentTurn==TURN.USERTURN)
		{
			_soundPlayer.playClip("BullsEye");
			
			_GUIEVENTS=GUIEVENTS.GameWon;
			
			
			
			cashWonForPlayer1=2* ScoreStatus.BettedAmount;
			PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+cashWonForPlayer1) ;
			
			_guiHandler._mainScreenManager.LoadScreen("TTTGameWon");
			
			
			
		}
		
		else if(presentTurn==TURN.AITURN)
		{
			_GUIEVENTS=GUIEVENTS.GameLost;
			
			
			cashWonForPlayer2=2* ScoreStatus.BettedAmount;
			
			
			_guiHandler._mainScreenManager.LoadScreen("TTTGameLost");
			
		}
		
		
	}
	
	
	/// <summary>
	/// Coin Shop INAPP notification 
	/// </summary>
	/// <param name="coins">Coins.</param>
	/// <param name="coinPage">Coin page.</param>
	
	Transform coinPageRef;
	/// <summary>
	/// Maps the pack the shop page asked for to a request: 5000, 17500, 40000 and 90000 coins
	/// become consumable purchases "1" to "4", and 100 coins a video request "1". Any other amount
	/// sends nothing. XcodeReceiver is passed as the callback, and the page is kept so the callback
	/// can refresh it.
	/// </summary>
	public void CoinShopFun(int coins,Transform coinPage)
	{
		
		coinPageRef=coinPage;
		
		
		//consumable
		
		if(coins==5000)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"1",XcodeReceiver);
			
			
		}
		
		else if(coins==17500)
		{
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"2",XcodeReceiver);
			
		}
		
		else if(coins==40000)
		{
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"3",XcodeReceiver);
			
		}
		
		
		else if(coins==90000)
		{
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable,"4",XcodeReceiver);
			
		}
		
		
		
		//video_ads
		
		else if(coins==100)
		{
			
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Video_Ads,"1",XcodeReceiver);
			
		}
		
		
		
		
		
		
		
	}
	
	
	/// <summary>
	/// Callback for the requests from CoinShopFun; it acts only when result is exactly "true". A
	/// purchase credits the coins matching its index, sets InAppHappened and has the stored page
	/// remove its ads text and refresh the coin display; a video credits 100 coins and refreshes.
	/// It relies on coinPageRef from the CoinShopFun call that made the request.
	/// </summary>
	public void  XcodeReceiver(eEXTERNAL_REQ_TYPE type,string index, string result)
	{
		
		if(result=="true")
		{
			
			
			
			switch(type)
				
			{
				
			case eEXTERNAL_REQ_TYPE.InAppConsumable :
				
				switch(index){
					
				case "1":
					
					PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+5000) ;
					
					
				break;
					
				case "2":
					PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+17500) ;
					
					
					break;
					
					
				case "3":
					
					PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+40000) ;
					
					
					break;
					
					
				case "4":
					PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+90000) ;
					
					
					break;
					
					
					
					
				}
				
				
				
				PlayerPrefs.SetInt("InAppHappened",1);
				coinPageRef.GetComponent<CoinShopScreenManager>().removeAddsText();
				coinPageRef.GetComponent<CoinShopScreenManager>()._coinStats.setCoinValue(coinPageRef.GetComponent<CoinShopScreenManager>()._coinStats);
				break;
				
			case eEXTERNAL_REQ_TYPE.Show_Video_Ads :
				switch(index){
					
				case "1":
					PlayerPrefs.SetInt("DartsCoins",PlayerPrefs.GetInt("DartsCoins")+100) ;
					
					break;
					
				}
				
				coinPageRef.GetComponent<CoinShopScreenManager>()._coinStats.setCoinValue(coinPageRef.GetComponent<CoinShopScreenManager>()._coinStats);
				
				
				
				
				break;
				
			}
			
			
			
			
		}
		
		
		
		
		
		
	}
	
	
	/// <summary>
	/// TOTAL RESTART FUCTION BEGINSSS
	/// 
	/// </summary>
	public void RestartGame()
	{
		
		// Chooses the screen Awake should reopen after the reload: 1 for pass-and-play, and 2 to 5
		// for single-player 301, 501, time attack and TTT. It then blocks input and reloads the
		// current scene; the static screenIndex carries the choice across the reload.
		switch(_GamePlayTypes)
		{
			
		case GAMEPLAYTYPES.PassAndPlay:
			screenIndex=1;
			break;
			
		case GAMEPLAYTYPES.SinglePlayer:
			
			if(_GameMode==GAMEMODES._301)
			{
				screenIndex=2;
				
			}
			
			else if(_GameMode==GAMEMODES._501)
			{
				
				
				screenIndex=3;
				
				
			}
				
			else if(_GameMode==GAMEMODES._TimeAttack)
			{
				screenIndex=4;
				
				
			}
				
			else if(_GameMode==GAMEMODES._TicTacToe)
			{
				screenIndex=5;
				
				
			}
			break;
			
		}
		
		
		_guiHandler._mainScreenManager.DisableInput();
		
		
		
		
		Application.LoadLevel(Application.loadedLevel);
		
		
		
		
		
		
	}
	
	public void HomeFromGame()
	{
		
		// Index 0 makes the reloaded scene open MainScreen.
		screenIndex=0;
		
		
		_guiHandler._mainScreenManager.DisableInput();
		
		
		
		
		Application.LoadLevel(Application.loadedLevel);
		
		
		
		
	}
	
	//PAUSE and Resume functions
	public float pausedTime;
	/// <summary>
	/// Pauses only while _sUserControll reports DARTSTATE.NONE. It hides the dart and, in time
	/// attack, records the pause time. The Paused input state is ignored by the swipe switch and
	/// stops the clock update.
	/// </summary>
	public void PauseEvent()
	{
		if(_sUserControll._DartState==DARTSTATE.NONE)
		{ 
			_guiHandler._mainScreenManager.LoadScreen("PausedScreen");
			dartTransform.position=DartPostionsClass.HidingPosition;
			_USERINPUTSTATES=USERINPUTSTATES.Paused;
			
			if(_GameMode==GAMEMODES._TimeAttack)
			{
				pausedTime=Time.time;
				
			}
			
			
		}
		
		
		
	}
	/// <summary>
	/// Shifts StartingTime by the paused span: a pause at 30 s and a resume at 40 s add 10, so the
	/// countdown continues from the same value. It then sets timeScale to 1 and returns input to
	/// None so the next touch starts fresh.
	/// </summary>
	public void ResumeEvent()
	{
		
		
		if(_GameMode==GAMEMODES._TimeAttack)
		{
			
			StartingTime+=(Time.time-pausedTime);
			
			
		}
		
		
		_guiHandler._mainScreenManager.LoadScreen("GamePlayScreen");
		Time.timeScale=1;
		
		_USERINPUTSTATES=USERINPUTSTATES.None;
		
	}
	
	
	
	/// <summary>
	/// Reference time for RevievEvent; the time from it until the revive is taken out of the run
	/// clock.
	/// </summary>
	public float ReviveTime;
	
	/// <summary>
	/// Continues a time-attack run: StartingTime moves forward by the time since ReviveTime, the
	/// gameplay screen is loaded and input returns to None.
	/// </summary>
	public void RevievEvent()
	{
		
		StartingTime+=(Time.time-ReviveTime);
		
		_guiHandler._mainScreenManager.LoadScreen("GamePlayScreen");
		
		_USERINPUTSTATES=USERINPUTSTATES.None;
		
	}
	
}
