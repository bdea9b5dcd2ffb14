using System.Collections.Generic;

/// <summary>
/// 数据转换工具
/// </summary>
public static class DataHelper
{
    /// <summary>
    /// 数组转为新的 List(数组为 null 时返回空 List)
    /// </summary>
    public static List<T> ToList<T>(T[] array)
    {
        if (array == null)
            return new List<T>();
        return new List<T>(array);
    }
}
