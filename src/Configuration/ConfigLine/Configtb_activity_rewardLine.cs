/*
 * Holds one activity-reward row; ConfigBase fills the fields from same-named columns.
 */
using UnityEngine;
using System;

[Serializable]
public class Configtb_activity_rewardLine
{
	public int id;
	public int[] rank;     //排名（内为起始-结束，不够自动下发，最后一个表示最后让剩余的人都奖励上，全部都奖励上填0）
	public int bean;     //奖励金豆

	public Configtb_activity_rewardLine(){}
}
