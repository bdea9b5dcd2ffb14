/// <summary>
/// ShareCacheData 的缓存键
/// </summary>
public static class CacheKey
{
    /// <summary>
    /// 团队模式弹窗提示次数
    /// </summary>
    public const string MODE_POP_TEAM_TIMES = ShareCacheConst.MODE_POP_TEAM_TIMES;
}
