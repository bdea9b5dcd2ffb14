/// <summary>
/// Match rule enums covering modes, quit reasons and options, bad actions, tip frames and alerts,
/// game phases, commands, chip updates, auto-battle types and emote faces.
/// </summary>
public enum EnumMatchMode
{
	person = 1,
	free = 2,
	team = 3,
}

/// <summary>
/// badCall 3 and badOpen 4 have the same values in EnumQuitOptType.
/// </summary>
public enum EnumQuitType
{
	normal      = 0,
	loseAll     = 1,
	beKicked    = 2,
	badCall     = 3,
	badOpen     = 4,
	forceKicked = 5,
}

public enum EnumMatchStatus
{
	none    = 0,
	person  = 1,
	team    = 2,
}

public enum EnumQuitOptType
{
	immediateQuit   = 0,
	autoQuit        = 1,
	cacelQuit       = 2,
	badCall         = 3,
	badOpen         = 4,
}

public enum EnumBadActionType
{
	none = 0,
	call = 1,
	open = 2,
}

public enum EnumTipsFrameType
{
	none = 0,
	begin = 1,
	yourturn = 2,
	guessing = 3,
	leopard = 4,
	addantes = 5,
	text = 6,
	reshake = 7
}

/// <summary>
/// leapard is 3 here but EnumTipsFrameType.leopard is 4, so the two do not convert by value.
/// </summary>
public enum EnumTipsAlertType
{
	none = 0,
	oneCalled = 1,
	noneSame = 2,
	leapard = 3
}

/// <summary>
/// Phases run ready 0 through end 5, then allowQuit 6. started aliases ready.
/// </summary>
public enum EnumGameStatus
{
	ready = 0,
	shaking = 1,
	addDouble = 2,
	calling = 3,
	guessing = 4,
	end = 5,
	allowQuit = 6,
	started = ready,
}

public enum EGameOptCmd
{
	NONE = 0,
	UP = 1,
	OPEN = 2,
	CALL = 3,
}

public enum EnumChipUpdateType
{
	none = 0,
	potCost = 1,
	updateChip = 2,
	payChip = 3,
	neighborUpdateChip = 4,
}

/// <summary>
/// Numbered from 1, so 0 names no member.
/// </summary>
public enum EnumBattleAutoType
{
	quit = 1,
	change = 2,
}

public enum EnumFaceType
{
	cry = 1,
	roll = 2,
	poor = 3,
	winAll = 4,
	pointFix = 5,
	winThree = 6,
	winSix = 7,
	winTen = 8,
	getShit = 9,
	getFlower = 10,
	openDanger = 11,
	endVictor = 12,
	killOut = 13,
	/// <summary>
	/// sendMoney aliases poor 3. keepWin3, keepWin6 and keepWin10 alias 6, 7 and 8.
	/// </summary>
	sendMoney = poor, keepWin3 = winThree, keepWin6 = winSix, keepWin10 = winTen,
	/// <summary>
	/// beKickOut aliases roll 2, and outing aliases cry 1.
	/// </summary>
	beKickOut = roll, outing = cry,
}
