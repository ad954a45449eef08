/*
 * Settings screen. Start hides banner ads and keeps the two opt-out buttons matched to the
 * external handler's mic opt-out flag by polling every half second. Tapping an opt-out button
 * sends a MicStatus request with "1" or "0", and the callback refreshes the buttons. The music
 * buttons stop or start background audio and persist the choice under "SoundIndex". The tutorial
 * and rules buttons load their screens, and back returns to "MainScreen".
 */
using UnityEngine;

public class SettingScreenManager : GUIItemsManager  {
    GameController _sGameController;

    public GameObject _OptOutOn;
    public GameObject _OptOutoff;


    // Use this for initialization
    void Start ()
    {
        Init();
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty);
        _sGameController = GameController.instance;
        // The first call runs at once and then every 0.5 s, so the buttons follow IsMicOptedOut
        // even when it changes without a tap on this screen.
        InvokeRepeating("SetMicButtonStatus", 0, 0.5F);
	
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
            // The compared name ends with a space, so the item must be named with that trailing
            // space to match.
            if (item.name == "Privacy Policy ")
            {
                Application.OpenURL("http://privacy.example/privacy-policy/");
            }
            if (item.name == "OptOutOn")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "1", MicCallback);
            }
            // This if/else chain is separate from the checks above it, so the music, tutorial and
            // rules branches are tested only when the item is not "OptOutoff".
            if (item.name == "OptOutoff")
            {
                ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "0", MicCallback);
            }

            else if (item.name == "MusicOff")
            {
                _sGameController._soundPlayer.stopBG();
                // The in-memory soundIndex and the saved "SoundIndex" preference are kept equal: 1
                // with music stopped, 0 with it playing.
                _sGameController._soundPlayer.soundIndex = 1;
                PlayerPrefs.SetInt("SoundIndex", 1);

            }
            else if (item.name == "MusicOn")
            {
                _sGameController._soundPlayer.playBG();
                _sGameController._soundPlayer.soundIndex = 0;
                PlayerPrefs.SetInt("SoundIndex", 0);
            }
            else if (item.name == "TutorialButton")
            {
                _screenManager.LoadScreen("TutorialScreen");
            }
            else if (item.name == "RulesButton")
            {
                _screenManager.LoadScreen("RulesScreen");
            }
        }
    }
    void ShowFullAdds()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2");
    }
    /// <summary>
    /// The arguments are ignored and the flag is re-read, so the buttons show the handler's state
    /// rather than the value just sent.
    /// </summary>
    void MicCallback(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        SetMicButtonStatus();
    }
    void SetMicButtonStatus()
    {
        bool tOptedOut = ExternalInterfaceHandler.Instance.IsMicOptedOut();
        // Exactly one of the pair is active: OptOutOn while not opted out, OptOutoff while opted
        // out.
        _OptOutOn.SetActive(!tOptedOut);
        _OptOutoff.SetActive(tOptedOut);
    }
    

    public override void OnBackButton(string tString)
    {
         _screenManager.LoadScreen("MainScreen");
         // Uses the no-activation variant of background removal when leaving for the main screen.
         _sGameController._guiHandler.RemoveBgWithoutActivationBG();
         
    }

}
