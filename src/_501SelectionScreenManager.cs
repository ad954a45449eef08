/*
 * Drives the pre-game selection screen for the 501 mode. Rank, set and bet steppers move clamped
 * indices. A rank change loads that rank's bet list, and a set change sets an odd multiplier; each
 * then redraws the bet label. When the player starts, the multiplied bet is compared with the
 * DartsCoins balance in PlayerPrefs. If the balance covers it, the game controller gets the mode,
 * bet, multiplier and rank index and the gameplay screen loads; if not, an out-of-coins popup is
 * raised.
 */
using UnityEngine;

public class _501SelectionScreenManager : GUIItemsManager {

	public static _501SelectionScreenManager instance;
	GameController _sGameController;
	public RANKINDEXASSETS Ranks;
	public SETINDEXASSETS Sets;
	public BETINDEXASSETS Bets;
	public COINCLASS _coinStats;

	public GameObject _GoCoinBtn;
	public GameObject _GoCoinCustom;
	
	int betAmount;
	
	/// <summary>
	/// RankIndex selects which entry of _Rank supplies both the rank label and the list of base
	/// bets.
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
	/// SetMultiplier only changes in ToggleActionForSets, where it is derived from SetIndex.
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
		/// This array is replaced by the selected rank's BetAmounts on every rank change, and
		/// BetIndex indexes into it.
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
		// Start always shows entry 0 of the rank, set and bet lists, so each of those lists must
		// be non-empty.
		Ranks.RankGameObjects.text = Ranks._Rank[0].RankTexts;
		Bets.BetAmountTexts = Ranks._Rank[0].BetAmounts;
		Sets.SetGameObject.text = Sets.SetTexts[0];
		Bets.BetGameObject.text = "" + Bets.BetAmountTexts[0];
		 _coinStats.setCoinValue(_coinStats);
		 CustomType();
		
	}


	public void UpdatecoinText()
	{
		_coinStats.setCoinValue(_coinStats);
	}
		
	/// <summary>
	/// Free builds show the custom coin object and Premium builds hide it; Custom and
	/// CustomWithQuit hide the coin button instead.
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
			setMode (GAMEMODES._501);
		} else if (item.name == "CoinButton") {
			_sGameController._guiHandler.CreateShop(transform);
		}
		
	}
	
	/// <summary>
	/// Moves the rank by dir and clamps it at both ends. It then loads that rank's bets and redraws
	/// the bet label through ToggleActionForBets(0).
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
		// The multiplier is always odd: set index 2 gives 1 + 2*2 = 5.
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
		// The label shows the base bet scaled by the set multiplier; for example, 20 with
		// multiplier 3 shows 60.
		Bets.BetGameObject.text = "" + Bets.BetAmountTexts[Bets.BetIndex] * Sets.SetMultiplier;
	}
	
	void setMode(GAMEMODES clickedMode) {
		
		// This is the same product shown on the bet label, so the player is checked against the
		// amount they saw.
		betAmount = Bets.BetAmountTexts[Bets.BetIndex] * Sets.SetMultiplier;

		// The game starts when the bet does not exceed the balance; equality is enough.
		if (betAmount <= PlayerPrefs.GetInt("DartsCoins")) {
			_sGameController.setMode(clickedMode,betAmount,Sets.SetMultiplier,Ranks.RankIndex);
			_sGameController._guiHandler.RemoveBG();
			_screenManager.LoadScreen ("GamePlayScreen");
		} else if (betAmount > PlayerPrefs.GetInt("DartsCoins"))
		{
			_sGameController._guiHandler.ceateOutOfCoinsPopup(transform);
		}
	}
	
	
	public override void OnBackButton(string tString)
	{
		// Back returns to SinglePlayerScreen, the same target as the HomeButton.
		_screenManager.LoadScreen("SinglePlayerScreen");
	}
}
