/*
 * Runs a yes/no confirmation prompt. Yes loads the Menu scene directly when scene index 2 is
 * loaded; otherwise it starts the LoadingScreenToMain screen and closes the prompt with true a
 * moment later. No, Escape and the back button close the prompt with false.
 */
using UnityEngine;

public class AYSScreenManager : GUIItemsManager {
	
	GameController _sGameController;
	public GUIText textTochange;
	bool mbCrossPromotion;
	public GameObject YesbuttonMain;
	public GameObject YesButton;
	
	
	void Start () {
		Init();

		if(Application.loadedLevel == 2)
		{
			OnEnable();
		}
		else
		{
			OnDisable();
		}
		_sGameController = GameController.instance;
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			_sGameController._guiHandler.DestroyAreUSure(false);
		}
	}

	void OnEnable()
	{
	}
	void OnDisable()
	{
	}
	
	public override void OnSelectedEvent(GUIItem item)
	{
		// Clicks are ignored until the manager has settled and has a screen manager.
		if (meState != eGUI_ITEMS_MANAGER_STATE.Settled || _screenManager == null) 
			return;
		
		_sGameController._soundPlayer.playClip("Button");
		
		if (item.name == "YesButton") {
			if(Application.loadedLevel == 2)
			{
				Application.LoadLevel("Menu");
			}
			else
			{
				Gamehandler.Instance._LoadingScreenManager.LoadScreen("LoadingScreenToMain");
				// HomeforYes runs about 0.01 s after the loading screen is requested, and closes
				// the prompt with true.
				Invoke("HomeforYes",0.01f);

			}
		} else if (item.name == "NoButton") {
			_sGameController._guiHandler.DestroyAreUSure(false);
		}
		
	}

	void HomeforYes()
	{
		_sGameController._guiHandler.DestroyAreUSure(true);
		Debug.Log("yes");
	}
	
	public override void OnBackButton(string tString)
	{
		_sGameController._guiHandler.DestroyAreUSure(false);
	}
	
}
