using UnityEngine;
using System;

[Serializable]
public class ConfigRewardLine
{
	public string ID;     //ID
	/// <summary>
	/// Items are separated by ';', each as ID#cnt[#day], for example "1001#5;1002#1".
	/// </summary>
	public ItemInfo[] ItemList;     //奖励物品集合
	public string RewardName;     //名称
	public int[] Probability;     //概率,  -1需随PlayerLevel取值

	public ConfigRewardLine(){}
}
