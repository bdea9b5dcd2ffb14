using System;
using System.Collections.Generic;

/// <summary>
/// Json 字典(NetLayer 连接包/Json 协议包的包体), 值为 CJsonHelper 解析出的 string / int / long / double / bool / CDict / List&lt;object&gt;
/// </summary>
public class CDict : Dictionary<string, object>
{
    /// <summary>
    /// 取字符串值, 不存在或为 null 时返回 def
    /// </summary>
    public string Str(string key, string def)
    {
        object value;
        if (!TryGetValue(key, out value) || value == null)
            return def;
        return value as string ?? Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// 取布尔值, 不存在或无法转换时返回 def
    /// </summary>
    public bool Bool(string key, bool def)
    {
        object value;
        if (!TryGetValue(key, out value) || value == null)
            return def;
        if (value is bool)
            return (bool)value;
        if (value is string)
        {
            bool b;
            return bool.TryParse((string)value, out b) ? b : def;
        }
        if (value is int)
            return (int)value != 0;
        if (value is long)
            return (long)value != 0;
        if (value is double)
            return (double)value != 0;
        return def;
    }
}
