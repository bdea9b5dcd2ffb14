using UnityEngine;
using System;

/// <summary>
/// Every column is a string, so numbers stay unparsed and empty cells become empty strings.
/// </summary>
[Serializable]
public class ConfigLocalPushLine
{
	public string ID;     //推送ID
	public string type;     //类型
	public string title;     //标题
	public string content;     //内容
	public string month;     //月份
	public string day;     //日期
	public string hour;     //小时
	public string minute;     //分钟
	public string isActive;     //是否开启

	public ConfigLocalPushLine(){}
}
