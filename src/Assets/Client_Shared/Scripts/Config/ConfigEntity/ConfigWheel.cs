/// <summary>
/// Wheel box and wheel slot kinds, both numbered from 1, so 0 names no member.
/// </summary>
public enum EnumWheelBoxType
{
    times  = 1,
    beans  = 2,
    flower = 3,
    coin   = 4,
}

public enum EnumWheelType
{
    bean     = 1,
    coin     = 2,
    exchange = 3,
    energy   = 4,
    destroy  = 5,
    steal    = 6,
    guard    = 7,
    giving   = 8,
    box      = 9,
}
