// Stands in for the game's server: stages (排位赛: StageModel, PanelStage, PanelStageHero). The stage follows the
// player's win points (胜点) through the rank table (src/Assets/Config/Configtb_rank.txt: a row is reached at its
// point; a new player starts at the first row's point). Each day the first StageFreeTimes (system param 150) stage
// games are free; once they are played the day's free reward can be taken: the fee (charge) of the player's stage
// times the row's count, in beans. A reset (system param 152: [money type, amount], type 2 beans, else diamonds) puts
// the points back to the first row's point, only while they are below it. A season is a month, settled on the 1st
// from 3:00 to 5:00. The hero rank (巅峰榜) lists the players in the top grade, best first, sharing the beans pool.
// A stage game (排位赛, EnumGameMode.stage) is played in the battle's room (BattleHandlers) at the player's stage
// (Configtb_game row 3000 + stage), with the win points as chips and each seat its own team: PanelStage's start makes
// a stage team (req_create_team mode 4) and starts its match (req_team_match), where TeamHandlers calls Match. A round
// settles twice (PanelStageRule: 比赛常规结算和段位结算): the loser pays the ante to the winner, then the stage
// settlement moves the ante times the stage's count (Configtb_rank) more (MainPlayer.ShowGainStagePointSystemSettle);
// every game counts for the day, past the free ones it costs the stage's fee (charge), which goes into the pool; a new
// stage is pushed (rec_update_player), and reaching a stage for the first time gives its reach reward
// ([1 beans | 2 diamonds, amount]). At a season's end every player who played is settled at once, when the next stage
// request comes: the hero rank shares the pool, the points go back halfway to the first stage's point, and each
// player is shown his result (rec_stage_result) when he next opens the stages.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using protobuf;
using UnityEngine;

public class StageHandlers : Handlers
{
	const int CodeNoDiamond = 340;      //您的钻石不足
	const int CodeNoBeans = 341;        //您的金豆不足
	const int CodeNoReset = 342;        //胜点不低于段位起点，无需重置
	const int CodeRewardNotDone = 343;  //免费局还没打满，不能领取
	const int CodeRewardGot = 344;      //今天的奖励已领取
	const int CodeLowLevel = 345;       //玩家达到5级后才可参加排位赛
	const int CodeNoFee = 346;          //金豆不足，付不起排位赛服务费
	const int CodeNoPoint = 347;        //胜点已输光

	const int HeroRankSize = 10;        //巅峰榜人数

	static readonly Lazy<Configtb_rank> s_rank = new Lazy<Configtb_rank>(Table<Configtb_rank>);
	static readonly Lazy<Configtb_system_param> s_param = new Lazy<Configtb_system_param>(Table<Configtb_system_param>);

	static readonly Lazy<Configtb_game> s_areas = new Lazy<Configtb_game>(Table<Configtb_game>);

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

	/// <summary>赛季（每月1日3点结算后开始新的一季；从2026年1月的第1季数起）</summary>
	public static int Season(DateTime t)
	{
		t = t.AddHours(-3);
		return (t.Year - 2026) * 12 + t.Month;
	}

	/// <summary>巅峰榜：最高段位的玩家，胜点高的在前</summary>
	static List<Player> Heroes(GameState state)
	{
		Configtb_rankLine[] rows = s_rank.Value.m_dataArr;
		int topGrade = rows[rows.Length - 1].id / 100;
		return state.Players.Values.Where(p => p.HasRole && Stage(p) / 100 == topGrade)
			.OrderByDescending(p => Point(p)).ThenBy(p => p.PlayerID).Take(HeroRankSize).ToList();
	}

	/// <summary>上个赛季结束后第一次有排位请求时结算：巅峰榜平分奖金池，胜点退回到离第一段位起点一半的地方</summary>
	static void SettleSeason(GameState state)
	{
		int season = Season(DateTime.Now);
		if (state.StageSeason == 0)
			state.StageSeason = season;    //服务器刚启动：之前的赛季不归它结算
		if (state.StageSeason >= season)
			return;
		List<Player> heroes = Heroes(state);
		int share = heroes.Count > 0 ? (int)(state.StageBeansPool / (ulong)heroes.Count) : 0;
		int start = s_rank.Value.m_dataArr[0].point;
		foreach (Player p in state.Players.Values.Where(o => o.StagePoint != null))
		{
			int rank = heroes.IndexOf(p) + 1;
			rec_stage_result result = new rec_stage_result { nPoint = Point(p), nStage = Stage(p), nRank = rank, nRewad = rank > 0 ? share : 0, nNewStage = season };
			p.Beans += result.nRewad;
			p.StagePoint = start + (Point(p) - start) / 2;
			result.nCurStage = Stage(p);
			result.nCurPoint = Point(p);
			p.StageResult = result;
		}
		if (heroes.Count > 0)
			state.StageBeansPool = 0;
		state.StageSeason = season;
	}

