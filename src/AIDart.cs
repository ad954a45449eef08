/*
 * Runs the AI opponent's dart throw. On the AI turn, once throwDart is set, FixedUpdate resets the
 * dart to its start pose, starts a delayed launch and picks a target transform from the AiTargets
 * lists by game mode, difficulty and remaining score. While the dart flies it grows, spins its
 * wings, turns to face its velocity and raycasts ahead. A hit freezes it, copies its pose onto a
 * display dart and reports the hit transform to the GameController. Each throw can move the
 * difficulty up or down one step, depending on a random dart slot drawn in
 * changeDifficultyRandomly.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Stages of one AI throw: WAITING after the reset, THROWN once the coroutine launches it, and
/// HITTED after the raycast stops it; NONE is the default before any throw.
/// </summary>
public enum DARTSTATE{
	NONE,
	WAITING,
	THROWN,
	HITTED
};

[System.Serializable]
public class DARTTARGETS{
	public Transform[] Targets;
	
	public DARTTARGETS(){
		
	}
}

public class AIDart : MonoBehaviour {
	
	public DARTSTATE _DartState;	
	public GameController _sGameController;
			
	public Transform aidartTransform = null;	
	public Transform WingsTransform = null;	
	
	/// <summary>
	/// Degrees per second for the wing spin, scaled by Time.deltaTime on each physics step, so
	/// about 14 degrees per 0.02 s step.
	/// </summary>
	private float _fSpeedToRotate = -700.0f;
	private float _fAngleToThrow = 15.0f;
	private float ProjectileSpeed;
	private float DistanceToCheckCollision;
	private Ray ray;
	private RaycastHit hit;
	public Transform target;	
	public bool throwDart = false;
	private int DifficultyIndex;
	
	/// <summary>
	/// Set to 0 or 1 by changeDifficultyRandomly, because integer Random.Range excludes its
	/// maximum; the throw whose dart count equals it gets a shifted difficulty.
	/// </summary>
	private int RandomVariable = 0;
		
	/// <summary>
	/// Scale the dart grows toward in flight, at FastToIncreaseSize units per second: from a scale
	/// of 1 it reaches 1.7 after 0.7 s.
	/// </summary>
	private float SizeToGO = 1.7f;	
	private float FastToIncreaseSize = 1.0f;
	
	// Use this for initialization
	void Start()
	{
		// Registers with the GameController singleton so the controller can reach this dart.
		_sGameController = GameController.instance;
		_sGameController._sAIDart = this;
		aidartTransform = transform;
		DistanceToCheckCollision = _sGameController.DartPostionsClass.DistanceToCheckCollision;
	}
	private Transform dartToBeShown;
	/// <summary>
	/// In scoring modes a score of 40 or more aims at a random point from the current difficulty's
	/// list. Below 40, an even score aims at the object named D_ plus half the score (32 gives
	/// D_16), and an odd score aims at a random dummy target. A difficulty outside 0–2, or any
	/// other mode, keeps the previous target.
	/// </summary>
	void select_target()
	{
	
		if( _sGameController._GameMode == GAMEMODES.STANDARD || _sGameController._GameMode == GAMEMODES._301 || _sGameController._GameMode == GAMEMODES._501){
		switch (DifficultyIndex)
		{
			case 0:
				if (_sGameController.ScoreStatus.opponentTotalScore >= 40)
				{
					
					target = _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().easyTargets.Targets[Random.Range(0, _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().easyTargets.Targets.Length)].GetChild(0);
				}
				else if (_sGameController.ScoreStatus.opponentTotalScore < 40)
				{
					if (_sGameController.ScoreStatus.opponentTotalScore % 2 == 0)
					{
						target =GameObject.Find("D_"+ _sGameController.ScoreStatus.opponentTotalScore/2 ).transform.GetChild(0);
					}
					else{
					target = _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().dummyTarget.Targets[Random.Range(0, _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().dummyTarget.Targets.Length)].GetChild(0);		
					}
				}
				break;
			case 1:
				if (_sGameController.ScoreStatus.opponentTotalScore >= 40)
				{
						
					target = _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().mediumTargets.Targets[Random.Range(0, _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().mediumTargets.Targets.Length)].GetChild(0);
				}
				else if (_sGameController.ScoreStatus.opponentTotalScore < 40)
				{
					if (_sGameController.ScoreStatus.opponentTotalScore % 2 == 0)
					{
						target =GameObject.Find("D_"+ _sGameController.ScoreStatus.opponentTotalScore/2 ).transform.GetChild(0);
					}
					else{
					target = _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().dummyTarget.Targets[Random.Range(0, _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().dummyTarget.Targets.Length)].GetChild(0);		
					}
				}
				break;
			case 2:
				if (_sGameController.ScoreStatus.opponentTotalScore >= 40)
				{
					target = _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().hardTargets.Targets[Random.Range(0, _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().hardTargets.Targets.Length)].GetChild(0);
				}
				else if (_sGameController.ScoreStatus.opponentTotalScore < 40)
				{
					if (_sGameController.ScoreStatus.opponentTotalScore % 2 == 0)
					{
						target =GameObject.Find("D_"+ _sGameController.ScoreStatus.opponentTotalScore/2 ).transform.GetChild(0);
					}
					else{
					target = _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().dummyTarget.Targets[Random.Range(0, _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().dummyTarget.Targets.Length)].GetChild(0);		
					
					}
				}
				break;
		}
			}
		else if (_sGameController._GameMode == GAMEMODES._TicTacToe) {
			
			selectTargetForTTT();
		}
	}
	/// <summary>
	/// Tic-tac-toe chooses only by difficulty and never checks the score.
	/// </summary>
	void selectTargetForTTT(){
		
		switch(DifficultyIndex){
			case 0:  
					target = _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().EasyTTTTarget.Targets[Random.Range( 0,_sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().EasyTTTTarget.Targets.Length )].GetChild(0);
				break;
			case 1:  
					target = _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().MediumTTTTarget.Targets[Random.Range( 0,_sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().MediumTTTTarget.Targets.Length )].GetChild(0);			
			break;
			case 2:  
					target = _sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().HardTTTTarget.Targets[Random.Range( 0,_sGameController.GamePlayAssets.DartBoardRef.GetComponent<AiTargets>().HardTTTTarget.Targets.Length )].GetChild(0);
			break;
		}
		
	}
	/// <summary>
	/// Restores the controller's base difficulty and draws which dart, 0 or 1, gets the shifted
	/// level.
	/// </summary>
	public void changeDifficultyRandomly(){
		DifficultyIndex = _sGameController.DifficultyIndex;
		RandomVariable = Random.Range(0,2);
	}
	void FixedUpdate()
	{
		if (_sGameController.TurnControll == TURN.AITURN)
		{
			if (throwDart)
			{
				throwDart = false;
				aidartTransform.position = _sGameController.DartPostionsClass.InitialPosition;
				aidartTransform.eulerAngles = _sGameController.DartPostionsClass.InitialRotation;
				// The coroutine waits 0.3 s before it reads target, so select_target on the next
				// line has already chosen one by launch time.
				StartCoroutine(ThrowNow());
				select_target();
				_DartState = DARTSTATE.WAITING;
				// Sets the difficulty for the next throw, since select_target has already used the
				// current one. When the dart count equals RandomVariable, easy and medium step up
				// one level and hard drops to medium; otherwise the base level holds.
				switch(_sGameController.DifficultyIndex ){
						case 0:
							if(_sGameController.curDartCount == RandomVariable)
								DifficultyIndex = 1;
							else
							DifficultyIndex = 0;
							break;
						case 1:
							if(_sGameController.curDartCount == RandomVariable)
								DifficultyIndex = 2;
							else
							DifficultyIndex = 1;
							break;
						case 2:
							if(_sGameController.curDartCount == RandomVariable)
								DifficultyIndex = 1;
							else
							DifficultyIndex = 2;
							break;
				}
			}
			if (_DartState == DARTSTATE.THROWN)
			{
				// Each axis moves toward SizeToGO on its own, so uneven starting scales level out
				// at different times.
				aidartTransform.localScale = new Vector3(Mathf.MoveTowards(aidartTransform.localScale.x , SizeToGO, FastToIncreaseSize * Time.deltaTime), Mathf.MoveTowards(aidartTransform.localScale.y, SizeToGO , FastToIncreaseSize*Time.deltaTime ),Mathf.MoveTowards(aidartTransform.localScale.z, SizeToGO, FastToIncreaseSize*Time.deltaTime ));

				WingsTransform.Rotate(WingsTransform.forward, (_fSpeedToRotate * Time.deltaTime));
				// Facing the velocity keeps the ray on the flight path, so the dart stops where it
				// is once a surface lies within DistanceToCheckCollision ahead.
				aidartTransform.forward = GetComponent<Rigidbody>().velocity;
				ray = new Ray(aidartTransform.position, aidartTransform.forward);
				if (Physics.Raycast(ray, out hit, DistanceToCheckCollision))
				{
					kinematic();
				}
			}
		}
	}
	
	IEnumerator ThrowNow()
	{
		yield return new WaitForSeconds(0.3f);
		_sGameController._soundPlayer.playClip("DartThrow");
		// The speed from ProjectileVelocity.InitialVelocity for the 15-degree angle is applied
		// along the dart's current forward. Physics is turned on only here, which keeps the dart
		// still during the wait.
		ProjectileSpeed = ProjectileVelocity.InitialVelocity(target.position, aidartTransform, _fAngleToThrow);
		GetComponent<Rigidbody>().isKinematic = false;
		GetComponent<Rigidbody>().velocity = aidartTransform.forward * ProjectileSpeed;
		_DartState = DARTSTATE.THROWN;
	}
	
	/// <summary>
	/// Freezes the flying dart, places the display dart for this throw, indexed by curDartCount, at
	/// its pose, and passes the hit transform to the controller.
	/// </summary>
	void kinematic()
	{
		GetComponent<Rigidbody>().isKinematic = true;
		_DartState = DARTSTATE.HITTED;
		
		dartToBeShown = _sGameController.GamePlayAssets.AIDartToShowRef[_sGameController.curDartCount].transform;
		
	
		dartToBeShown.position = aidartTransform.position;
		dartToBeShown.eulerAngles = aidartTransform.eulerAngles;
		_sGameController.aiDartCollided(hit.transform);
		

	}
	
}
