/*
 * Tutorial screen with a single exit to "SettingScreen2". The BackButton item takes it only once
 * the manager is settled and plays a click first. The device back handler takes it without that
 * check or sound.
 */
using UnityEngine;

public class TutorialScreenMAnager : GUIItemsManager  {

  
    // Use this for initialization
    void Start ()
    {
        Init();
    }
    
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            GameController.instance._soundPlayer.playClip("Button"); 
            
            if (item.name == "BackButton")
            {
                
                _screenManager.LoadScreen("SettingScreen2");
            }
           
        }
    }
    public override void OnBackButton(string tString)
    {
        
        _screenManager.LoadScreen("SettingScreen2");
      
    }
    

  
}
