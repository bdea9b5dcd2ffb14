// Stands in for the game's server: stages (排位赛: StageModel, PanelStage, PanelStageHero). The stage follows the
// player's win points (胜点) through the rank table (src/Assets/Config/Configtb_rank.txt: a row is reached at its
// point; a new player starts at the first row's point). Each day the first StageFreeTimes (system param 150) stage
// games are free; once they are played the day's free reward can be taken: the fee (charge) of the player's stage
// times the row's count, in beans. A reset (system param 152: [money type, amount], type 2 beans, else diamonds) puts
// the points back to the first row's point, only while they are below it. A season is a month, settled on the 1st
// from 3:00 to 5:00. The hero rank (巅峰榜) lists the players in the top grade, best first, sharing the beans pool.
// The stage games themselves (points won or lost, free games played, fees into the pool) are the battle's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using protobuf;
using UnityEngine;

public class StageHandlers : Handlers
{
	const int CodeNoDiamond = 340;      //您的钻石不足
	const int CodeNoBeans = 341;        //您的金豆不足
	const int CodeNoReset = 342;        //胜点不低于段位起点，无需重置
	const int CodeRewardNotDone = 343;  //免费局还没打满，不能领取
	const int CodeRewardGot = 344;      //今天的奖励已领取

	const int HeroRankSize = 10;        //巅峰榜人数

	static T Table<T, TLine>(string name) where T : ConfigBase<TLine> where TLine : class
	{
		T table = ScriptableObject.CreateInstance<T>();
		table.Load(File.ReadAllText(Path.Combine(Application.dataPath, "Config", name + ".txt")));
		return table;
	}

	static readonly Lazy<Configtb_rank> s_rank = new Lazy<Configtb_rank>(() => Table<Configtb_rank, Configtb_rankLine>("Configtb_rank"));
	static readonly Lazy<Configtb_system_param> s_param = new Lazy<Configtb_system_param>(() => Table<Configtb_system_param, Configtb_system_paramLine>("Configtb_system_param"));

	static int FreeTimes { get { return s_param.Value.GetLine(150).getInt; } }

	/// <summary>胜点（没参加过的按段位表第一行）</summary>
	public static int Point(Player p)
	{
		return p.StagePoint ?? s_rank.Value.m_dataArr[0].point;
	}

	/// <summary>按胜点的段位</summary>
	public static int Stage(Player p)
	{
		return s_rank.Value.GetStageIdByStagePoint(Point(p));
	}

	/// <summary>今天的免费局数与免费奖励（过了一天重新计）</summary>
	public static void Today(Player p)
	{
		if (p.StageDay != DateTime.Today)
		{
			p.StageDay = DateTime.Today;
			p.StageFreePlayed = 0;
			p.StageFreeRewardGot = false;
		}
	}

	static uint FreeRewardSta(Player p)
	{
		Today(p);
		if (p.StageFreeRewardGot) return (uint)eStageFreeRewardState.Got;
		return p.StageFreePlayed >= FreeTimes ? (uint)eStageFreeRewardState.Completed : 0;
	}

	/// <summary>到本赛季结算（每月1日3点）的秒数；结算中（1日3点到5点）是0</summary>
	static uint FinishTick()
	{
		DateTime now = DateTime.Now;
		DateTime settle = new DateTime(now.Year, now.Month, 1, 3, 0, 0);
		if (now >= settle && now < settle.AddHours(2)) return 0;
		if (now >= settle) settle = settle.AddMonths(1);
		return (uint)(settle - now).TotalSeconds;
	}

	static rec_update_player Update(EnumResType type, long value)
	{
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)type, nValue = value });
		return update;
	}

	public rec_get_stage_inf Req_get_stage_inf(Session session, req_get_stage_inf req)
	{
		Player p = session.Player;
		return new rec_get_stage_inf
		{
			nStage = Stage(p),
			nWinPoint = Point(p),
			nFreeTimes = p.StageDay == DateTime.Today ? p.StageFreePlayed : 0,
			nFreeRewardSta = FreeRewardSta(p),
			nFinishTick = FinishTick(),
			nBeanspool = State.StageBeansPool,
			nIcon = (int)p.Icon,
			nSex = (int)p.Sex,
		};
	}

	public rec_get_stage_free_reward Req_get_stage_free_reward(Session session, req_get_stage_free_reward req)
	{
		Player p = session.Player;
		uint sta = FreeRewardSta(p);
		if (sta == (uint)eStageFreeRewardState.Got)
			return new rec_get_stage_free_reward { nCode = CodeRewardGot };
		if (sta != (uint)eStageFreeRewardState.Completed)
			return new rec_get_stage_free_reward { nCode = CodeRewardNotDone };
		Configtb_rankLine line = s_rank.Value.GetLine(Stage(p));
		int reward = (int)(line.charge * line.count);
		p.StageFreeRewardGot = true;
		p.Beans += reward;
		session.Send(Update(EnumResType.bean, p.Beans));
		return new rec_get_stage_free_reward { nRewardVal = reward };
	}

	public rec_reset_stage Req_reset_stage(Session session, req_reset_stage req)
	{
		Player p = session.Player;
		int start = s_rank.Value.m_dataArr[0].point;
		if (Point(p) >= start)
			return new rec_reset_stage { nCode = CodeNoReset };
		List<int> cost = s_param.Value.GetLine(152).getListInt;
		if (cost[0] == (int)EnumMoney.bean)
		{
			if (p.Beans < cost[1]) return new rec_reset_stage { nCode = CodeNoBeans };
			p.Beans -= cost[1];
			session.Send(Update(EnumResType.bean, p.Beans));
		}
		else
		{
			if (p.Diamond < cost[1]) return new rec_reset_stage { nCode = CodeNoDiamond };
			p.Diamond -= cost[1];
			session.Send(Update(EnumResType.diamond, p.Diamond));
		}
		p.StagePoint = start;
		return new rec_reset_stage();
	}

	public rec_get_hero_rank Req_get_hero_rank(Session session, req_get_hero_rank req)
	{
		Configtb_rankLine[] rows = s_rank.Value.m_dataArr;
		int topGrade = rows[rows.Length - 1].id / 100;
		List<Player> heroes = State.Players.Values.Where(p => p.HasRole && Stage(p) / 100 == topGrade)
			.OrderByDescending(p => Point(p)).ThenBy(p => p.PlayerID).Take(HeroRankSize).ToList();
		rec_get_hero_rank rec = new rec_get_hero_rank();
		for (int i = 0; i < heroes.Count; i++)
		{
			Player p = heroes[i];
			rec.nHeroInf.Add(new CHeroInf
			{
				nPlayerID = p.PlayerID,
				nPoint = Point(p),
				nStage = Stage(p),
				nRank = i + 1,
				nRewad = (int)(State.StageBeansPool / (ulong)heroes.Count),
				nLevel = (int)p.Level,
				nSex = (int)p.Sex,
				nName = p.Name,
				nIcon = (int)p.Icon,
			});
			if (p == session.Player) rec.nSelfRank = i + 1;
		}
		return rec;
	}
}