	/// <summary>排位赛开始匹配（排位队伍的队长开始匹配时）：按胜点和段位入座；返回错误码，0 成功</summary>
	public static int Match(GameState state, Session session)
	{
		Player p = session.Player;
		Today(p);
		if (p.Level < s_param.Value.GetLine(149).getInt)
			return CodeLowLevel;
		if (Point(p) <= 0)
			return CodeNoPoint;
		int stage = Stage(p);
		if (p.StageFreePlayed >= FreeTimes && p.Beans < s_rank.Value.GetLine(stage).charge)
			return CodeNoFee;
		rec_match_game rec = new BattleHandlers { State = state }.Req_match_game(session, new req_match_game { nMode = (uint)EnumGameMode.stage, nChip = (uint)Point(p) });
		BattleRoom room = p.Room;
		room.Stage = stage;
		for (int i = 0; i < room.Seats.Count; i++)
			room.Seats[i].Team = i + 1;     //一个人的排位队伍：人人各自一队（没有不能开的队友）
		room.Ante = s_areas.Value.GetModeArea(EnumGameMode.stage, stage).ante;
		Later(state, 1, () =>
		{
			if (p.Room == room)
				session.Send(rec);      //先回匹配请求，再进房间
		});
		return 0;
	}

	/// <summary>排位赛一局的结算（BattleHandlers.Open）：段位结算、免费局与服务费、段位变化</summary>
	public static void SettleRound(GameState state, BattleRoom room, BattleSeat winner, BattleSeat loser, long pay, rec_finish_round rec)
	{
		long extra = Math.Min((long)(pay * s_rank.Value.GetLine(room.Stage).count), loser.Chips);
		winner.Chips += extra;
		loser.Chips -= extra;
		foreach (CPlayerEndInf end in rec.nPlayerEndInf)
		{
			if (end.nPlayerID == winner.PlayerID)
				end.nChip += (int)extra;
			else if (end.nPlayerID == loser.PlayerID)
				end.nChip -= (int)extra;
			end.nCurChips = room.Seats.Find(s => s.PlayerID == end.nPlayerID).Chips;
		}

		Player p = room.Owner;
		int oldStage = Stage(p);
		p.StagePoint = (int)room.Human.Chips;
		List<object> pushes = new List<object>();
		Today(p);
		if (p.StageFreePlayed >= FreeTimes)
		{
			int fee = s_rank.Value.GetLine(oldStage).charge;
			p.Beans -= fee;
			state.StageBeansPool += (ulong)fee;
			pushes.Add(Update(EnumResType.bean, p.Beans));
		}
		p.StageFreePlayed++;
		int stage = Stage(p);
		if (stage != oldStage)
		{
			pushes.Add(Update(EnumResType.stage, stage));
			int[] reward = s_rank.Value.GetLine(stage).reach_reward;
			if (stage > oldStage && reward.Length > 1 && !p.StageRewards.Contains(stage))
			{
				p.StageRewards.Add(stage);
				if (reward[0] == 2)
				{
					p.Diamond += reward[1];
					pushes.Add(Update(EnumResType.diamond, p.Diamond));
				}
				else
				{
					p.Beans += reward[1];
					pushes.Add(Update(EnumResType.bean, p.Beans));
				}
			}
		}
		//本局结算之后
		Later(state, 0.5, () => pushes.ForEach(room.Session.Send));
	}

	static void Later(GameState state, double seconds, Action action)
	{
		Task.Delay(TimeSpan.FromSeconds(seconds)).ContinueWith(_ =>
		{
			lock (state)
				action();
		});
	}

	public rec_get_stage_inf Req_get_stage_inf(Session session, req_get_stage_inf req)
	{
		Player p = session.Player;
		SettleSeason(State);
		if (p.StageResult != null)
		{
			session.Send(p.StageResult);
			session.Send(Update(EnumResType.bean, p.Beans));
			p.StageResult = null;
		}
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
		List<Player> heroes = Heroes(State);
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
