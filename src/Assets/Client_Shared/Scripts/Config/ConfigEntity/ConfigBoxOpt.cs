/// 宝箱操作 (req_fetch_time_box_reward.nOpt): 1 购买, 2 领取, 3 钻石加速
public static class EBoxOpt
{
    public const int PICKUP = 2;    // 领取
}

public static class EnumBoxHandle
{
    public const int FETCH = 2;     // 领取
    public const int RUSH  = 3;     // 钻石加速
}
