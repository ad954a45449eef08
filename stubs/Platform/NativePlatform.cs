// Stand-in for the phone's platform services behind ExternalInterfaceHandler: billing, ads,
// analytics, leaderboard, rating, quitting and the microphone setting. It records every request;
// billing answers unpaid (only a test's own call sets BillingPaid), the rewarded video answers
// watched, MicStatus keeps the microphone opt-out ("1" opted out, "0" not, at first "0") and
// answers with it, ApplicationQuit ends the app, and the rest is only recorded. Answers and the back
// button reach the game as messages to the named object, as a native plug-in's would.
using System.Collections.Generic;
using UnityEngine;

public static class NativePlatform
{
	public static readonly List<string> Requests = new List<string>();
	public static bool BillingPaid;
	public static string MicStatus = "0";

	public static void SendRequest(string receiver, string type, string data)
	{
		Requests.Add(type + "(" + data + ")");
		if (type == "InAppConsumable")
			Answer(receiver, type, data, BillingPaid ? "true" : "false");
		else if (type == "Show_Video_Ads")
			Answer(receiver, type, data, "true");
		else if (type == "MicStatus")
			Answer(receiver, type, data, MicStatus = data);
		else if (type == "ApplicationQuit")
			Application.Quit();
	}

	public static void SetBackGroundAds(string state) => Requests.Add("BackGroundAds(" + state + ")");

	/// <summary>The device's back button, as the platform passes it on to the game.</summary>
	public static void PressBack(string receiver) => GameObject.Find(receiver)?.SendMessage("OnBackButton", "");

	static void Answer(string receiver, string type, string data, string result) =>
		GameObject.Find(receiver)?.SendMessage("OnRequestResult", type + "|" + data + "|" + result);
}
