/*
 * Shows the daily bonus popup. On start it shows the bottom banner, highlights the row for the
 * current streak by setting the end colours of that row's entry animations, and shows the coin
 * count. Either Escape or the back button closes the screen through the GUI handler, but only once
 * the manager is settled.
 */
using UnityEngine;

public class DailyBonusScreenManager : GUIItemsManager
{

	[System.Serializable]
	public class DayAssets
	{
		public Transform DayText;
		public Transform DayCoinText;
		public Transform DayBG;
		public Transform DayCoinImage;
	}

	public DayAssets[] DayStats;
	private int dayIndex;
	public COINCLASS _coinStats;
	public GameObject _GoCoinBtn;
	private bool isGameQuiting = false;
	void Start ()
	{
		Init ();
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty,null);
		dayIndex = PlayerPrefs.GetInt ("BounsSequence");
		// Rows are indexed by BounsSequence minus 2, so a streak of 3 highlights DayStats[1]. A
		// stored value below 2 or above DayStats.Length + 1 throws an index error.
		DayStats [dayIndex - 2].DayText.GetComponent<MenuItemEntryAnim> ()._EndColor = new Color (1, 0, 0, 1);
		DayStats [dayIndex - 2].DayCoinText.GetComponent<MenuItemEntryAnim> ()._EndColor = new Color (1, 0, 0, 1);
		DayStats [dayIndex - 2].DayBG.GetComponent<MenuItemEntryAnim> ()._EndColor = new Color (1, 1, 1, 1);
		DayStats [dayIndex - 2].DayCoinImage.GetComponent<MenuItemEntryAnim> ()._EndColor = new Color (1, 1, 1, 1);
		_coinStats.setCoinValue (_coinStats);
		Invoke ("CustomType", 0.2f);
	}

	void CustomType ()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType) {
		case eEXTERNAL_Build_Type.Custom:
			break;
		case eEXTERNAL_Build_Type.Free:
			break;
		case eEXTERNAL_Build_Type.Premium:
			break;		
		}
	}

	void Update ()
	{
		if (Input.GetKey (KeyCode.Escape)) {
			// GetKey reports a held Escape key on every frame, and isGameQuiting makes sure the
			// screen is removed only once.
			if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null && isGameQuiting==false) {
				isGameQuiting = true;
				GameController.instance._guiHandler.RemoveDailyBonusScreen ();
			}
		}
	}

	public override void OnSelectedEvent (GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) {
			if (item.name == "BackButton") {
				GameController.instance._guiHandler.RemoveDailyBonusScreen ();
			}
		}
	}
}
