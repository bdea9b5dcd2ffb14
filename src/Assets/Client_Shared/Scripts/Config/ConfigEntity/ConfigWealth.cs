/// 消耗类型 (配置中的 [类型, 数量]), 同 EnumMallMoneyType
public enum EnumWealthType
{
    bean     = 2,
    diamond  = 7,
    clubFund = 9,
}

/// rec_update_player 的更新类型, 同 EnumResType
public enum EnumUpdatePlayerType
{
    FLOWER = 7,
}
