using UnityEngine;

/// <summary>
/// Ends after its duration of scaled time.
/// </summary>
public class CDelayTime : CAction
{
	float mDuration;
	float mElapsed;

	public void actionWithDuration (float duration)
	{
		mDuration = duration;
	}

	public override void runAction ()
	{
		mElapsed = 0;
		base.runAction ();
	}

	void Update ()
	{
		if (!mRunning || IsPaused ())
			return;
		mElapsed += Time.deltaTime;
		if (mElapsed >= mDuration - 0.0001f)
			Finish ();
	}
}
