/*
 * Holds one casting-workshop row keyed by level; ConfigBase sets each field from its column.
 */
using UnityEngine;
using System;

[Serializable]
public class Configtb_casting_workshopLine
{
	public int level;
	public int exp;     //升级所需经验
	public int[] casting_option;     //可供选择的参数
	public int[] exp_single;     //处理一根棒子获得的经验
	public string managerIcon;     //热血沸腾管理级图标
	public string typeIcon;     //热血沸腾铸造师图标

	public Configtb_casting_workshopLine(){}
}
