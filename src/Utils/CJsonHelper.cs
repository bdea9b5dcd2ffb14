using System.Collections.Generic;
using LitJson;

/// <summary>
/// Json 文本与 CDict 之间的转换(基于 LitJson)
/// </summary>
public static class CJsonHelper
{
    /// <summary>
    /// 解析 Json: 对象转为 CDict, 数组转为 List&lt;object&gt;, 其余为 string / int / long / double / bool / null
    /// </summary>
    public static object Load(string json)
    {
        if (string.IsNullOrEmpty(json))
            return null;
        return Convert(JsonMapper.ToObject(json));
    }

    /// <summary>
    /// 序列化为 Json 文本
    /// </summary>
    public static string Save(object value)
    {
        return JsonMapper.ToJson(value);
    }

    private static object Convert(JsonData data)
    {
        if (data == null)
            return null;
        if (data.IsObject)
        {
            CDict dict = new CDict();
            foreach (string key in data.Keys)
                dict[key] = Convert(data[key]);
            return dict;
        }
        if (data.IsArray)
        {
            List<object> list = new List<object>(data.Count);
            for (int i = 0; i < data.Count; i++)
                list.Add(Convert(data[i]));
            return list;
        }
        if (data.IsString)
            return (string)data;
        if (data.IsBoolean)
            return (bool)data;
        if (data.IsInt)
            return (int)data;
        if (data.IsLong)
            return (long)data;
        if (data.IsDouble)
            return (double)data;
        return null;
    }
}
