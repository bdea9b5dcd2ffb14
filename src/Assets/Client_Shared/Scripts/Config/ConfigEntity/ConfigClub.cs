/// <summary>
/// Club duty and tab enums. The duty values are not contiguous: member jumps to 10 after secLeader
/// at 2.
/// </summary>
public enum EnumClubDuty
{
    none        = 0,
    leader      = 1,
    secLeader   = 2,
    member      = 10,
}

public enum EnumClubMemTabType
{
    none    = 0,
    member  = 1,
    apply   = 2,
}

public enum EnumClubTabType
{
    none    = 0,
    info    = 1,
    member  = 2,
    reward  = 3,
    develop = 4,
}
