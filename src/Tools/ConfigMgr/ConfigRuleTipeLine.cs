/*
 * One rule tip row, filled by ConfigBase from matching columns.
 */
using UnityEngine;

public class ConfigRuleTipeLine
{
	public string ruleName;     //规则名
	public string ruleTips;     //规则提示

	public ConfigRuleTipeLine(){}
}
