/*
 * TDChat is a plain chat entry. TDChatList fills its data array from a JSON object whose "data"
 * member is an array of chat objects, and it writes itself back out with LitJson's mapper.
 */
using System;

[System.Serializable]
public class TDChat
{
    //聊天内容的服务端ID
    public int id;
    //文字聊天的内容
    public string content;
    //语音
    public string audio;
    //语音时长
    public int duration;
    //语音时语言
    public int language;
}

//由于聊天列表中还有语音的长度/语言等限制，并非只有几个字段

//所以主列表用类来记录
//动态数据结构用于解析
public class TDChatList
{
    public TDChat[] data;
    //从json字符串加载
    public void LoadFromJson(string json)
    {
        Logger.Log("[TDChatList]: load json={0}", json);
        // Null or empty input returns early and leaves data unchanged.
        if (string.IsNullOrEmpty(json))
        {
            return;
        }
        try
        {
            LitJson.JsonData ld = LitJson.JsonMapper.ToObject(json);
            if (ld != null && ld.IsObject)
            {
                LitJson.JsonData ldData = ld["data"];
                if (ldData != null && ldData.IsArray)
                {
                    // data is replaced only when "data" is an array. An exception part-way through
                    // leaves this new array partly filled.
                    data = new TDChat[ldData.Count];
                    for (int i = 0; i < ldData.Count; i++)
                    {
                        data[i] = new TDChat();
                        data[i].id = (int)ldData[i]["id"];
                        // The ?? puts in an empty string when the stored JSON value is null.
                        data[i].content = (string)(ldData[i]["content"] ?? "");
                        data[i].duration = (int)ldData[i]["duration"];
                        data[i].audio = (string)(ldData[i]["audio"] ?? "");
                    }
                }
            }
        }
        catch (System.Exception e)
        {
            // Errors are logged, not rethrown.
            Logger.Error(e.Message);
        }
    }

    //导出到json字符串
    public string ToJsonStr()
    {
        // If serialization throws, the error is logged and "" is returned.
        string strT = "";
        try
        {
            strT = LitJson.JsonMapper.ToJson(this);
            Logger.Log("[TDChatList]: to json={0}", strT);
        }
        catch (System.Exception e)
        {
            Logger.Log("[TDChatList]: ToJsonStr error, msg={0}", e.Message);
        }
        return strT;
    }
}
