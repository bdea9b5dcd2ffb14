using UnityEngine;
using System;

/// <summary>
/// GetDepartmentLine finds rows by id = type * 100 + level; for example, type 1 and level 5 give
/// 105.
/// </summary>
[Serializable]
public class Configtb_club_departmentLine
{
	public int id;
	public int department;     //职位
	public int level;     //等级
	public string name;     //科室名
	public int cost;     //升级花费
	public int value;     //副科室最高等级 空手道等级
	public int time;     //升级时间
	public string describe_now;     //具体当前数值
	public string describe_next;     //下1次具体数值

	public Configtb_club_departmentLine(){}
}
