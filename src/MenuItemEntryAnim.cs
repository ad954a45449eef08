using UnityEngine;

/// <summary>
/// The entry animation of a screen item: its colour goes from _StartColor to _EndColor over
/// _Duration seconds of real time.
/// </summary>
public class MenuItemEntryAnim : MonoBehaviour
{
	public Color _StartColor = new Color (1, 1, 1, 0);
	public Color _EndColor = new Color (1, 1, 1, 1);
	public float _Duration = 0.5f;
	float mElapsed;

	void Update ()
	{
		mElapsed += Time.unscaledDeltaTime;
		Color tColor = Color.Lerp (_StartColor, _EndColor, mElapsed / _Duration);
		GUIText tText = GetComponent<GUIText> ();
		if (tText != null)
			tText.color = tColor;
		GUITexture tTexture = GetComponent<GUITexture> ();
		if (tTexture != null)
			tTexture.color = tColor;
	}

	public bool IsFinished ()
	{
		return mElapsed >= _Duration;
	}
}
