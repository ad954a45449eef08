using UnityEngine;

/// <summary>
/// A touch that begins on the button reports it to the manager of its screen, while that screen's
/// ScreenManager takes input.
/// </summary>
public class GUIItemButton : GUIItem
{
	void Update ()
	{
		if (Input.touchCount == 0 || Input.GetTouch (0).phase != TouchPhase.Began)
			return;
		GUITexture tTexture = GetComponent<GUITexture> ();
		if (tTexture == null || !tTexture.HitTest (Input.GetTouch (0).position))
			return;
		GUIItemsManager tManager = GetManager ();
		if (tManager != null && tManager._screenManager != null && tManager._screenManager.IsInputEnabled ())
			tManager.OnSelectedEvent (this);
	}
}
