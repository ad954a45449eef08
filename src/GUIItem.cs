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
}
