/// <summary>
/// Currency, money-type, resource-type and rank-type enums whose numbers differ for the same
/// resource. For example, bean is 2 in EnumMoney, 5 in EnumResType and 2 in EnumRankType, so a cast
/// between these enums maps to a different resource.
/// </summary>
public enum EnumMoney
{
    none        = 0,
    coin        = 1,
    bean        = 2,
    cup         = 3,
    energy      = 4,
    guard       = 5,
    flower      = 6,
    dirty       = 7,
    medal       = 8,
    teamScore   = 9,
    diamond     = 10,
    clubActive  = 11,
    clubFund    = 12,
    charm       = 13,
    /// <summary>
    /// stagePoint jumps to 101, which leaves 14 to 100 unnamed.
    /// </summary>
    stagePoint  = 101,
    /// <summary>
    /// DIE and FLOWER alias dirty (7) and flower (6), so calling ToString on those values may print
    /// either name.
    /// </summary>
    DIE = dirty, FLOWER = flower,
}

public enum EnumMoneyType
{
    NONE    = 0,
    ALL     = 1,
    DIAMOND = 2,
    COIN    = 3,
    /// <summary>
    /// None aliases NONE at 0.
    /// </summary>
    None = NONE,
}

public enum EnumResType
{
    exp         = 1,
    level       = 2,
    coin        = 3,
    cup         = 4,
    bean        = 5,
    energy      = 6,
    flower      = 7,
    guard       = 8,
    medal       = 9,
    teamPoint   = 10,
    diamond     = 11,
    clubActive  = 12,
    clubFund    = 13,
    charm       = 14,
    stage       = 15,
    vip         = 16,
    vipexp      = 17,
}

public enum EnumRankType
{
    cup         = 1,
    bean        = 2,
    coin        = 3,
    teamPoint   = 4,
    charm       = 5,
    stage       = 6,
    clubActive  = 100,
    clubPoint   = 101,
}
