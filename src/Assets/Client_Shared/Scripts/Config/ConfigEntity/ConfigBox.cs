/// <summary>
/// Box grade, type and state enums in two sets that do not line up: EBoxType.TIME is 1 while
/// BoxType.TimeBox is 0.
/// </summary>
public enum EBoxGrade
{
    UNKNOW = 0,
    LOW     = 1,
    MIDDLE  = 2,
    HIGH    = 3,
}

public enum EBoxType
{
    UNKNOW     = 0,
    TIME       = 1,
    FLOWER     = 2,
    MEDAL      = 3
}

public enum EBoxState{
    ACTIVE        = 0,
    REWARD        = 1,
    NONE          = 2,
    /// <summary>
    /// EWaiting and UNREWARDED are aliases with the values 0 and 1, so no switch can give an alias
    /// and its target separate cases.
    /// </summary>
    EWaiting = ACTIVE, UNREWARDED = REWARD,
}
public enum BoxType
{
	TimeBox  = 0,
	RoseBox  = 1,
	MedalBox = 2,
}

public enum BoxState
{
	Unactive  = 0,    // not start
	Active    = 1,    // start
	Null      = 2
}
