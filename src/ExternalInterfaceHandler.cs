using System;
using System.Collections.Generic;
using UnityEngine;

public enum eEXTERNAL_REQ_TYPE
{
	Show_Banner_Top_Ads,
	Show_Banner_Bottom_Ads,
	Hide_Banner_Ads,
	Show_FullScreen_Ads,
	Show_Video_Ads,
	InAppConsumable,
	GoogleAnalyticsEvent,
	RateApplication,
	Show_Score,
	Send_Score,
	MicStatus,
	ApplicationQuit
}

public enum eEXTERNAL_BackGround_FullAds
{
	Activate,
	Deactivate
}

public enum eEXTERNAL_Build_Type
{
	Free,
	Premium,
	Custom,
	CustomWithQuit
}

/// <summary>
/// The bridge to the phone's platform services. Requests go out to the platform; its answers come
/// back as messages to this object ("type|index|result") and reach the callback given with the
/// last request of that type. The platform's back button reaches the screens that take input.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
	public delegate void RequestCallback (eEXTERNAL_REQ_TYPE requestType, string requestedID, string result);

	public static ExternalInterfaceHandler Instance;
	public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;
	Dictionary<eEXTERNAL_REQ_TYPE, RequestCallback> mCallbacks = new Dictionary<eEXTERNAL_REQ_TYPE, RequestCallback> ();
	eEXTERNAL_BackGround_FullAds mBackGroundAds;

	public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds {
		get { return mBackGroundAds; }
		set {
			mBackGroundAds = value;
			NativePlatform.SetBackGroundAds (value.ToString ());
		}
	}

	void Awake ()
	{
		Instance = this;
	}

	public void SendRequest (eEXTERNAL_REQ_TYPE type, string data, RequestCallback callback = null)
	{
		mCallbacks [type] = callback;
		NativePlatform.SendRequest (name, type.ToString (), data);
	}

	/// <summary>The microphone opt-out setting that the platform keeps.</summary>
	public bool IsMicOptedOut ()
	{
		return NativePlatform.MicStatus == "1";
	}

	public void OnRequestResult (string message)
	{
		string[] tParts = message.Split ('|');
		eEXTERNAL_REQ_TYPE tType = (eEXTERNAL_REQ_TYPE)Enum.Parse (typeof(eEXTERNAL_REQ_TYPE), tParts [0]);
		RequestCallback tCallback;
		if (mCallbacks.TryGetValue (tType, out tCallback) && tCallback != null)
			tCallback (tType, tParts [1], tParts [2]);
	}

	public void OnBackButton (string message)
	{
		List<GUIItemsManager> tScreens = new List<GUIItemsManager> ();
		foreach (ScreenManager tManager in FindObjectsOfType<ScreenManager>())
			if (tManager.IsInputEnabled () && tManager._CurrentScreen != null)
				tScreens.Add (tManager._CurrentScreen.GetComponent<GUIItemsManager> ());
		foreach (GUIItemsManager tScreen in tScreens)
			tScreen.OnBackButton (message);
	}
}
