using UnityEngine;

/// <summary>
/// The rewarded video. A video watched adds 100 coins, and the coin labels of the setup screens
/// (after the out-of-coins popup's video button) and of the coin shop follow.
/// </summary>
public class videoadsScript : MonoBehaviour
{
	public static videoadsScript instance;
	public bool RevivePage;
	public bool OutOfCoinsVideoBtn;

	void Awake ()
	{
		instance = this;
	}

	public void ShowVideoAds ()
	{
		ExternalInterfaceHandler.Instance.SendRequest (eEXTERNAL_REQ_TYPE.Show_Video_Ads, "1", VideoCallback);
	}

	void VideoCallback (eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{
		if (result != "true")
			return;
		PlayerPrefs.SetInt ("DartsCoins", PlayerPrefs.GetInt ("DartsCoins") + 100);
		if (OutOfCoinsVideoBtn) {
			OutOfCoinsVideoBtn = false;
			if (_301SelectionScreenManager.instance != null)
				_301SelectionScreenManager.instance.UpdatecoinText ();
			if (_501SelectionScreenManager.instance != null)
				_501SelectionScreenManager.instance.UpdatecoinText ();
			if (TicTacToeScreenManager.instance != null)
				TicTacToeScreenManager.instance.UpdatecoinText ();
		}
		if (CoinShopScreenManager.instance != null)
			CoinShopScreenManager.instance.ShowCoinsAdded ();
	}
}
