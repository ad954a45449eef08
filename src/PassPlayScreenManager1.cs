/*
 * Mode selection screen for pass-and-play. The next and previous buttons step an index through the
 * configured mode names and show the current one. The start button maps that index to a game mode,
 * loads the gameplay screen and removes the background. Home and the back key return to the main
 * screen and remove the background through RemoveBgWithoutActivationBG.
 */
using System;
using UnityEngine;

public class PassPlayScreenManager1 : GUIItemsManager
{
	
	[Serializable]
	public class MODESELECTIONASSETS
	{
		public string[] ModeName;
		public GUIText ModeGameObject;
		/// <summary>
		/// Index into ModeName. It starts from the value set in the inspector, and
		/// ToggleActionForModes keeps it between 0 and ModeName.Length - 1.
		/// </summary>
		public int ModeIndex;
	}

	private GameController _sGameController;
	private GAMEMODES clickedMode;
	public MODESELECTIONASSETS Modes;
	public COINCLASS _coinStats;
	public GameObject _GoCoinBtn;
	public GameObject _GoCoinCustom;
	void Start ()
	{
		Init ();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		_sGameController = GameController.instance;
		_coinStats.setCoinValue (_coinStats);
		CustomType ();
	}

	void CustomType ()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType) {
		case eEXTERNAL_Build_Type.Custom:
			_GoCoinBtn.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.CustomWithQuit:
			_GoCoinBtn.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.Free:
			_GoCoinCustom.SetActive(false);
			break;
		case eEXTERNAL_Build_Type.Premium:
			_GoCoinCustom.SetActive(false);
			break;		
		}
	}

	public override void OnSelectedEvent (GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) {
			_sGameController._soundPlayer.playClip ("Button");
			if (item.name == "HomeButton") {
				_screenManager.LoadScreen ("MainScreen");
				_sGameController._guiHandler.RemoveBgWithoutActivationBG ();
			} else if (item.name == "ModeNextButton") {
				ToggleActionForModes (1);
			} else if (item.name == "ModePrevButton") {
				ToggleActionForModes (-1);
			} else if (item.name == "StartButton") {
				setMode ();
			} else if (item.name == "CoinButton") {
				_sGameController._guiHandler.CreateShop (transform);
			}
		}
	}

	void ToggleActionForModes (int dir)
	{
		// A press at either end is ignored. For example, with two names, Next at index 1 and Prev
		// at index 0 change nothing.
		if (dir == 1 && Modes.ModeIndex < Modes.ModeName.Length - 1) {
			Modes.ModeIndex++;
			Modes.ModeGameObject.text = Modes.ModeName [Modes.ModeIndex];
		} else if (dir == -1 && Modes.ModeIndex != 0) {
			Modes.ModeIndex--;
			Modes.ModeGameObject.text = Modes.ModeName [Modes.ModeIndex];
		}
	}
	
	private void setMode ()
	{
			_screenManager.LoadScreen ("GamePlayScreen");
			// Index 0 gives _301 and index 1 gives _501. Any other index leaves clickedMode as it
			// was after the previous press, or at its default value on the first press.
			if (Modes.ModeIndex == 0) {
				clickedMode = GAMEMODES._301;
			} else if (Modes.ModeIndex == 1) {
				clickedMode = GAMEMODES._501;
			}
			_sGameController.setMode (clickedMode, 0, 1, 0);
			_sGameController._guiHandler.RemoveBG ();
	}

	public override void OnBackButton (string tString)
	{
		_screenManager.LoadScreen ("MainScreen");
		_sGameController._guiHandler.RemoveBgWithoutActivationBG ();
	}
}
