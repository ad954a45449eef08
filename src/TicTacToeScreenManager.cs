/*
 * Tic-tac-toe setup screen. The player steps through ranks and, within a rank, through that rank's
 * bet amounts, then starts a game if enough coins are saved. The selected indices live in the
 * serializable Ranks and Bets objects, and changing rank swaps Bets.BetAmountTexts to that rank's
 * array. Start publishes a static instance so UpdatecoinText can be called from elsewhere to
 * refresh the coin label.
 */
using UnityEngine;


public class TicTacToeScreenManager : GUIItemsManager  {
    public static TicTacToeScreenManager instance;

    public RANKINDEXASSETS Ranks;
    public BETINDEXASSETS Bets;
    GameController _sGameController;

    public COINCLASS _coinstats;
    public GameObject _GoCoinBtn;
    public GameObject _GoCoinCustom;
    private int betAmount;
	// Use this for initialization
	void Start ()
    {
        Init();
        // Set in Start, not Awake, so it is null until this screen's Start runs, and a later
        // instance overwrites it.
        instance = this;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty);
        _sGameController = GameController.instance;
        // Start shows rank 0 and bet 0 whatever RankIndex and BetIndex hold, so the display only
        // matches while both are at their default of 0. Both arrays must be non-empty.
        Ranks.RankGameObjects.text = Ranks._Rank[0].RankTexts;
        Bets.BetAmountTexts = Ranks._Rank[0].BetAmounts;
        Bets.BetGameObject.text = "" + Bets.BetAmountTexts[0];
        _coinstats.setCoinValue(_coinstats);
        CustomType();
	}

    public void UpdatecoinText()
    {
        _coinstats.setCoinValue(_coinstats);
    }
    void CustomType()
    {


        switch (ExternalInterfaceHandler.Instance.BuildType)
        {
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
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            _sGameController._soundPlayer.playClip("Button"); 

           
                                   
            if (item.name == "HomeButton")
            {
               _screenManager.LoadScreen("SinglePlayerScreen");
            
            }
            else if (item.name == "RankIndexNextButton")
            {
                ToggleActionForRanks(1);
            }
            else if (item.name == "RankIndexPrevButton")
            {
                ToggleActionForRanks(-1);
            }
            else if (item.name == "Bet_Value_NextBG")
            {
                ToggleActionForBets(1);
            }
            else if (item.name == "Bet_Value_PreviousBG")
            {
                ToggleActionForBets(-1);
            }
            else if (item.name == "StartButton")
            {
               setMode(GAMEMODES._TicTacToe);
            }
            else if (item.name == "CoinButton")
            {
                _sGameController._guiHandler.CreateShop(transform);
            }
        }
    }

    /// <summary>
    /// dir 1 moves up and -1 moves down, clamped to 0 and length minus 1; any other value only
    /// refreshes. With 3 ranks at index 2, "next" stays at 2.
    /// </summary>
    void ToggleActionForRanks(int dir)
    {
        if (dir == 1)
        {
            if (Ranks.RankIndex < Ranks._Rank.Length - 1)
            { 
                Ranks.RankIndex += 1;
            }
         
        }
        else if (dir == -1)
        {
            if (Ranks.RankIndex != 0)
            {
                Ranks.RankIndex -= 1;
            }
        }
        Ranks.RankGameObjects.text = Ranks._Rank[Ranks.RankIndex].RankTexts;
        Bets.BetAmountTexts = Ranks._Rank[Ranks.RankIndex].BetAmounts;
        
        // BetIndex is kept across rank changes and only redisplayed, so each rank's bet array must
        // be long enough for the index carried over from the previous rank.
        ToggleActionForBets(0);
    }
    /// <summary>
    /// Uses the same clamped stepping as ranks, applied to the current rank's bet array.
    /// </summary>
    void ToggleActionForBets(int dir)
    {
        if (dir == 1)
        {
            if (Bets.BetIndex < Bets.BetAmountTexts.Length - 1)
                Bets.BetIndex += 1;
        }
        else if (dir == -1)
        {
            if(Bets.BetIndex !=0)
                Bets.BetIndex -= 1;
        }
        Bets.BetGameObject.text = "" + Bets.BetAmountTexts[Bets.BetIndex];
    }

    void setMode(GAMEMODES clickedMode)
    {
        // The bet comes from the current array at BetIndex: amounts {10, 50, 100} at index 1 give
        // 50.
        betAmount = Bets.BetAmountTexts[Bets.BetIndex];

        // The balance is read from the "DartsCoins" preference, and a bet equal to the balance is
        // allowed.
        if (betAmount <= PlayerPrefs.GetInt("DartsCoins"))
        {
            _sGameController.setMode(clickedMode, betAmount, 1, Ranks.RankIndex);
            _sGameController._guiHandler.RemoveBG();

            _screenManager.LoadScreen("GamePlayScreen");
        }
        else
            if (betAmount > PlayerPrefs.GetInt("DartsCoins"))
            {
                _sGameController._guiHandler.ceateOutOfCoinsPopup(transform);
            }
    }
    public override void OnBackButton(string tString)
    {
        _screenManager.LoadScreen("SinglePlayerScreen");
    }

    /// <summary>
    /// Inspector data in which each rank has display text and its own list of bet amounts.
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
        /// <summary>
        /// The current rank, kept in range by ToggleActionForRanks.
        /// </summary>
        public int RankIndex = 0;

    }

    [System.Serializable]
    public class BETINDEXASSETS
    {
        /// <summary>
        /// Refers to the current rank's BetAmounts array and is replaced whenever the rank changes.
        /// </summary>
        public int[] BetAmountTexts;
        public GUIText BetGameObject;
        public int BetIndex = 0;
    }
}
