/// <summary>
/// Holds a single static flag, _BackButtonEnable, shared program-wide and false until set.
/// </summary>
public static class FentaNorConstants
{
	public static bool _BackButtonEnable;
}
