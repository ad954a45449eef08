/*
 * Time-up screen variant tied to FentaNorHandler. Start registers the static Instance, hides the
 * retry button and applies a layout that depends on the scene index. It then refreshes coins,
 * creates the background and fills the stat texts from GameController. After the entry animation
 * it posts the score to FentaNorHandler in M_Sports_Mode and shows the retry button 0.5 s later. A
 * separate play button is shown only through PlayButtonEnable, which EnableButtton schedules 2 s
 * ahead, and DisableButton hides it.
 */
using UnityEngine;
using System;

public class TimeUpFentanorScreenManager : GUIItemsManager
{
    public static TimeUpFentanorScreenManager Instance;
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
    public float _GameOverTime;
    public GameObject _PlayButton;

    public GameObject _HomeBtn;
    public GameObject _RetryBtn;
    
    void Awake()
    {
        // realtimeSinceStartup ignores Time.timeScale, so this records wall-clock time since the
        // app started.
        _GameOverTime = Time.realtimeSinceStartup;
    }
    /// <summary>
    /// The play button appears only when FentaNorHandler has _PlayAgainLoad set. Otherwise it keeps
    /// its current state.
    /// </summary>
    public void PlayButtonEnable()
    {
        if (FentaNorHandler.Instance._PlayAgainLoad == true)
        {
            _PlayButton.SetActive(true);
            // Both components are switched back on alongside SetActive because DisableButton turns
            // them off separately.
            _PlayButton.GetComponent<GUITexture>().enabled = true;
            _PlayButton.GetComponent<GUIItemButton>().enabled = true;
        }
    }
    public void EnableButtton()
    {
        // This is EnableButtton, with three t's, for the play button; EnableButton below handles
        // the retry button.
        Invoke("PlayButtonEnable",2F);
    }

    public void DisableButton()
    {
        _PlayButton.SetActive(false);
        _PlayButton.GetComponent<GUITexture>().enabled = false;
        _PlayButton.GetComponent<GUIItemButton>().enabled = false;
    }
    // Use this for initialization
    void Start()
    {
        Instance = this;
        Init();

        _RetryBtn.SetActive(false);

        // Scene index 2 gets the reduced layout, which shows only RestartBtnMs; other scenes get
        // the full layout with Restart.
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
        // The background is created before the stat texts and coin buttons are set up.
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
        // Full layout: score, coin and cash-won items are shown, Restart is shown and RestartBtnMs
        // is hidden. OnDisable is its exact inverse.
        HighScoreImage.SetActive(true);
        HighScoreText.SetActive(true);
        _CoinImage.SetActive(true);
        _CoinButton.SetActive(true);
        _CoinText.SetActive(true);

        CashWon.SetActive(true);
        FinalCash.SetActive(true);
        CashWonImage.SetActive(true);

        Homebtn.SetActive(true);
        RestartBtnMs.SetActive(false);
        Restart.SetActive(true);
    }
    void OnDisable()
    {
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
                Application.LoadLevel(Application.loadedLevel);
            }
            else if (item.name == "RestartButton")
            {
                Gamehandler.Instance._LoadingScreenManager.LoadScreen("LoadingScreenToMain");
                Invoke("RestartGame", 0.01f);
                // The handler is notified at once, before the RestartGame scheduled 0.01 s earlier
                // has run.
                FentaNorHandler.Instance.fentaNorGameStarted();

            }
            else if (item.name == "RestartButtonMs")
            {
                // Home and RestartButtonMs reload the current scene directly, without the loading
                // screen.
                Application.LoadLevel(Application.loadedLevel);

            }
            else if (item.name == "CoinButton")
            {
                _sGameController._guiHandler.CreateShop(transform);
            }
        }
    }
    public override void OnEntryAnimationCompleted()
    {
        // The score is posted only when the scene handler is in M_Sports_Mode.
        if (GameSceneHandler.Instance._eGameStates == GameSceneHandler.eGameStates.M_Sports_Mode)
        {
            FentaNorHandler.Instance.fentaNorPostScore(_sGameController.ScoreStatus.playerTotalScore);
        }
        // The string names the private EnableButton, which shows the retry button, not the public
        // EnableButtton.
        Invoke("EnableButton",0.5F);
        
    }
    void EnableButton()
    {
        _RetryBtn.SetActive(true);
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

        Gamehandler.Instance._LoadingScreenManager.LoadScreen("LoadingScreenToMain");
        Invoke("HomeforGame", 0.01f);
    }

}
