/*
 * Runs the coin shop popup. On start it hides banner ads and shows the current coin count, and 0.2
 * seconds later it hides the remove-ads object for three build types. Button taps are accepted
 * only once the manager is settled; each plays a click and then either passes a fixed coin amount
 * for the tapped button to GameController.CoinShopFun or closes the shop. The back key closes the
 * shop without that check.
 */
using UnityEngine;

public class CoinShopScreenManager : GUIItemsManager
{
	/// <summary>
	/// The instance.
	/// </summary>
	public static CoinShopScreenManager instance = null;
	private GameController _sGameController;
	public COINCLASS _coinStats;
	public GameObject _GoRemoveAdds;
	void Start ()
	{
		Init ();
		OnEnable ();
		// instance is set after Init and OnEnable have run, so anything reading it during Init
		// still sees null.
		instance = this;
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads,string.Empty,null);
		_coinStats.setCoinValue (_coinStats);
		// OnSelectedEvent and OnBackButton both go through this field, so they depend on Start
		// having already run.
		_sGameController = GameController.instance;
		Invoke ("CustomType", 0.2f);
	}

	void OnEnable ()
	{
	}

	public void ShowCoinsAdded ()
	{
		_coinStats.setCoinValue (_coinStats);
	}

	void CustomType ()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType) {
		case eEXTERNAL_Build_Type.Custom:
			_GoRemoveAdds.SetActive (false);
			break;
		case eEXTERNAL_Build_Type.Free:
			_GoRemoveAdds.SetActive (false);
			break;
		case eEXTERNAL_Build_Type.Premium:
			_GoRemoveAdds.SetActive (false);
			break;		
		}
	}

	public void removeAddsText ()
	{
		transform.Find ("RemoveAdds").gameObject.SetActive (false);
	}

	public override void OnSelectedEvent (GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) {
			_sGameController._soundPlayer.playClip("Button");
			// Amounts by button name: 0 gives 100, 1 gives 5000, 2 gives 17500, 3 gives 40000 and
			// 4 gives 90000. A name matching none of these, and not BackButton, only plays the
			// click.
			if (item.name == "1DollarButton") {
				_sGameController.CoinShopFun(5000,transform);
			} else if (item.name == "2DollarButton") {
				_sGameController.CoinShopFun(17500,transform);
			} else if (item.name == "3DollarButton") {
				_sGameController.CoinShopFun(40000,transform);
			} else if (item.name == "4DollarButton") {
				_sGameController.CoinShopFun(90000,transform);
			} else if (item.name == "0DollarButton") {
				_sGameController.CoinShopFun(100,transform);
			}else if (item.name == "BackButton") {
				_sGameController._guiHandler.DestroyShop();
			}
		}

	}

	public override void OnBackButton (string tString)
	{
		Debug.Log ("Destroy PopUp");
		_sGameController._guiHandler.DestroyShop ();
	}
}
