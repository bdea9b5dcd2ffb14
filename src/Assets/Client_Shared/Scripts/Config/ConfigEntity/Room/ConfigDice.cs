/// <summary>
/// Die faces map to their pip counts, 1 to 6.
/// </summary>
public enum EnumDicePoint
{
	one     = 1,
	two     = 2,
	three   = 3,
	four    = 4,
	five    = 5,
	six     = 6
}

public enum EnumDiceType
{
	normal = 0,
	none = 1,
	leapard = 2
}
