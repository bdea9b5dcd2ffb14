/// <summary>
/// Platform, device class, share, log, rating, source and event enums. EnumPlatform and
/// EnumPlatType number pc differently: it is 3 in EnumPlatform and 2 in EnumPlatType.
/// </summary>
public enum EnumPlatform
{
    android = 0,
    ios     = 1,
    web     = 2,
    pc      = 3,
    other   = 4,
}

public enum EnumPlatType
{
    other = 0,
    phone = 1,
    pc    = 2,
}

public enum EnumShareType
{
    LINK  = 0,
    IMAGE = 1,
    TEXT  = 2,
}

public enum EnumSaveLog
{
    STARCOMMENT = 0,
    WEIXINSHARE = 1,
}

public enum EnumStarComment
{
    COMMENT   = 0,
    COMPLAINT = 1,
    NEXTTIME  = 2,
}

public enum EnumFrom
{
    BATTLERESULT = 0,
    LOTTOTY      = 1,
    RECHARGE     = 2,
}

public enum EEventName
{
    UNDEFINE      = 0,
    MYSTERYSHOP   = 1,
    FIRSTRECHARGE = 2,
    /// <summary>
    /// None aliases UNDEFINE, so both are 0.
    /// </summary>
    None = UNDEFINE,
}
