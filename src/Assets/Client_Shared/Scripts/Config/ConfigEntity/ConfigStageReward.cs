/// 段位免费奖励状态 (rec_get_stage_inf.nFreeRewardSta)
public enum eStageFreeRewardState
{
    Completed = 1,  // 可领取
    Got       = 2,  // 已领取
}
