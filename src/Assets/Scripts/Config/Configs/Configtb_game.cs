using System;
using System.Collections.Generic;
using UnityEngine;


#region FIELD EXPLANATION

#endregion

/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式：Configtb_game.Instance.GetLine(id)
/// </summary>
[Serializable]
public class TDGameArea
{
	public int id;	// id ID（编号 400-499特殊模式 300-399单机boss模式 200-299多机日常挑战 100-199单机百人模式 ）
	public int type;	// 模式 1-单机 2-多机 3-特殊
	public string name;	// 房间名称
	public int ante;	// 底注 进入房间的费用
	public int ante_add;	// 底注倍数
	public int condition;	// 进场限制 进场要求财富值
	public int time;	// 时限 本房间限阿甘币兑换时间
	public int charge;	// 充值限制 本房间充值限制（满足充值数才能进入本房间）
	public int guess;	// 下注档位 单机是下注档位，多机是初始彩池下限
	public int guess_time;	// 下注等待时间 下注等待时间
	public int call_one_ante;	// 叫一倍底注所用的时间 （post时确认定叫庄所用的时间）	
	public int luck_reward;	// 幸运奖励彩金
	public int[] open;	 //[] 开启时间 {{开始小时数，结束小时数}{开始小时数，结束小时数}}


	/// <summary>
	/// Level is the last two digits of id, e.g. 312 gives 12; the hundreds digit, which marks the
	/// mode band, is dropped.
	/// </summary>
	public int GetLevel()
	{
		return id % 100;
	}
}
public class Configtb_game : ConfigBase<TDGameArea>
{
	Configtb_game()
	    :base("id")
	{
	}

	/// <summary>
	/// 通过打开模式获取列表
	/// </summary>
	/// <returns>The areas by mode.</returns>
	public TDGameArea[] GetAreasByMode(EnumGameMode value)
	{
		// Modes other than free and team leave typeID at 0, so they get only rows whose type is 0.
		int typeID = 0;
		if (EnumGameMode.free == value)
		{
			typeID = 1;
		}
		else if (EnumGameMode.team == value)
		{
			typeID = 2;
		}

		List<TDGameArea>  list= new List<TDGameArea>();
		for (int i = 0; i < m_dataArr.Length; ++i)
		{
			if (m_dataArr[i].type==typeID)
			{
				list.Add(m_dataArr[i]);
			}
		}

		// Returns a new array each call; empty, not null, when no row matches.
		return list.ToArray();
	}

	/// <summary>
	/// 通过模式打开和ID获取某一个数据
	/// </summary>
	/// <returns>The mode area.</returns>
	/// <param name="mode">Mode.</param>
	/// <param name="value">Value.</param>
	public TDGameArea GetModeArea(EnumGameMode mode,int value)
	{
		// The id is the mode's base plus value, e.g. team with 5 looks up 205. An unknown mode, or
		// a value that brings the sum to zero or below, returns null without a lookup.
		int modeId = 0;
		if(EnumGameMode.free == mode)
		{
			modeId = 100 + value;
		}
		else if(EnumGameMode.team == mode)
		{
			modeId =200 + value;
		}
		else if (EnumGameMode.stage == mode)
		{
			modeId = 3000 + value;
		}
		else if (EnumGameMode.single == mode)
		{
			modeId = 300 + value;
		}

		if(modeId <= 0)
		{
			return null;
		}


		return GetLine(modeId);
	}
}
