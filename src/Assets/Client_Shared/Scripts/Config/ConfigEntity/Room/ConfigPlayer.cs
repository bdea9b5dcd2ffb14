/// <summary>
/// Speech SDK status, sex and player status enums.
/// </summary>
public enum EnumSpeechStatus
{
    NONE,                       //没有使用
    INITIALIZING,               //初始化中
    INITIALIZED                 //已初始化
}

public enum EnumSex
{
    girl    = 0,
    boy     = 1,
    /// <summary>
    /// unknow is 3, so the value 2 names no member.
    /// </summary>
    unknow  = 3
}

public enum EnumPlayerStatus
{
    waiting  = 0,
    calling  = 1,
    adding   = 2,
    showing  = 3,
    watching = 4,
    forbid   = 5,
    outing   = 6,
    /// <summary>
    /// normal and free both alias waiting at 0.
    /// </summary>
    normal = waiting, free = waiting,
}
