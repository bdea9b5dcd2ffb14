/// 入队类型 (rec_join_team.nSta)
public enum TeamJoinType
{
    JOIN = 0,  // 主动入队(非开始战斗时的入队通知)
}
