/// <summary>
/// Factory record and work-status enums, both numbered from 1, so 0 names no member.
/// </summary>
public enum EnumFactoryRecordType
{
    destroy  = 1,
    steal    = 2,
    pollute  = 3,
    clean    = 4,
    defense  = 5,
    defSteal = 6,
}

public enum EnumFactoryWorkStatus
{
    working = 1,
    wait    = 2,
    free    = 3,
}
