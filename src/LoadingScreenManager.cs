using UnityEngine;

/// <summary>
/// The loading screen of the first start: after _TimeToShow seconds it gives way to MainScreen.
/// </summary>
public class LoadingScreenManager : GUIItemsManager
{
	public float _TimeToShow = 1f;

	void Start ()
	{
		Init ();
		Invoke ("ShowMainScreen", _TimeToShow);
	}

	void ShowMainScreen ()
	{
		_screenManager.LoadScreen ("MainScreen");
	}
}
