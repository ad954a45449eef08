using System;

/// <summary>
/// Calls the given method and ends.
/// </summary>
public class CCallFunc : CAction
{
	Action mCallBack;

	public void actionWithCallBack (Action callBack)
	{
		mCallBack = callBack;
	}

	public override void runAction ()
	{
		base.runAction ();
		mCallBack ();
		Finish ();
	}
}
