using UnityEngine;

/// <summary>
/// An action run by its own component. runAction starts it; when it is done it tells the action
/// that runs it (a sequence or a repeat). A paused action, or one whose runner is paused, waits.
/// </summary>
public class CAction : MonoBehaviour
{
	protected CAction mRunner;
	protected bool mRunning;
	bool mPaused;

	public virtual void runAction ()
	{
		mRunning = true;
	}

	public void pauseAction ()
	{
		mPaused = true;
	}

	public void resumeAction ()
	{
		mPaused = false;
	}

	protected bool IsPaused ()
	{
		return mPaused || (mRunner != null && mRunner.IsPaused ());
	}

	internal void RunAsPartOf (CAction runner)
	{
		mRunner = runner;
		runAction ();
	}

	protected void Finish ()
	{
		mRunning = false;
		if (mRunner != null)
			mRunner.OnActionFinished (this);
	}

	internal virtual void OnActionFinished (CAction action)
	{
	}
}
