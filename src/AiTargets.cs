/*
 * Holds the AI aim-point lists, filled in the inspector: scoring, tic-tac-toe and dummy targets.
 */
using UnityEngine;

public class AiTargets : MonoBehaviour {
	
	public DARTTARGETS hardTargets;
	public DARTTARGETS mediumTargets;
	public DARTTARGETS easyTargets;
	
	public DARTTARGETS EasyTTTTarget;
	public DARTTARGETS MediumTTTTarget;
	public DARTTARGETS HardTTTTarget;
	
	
	public DARTTARGETS dummyTarget;
	// Use this for initialization
	void Start () {
	
	}

}
