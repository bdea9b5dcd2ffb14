/// 玩家比赛状态 (CPlayerInf.nPlaySta)
public enum EnumWatchStatus
{
    playing  = 0,
    watching = 1,
}

/// 打点 (Driver.SendLogServer)
public static class EnumWatchPoint
{
    public const int game_ceram_stage_reset     = 3944;  // 排位赛胜点重置
    public const int game_ceram_stage_get_award = 3945;  // 排位赛领取奖励
}
