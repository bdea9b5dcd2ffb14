/*
 * Box table indexed by id. It adds lookups that scan every row for a box type whose level range
 * contains a given level, using level[0] as the minimum and level[1] as the maximum, both
 * inclusive.
 */
using UnityEngine;
using System.Collections.Generic;

public class Configtb_box : ConfigBase<BoxLine>
{
	public Configtb_box() : base( "id" )
	{

	}

	/// <summary>
	/// 根据界面类型和玩家等级获取宝箱开启花费
	/// </summary>
	public int[] GetCostByTypeAndLevel(int type, int level)
	{
		// Returned as {0, 0} when no row matches.
		int[] cost = new int[2];

		// Each row must have at least two level entries. When several rows match, the last one in
		// table order wins. For example, at level 7, rows [1,10] and [5,20] both match, and the
		// second row's cost is returned.
		for (int i = 0; i < this.m_dataArr.Length; i++)
		{
			if (type == this.m_dataArr[i].type)
			{
				int minLevel = this.m_dataArr[i].level[0];
				int maxLevel = this.m_dataArr[i].level[1];
				if (level >= minLevel && level <= maxLevel)
				{
					//根据宝箱类型和玩家等级判断是否是本界面的宝箱
					//花费是可重复的所以不用考虑同界面别的宝箱跟当前宝箱的花费重合的情况
					cost = this.m_dataArr[i].cost;
				}
			}
		}

		return cost;
	}

	/// <summary>
	/// 根据ID获取宝箱类型
	/// </summary>
	public int GetTypeById(int id)
	{
		// Returns the type of the last row with this id, or -1 if none has it.
		int type = -1;

		for (int i = 0; i < this.m_dataArr.Length; i++)
		{
			if (id == this.m_dataArr[i].id)
			{
				type = this.m_dataArr[i].type;
			}
		}

		return type;
	}

	/// <summary>
	/// 根据宝箱类型获取宝箱列表
	/// </summary>
	public List<BoxLine> GetBoxListByType(int type)
	{
		List<BoxLine> boxList = new List<BoxLine>();
		for (int i = 0; i < this.m_dataArr.Length; i++)
		{
			if (type == this.m_dataArr[i].type)
			{
				int minLevel = this.m_dataArr[i].level[0];
				int maxLevel = this.m_dataArr[i].level[1];
				// Uses the current player level rather than a parameter.
				if (PlayerSystem.playerData.nLevel >= minLevel && PlayerSystem.playerData.nLevel <= maxLevel)
				{
					//根据宝箱类型和玩家等级判断是否是本界面的宝箱
					BoxLine boxLine = new BoxLine();
					// GetLine needs the id dictionary built by Load or ReBuildDic, and throws
					// without it.
					boxLine = GetLine(this.m_dataArr[i].id);
					boxList.Add(boxLine);
				}
			}
		}

		return boxList;
	}
}
