/*
 * Single-player mode selection screen. Start runs Init, shows a bottom banner and applies a layout
 * that depends on the loaded scene index. It then clears the revive flag on videoadsScript,
 * refreshes the coin display and adjusts the coin buttons for the build type. Taps lead to the
 * 301, 501 or tic-tac-toe selection screens, start time attack directly through setMode, or open
 * the shop; home and back both return to "MainScreen".
 */
using UnityEngine;

public class SinglePlayerScreenManager : GUIItemsManager 
{

    public GameObject _TicTac;
    public GameObject _TicImage;
     public GameObject Three;
    public GameObject ThreeImage;
    public GameObject Five;
    public GameObject FiveImage;
    public GameObject Coin;
    public GameObject CoinImage;
    public GameObject CoinText;
    public GameObject TimeButton;
    public GameObject PlauButton;
    public GameObject PlayImage;
    public GameObject TimeImage;
    public GameObject TimeImage1;

    GameController _sGameController;

    public COINCLASS _coinStats;
    public GameObject _GoCoinBtn;
    public GameObject _GoCoinCustom;
    // Use this for initialization
    void Start ()
    {
        Init();
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty);

        // Unity has already called OnEnable before Start runs; this call reapplies the layout for
        // the current scene index.
        if (Application.loadedLevel == 2)
        {
            OnDisable();
        }
        else
        {
            OnEnable();
        }
        _sGameController = GameController.instance;
        videoadsScript.instance.RevivePage = false;
        _coinStats.setCoinValue(_coinStats);
        CustomType();
    }

    void OnEnable()
    {
        // In scene index 2, OnEnable falls through to the OnDisable layout, so that scene gets the
        // same layout whether Unity or Start calls it.
        if (Application.loadedLevel == 2)
        {
            OnDisable();
            return;
        }
        // Scene index 3 also hides the play button and its image; the rest of the layout below
        // still applies.
        if (Application.loadedLevel ==3)
        {
            PlauButton.SetActive(false);
            PlayImage.SetActive(false);
        }

       
        TimeImage.SetActive(false);
        TimeImage1.SetActive(false);

        _TicTac.SetActive(false);
        TimeButton.SetActive(true);
        Three.SetActive(false);
        Five.SetActive(false);
        Coin.SetActive(false);
        ThreeImage.SetActive(false);
        FiveImage.SetActive(false);

        CoinImage.SetActive(true);
        CoinText.SetActive(true);
    }
    void OnDisable()
    {
        // Only TimeImage is shown; every other listed object is hidden, including TimeButton and
        // the coin image and text.
        TimeImage.SetActive(true);
        TimeImage1.SetActive(false);
        _TicTac.SetActive(false);
        TimeButton.SetActive(false);
        Three.SetActive(false);
        Five.SetActive(false);
        Coin.SetActive(false);
        _TicImage.SetActive(false);
        ThreeImage.SetActive(false);
        FiveImage.SetActive(false);
        CoinImage.SetActive(false);
        CoinText.SetActive(false);
    }

    /// <summary>
    /// Free shows the custom coin object and Premium hides it; both Custom types hide the standard
    /// coin button. Any other build type leaves both as set in the inspector.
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
        // Taps are ignored until the base manager reaches Settled and has a screen manager; only
        // then does the click sound play.
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            _sGameController._soundPlayer.playClip("Button"); 

           
                                   
            if (item.name == "HomeButton")
            {
                _screenManager.LoadScreen("MainScreen");
                _sGameController._guiHandler.RemoveBgWithoutActivationBG();
            }
            else if (item.name == "301Button")
            {
                _screenManager.LoadScreen("301SelectionScreen");
            }
            else if (item.name == "501Button")
            {
                _screenManager.LoadScreen("501SelectionScreen");
            }
            else if (item.name == "TimeAttackButton")
            {
                Debug.Log("Here");
                // Time attack has no selection screen and starts a game at once.
                setMode(GAMEMODES._TimeAttack);
            }
            else if (item.name == "TicTacToeButton")
            {
                _screenManager.LoadScreen("TicTacToeScreen");
            }
            else if (item.name == "CoinButton")
            {
                _sGameController._guiHandler.CreateShop(transform);
            }
        }
    }
    void ShowFullAdds()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2");
    }
    void setMode(GAMEMODES clickedMode)
    {
		// The second and fourth arguments are 0 here, where TicTacToeScreenManager passes the
		// chosen bet and rank index; the third argument is 1 in both.
		_sGameController.setMode(clickedMode, 0, 1, 0);
        // Starting a game uses RemoveBG, while returning to the main screen uses
        // RemoveBgWithoutActivationBG.
        _sGameController._guiHandler.RemoveBG();

        _screenManager.LoadScreen("GamePlayScreen");
    }
    public override void OnBackButton(string tString)
    {
        _screenManager.LoadScreen("MainScreen");
        _sGameController._guiHandler.RemoveBgWithoutActivationBG();

    }


 
}
