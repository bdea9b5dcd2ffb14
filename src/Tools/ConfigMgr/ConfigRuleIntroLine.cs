/*
 * One rule introduction row, filled from its matching columns.
 */
using UnityEngine;
using System;

[Serializable]
public class ConfigRuleIntroLine
{
	public string RuleTarget;     //目标名
	public string Content;     //内容描述
	public string Title;     //界面显示名

	public ConfigRuleIntroLine(){}
}
