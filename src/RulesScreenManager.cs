/*
 * Shows the rules screen. Start runs the base Init and spawns a separate scroller object from a
 * prefab, keeping a reference to it. Every exit path closes that spawned object's ScreenManager
 * first and then loads "SettingScreen2". The exit paths are the Escape key polled in Update, the
 * BackButton item and the OnBackButton override. So the scroller does not stay behind when this
 * screen is left.
 */
using UnityEngine;

public class RulesScreenManager : GUIItemsManager
{
    public GameObject RulesScrollerSubScreenPrefab;

  
    /// <summary>
    /// Set in Start; all three exit paths read its ScreenManager component, so they rely on Start
    /// having run.
    /// </summary>
    GameObject RulesScrollerSubScreenRef;
    // Use this for initialization
    void Start ()
    {
        Debug.Log("Coming Rules Screen");
        Init();


        RulesScrollerSubScreenRef = (GameObject)GameObject.Instantiate(RulesScrollerSubScreenPrefab);
    }
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
             RulesScrollerSubScreenRef.GetComponent<ScreenManager>().closeScreenManager();
            _screenManager.LoadScreen("SettingScreen2");
        }
    }
    
    public override void OnSelectedEvent(GUIItem item)
    {
        if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null)
        {
            GameController.instance._soundPlayer.playClip("Button"); 
            
            if (item.name == "BackButton")
            {
      

                RulesScrollerSubScreenRef.GetComponent<ScreenManager>().closeScreenManager();
                _screenManager.LoadScreen("SettingScreen2");
            }
           
        }
    }
    public override void OnBackButton(string tString)
    {
        RulesScrollerSubScreenRef.GetComponent<ScreenManager>().closeScreenManager();
        _screenManager.LoadScreen("SettingScreen2");
  
    }
    

  
}
