using UnityEngine;

public enum eGUI_ITEM_TYPE
{
	Button,
	AnimatingImage
}

/// <summary>
/// Base of the items on a screen.
/// </summary>
public class GUIItem : MonoBehaviour
{
	public eGUI_ITEM_TYPE meGUIItemType;

	/// <summary>
	/// The manager of the screen that holds this item.
	/// </summary>
	public GUIItemsManager GetManager ()
	{
		for (Transform t = transform; t != null; t = t.parent) {
			GUIItemsManager tManager = t.GetComponent<GUIItemsManager> ();
			if (tManager != null)
				return tManager;
		}
		return null;
	}
}
