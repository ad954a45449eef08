/// <summary>
/// Runs its action the given number of times, or forever for -1.
/// </summary>
public class CRepeat : CAction
{
	CAction mAction;
	int mCount;
	int mDone;

	public void actionWithAction (CAction action, int count)
	{
		mAction = action;
		mCount = count;
	}

	public override void runAction ()
	{
		base.runAction ();
		mDone = 0;
		mAction.RunAsPartOf (this);
	}

	internal override void OnActionFinished (CAction action)
	{
		mDone++;
		if (mCount < 0 || mDone < mCount)
			mAction.RunAsPartOf (this);
		else
			Finish ();
	}
}
