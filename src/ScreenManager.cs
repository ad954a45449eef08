using UnityEngine;

/// <summary>
/// Shows one screen at a time, made from the prefab of that name. A manager with no screen shown
/// by the time it starts (a sub screen manager: background, popups) shows its first one.
/// </summary>
public class ScreenManager : MonoBehaviour
{
	public GameObject[] _Screens;
	public GameObject _CurrentScreen;
	bool mInputEnabled = true;

	void Start ()
	{
		if (_CurrentScreen == null && _Screens.Length > 0)
			LoadScreen (_Screens [0].name);
	}

	public void LoadScreen (string screenName)
	{
		if (_CurrentScreen != null)
			Destroy (_CurrentScreen);
		foreach (GameObject tScreen in _Screens) {
			if (tScreen.name == screenName) {
				_CurrentScreen = (GameObject)Instantiate (tScreen);
				_CurrentScreen.name = screenName;
				_CurrentScreen.transform.parent = transform;
				_CurrentScreen.GetComponent<GUIItemsManager> ()._screenManager = this;
				return;
			}
		}
		Debug.LogError ("No screen named " + screenName);
	}

	public void closeScreenManager ()
	{
		Destroy (gameObject);
	}

	public void DisableInput ()
	{
		mInputEnabled = false;
	}

	public void EnableInput ()
	{
		mInputEnabled = true;
	}

	public bool IsInputEnabled ()
	{
		return mInputEnabled;
	}
}
