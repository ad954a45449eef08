using UnityEngine;

/// <summary>
/// Pages laid side by side under _Content, _PageWidth apart. A horizontal drag moves them with the
/// finger (a drag across the whole screen moves one page); on release the content settles on the
/// nearest page, stopping at the first and the last.
/// </summary>
public class ScrollAndPaging : GUIItemsManager
{
	public Transform _Content;
	public float _PageWidth = 10f;
	public float _SettleSpeed = 40f;
	public int _CurrentPage;
	bool mDragging;

	public void InitScroll ()
	{
		Init ();
		_CurrentPage = 0;
		_Content.localPosition = new Vector3 (0, _Content.localPosition.y, _Content.localPosition.z);
	}

	void Update ()
	{
		Vector3 tPosition = _Content.localPosition;
		if (Input.touchCount > 0 && meState == eGUI_ITEMS_MANAGER_STATE.Settled && _screenManager != null && _screenManager.IsInputEnabled ()) {
			Touch tTouch = Input.GetTouch (0);
			if (tTouch.phase == TouchPhase.Moved) {
				mDragging = true;
				tPosition.x += tTouch.deltaPosition.x * _PageWidth / Screen.width;
			} else if (tTouch.phase == TouchPhase.Ended && mDragging) {
				mDragging = false;
				_CurrentPage = Mathf.CeilToInt (-tPosition.x / _PageWidth - 0.5f);
				_CurrentPage = _CurrentPage < 0 ? 0 : (_CurrentPage > _Content.childCount - 1 ? _Content.childCount - 1 : _CurrentPage);
			}
		}
		if (!mDragging)
			tPosition.x = Mathf.MoveTowards (tPosition.x, -_CurrentPage * _PageWidth, _SettleSpeed * Time.deltaTime);
		_Content.localPosition = tPosition;
	}
}
