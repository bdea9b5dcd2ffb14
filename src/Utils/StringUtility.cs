/// <summary>
/// 字符串工具
/// </summary>
public static class StringUtility
{
    /// <summary>
    /// 依次拼接各参数(null 按空串处理)
    /// </summary>
    public static string Contact(params object[] args)
    {
        if (args == null)
            return string.Empty;
        return string.Concat(args);
    }
}
