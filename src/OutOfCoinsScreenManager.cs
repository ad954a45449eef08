/*
 * Out-of-coins popup. At start it sets which controls are visible for the build type and then
 * initialises. Every button, and the back key, closes the popup through closeOutOfCoinsPopUp,
 * passing true only for Yes. The video button first flags the video script and starts a video ad.
 */
using UnityEngine;

public class OutOfCoinsScreenManager : GUIItemsManager
{
	private GameController _sGameCotroller;
	public COINCLASS _coinStats;
	public GameObject YesBtn;
	public GameObject NoBtn;
	public GameObject BackBtn;
	public GameObject FreeText;
	public GameObject CustomText;
	public GameObject VideAddBtn;
	public GameObject OrText;
	public GameObject VideoText;
	void Start ()
	{
		// CustomType runs before Init, so the visibility set here is already in place when the
		// manager initialises. Build types other than the three listed keep the layout as
		// authored.
		CustomType ();
		Init ();
		_sGameCotroller = GameController.instance;
	}

	void CustomType ()
	{
		switch (ExternalInterfaceHandler.Instance.BuildType) {
		case eEXTERNAL_Build_Type.Free:
			BackBtn.SetActive (false);
			CustomText.SetActive (false);
			break;
		case eEXTERNAL_Build_Type.Premium:
			BackBtn.SetActive (false);
			CustomText.SetActive (false);
			break;
		case eEXTERNAL_Build_Type.Custom:
			BackBtn.SetActive (true);
			YesBtn.SetActive (false);
			NoBtn.SetActive (false);
			FreeText.SetActive (false);
			VideAddBtn.SetActive (false);
			OrText.SetActive (false);
			VideoText.SetActive (false);
			CustomText.SetActive (true);
			break;		
		}
	}

	public override void OnSelectedEvent (GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) {
			GameController.instance._soundPlayer.playClip ("Button");
			if (item.name == "YesButton") {
				_sGameCotroller._guiHandler.closeOutOfCoinsPopUp (true);
			} else if (item.name == "NoButton") {
				_sGameCotroller._guiHandler.closeOutOfCoinsPopUp (false);
			} else if (item.name == "BackButton") {
				_sGameCotroller._guiHandler.closeOutOfCoinsPopUp (false);
			} else if (item.name == "VideoBtn") {
				// The flag is set before ShowVideoAds is called, and the popup then closes with
				// false without waiting for the ad.
				videoadsScript.instance.OutOfCoinsVideoBtn = true;
				videoadsScript.instance.ShowVideoAds ();
				_sGameCotroller._guiHandler.closeOutOfCoinsPopUp (false);
			}
		}
	}

	public override void OnBackButton (string tString)
	{
		_sGameCotroller._guiHandler.closeOutOfCoinsPopUp (false);
	}
}
