/*
 * One misc row: a key with an integer and a string value.
 */
using UnityEngine;
using System;

[Serializable]
public class ConfigMiscLine
{
	public string Key;     // 常量名
	public int ValueInt;     // 常量值，整型
	public string ValueStr;     // 常量值，字符串

	public ConfigMiscLine(){}
}
