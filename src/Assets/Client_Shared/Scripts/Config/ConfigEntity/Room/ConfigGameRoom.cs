/// <summary>
/// Game type, team, chip-payment end, TV and game-mode enums, several with aliases.
/// </summary>
public enum EnumGameType
{
	free = 1,
	team = 2,
	stage = 3,
}

public enum EnumTeamType
{
	none = 0,
	red  = 1,
	blue = 2,
	NO = none,
}

public enum EnumPayChipEndType
{
	normal = 0,
	payPot = 1,
	payLeapard = 2,
	/// <summary>
	/// payPlayer aliases normal at 0.
	/// </summary>
	payPlayer = normal,
}

public enum EnumTvType
{
	gaming    = 1,
	noGaming  = 2,
	all       = 3
}

public enum EnumGameMode
{
	single  = 1,
	free    = 2,
	team    = 3,
	stage   = 4,
	/// <summary>
	/// relax aliases free (2), not single.
	/// </summary>
	relax   = free,
}
