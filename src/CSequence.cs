/// <summary>
/// Runs its actions one after the other and ends after the last.
/// </summary>
public class CSequence : CAction
{
	CAction[] mActions;
	int mIndex;

	public void actionWithActions (params CAction[] actions)
	{
		mActions = actions;
	}

	public override void runAction ()
	{
		base.runAction ();
		mIndex = 0;
		mActions [0].RunAsPartOf (this);
	}

	internal override void OnActionFinished (CAction action)
	{
		mIndex++;
		if (mIndex < mActions.Length)
			mActions [mIndex].RunAsPartOf (this);
		else
			Finish ();
	}
}
