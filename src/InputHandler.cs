using UnityEngine;

/// <summary>
/// Reads the one touch that the game uses; without a touch the last position stands.
/// </summary>
public class InputHandler : MonoBehaviour
{
	Vector3 mLastPosition;

	bool isTouchInPhase (TouchPhase phase)
	{
		return Input.touchCount > 0 && Input.GetTouch (0).phase == phase;
	}

	public bool isTouchBegan ()
	{
		return isTouchInPhase (TouchPhase.Began);
	}

	public bool isTouchMoving ()
	{
		return isTouchInPhase (TouchPhase.Moved);
	}

	public bool isTouchEnded ()
	{
		return isTouchInPhase (TouchPhase.Ended);
	}

	public Vector3 touchPositions ()
	{
		if (Input.touchCount > 0)
			mLastPosition = Input.GetTouch (0).position;
		return mLastPosition;
	}

	public Vector2 deltaXAndDeltaY ()
	{
		return Input.touchCount > 0 ? Input.GetTouch (0).deltaPosition : Vector2.zero;
	}
}
