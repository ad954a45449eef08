/*
 * Gameplay overlay. On start it logs an analytics event, hands the pause button object to the GUI
 * handler, turns off background full-screen ads and shows the top banner. Tapping pause requests a
 * full-screen ad and then pauses the game; the back key pauses only while it is not the AI's turn.
 */
using UnityEngine;

public class GamePlayScreenManager : GUIItemsManager
{

	private GameController _sGameController;
	
	void Start ()
	{
		Init ();
		GamePLAY ();
		_sGameController = GameController.instance;
		// This needs a child named PauseButton. If Find returns null, the .gameObject access
		// throws and the rest of Start does not run.
		_sGameController._guiHandler.pauseScreen = transform.Find ("PauseButton").gameObject;
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads,string.Empty,null);
	}
	void GamePLAY()
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.GoogleAnalyticsEvent,"Session_GamePlay_Success",null);
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) {
			_sGameController._soundPlayer.playClip("Button");
			if (item.name == "PauseButton") {
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"2",null);
				_sGameController.PauseEvent ();
				print("pause");
			}
		}
	}

	public override void OnBackButton(string tString){
		if(GameController.AIturn == false){
			_sGameController.PauseEvent();
		}
	}
}
