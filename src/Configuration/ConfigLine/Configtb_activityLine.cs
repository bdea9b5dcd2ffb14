/*
 * Holds one activity-table row; ConfigBase fills its public fields by matching column names.
 */
using UnityEngine;
using System;

[Serializable]
public class Configtb_activityLine
{
	public int id;
	public int number;     //活动序号（点击之后需要通过这个跳转到主活动界面的序号）
	public int[] activity;     //主界面左侧活动列表
	public int fund;     //基金活动入口（右边）

	public Configtb_activityLine(){}
}
