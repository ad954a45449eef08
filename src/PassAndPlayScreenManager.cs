/*
 * Results screen for pass-and-play. Awake requests a full-screen ad. Start fills each configured
 * text with a stat read from the game controller, then shows the bottom banner and the coin count,
 * and picks the coin button for the build type. Home and the back key show a loading screen and
 * call HomeFromGame 0.01 seconds later, while restart and coins go straight to the controller and
 * the GUI handler.
 */
using System;
using UnityEngine;

public class PassAndPlayScreenManager : GUIItemsManager
{
	[Serializable]
	public class GAMEPLAYSTATS
	{
		[Serializable]
		public class REF
		{
			/// <summary>
			/// The key passed to getValueOfStats. For WinningText the value is read as the winner's
			/// number instead of being printed.
			/// </summary>
			public string ValueToReadIndex;
			public GUIText textToChange;
		}
		
		public REF[] tranformReferences;
	}
	
	private GameController _sGameController;
	
	public GAMEPLAYSTATS gamePlayStats;
	bool mbCrossPromotion;
	public COINCLASS _coinStats;
	public GameObject _GoCoinBtn;
	public GameObject _GoCoinCustom;
	void Awake()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3",null);
	}

	void Start ()
	{
		Init ();
		_sGameController = GameController.instance;
		for (int i=0; i<gamePlayStats.tranformReferences.Length; i++) {
			// Example: a stat of 7 is shown as "7". For WinningText, a value of 1 shows Player 1
			// and any other value shows Player 2.
			if (gamePlayStats.tranformReferences [i].ValueToReadIndex != "WinningText") {
				gamePlayStats.tranformReferences [i].textToChange.text = "" + _sGameController.getValueOfStats (gamePlayStats.tranformReferences [i].ValueToReadIndex);
			} else if (_sGameController.getValueOfStats (gamePlayStats.tranformReferences [i].ValueToReadIndex) == 1) {
				gamePlayStats.tranformReferences [i].textToChange.text = "Player 1 " + "  Win's";
			} else {
				gamePlayStats.tranformReferences [i].textToChange.text = "Player 2 "+ "  Win's";
			}
		}
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		_coinStats.setCoinValue (_coinStats);
		CustomType ();
	}

	void CustomType ()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType) {
		case eEXTERNAL_Build_Type.Free:
			_GoCoinCustom.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.Premium:
			_GoCoinCustom.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.Custom:
			_GoCoinBtn.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.CustomWithQuit:
			_GoCoinBtn.SetActive(false);
			break;		
		}
	}

	public override void OnSelectedEvent (GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) {
			_sGameController._soundPlayer.playClip("Button");
			if (item.name == "HomeButton") {
				Gamehandler.Instance._LoadingScreenManager.LoadScreen("LoadingScreenToMain");
				// HomeFromGame runs 0.01 seconds after the loading screen is requested, not in the
				// same call.
				Invoke("HomeforGame",0.01f);
				
			} else if (item.name == "RestartButton") {
				_sGameController.RestartGame ();
			} else if (item.name == "CoinButton") {
				_sGameController._guiHandler.CreateShop (transform);
			}
		}
	}
	
	void HomeforGame(){
		_sGameController.HomeFromGame();
	}
	public override void OnBackButton (string tString)
	{
		Gamehandler.Instance._LoadingScreenManager.LoadScreen("LoadingScreenToMain");
		Invoke("HomeforGame",0.01f);
	}
}
