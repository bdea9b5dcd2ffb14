/// 俱乐部日志类型 (GangLog.nType)
public enum EnumClubLogEvent
{
    CLUB_LOG_EVENT_FEE = 1,  // 扣费
}
