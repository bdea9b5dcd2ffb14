/// <summary>
/// 叫点记录
/// </summary>
public class VoBattleRecordPoint
{
    public int lap;
    public ulong playerId;
    public uint diceNum;
    public uint dicePoint;
    public float avgPoint;
    public bool breakOne;
    public bool onePointCalled;
}

/// <summary>
/// 开骰记录
/// </summary>
public class VoBattleRecordOpen
{
    public ulong openPlayerId;
    public ulong beOpenPlayerId;
    public uint calledNum;
    public uint calledPoint;
    public float avg;
    public bool onePointCalled;
}
