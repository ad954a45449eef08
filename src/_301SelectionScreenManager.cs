/*
 * Drives the pre-game selection screen for the 301 mode. Three steppers (rank, set and bet) move
 * indices within their arrays. Changing rank swaps in that rank's bet list, and changing set sets
 * an odd multiplier; both then refresh the bet label. Start compares the multiplied bet with the
 * coin balance in PlayerPrefs. If the balance covers it, the mode, bet, multiplier and rank index
 * go to the game controller and play begins; if not, an out-of-coins popup appears.
 */
using UnityEngine;

public class _301SelectionScreenManager : GUIItemsManager {

	public static _301SelectionScreenManager instance;
	GameController _sGameController;
	public RANKINDEXASSETS Ranks;
	public SETINDEXASSETS Sets;
	public BETINDEXASSETS Bets;
	
	public COINCLASS _coinStats;

	public GameObject _GoCoinBtn;
	public GameObject _GoCoinCustom;
	public GameObject _GoCoinTxt;

	int betAmount;
	
	
	/// <summary>
	/// Each rank pairs a label with its own base bet amounts, and RankIndex picks the active rank.
	/// </summary>
	[System.Serializable]
	public class RANKINDEXASSETS
	{
		[System.Serializable]
		public class RANKWITHBETS
		{
			public string RankTexts;
			public int[] BetAmounts;
		}
		
		public RANKWITHBETS[] _Rank;
		public GUIText RankGameObjects;
		public int RankIndex=0;
	}
	/// <summary>
	/// Start does not recompute SetMultiplier, so it keeps its serialized value until a set button
	/// is pressed.
	/// </summary>
	[System.Serializable]
	public class SETINDEXASSETS
	{
		public string[] SetTexts;
		public GUIText SetGameObject;
		public int SetIndex=0;
		public int SetMultiplier = 1;
	}
	[System.Serializable]
	public class BETINDEXASSETS
	{
		/// <summary>
		/// This field receives the active rank's BetAmounts array by reference, so the displayed
		/// bets always come from the current rank.
		/// </summary>
		public int[] BetAmountTexts;
		public GUIText BetGameObject;
		public int BetIndex=0;
	}
	
	void Start () {
		Init();
		instance = this;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,"",null);
		
		_sGameController = GameController.instance;
		// Start always shows entry 0 of each list, whatever indices were serialized, so _Rank,
		// SetTexts and the first rank's BetAmounts must be non-empty.
		Ranks.RankGameObjects.text = Ranks._Rank[0].RankTexts;
		Bets.BetAmountTexts = Ranks._Rank[0].BetAmounts;
		Sets.SetGameObject.text = Sets.SetTexts[0];
		Bets.BetGameObject.text = "" + Bets.BetAmountTexts[0];
		_coinStats.setCoinValue(_coinStats);
		
		CustomType();
	}
	
	 public void UpdatecoinText() {
		_coinStats.setCoinValue(_coinStats);
	}
	
	/// <summary>
	/// Free builds show the custom coin object and Premium builds hide it. Both Custom types hide
	/// the coin button, and any other build type changes nothing.
	/// </summary>
	void CustomType()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType)
		{
			case eEXTERNAL_Build_Type.Free:
				_GoCoinCustom.SetActive(true);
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
	
	
	public override void OnSelectedEvent(GUIItem item)
	{
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled || _screenManager == null) 
			return;
		
		_sGameController._soundPlayer.playClip("Button");

		if (item.name == "HomeButton") {
			_screenManager.LoadScreen ("SinglePlayerScreen");
		} else if (item.name == "RankIndexNextButton") {
			ToggleActionForRanks (1);
		} else if (item.name == "RankIndexPrevButton") {
			ToggleActionForRanks (-1);
		} else if (item.name == "SetNextButton") {
			ToggleActionForSets (1);
		} else if (item.name == "SetPrevButton") {
			ToggleActionForSets (-1);
		} else if (item.name == "Bet_Value_NextBG") {
			ToggleActionForBets (1);
		} else if (item.name == "Bet_Value_PreviousBG") {
			ToggleActionForBets (-1);
		} else if (item.name == "StartButton") {
			setMode (GAMEMODES._301);
		} else if (item.name == "CoinButton") {
			_sGameController._guiHandler.CreateShop(transform);
		}
	}
	
	/// <summary>
	/// Moves the rank by dir and keeps it within 0 to Length-1. It then swaps in that rank's bets
	/// and redraws the bet label by calling ToggleActionForBets with 0, which moves nothing.
	/// </summary>
	void ToggleActionForRanks(int dir)	{
		if (dir == 1) {
			if (Ranks.RankIndex < (Ranks._Rank.Length-1))
				Ranks.RankIndex++;
		} else if (dir == -1) {
			if (Ranks.RankIndex != 0)
				Ranks.RankIndex--;
		}
		Ranks.RankGameObjects.text = Ranks._Rank[Ranks.RankIndex].RankTexts;
		Bets.BetAmountTexts = Ranks._Rank[Ranks.RankIndex].BetAmounts;
		ToggleActionForBets(0);
	}
	void ToggleActionForSets(int dir) {
		if (dir == 1) {
			if (Sets.SetIndex < (Sets.SetTexts.Length-1))
				Sets.SetIndex++;
		} else if (dir == -1) {
			if (Sets.SetIndex != 0)
				Sets.SetIndex--;
		}
		// Set index 0, 1, 2 gives multipliers 1, 3, 5.
		Sets.SetMultiplier = 1 + 2*Sets.SetIndex;
		Sets.SetGameObject.text = Sets.SetTexts[Sets.SetIndex];
		ToggleActionForBets(0);
	}
	void ToggleActionForBets(int dir) {
		if (dir == 1) {
			if (Bets.BetIndex < (Bets.BetAmountTexts.Length-1))
				Bets.BetIndex++;
		} else if (dir == -1) {
			if (Bets.BetIndex != 0)
				Bets.BetIndex--;
		}
		// The label shows the base bet times the multiplier; for example, base 50 at set index 1
		// shows 150.
		Bets.BetGameObject.text = "" + Bets.BetAmountTexts[Bets.BetIndex] * Sets.SetMultiplier;
	}
	
	void setMode(GAMEMODES clickedMode) {

		betAmount = Bets.BetAmountTexts[Bets.BetIndex] * Sets.SetMultiplier;

		// A bet equal to the stored DartsCoins balance is allowed.
		if (betAmount <= PlayerPrefs.GetInt ("DartsCoins")) {
			_sGameController.setMode (clickedMode, betAmount, Sets.SetMultiplier, Ranks.RankIndex);
			_sGameController._guiHandler.RemoveBG ();
			_screenManager.LoadScreen ("GamePlayScreen");

		} else if (betAmount > PlayerPrefs.GetInt ("DartsCoins")) {
			// The screen stays open while the out-of-coins popup is shown.
			_sGameController._guiHandler.ceateOutOfCoinsPopup(transform);
		}
	}
	
	
	public override void OnBackButton(string tString)
	{
		// Back goes to the same screen as the HomeButton.
		_screenManager.LoadScreen("SinglePlayerScreen");
	}
}
