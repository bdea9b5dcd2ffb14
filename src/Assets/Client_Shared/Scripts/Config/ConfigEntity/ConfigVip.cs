/// vip特权类型 (Configtb_vipLine.privilege 的 key)
public enum VipPrivilegeType
{
    force       = 2,  // 免费强制驱逐次数
    cleanCount  = 3,  // 记牌器个数
    CreditCount = 4,  // 团队积分场数
    ActiveCount = 5,  // 俱乐部活跃场数
    FundCount   = 6,  // 俱乐部基金场数
    stageCount  = 7,  // 排位赛免服务费场数
}
