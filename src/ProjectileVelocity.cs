using System;
using UnityEngine;

public static class ProjectileVelocity
{
	/// <summary>
	/// Turns the dart towards the target and up by angle above the straight line to it, and returns
	/// the launch speed whose arc under gravity passes through the target.
	/// </summary>
	public static float InitialVelocity (Vector3 target, Transform dart, float angle)
	{
		Vector3 tToTarget = target - dart.position;
		Vector3 tLevel = new Vector3 (tToTarget.x, 0, tToTarget.z);
		float tDistance = tLevel.magnitude;
		float tHeight = tToTarget.y;
		float tLaunch = (float)Math.Atan2 (tHeight, tDistance) + angle * Mathf.Deg2Rad;
		dart.forward = tLevel.normalized * (float)Math.Cos (tLaunch) + Vector3.up * (float)Math.Sin (tLaunch);
		float tCos = (float)Math.Cos (tLaunch);
		float tGravity = -Physics.gravity.y;
		return (float)Math.Sqrt (tGravity * tDistance * tDistance / (2 * tCos * tCos * (tDistance * (float)Math.Tan (tLaunch) - tHeight)));
	}
}
