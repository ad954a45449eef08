using UnityEngine;

public class PauseScreenManager : GUIItemsManager  {
    GameController _sGameController;

    public bool _IsBackButtonEventAccepted;

    public GameObject _GoHomeBtn;
    public GameObject _GoRestartBtn;
    public GameObject _GoPlayBtn;
    // Use this for initialization
    void Start ()
    {
        Init();

        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty);

        _sGameController = GameController.instance;
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        Time.timeScale = 0;
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            _sGameController._soundPlayer.playClip("Button");


            if (item.name == "HomeButton")
            {
                Time.timeScale = 1;
#if UNITY_EDITOR
                if (Application.loadedLevel == 2)
                {
                    Application.LoadLevel(1);
                }
                else
                {
                    Application.LoadLevel(1);
                }
#else
                
				if(Application.loadedLevel == 2)
				{
                    Application.LoadLevel(1);
				}
				else
				{
                    Application.LoadLevel(1);
				}
	                
#endif
            }
            else if (item.name == "RestartButton")
            {
#if UNITY_EDITOR
                if (Application.loadedLevel == 2)
                {
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevel);
                }
                else
                {
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevel);
                }            
#else
                
				if(Application.loadedLevel == 2)
				{
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevel);
				}
				else
				{
                    Time.timeScale = 1;
                    Application.LoadLevel(Application.loadedLevel);
				}   
	                
#endif

            }
            else if (item.name == "PlayButton")
            {
                _sGameController.ResumeEvent();
            }
        }
    }
    public void RestartGame()
    {
        _sGameController.RestartGame();
    }
    public override void OnBackButton(string tString)
    {
     
        _sGameController.ResumeEvent();
    }
    

    public override void OnEntryAnimationCompleted()
    {

    }
}
