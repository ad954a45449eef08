using System.Collections;
using UnityEngine;

public enum eGUI_ITEMS_MANAGER_STATE
{
	Entering,
	Settled
}

/// <summary>
/// Base of every screen. Init starts the screen's entry; it settles once the entry animations of
/// its items are done, and only then takes taps.
/// </summary>
public class GUIItemsManager : MonoBehaviour
{
	public eGUI_ITEMS_MANAGER_STATE meState = eGUI_ITEMS_MANAGER_STATE.Entering;
	public ScreenManager _screenManager;

	public void Init ()
	{
		meState = eGUI_ITEMS_MANAGER_STATE.Entering;
		StartCoroutine (SettleAfterEntry ());
	}

	IEnumerator SettleAfterEntry ()
	{
		yield return null;
		MenuItemEntryAnim[] tAnims = GetComponentsInChildren<MenuItemEntryAnim> ();
		bool tAnimating = true;
		while (tAnimating) {
			tAnimating = false;
			foreach (MenuItemEntryAnim tAnim in tAnims)
				if (tAnim != null && tAnim.gameObject.activeInHierarchy && !tAnim.IsFinished ())
					tAnimating = true;
			if (tAnimating)
				yield return null;
		}
		meState = eGUI_ITEMS_MANAGER_STATE.Settled;
		OnEntryAnimationCompleted ();
	}

	public virtual void OnSelectedEvent (GUIItem item)
	{
	}

	/// <summary>
	/// The device's back button; by default it acts as the screen's own BackButton, if it has one.
	/// </summary>
	public virtual void OnBackButton (string tString)
	{
		Transform tBack = transform.Find ("BackButton");
		if (tBack != null && tBack.gameObject.activeInHierarchy)
			OnSelectedEvent (tBack.GetComponent<GUIItemButton> ());
	}

	public virtual void OnEntryAnimationCompleted ()
	{
	}
}
