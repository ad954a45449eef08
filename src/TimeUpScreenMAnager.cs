/*
 * Time-up screen. Start registers a static Instance and applies a layout that depends on the scene
 * index. It then refreshes coins, creates the background, fills each configured text with a
 * GameController stat and adjusts the coin buttons per build type. Unlike
 * TimeUpFentanorScreenManager, its full layout hides the coin and cash-won items, and the home
 * button and both restart buttons all reload the current scene. Only the back button goes through
 * the loading screen and HomeFromGame.
 */
using UnityEngine;
using System;

public class TimeUpScreenMAnager : GUIItemsManager {
    public static TimeUpScreenMAnager Instance;
    GameController _sGameController;
    bool mbCrossPromotion;
    public GameObject _CoinImage;
    public GameObject _CoinButton;
    public GameObject _CoinText;
    public GameObject HighScoreImage;
    public GameObject HighScoreText;
    public GameObject CashWon;
    public GameObject FinalCash;
    public GameObject CashWonImage;
    public GameObject Homebtn;
    public GameObject RestartBtnMs;
    public GameObject Restart;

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

    public GameObject _GoCoinBtn;
    public GameObject _GoCoinCustom;

    // Use this for initialization
    void Start ()
    {
        Instance = this;
        Init();

        // Scene index 2 gets the OnDisable layout; every other scene gets OnEnable's.
        if (Application.loadedLevel == 2)
        {
            OnDisable();
        }
        else
        {
            OnEnable();
        }
        _coinStats.setCoinValue(_coinStats);
        _sGameController = GameController.instance;
        _sGameController._guiHandler.createBG();
        
        //Set the TextTransform view using the game play stats
        for (int a = 0; a < gamePlayStats.tranformReferences.Length; a++)
        {
            gamePlayStats.tranformReferences[a].textToChange.text = "" + _sGameController.getValueOfStats(gamePlayStats.tranformReferences[a].ValueToReadIndex);
        }


        CustomType();
    }

    void OnEnable()
    {
        // Shows the high score, Home and Restart, and keeps all coin and cash items hidden even in
        // this full layout.
        HighScoreImage.SetActive(true);
        HighScoreText.SetActive(true);
        _CoinImage.SetActive(false);
        _CoinButton.SetActive(false);
        _CoinText.SetActive(false);

        CashWon.SetActive(false);
        FinalCash.SetActive(false);
        CashWonImage.SetActive(false);

        Homebtn.SetActive(true);
        RestartBtnMs.SetActive(false);
        Restart.SetActive(true);
    }
    void OnDisable()
    {
        // Hides everything except RestartBtnMs.
        HighScoreImage.SetActive(false);
        HighScoreText.SetActive(false);
        _CoinImage.SetActive(false);
        _CoinButton.SetActive(false);
        _CoinText.SetActive(false);

        CashWon.SetActive(false);
        FinalCash.SetActive(false);
        CashWonImage.SetActive(false);

        Homebtn.SetActive(false);
        RestartBtnMs.SetActive(true);
        Restart.SetActive(false);
    }

    void CustomType()
    {


        // Free and Premium hide the custom coin object, while both Custom types hide the standard
        // coin button. Any other build type leaves the inspector state unchanged.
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

            // Each of the three buttons below reloads Application.loadedLevel directly, with no
            // loading screen.
            if (item.name == "HomeButton")
            {
                Application.LoadLevel(Application.loadedLevel);
            }
            else if (item.name == "RestartButton")
            {
                Application.LoadLevel(Application.loadedLevel);

            }
            else if (item.name == "RestartButtonMs")
            {
                Application.LoadLevel(Application.loadedLevel);

            }
            else if (item.name == "CoinButton")
            {
                _sGameController._guiHandler.CreateShop(transform);
            }
        }
    }
    public void RestartGame()
    {
        _sGameController.RestartGame();
    }
    void HomeforGame()
    {
        _sGameController.HomeFromGame();

    }
    public override void OnBackButton(string tString)
    {
        // Back shows the loading screen first; HomeforGame then runs 0.01 s later through Invoke,
        // found by its string name.
        Gamehandler.Instance._LoadingScreenManager.LoadScreen("LoadingScreenToMain");
        Invoke("HomeforGame", 0.01f);
    }

}
