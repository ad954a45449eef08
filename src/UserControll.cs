using UnityEngine;

/// <summary>
/// The player's dart: thrown at GameController.TargetTransform, it flies under gravity and, when the
/// board is just ahead, lands as AIDart lands the computer's: shown on the board, and the segment
/// hit reported to GameController.userDartCollided.
/// </summary>
public class UserControll : MonoBehaviour
{
	public DARTSTATE _DartState;
	public Transform WingsTransform = null;
	GameController _sGameController;
	float _fSpeedToRotate = -700.0f;
	float _fAngleToThrow = 15.0f;
	RaycastHit hit;

	void Start ()
	{
		_sGameController = GameController.instance;
	}

	public void throwDart ()
	{
		_sGameController._soundPlayer.playClip ("DartThrow");
		float tSpeed = ProjectileVelocity.InitialVelocity (_sGameController.TargetTransform.position, transform, _fAngleToThrow);
		GetComponent<Rigidbody> ().isKinematic = false;
		GetComponent<Rigidbody> ().velocity = transform.forward * tSpeed;
		_DartState = DARTSTATE.THROWN;
	}

	void FixedUpdate ()
	{
		if (_DartState != DARTSTATE.THROWN)
			return;
		WingsTransform.Rotate (WingsTransform.forward, _fSpeedToRotate * Time.deltaTime);
		transform.forward = GetComponent<Rigidbody> ().velocity;
		if (Physics.Raycast (new Ray (transform.position, transform.forward), out hit, _sGameController.DartPostionsClass.DistanceToCheckCollision)) {
			GetComponent<Rigidbody> ().isKinematic = true;
			_DartState = DARTSTATE.HITTED;
			Transform tDartToShow = _sGameController.GamePlayAssets.DartToShowOnBoardRef [_sGameController.curDartCount].transform;
			tDartToShow.position = transform.position;
			tDartToShow.eulerAngles = transform.eulerAngles;
			_sGameController.userDartCollided (hit.transform);
		}
	}
}
