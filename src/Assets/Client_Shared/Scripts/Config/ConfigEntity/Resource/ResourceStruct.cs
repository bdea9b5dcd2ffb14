/// <summary>
/// Resource load states and bit-flag resource tags.
/// </summary>
public enum EResItemLoadState
{
	Wait,
	Loading,
	Completed,
	Error
}

/// <summary>
/// Powers of two, so tags combine: Forever | AssetBundle is 5.
/// </summary>
public static class ResTag
{
	public const int Forever     = 1;
	public const int Battle      = 2;
	public const int AssetBundle = 4;
}
