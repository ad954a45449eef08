/*
 * A background-only screen that does nothing with taps except log them. When destroyAfterTime is
 * set, it waits TimeToDelay seconds after start (0.25 by default) and then loads the screen named
 * EmptyScreen.
 */
using System.Collections;
using UnityEngine;

public class EmptyScreenManagerForBG : GUIItemsManager
{
	public bool destroyAfterTime = false;
	public float TimeToDelay = 0.25f;
	
	void Start ()
	{
		Init ();
		if (destroyAfterTime) {
			StartCoroutine (ClearPopup ());
		}
	}

	IEnumerator ClearPopup ()
	{
		yield return new WaitForSeconds (TimeToDelay);
		_screenManager.LoadScreen ("EmptyScreen");
	}

	public override void OnSelectedEvent (GUIItem item)
	{
		if (meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null) {
			Debug.Log ("----- In Derived class event handle : " + item.name);	
		}
	}
}
