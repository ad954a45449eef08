/*
 * Drives a menu screen shared by several scenes, choosing which buttons to show from the loaded
 * scene index and the build type. Start logs analytics, hides buttons for the current scene, and
 * shows the coin count and bottom banner. In M_Sports_Mode it also schedules the back button to be
 * enabled, and the play button to be hidden and then shown again. Taps, accepted once the manager
 * is settled, load screens or scenes or open the shop. Escape quits from scene 1 and returns to
 * scene 1 from scenes 2 and 3.
 */
using UnityEngine;

public class MainMenuScreenManager : GUIItemsManager
{

	private GameController _sGameController;
	public COINCLASS _coinStats;
	public GameObject _Pass;
	public GameObject _SettingsBtn;
	public GameObject GcButton;
	public GameObject CoinBtn;
	public GameObject _Coin;
	public GameObject _Text;
	public GameObject SinglePlayer;
	public GameObject Offline;
	public GameObject Tournament;
	public GameObject Home;
	public GameObject Play;
	public GameObject Loading;
	public GameObject _GoCoinBtn;
	public GameObject _ReturnToMenu;
	public GameObject GameCenter;
	public GameObject CoinBtnFree;
	public GameObject CoinBtnCustom;
	bool mbCrosspromotion;
	[SerializeField]
	private bool _fentaNorPlay = false;
	/// <summary>
	/// Assigned first thing in Start, so it always points to the menu instance that started most
	/// recently.
	/// </summary>
	public static MainMenuScreenManager Instance;
	public GUITexture _PlayBtn;
	public GameObject _BackButton;
	/// <summary>
	/// EnableObject(true) shows these objects and hides the back and play buttons;
	/// EnableObject(false) does the reverse.
	/// </summary>
	public GameObject[] _Exit;
	private bool isGameQuiting = false;
	void Start ()
	{
		Instance = this;
		
		Init ();
		FirstMainMenu();
		MainMENU ();
		
		// Scene 2 gets the stripped-down layout. Every other scene goes through OnEnableFuction,
		// which only changes scenes 1 and 3.
		if (Application.loadedLevel == 2) {
			OnDisableFuction();
		} else {
			OnEnableFuction();
		}
		_sGameController = GameController.instance;
		videoadsScript.instance.RevivePage = false;
		_coinStats.setCoinValue (_coinStats);
		_ReturnToMenu.SetActive(false);
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		CustomType ();
		
       if(GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
     {
				// The first entry into this mode waits 2 seconds before the back button works.
				// Once BackButttonEnable has set the shared flag, later entries wait only 0.2
				// seconds.
				bool _enable = FentaNorConstants._BackButtonEnable;
				if(_enable == false)
				{
					Invoke("BackButttonEnable",2f);
				}else if(_enable == true)
				{
					Invoke("BackButttonEnable",0.2f);
				}
		}
		 if(GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
		 {
			// The play button is hidden at 0.03 seconds and shown again at 0.04 seconds, so it
			// ends up active.
			Invoke("PlayButtonDisable",0.03f);
			Invoke("PlayButtonEnable",0.04f);
		 }
	}
	public void PlayButtonEnable()
	{
		Debug.Log("Coming Here For Enable");
		_PlayBtn.gameObject.SetActive(true);
	}
	public void PlayButtonDisable()
	{
		Debug.Log("Coming Here For Disable");
		_PlayBtn.gameObject.SetActive(false);
	}
	public void BackButttonEnable()
	{
		_BackButton.GetComponent<GUIItemButton>().enabled = true;
		FentaNorConstants._BackButtonEnable = true;
	}
	public void EnableObject(bool pValue)
	{
		for(int i = 0; i <_Exit.Length;i++)
		{
			_Exit[i].SetActive(pValue);
		}
		_BackButton.SetActive(!pValue);
		_PlayBtn.gameObject.SetActive(!pValue);
	}
	
	void Update ()
	{
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (Application.loadedLevel == 1) {
				Debug.Log ("Quit");
				Application.Quit();			
			}else if (Application.loadedLevel == 3) {
				Application.LoadLevel (1);
			}
			else if(Application.loadedLevel == 2)
			{
				Application.LoadLevel(1);
			}
		}
	}

	void OnEnableFuction ()
	{
		// Scene 1 hides the single-player, pass-and-play, home and play buttons, and leaves
		// tournament and offline visible.
		if (Application.loadedLevel == 1) {
			SinglePlayer.SetActive (false);
			_Pass.SetActive (false);
			Home.SetActive (false);
			Play.SetActive (false);
		}
		
		// In scene 3 this block hides pass-and-play, tournament and offline, and the next block
		// hides play, settings, game center and the coin controls. That leaves SinglePlayer and
		// Home.
		if (Application.loadedLevel == 3) {
			_Pass.SetActive (false);
			Tournament.SetActive (false);
			Offline.SetActive (false);
		}
		
		if (Application.loadedLevel == 3) {
			Play.SetActive (false);
			_SettingsBtn.SetActive (false);
			CoinBtnCustom.SetActive(false);
			GcButton.SetActive (false);
			CoinBtn.SetActive (false);
			_Coin.SetActive (false);
			_Text.SetActive (false);
		}
	}

	void OnDisableFuction ()
	{
		if (Application.loadedLevel == 2) {
			
			CoinBtnCustom.SetActive(false);
		}
		// These buttons are hidden whatever the scene. Only CoinBtnCustom depends on scene 2,
		// which is the only scene Start sends here.
		SinglePlayer.SetActive (false);
		Tournament.SetActive (false);
		Offline.SetActive (false);
		_Pass.SetActive (false);
		_SettingsBtn.SetActive (false);
		GcButton.SetActive (false);
		CoinBtn.SetActive (false);
		_Coin.SetActive (false);
		_Text.SetActive (false);
	}
	void FirstMainMenu()
	{
		// FirstMainMenu reads 0 only until it is first written, so this event is sent once, while
		// MainMENU sends its event on every start.
		if(PlayerPrefs.GetInt("FirstMainMenu") == 0) {
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Session_FirstMainMenu_Success",null);
			PlayerPrefs.SetInt("FirstMainMenu",1);
		}
	}		
	void MainMENU()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Session_MainMenu_Success",null);
		
	}
	void OnApplicationPause(){
		Debug.Log("OnApplicationPause");
	}
	/// <summary>
	/// Free shows everything, and Premium hides the custom coin button. Custom and CustomWithQuit
	/// both hide the coin, game center and free coin buttons. CustomWithQuit also shows the
	/// return-to-menu button that Start hid.
	/// </summary>
	void CustomType ()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType) {
		case eEXTERNAL_Build_Type.Free:
			break;
		case eEXTERNAL_Build_Type.Premium:
			CoinBtnCustom.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.Custom:
			_GoCoinBtn.SetActive(false);
			GameCenter.SetActive(false);
			CoinBtnFree.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.CustomWithQuit:
			_GoCoinBtn.SetActive(false);
			_ReturnToMenu.SetActive(true);
			GameCenter.SetActive(false);
			CoinBtnFree.SetActive(false);
			break;		
		}
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) {
			if (mbCrosspromotion) {
				return;
			}
			_sGameController._soundPlayer.playClip ("Button");
			
			// This requests SinglePlayerScreen through setGamePlayMode and then GamePlayScreen
			// through setMode, in that order.
			if (item.name == "SinglePlayerButton") {
				setGamePlayMode (GAMEPLAYTYPES.SinglePlayer);
				setMode (GAMEMODES._TimeAttack);
			} else if (item.name == "Play") {
				setGamePlayMode (GAMEPLAYTYPES.SinglePlayer);
				setMode (GAMEMODES._TimeAttack);
				FentaNorHandler.Instance.fentaNorGameStarted();
			} else if (item.name == "Tournament") {
				Application.LoadLevel("FentanorGameScene");
			} else if (item.name == "Offline") {
				Application.LoadLevel ("darts");
			} else if (item.name == "PassAndPlayButton") {
				setGamePlayMode (GAMEPLAYTYPES.PassAndPlay);
			} else if (item.name == "SettingsButton") {
				LoadSettingPage ();
			} else if (item.name == "CoinButton") {
				_sGameController._guiHandler.CreateShop (transform);
			} else if (item.name == "ReturnToMainMenu") {
				returnToMainMenu();
			}else if (item.name == "GCButton") {
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score,string.Empty,null);
			} else if (item.name == "Home") {
				// From scene 2, the time scale is restored to 1 before the confirmation is
				// created. Scene 3 loads the Menu scene directly, and other scenes ignore Home.
				if (Application.loadedLevel == 2) {
					Time.timeScale = 1;
					_sGameController._guiHandler.createAreUSure(RUS.Home);		
				}else if (Application.loadedLevel == 3) {
					Application.LoadLevel("Menu");
				}
			}
		}
	}

	private void setMode (GAMEMODES clickedMode)
	{
			// The mode is passed with the fixed arguments 0, 1 and 0, and the background is
			// removed after the mode is set but before the gameplay screen loads.
			_sGameController.setMode (clickedMode, 0, 1, 0);
			_sGameController._guiHandler.RemoveBG ();
			_screenManager.LoadScreen ("GamePlayScreen");
	}
	
	private void setGamePlayMode (GAMEPLAYTYPES game_type)
	{
		if (game_type == GAMEPLAYTYPES.SinglePlayer) {
			_screenManager.LoadScreen ("SinglePlayerScreen");
		} else if (game_type == GAMEPLAYTYPES.PassAndPlay) {
			_screenManager.LoadScreen ("PassAndPlayScreen");
		}
		// The background and the controller's play type are set after the screen load is
		// requested. A game_type other than the two listed only does these two steps.
		_sGameController._guiHandler.createBG ();
		_sGameController.setGamePlayMode (game_type);
	}
	private void returnToMainMenu(){
		Debug.Log ("FunctionCalling");
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit,string.Empty,null);
	}
	public void LoadSettingPage ()
	{
		_sGameController._guiHandler.createBG ();
		_screenManager.LoadScreen ("SettingScreen2");
	}
	public override void OnBackButton (string tString)
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit,string.Empty,null);
	}
}
