/*
 * End-of-round screen for tic-tac-toe. Awake asks the external handler for a full-screen ad. Start
 * refreshes coins, fills each configured text with a stat from GameController, shows a bottom
 * banner and picks the coin buttons by build type. Home, restart and back each load the
 * "LoadingScreenToMain" screen first. The GameController call is then deferred by 0.01 s through
 * Invoke.
 */
using UnityEngine;
using System;

public class TTTGameLostScreenManager : GUIItemsManager {
    GameController _sGameController;
    bool mbCrossPromotion;

    /// <summary>
    /// Inspector-filled list that pairs a stat key with the GUIText that displays it.
    /// </summary>
    [System.Serializable]
    public class GAMEPLAYSTATS
    {
        
        [System.Serializable]
        public class REF
        {
            public string ValueToReadIndex;
            public GUIText textToChange;

         
        }
        public REF[] tranformReferences;
    }

    public GAMEPLAYSTATS gamePlayStats;

    public COINCLASS _coinStats;
    public GameObject _GoLostCoinBtn;
    public GameObject _goWinCoinBtn;
    public GameObject _GoCoinCustom;
    void Awake()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3");
    }
    // Use this for initialization
    void Start ()
    {
        Init();
        _coinStats.setCoinValue(_coinStats);
        _sGameController = GameController.instance;

        //Set the TextTransform view using the game play stats
        for (int a = 0; a < gamePlayStats.tranformReferences.Length; a++)
        {
            // Each key goes to getValueOfStats and the result is turned into text by concatenation
            // with "", so a stat of 3 shows as "3".
            gamePlayStats.tranformReferences[a].textToChange.text = "" + _sGameController.getValueOfStats(gamePlayStats.tranformReferences[a].ValueToReadIndex);
        }
        // This is turned on first and CustomType may then turn it off. Free and Premium hide it
        // and Custom keeps it on. CustomWithQuit has no case, so it stays on.
        _GoCoinCustom.SetActive(true);
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty);

        CustomType();

    }

    void CustomType()
    {


        switch (ExternalInterfaceHandler.Instance.BuildType)
        {
            case eEXTERNAL_Build_Type.Custom:
                _GoLostCoinBtn.SetActive(false);
                _goWinCoinBtn.SetActive(false);
                _GoCoinCustom.SetActive(true);
                break;

            case eEXTERNAL_Build_Type.Free:
                _GoLostCoinBtn.SetActive(true);
                _goWinCoinBtn.SetActive(true);
                _GoCoinCustom.SetActive(false);
                break;

            case eEXTERNAL_Build_Type.Premium:
                _GoLostCoinBtn.SetActive(true);
                _goWinCoinBtn.SetActive(true);
                _GoCoinCustom.SetActive(false);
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
                Gamehandler.Instance._LoadingScreenManager.LoadScreen("LoadingScreenToMain");
                // Invoke finds the method by its string name, so renaming HomeforGame or
                // RestartGame only fails at run time.
                Invoke("HomeforGame", 0.01f);
            }
            else if (item.name == "RestartButton")
            {
                Gamehandler.Instance._LoadingScreenManager.LoadScreen("LoadingScreenToMain");
                Invoke("RestartGame", 0.01f);
            }
            else if (item.name == "CoinButton")
            {
                _sGameController._guiHandler.CreateShop(transform);
            }
        }
    }
    void RestartGame()
    {
        _sGameController.RestartGame();
    }
    void HomeforGame()
    {
        _sGameController.HomeFromGame();

    }
    public override void OnBackButton(string tString)
    {

        Gamehandler.Instance._LoadingScreenManager.LoadScreen("LoadingScreenToMain");
        Invoke("HomeforGame", 0.01f);
    }

}
