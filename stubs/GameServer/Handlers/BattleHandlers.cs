// Stands in for the game's server: matching and the dice battle (WorldManager, MainPlayer, PanelBattle).
// A match seats the player at index 1 with two stand-in opponents (indexes 3 and 5 of WorldManager's 5 seats).
// A round: gambel_sta 1 (shaking) → each req_shaking rolls five real dice (System.Random) → gambel_sta 2 (doubling, below) → gambel_sta 3 (calling) and
// the turns go round the table (rec_turn_calling); a call is pushed as rec_notify_cur_point; the stand-ins call or open
// on their own turn; an open (rec_notify_open) is settled by counting the dice on the table as the client counts them
// (WorldManager.countDicePointNum: ones are wild until a call of ones; five alike, ones included, count as six; five
// all different count nothing): when the count reaches the call the caller wins, else the opener; the loser pays the
// stake (below: the room's ante, Configtb_game) to the winner, and rec_finish_round shows every player's dice.
// After the open, in a free-mode room (Configtb_game guess=1) where players stand outside the open, gambel_sta 4
// (guessing) lets them back the opener or the opened (req_guessing / rec_notify_guess) for guess_time seconds; a backer
// of the winner takes the stake from the loser, a backer of the loser pays it to the winner. The stake is the ante, plus
// call_one_ante once ones were called (as the client raises RoomCurAntes). Then gambel_sta 5 and rec_finish_round; a few
// seconds later gambel_sta 6 (allowQuit: req_quit_game nOpt 0 leaves at once, rec_quit_player), stand-ins who cannot
// pay the ante any more leave; as the next round begins, a player who asked to leave after the round (nOpt 1) or cannot
// pay leaves, and a table left with no opponent ends (rec_finsh_game). A player whose call time runs out is called for by the server (the smallest raise: 托管).
// Between shaking and calling comes gambel_sta 2 (加倍): each player doubles or not (req_double_chip, rec_notify_double);
// when the opener or the opened has doubled, the open is settled at twice the stake (WorldManager.Rec_notify_open's
// antesTimes). The phase ends when everyone has chosen or after Configtb_system_param SingleAddAntesTime seconds.
// Round award (对局奖励): the rounds a player finishes in a day count towards the rows of Configtb_game_reward, one
// after another (row n: after `number` rounds, `reward` beans), taken with req_fetch_round_award. A finished round also
// counts for the player's tasks that lead to this mode's matches (Configtb_task link "match" for the free mode,
// "match,team" for the team mode, as TaskModel.HandleLink opens them): rec_task_update; and experience, maybe a new
// level (PlayerHandlers.AddRoundExp); and the player's record (rounds, wins, longest run of wins) for the personal
// centre's 游戏 tab (SocialHandlers.Req_get_personal_game_inf).
// Record points (记点器, PanelBattleRecordPoint): the uses of the player's record-point items (Configtb_item Type 8,
// SubType 1: counted uses) are the room's nRecordPointTimes; each finished round uses one, as the client counts it.
// Team mode (团队模式, PanelTeamRoom's start → TeamHandlers.Req_team_match → TeamMatch): the team's members sit in one
// room (Configtb_game 200 + area) as one side, stand-in opponents as the other, seats alternating; every member gets
// rec_match_game and asks for the table (req_get_gamble_inf); the round starts when all have sat down. Pushes go to
// every human seat; a request acts for the sender's seat. As PanelModeRules says: teammates see each other's dice
// (rec_shaking with nTargetID), may not open each other (a call that cannot be raised against a teammate is skipped,
// rec_turn_calling nOpt 2), and share the win or loss: each seat of the losing side pays the stake, the winning side
// shares it. Beans are settled per human.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine;
using protobuf;

public class BattleSeat
{
	public ulong PlayerID;
	public uint Index;
	public string Name;
	public uint Sex;
	public long Chips;
	public List<uint> Dice = new List<uint>();
	public bool IsHuman;
	public int Team;                //队伍（团队、排位模式；0:不分队）
	public Player Player;           //真人（替身为 null）
	public Session Session;         //真人入座时的连接
	public bool AutoQuit;           //本局结束后自动退出
}

/// <summary>一个牌局房间：座位、当前叫点、轮到谁</summary>
public class BattleRoom
{
	public Session Session;         //真人玩家的连接
	public Player Owner;
	public uint Mode;
	public int Chose;
	public int Ante;
	public List<BattleSeat> Seats = new List<BattleSeat>();
	public uint Sta;                //EnumGameStatus
	public int Turn;                //当前叫点人在 Seats 中的位置
	public uint CurNum;             //当前叫的个数
	public uint CurPoint;           //当前叫的点数
	public ulong CalledID;          //当前叫点人（0:还没有人叫点）
	public ulong OpenerID;          //开牌人
	public bool OnesCalled;         //1点已叫（斋）
	public int Jackpot;
	public bool Shaken;
	public int Stage;               //排位赛房间的段位（StageHandlers.Match）
	public int OneAnte;             //叫1点后底注的提升（Configtb_game call_one_ante）
	public int Charge;              //单局服务费（Configtb_game charge）：金豆不够底注加服务费的人出局
	public int GuessTime;           //竞猜时限（0:本场不竞猜）
	public int TurnSerial;          //第几次轮到人叫点（超时托管用）
	public int Round;               //第几局（GM 可改）
	public int Serial;              //第几次开局（限时的阶段只结束本局的）
	public Dictionary<ulong, ulong> Guesses = new Dictionary<ulong, ulong>();  //竞猜：竞猜人 → 支持的人
	public HashSet<ulong> Doubled = new HashSet<ulong>();  //本局加倍的人
	public HashSet<ulong> Decided = new HashSet<ulong>();  //本局已选过加倍/不加倍的人
	public BattleSeat Winner;
	public BattleSeat Loser;
	public int Seated;              //已取过牌桌信息的真人数（都坐下了才开局）

	public BattleSeat Human { get { return Seats[0]; } }
}

public class BattleHandlers : Handlers
{
	public const int CodeNoCall = 120;          //还没有人叫点，不能开（Configtb_ncode_tips）
	public const int CodeOpenSelf = 121;        //不能开自己
	public const int CodeNotTurn = 122;         //还没轮到你
	public const int CodeBadCall = 123;         //叫点不合法
	public const int CodeNoRoom = 124;          //不在牌局中
	public const int CodeInGame = 125;          //游戏正在进行中，暂时无法退出
	public const int CodeNoGuess = 126;         //现在不是竞猜时间
	public const int CodeGuessSelf = 127;       //开牌双方不能竞猜
	public const int CodeGuessed = 128;         //已经竞猜过了
	public const int CodeGuessTarget = 129;     //只能支持开牌双方之一
	public const int CodeGuessChips = 130;      //金豆不足，无法竞猜
	public const int CodeNoDouble = 131;        //现在不能加倍
	public const int CodeDoubled = 132;         //本局已经选择过加倍
	public const int CodeNoRoundAward = 133;    //今日比赛局数还不够领取对局奖励
	public const int CodeOpenMate = 285;        //不能开队友（团队模式）

	const int CallTime = 15;                    //叫点时限（秒，Configtb_system_param SingleCallTime）
	const int AddAntesTime = 10;                //加倍时限（秒，Configtb_system_param SingleAddAntesTime）
	const int TeamSeats = 8;                    //团队模式房间的座位（Configtb_system_param TeamMaxPersons）
	static readonly System.Random s_random = new System.Random();
	static readonly string[] s_names = { "套路王", "大话骰王", "妹纸^o^", "色子王" };
	static ulong s_nextRobotID = 900001;
	static readonly Lazy<Configtb_game_reward> s_roundAwards = new Lazy<Configtb_game_reward>(Table<Configtb_game_reward>);
	static readonly Lazy<Configtb_item> s_items = new Lazy<Configtb_item>(Table<Configtb_item>);
	static readonly Lazy<Configtb_game> s_areas = new Lazy<Configtb_game>(Table<Configtb_game>);

	public rec_match_game Req_match_game(Session session, req_match_game req)
	{
		Player p = session.Player;
		BattleRoom room = new BattleRoom { Session = session, Owner = p, Mode = req.nMode, Chose = Math.Max(req.nChose, 1) };
		TDGameArea area = Area(req.nMode, room.Chose);
		room.Ante = area != null ? area.ante : 100;
		if (area != null)
		{
			room.OneAnte = area.call_one_ante;
			room.Charge = area.charge;
			room.GuessTime = req.nMode == 2 && area.guess == 1 ? area.guess_time : 0;
		}
		long chips = req.nChip > 0 ? req.nChip : p.Beans;
		room.Seats.Add(new BattleSeat { PlayerID = p.PlayerID, Index = 1, Name = p.Name, Sex = p.Sex, Chips = chips, IsHuman = true, Player = p, Session = session });
		for (int i = 0; i < 2; i++)
			room.Seats.Add(Robot(i, chips));
		p.Room = room;
		p.GameSta = 1;
		p.GameMode = req.nMode;
		return new rec_match_game { nMode = req.nMode, nChose = room.Chose, nRoomID = p.PlayerID.ToString() };
	}

	static BattleSeat Robot(int i, long chips)
	{
		return new BattleSeat
		{
			PlayerID = s_nextRobotID++,
			Index = (uint)(3 + 2 * i),
			Name = s_names[s_random.Next(s_names.Length)] + (i + 1),
			Sex = (uint)s_random.Next(2),
			Chips = chips,
		};
	}

	/// <summary>团队模式开始匹配（队长）：在线的队员坐进同一个房间为一队（red），替身对手为另一队（blue），隔座而坐；
	/// 每个队员收到 rec_match_game（在 rec_team_match 之后）</summary>
	public void TeamMatch(Team team)
	{
		List<Player> mates = team.Members.FindAll(o => o.Session != null);
		Player leader = mates[0];
		rec_match_game rec = Req_match_game(leader.Session, new req_match_game { nMode = (uint)EnumGameMode.team, nChose = team.Lv });
		BattleRoom room = leader.Room;
		List<BattleSeat> humans = room.Seats.FindAll(s => s.IsHuman), robots = room.Seats.FindAll(s => !s.IsHuman);
		foreach (Player o in mates.Skip(1))
		{
			humans.Add(new BattleSeat { PlayerID = o.PlayerID, Name = o.Name, Sex = o.Sex, Chips = o.Beans, IsHuman = true, Player = o, Session = o.Session });
			o.Room = room;
			o.GameSta = 1;
			o.GameMode = room.Mode;
		}
		while (robots.Count < Math.Min(Math.Max(humans.Count, 2), TeamSeats - humans.Count))
			robots.Add(Robot(robots.Count, leader.Beans));
		room.Seats.Clear();
		for (int i = 0; i < Math.Max(humans.Count, robots.Count); i++)
		{
			if (i < humans.Count)
				room.Seats.Add(humans[i]);
			if (i < robots.Count)
				room.Seats.Add(robots[i]);
		}
		for (int i = 0; i < room.Seats.Count; i++)
		{
			room.Seats[i].Index = (uint)(i + 1);
			room.Seats[i].Team = (int)(room.Seats[i].IsHuman ? EnumTeamType.red : EnumTeamType.blue);
		}
		Later(room, 1, () => Send(room, rec));
	}

	/// <summary>推给房间里每个真人</summary>
	public static void Send(BattleRoom room, object msg)
	{
		foreach (BattleSeat s in room.Seats)
		{
			if (s.IsHuman && s.Player.Room == room)
				SendTo(s, msg);
		}
	}

	/// <summary>推给一个真人（断线了不发）</summary>
	static void SendTo(BattleSeat seat, object msg)
	{
		if (seat.Player.Session == seat.Session)
			seat.Session.Send(msg);
	}

	/// <summary>请求者在房间里的座位</summary>
	static BattleSeat Me(BattleRoom room, Session session)
	{
		return room.Seats.Find(s => s.Player == session.Player);
	}

	/// <summary>同一队（团队、排位模式）</summary>
	static bool Mates(BattleSeat a, BattleSeat b)
	{
		return a.Team != 0 && a.Team == b.Team;
	}

	public rec_cancel_match Req_cancel_match(Session session, req_cancel_match req)
	{
		return new rec_cancel_match();
	}

	public rec_get_gamble_inf Req_get_gamble_inf(Session session, req_get_gamble_inf req)
	{
		BattleRoom room = session.Player.Room;
		if (room == null)
			return new rec_get_gamble_inf { nCode = CodeNoRoom };
		rec_get_gamble_inf rec = new rec_get_gamble_inf { nGameSta = room.Sta, nCurBottom = room.Ante, nJackpot = room.Jackpot, nCurStage = room.Stage };
		rec.nRecordPointTimes = (int)RecordPoints(session.Player).Sum(i => i.nCount);
		foreach (BattleSeat s in room.Seats)
		{
			rec.nPlayerInf.Add(new CPlayerInf
			{
				nIndex = s.Index,
				nName = s.Name,
				nPlayerID = s.PlayerID,
				nUID = s.IsHuman ? s.Player.Account : s.PlayerID.ToString(),     //真人的 UID 是账号（个人信息、关注按它找人）
				nSex = s.Sex,
				nLevel = 1,
				nCurChips = s.Chips,
				nIcon = s.IsHuman ? s.Player.Icon : 0,
				nTeamID = s.Team,
			});
		}
		//真人都入座后开始一局：摇骰子
		if (++room.Seated == room.Seats.Count(s => s.IsHuman))
			Later(room, 1.5, () => StartRound(room));
		return rec;
	}

	void StartRound(BattleRoom room)
	{
		room.Sta = 1;
		room.Round++;
		room.Serial++;
		room.CurNum = 0;
		room.CurPoint = 0;
		room.CalledID = 0;
		room.OpenerID = 0;
		room.OnesCalled = false;
		room.Shaken = false;
		room.Turn = 0;
		room.Guesses.Clear();
		room.Doubled.Clear();
		room.Decided.Clear();
		room.Winner = null;
		room.Loser = null;
		foreach (BattleSeat s in room.Seats)
			s.Dice = Roll();
		Send(room, new rec_gambel_sta { nGambleSta = 1 });
	}

	static List<uint> Roll()
	{
		List<uint> dice = new List<uint>();
		for (int i = 0; i < 5; i++)
			dice.Add((uint)s_random.Next(1, 7));
		return dice;
	}

	public rec_shaking Req_shaking(Session session, req_shaking req)
	{
		BattleRoom room = session.Player.Room;
		if (room == null)
			return new rec_shaking { nCode = CodeNoRoom };
		BattleSeat me = Me(room, session);
		if (req.nReShaking && room.CurNum == 0)
			me.Dice = Roll();
		rec_shaking rec = new rec_shaking { nReShaking = req.nReShaking };
		rec.nNum.AddRange(me.Dice);
		//队友的骰盅可视
		rec_shaking mate = new rec_shaking { nTargetID = me.PlayerID };
		mate.nNum.AddRange(me.Dice);
		foreach (BattleSeat s in room.Seats.FindAll(s => s != me && s.IsHuman && Mates(s, me)))
			SendTo(s, mate);
		if (!room.Shaken)
		{
			//摇完进入加倍，再叫点，真人先叫
			room.Shaken = true;
			Later(room, 1.5, () => AddDouble(room));
		}
		return rec;
	}

	/// <summary>加倍阶段：替身有三个以上同点就加倍</summary>
	void AddDouble(BattleRoom room)
	{
		room.Sta = 2;
		Send(room, new rec_gambel_sta { nGambleSta = 2 });
		foreach (BattleSeat s in room.Seats)
		{
			if (s.IsHuman)
				continue;
			BattleSeat seat = s;
			Later(room, 0.5 + s_random.NextDouble(), () =>
			{
				if (room.Sta != 2)
					return;
				int best = 0;
				for (uint pt = 2; pt <= 6; pt++)
					best = Math.Max(best, CountDice(seat.Dice, pt, false));
				Double(room, seat, best >= 3);
			});
		}
		int serial = room.Serial;
		Later(room, AddAntesTime, () =>
		{
			if (room.Serial == serial)
				StartCalling(room);
		});
	}

	void Double(BattleRoom room, BattleSeat seat, bool isDouble)
	{
		room.Decided.Add(seat.PlayerID);
		if (isDouble)
		{
			room.Doubled.Add(seat.PlayerID);
			Send(room, new rec_notify_double { nPlayerID = seat.PlayerID });
		}
		if (room.Decided.Count == room.Seats.Count)
			Later(room, 0.5, () => StartCalling(room));
	}

	void StartCalling(BattleRoom room)
	{
		if (room.Sta != 2)
			return;
		room.Sta = 3;
		Send(room, new rec_gambel_sta { nGambleSta = 3 });
		TurnTo(room, 0);
	}

	public rec_double_chip Req_double_chip(Session session, req_double_chip req)
	{
		BattleRoom room = session.Player.Room;
		if (room == null)
			return new rec_double_chip { nCode = CodeNoRoom };
		if (room.Sta != 2)
			return new rec_double_chip { nCode = CodeNoDouble };
		BattleSeat me = Me(room, session);
		if (room.Decided.Contains(me.PlayerID))
			return new rec_double_chip { nCode = CodeDoubled };
		session.Send(new rec_double_chip { nLeftChip = (uint)me.Chips });
		Double(room, me, req.nOpt == 1);
		return null;
	}

	public rec_calling Req_calling(Session session, req_calling req)
	{
		BattleRoom room = session.Player.Room;
		if (room == null)
			return new rec_calling { nCode = CodeNoRoom };
		if (room.Sta != 3 || room.Seats[room.Turn].Player != session.Player)
			return new rec_calling { nCode = CodeNotTurn };
		if (!IsLawful(room, req.nTimes, req.nNum))
			return new rec_calling { nCode = CodeBadCall };
		session.Send(new rec_calling());
		Call(room, room.Seats[room.Turn], req.nTimes, req.nNum, req.nDouble);
		return null;
	}

	public rec_open_craps Req_open_craps(Session session, req_open_craps req)
	{
		BattleRoom room = session.Player.Room;
		if (room == null)
			return new rec_open_craps { nCode = CodeNoRoom };
		if (room.Sta != 3 || room.CalledID == 0)
			return new rec_open_craps { nCode = CodeNoCall };
		BattleSeat me = Me(room, session);
		if (room.CalledID == me.PlayerID)
			return new rec_open_craps { nCode = CodeOpenSelf };
		if (Mates(me, room.Seats.Find(s => s.PlayerID == room.CalledID)))
			return new rec_open_craps { nCode = CodeOpenMate };
		session.Send(new rec_open_craps());
		Open(room, me);
		return null;
	}

	/// <summary>退出：两局之间（或还没开局）立即离开；局中只能选本局结束后自动退出（nOpt 1），或取消（nOpt 2）</summary>
	public rec_quit_game Req_quit_game(Session session, req_quit_game req)
	{
		Player p = session.Player;
		BattleRoom room = p.Room;
		if (room == null)
		{
			p.GameSta = 0;
			return new rec_quit_game();
		}
		if (req.nOpt == (uint)EnumQuitOptType.autoQuit || req.nOpt == (uint)EnumQuitOptType.cacelQuit)
		{
			Me(room, session).AutoQuit = req.nOpt == (uint)EnumQuitOptType.autoQuit;
			return new rec_quit_game();
		}
		if (room.Sta != 0 && room.Sta != 6)
			return new rec_quit_game { nCode = CodeInGame };
		session.Send(new rec_quit_game());
		Leave(room, Me(room, session), (int)req.nOpt);
		return null;
	}

	/// <summary>真人离开房间（rec_quit_player 给房间里的真人，自己也收到）：客户端退出战斗回到大厅</summary>
	static void Leave(BattleRoom room, BattleSeat seat, int opt)
	{
		Send(room, new rec_quit_player { nPlayerID = seat.PlayerID, nOpt = opt });
		room.Seats.Remove(seat);
		seat.Player.Room = null;
		seat.Player.GameSta = 0;
	}

	/// <summary>竞猜：开牌之外的玩家支持开牌人或被开的人</summary>
	public rec_guessing Req_guessing(Session session, req_guessing req)
	{
		BattleRoom room = session.Player.Room;
		if (room == null)
			return new rec_guessing { nCode = CodeNoRoom };
		if (room.Sta != 4)
			return new rec_guessing { nCode = CodeNoGuess };
		BattleSeat me = Me(room, session);
		if (me.PlayerID == room.OpenerID || me.PlayerID == room.CalledID)
			return new rec_guessing { nCode = CodeGuessSelf };
		if (room.Guesses.ContainsKey(me.PlayerID))
			return new rec_guessing { nCode = CodeGuessed };
		if (req.nTargetID != room.OpenerID && req.nTargetID != room.CalledID)
			return new rec_guessing { nCode = CodeGuessTarget };
		if (me.Chips < Stake(room))
			return new rec_guessing { nCode = CodeGuessChips };
		session.Send(new rec_guessing());
		Guess(room, me, req.nTargetID);
		return null;
	}

	/// <summary>今天的对局奖励：下一个奖励（没有了则 nTotal 为 0）与今天打完的局数</summary>
	public rec_get_round_award_inf Req_get_round_award_inf(Session session, req_get_round_award_inf req)
	{
		Player p = session.Player;
		NewRoundDay(p);
		TDGameReward award = s_roundAwards.Value.GetLine(p.RoundAwardsTaken + 1);
		return new rec_get_round_award_inf { nAwardID = award != null ? award.id : 0, nCur = p.RoundsToday, nTotal = award != null ? award.number : 0 };
	}

	public rec_fetch_round_award Req_fetch_round_award(Session session, req_fetch_round_award req)
	{
		Player p = session.Player;
		NewRoundDay(p);
		TDGameReward award = s_roundAwards.Value.GetLine(p.RoundAwardsTaken + 1);
		if (award == null || p.RoundsToday < award.number)
			return new rec_fetch_round_award { nCode = CodeNoRoundAward };
		p.RoundAwardsTaken++;
		rec_update_player money = new rec_update_player();
		money.nUpdateInf.Add(TaskHandlers.AddMoney(p, (int)EnumMallMoneyType.bean, award.reward));
		session.Send(money);
		return new rec_fetch_round_award();
	}

	/// <summary>玩家按次数的记点器（Configtb_item Type 8 SubType 1）</summary>
	static List<CPackageItemInf> RecordPoints(Player p)
	{
		return p.Items.FindAll(i =>
		{
			Configtb_itemLine line = s_items.Value.GetLine(i.nItemID);
			return i.nCount > 0 && line != null && line.Type == (int)EnumItemType.RECORD_POINT && line.SubType == 1;
		});
	}

	/// <summary>打完一局用掉一次记点器</summary>
	static void UseRecordPoint(BattleSeat seat)
	{
		CPackageItemInf item = RecordPoints(seat.Player).FirstOrDefault();
		if (item == null)
			return;
		item.nCount--;
		if (item.nCount == 0)
			seat.Player.Items.Remove(item);
		SendTo(seat, new rec_update_package { nOpt = item.nCount == 0 ? 1 : 3, nItemID = item.nItemID, nCount = item.nCount, nTick = item.nTick, nSta = item.nSta });
	}

	static void NewRoundDay(Player p)
	{
		if (p.RoundDay == DateTime.Now.Date)
			return;
		p.RoundDay = DateTime.Now.Date;
		p.RoundsToday = 0;
		p.RoundAwardsTaken = 0;
	}

	/// <summary>场次（Configtb_game：自由场 100+场次，团队场 200+场次，个人模式 300+场次）</summary>
	static TDGameArea Area(uint mode, int chose)
	{
		return s_areas.Value.GetLine((mode == 3 ? 200 : mode == 1 ? 300 : 100) + chose);
	}

	/// <summary>叫点是否合法（与 WorldManager.IsCallPointWithLawful 一致）</summary>
	public static bool IsLawful(BattleRoom room, uint num, uint point)
	{
		if (point < 1 || point > 6 || num < 2 || num > room.Seats.Count * 6)
			return false;
		if (num > room.CurNum)
			return true;
		if (num == room.CurNum && point != room.CurPoint)
			return point == 1 || (point > room.CurPoint && room.CurPoint != 1);
		return false;
	}

	void Call(BattleRoom room, BattleSeat seat, uint num, uint point, bool isDouble)
	{
		if (point == 1)
			room.OnesCalled = true;
		else if (room.OnesCalled && isDouble)
			room.OnesCalled = false;    //翻倍叫点破斋
		room.CurNum = num;
		room.CurPoint = point;
		room.CalledID = seat.PlayerID;
		Send(room, new rec_notify_cur_point { nCallerID = seat.PlayerID, nTimes = num, nNum = point, nDouble = isDouble });
		TurnTo(room, (room.Turn + 1) % room.Seats.Count);
	}

	void TurnTo(BattleRoom room, int turn, int opt = 0)
	{
		room.Turn = turn;
		BattleSeat seat = room.Seats[turn];
		Send(room, new rec_turn_calling { nCallerID = seat.PlayerID, nTimeLimit = CallTime, nOpt = opt });
		if (!seat.IsHuman)
			Later(room, 1.5, () => RobotTurn(room, seat));
		else
		{
			int serial = ++room.TurnSerial;
			Later(room, CallTime + 0.5, () => TimeOut(room, serial));
		}
	}

	/// <summary>叫点超时：服务器替人叫最小的加叫（与客户端托管的叫法一致），叫到顶就开</summary>
	void TimeOut(BattleRoom room, int serial)
	{
		BattleSeat seat = room.Seats[room.Turn];
		if (room.Sta != 3 || !seat.IsHuman || room.TurnSerial != serial)
			return;
		uint num = room.CurNum == 0 ? (uint)room.Seats.Count : room.CurNum + 1;
		uint point = room.CurPoint == 0 ? 2 : room.CurPoint;
		if (IsLawful(room, num, point))
			Call(room, seat, num, point, false);
		else
			OpenOrPass(room, seat);
	}

	/// <summary>替身对手的一手：按自己的骰子估算桌上的个数，叫得太多就开，否则加叫</summary>
	void RobotTurn(BattleRoom room, BattleSeat seat)
	{
		if (room.Sta != 3 || room.Seats[room.Turn] != seat)
			return;
		int others = (room.Seats.Count - 1) * 5;
		if (room.CurNum > 0)
		{
			double expect = CountDice(seat.Dice, room.CurPoint, room.OnesCalled) + others * (room.OnesCalled || room.CurPoint == 1 ? 1.0 / 6 : 1.0 / 3);
			if (room.CurNum > expect + 0.5 && !Mates(seat, room.Seats.Find(s => s.PlayerID == room.CalledID)))
			{
				Open(room, seat);
				return;
			}
		}
		//叫自己最多的点
		uint best = 2;
		for (uint pt = 2; pt <= 6; pt++)
		{
			if (CountDice(seat.Dice, pt, room.OnesCalled) > CountDice(seat.Dice, best, room.OnesCalled))
				best = pt;
		}
		uint num = Math.Max(room.CurNum, 2);
		if (!IsLawful(room, num, best))
			num++;
		if (!IsLawful(room, num, best))
		{
			OpenOrPass(room, seat);
			return;
		}
		Call(room, seat, num, best, false);
	}

	/// <summary>叫不上去了就开；叫点的是队友不能开，跳过（rec_turn_calling nOpt 2）</summary>
	void OpenOrPass(BattleRoom room, BattleSeat seat)
	{
		if (Mates(seat, room.Seats.Find(s => s.PlayerID == room.CalledID)))
			TurnTo(room, (room.Turn + 1) % room.Seats.Count, 2);
		else
			Open(room, seat);
	}

	/// <summary>一个人的骰子中算作叫点的个数（WorldManager.countDicePointNum）</summary>
	public static int CountDice(List<uint> dice, uint point, bool onesCalled)
	{
		int[] counts = new int[7];
		foreach (uint d in dice)
			counts[d]++;
		bool allDifferent = true;
		for (int i = 1; i <= 6; i++)
		{
			if (counts[i] >= 2)
				allDifferent = false;
		}
		if (allDifferent)
			return 0;   //顺子不算
		uint leopard = 0;
		if (counts[1] == 5)
			leopard = 1;
		for (uint i = 2; i <= 6 && leopard == 0; i++)
		{
			if (counts[i] + counts[1] == 5)
				leopard = i;
		}
		if (leopard != 0 && (point == leopard || leopard == 1 && !onesCalled))
			return 6;   //豹子
		return onesCalled ? counts[point] : counts[point] + (point == 1 ? 0 : counts[1]);
	}

	/// <summary>开牌：数桌上的骰子，够叫点数叫点人赢，不够开牌人赢</summary>
	void Open(BattleRoom room, BattleSeat opener)
	{
		BattleSeat called = room.Seats.Find(s => s.PlayerID == room.CalledID);
		room.OpenerID = opener.PlayerID;
		Send(room, new rec_notify_open { nFirst = 0, nPlayerID = opener.PlayerID, nTargetID = called.PlayerID });
		int total = 0;
		foreach (BattleSeat s in room.Seats)
			total += CountDice(s.Dice, room.CurPoint, room.OnesCalled);
		room.Winner = total >= room.CurNum ? called : opener;
		room.Loser = room.Winner == called ? opener : called;
		List<BattleSeat> guessers = room.Seats.FindAll(s => s != opener && s != called);
		if (room.GuessTime == 0 || guessers.Count == 0)
		{
			Settle(room);
			return;
		}
		//竞猜：替身各自支持一方，真人在时限内自己选
		room.Sta = 4;
		Send(room, new rec_gambel_sta { nGambleSta = 4 });
		foreach (BattleSeat s in guessers)
		{
			if (!s.IsHuman)
			{
				BattleSeat seat = s;
				Later(room, 1 + s_random.NextDouble(), () =>
				{
					if (room.Sta == 4 && seat.Chips >= Stake(room))
						Guess(room, seat, s_random.Next(2) == 0 ? room.OpenerID : room.CalledID);
				});
			}
		}
		int serial = room.Serial;
		Later(room, guessers.Exists(s => s.IsHuman) ? room.GuessTime : 2.5, () =>
		{
			if (room.Sta == 4 && room.Serial == serial)
				Settle(room);
		});
	}

	/// <summary>本局的注：底注，叫过1点再加 call_one_ante；开牌或被开的人加倍过则翻倍</summary>
	static long Stake(BattleRoom room)
	{
		int times = room.Doubled.Contains(room.OpenerID) || room.Doubled.Contains(room.CalledID) ? 2 : 1;
		return times * (room.Ante + (room.OnesCalled ? room.OneAnte : 0));
	}

	void Guess(BattleRoom room, BattleSeat seat, ulong target)
	{
		room.Guesses[seat.PlayerID] = target;
		Send(room, new rec_notify_guess { nPlayerID = seat.PlayerID, nTargetID = target });
		//开牌之外的人都猜过了就开奖
		if (room.Seats.TrueForAll(s => s.PlayerID == room.OpenerID || s.PlayerID == room.CalledID || room.Guesses.ContainsKey(s.PlayerID)))
			Later(room, 1, () =>
			{
				if (room.Sta == 4)
					Settle(room);
			});
	}

	/// <summary>开奖：输家付给赢家，竞猜的人随所支持的一方得失</summary>
	void Settle(BattleRoom room)
	{
		room.Sta = 5;
		Send(room, new rec_gambel_sta { nGambleSta = 5 });
		BattleSeat winner = room.Winner, loser = room.Loser;
		long stake = Stake(room);
		Dictionary<BattleSeat, long> gain = new Dictionary<BattleSeat, long>();
		foreach (BattleSeat s in room.Seats)
			gain[s] = 0;
		Action<BattleSeat, BattleSeat> pay = (from, to) =>
		{
			long n = Math.Min(stake, from.Chips + gain[from]);
			gain[from] -= n;
			gain[to] += n;
		};
		long paid = Math.Min(stake, loser.Chips);
		if (room.Mode == (uint)EnumGameMode.team)
		{
			//盈亏共享：输的一方每人付一注，赢的一方平分
			List<BattleSeat> losers = room.Seats.FindAll(s => s == loser || Mates(s, loser)), winners = room.Seats.FindAll(s => s == winner || Mates(s, winner));
			long pot = 0;
			foreach (BattleSeat s in losers)
			{
				long n = Math.Min(stake, s.Chips);
				gain[s] -= n;
				pot += n;
			}
			foreach (BattleSeat s in winners)
				gain[s] += pot / winners.Count + (s == winner ? pot % winners.Count : 0);
		}
		else
			pay(loser, winner);
		foreach (KeyValuePair<ulong, ulong> g in room.Guesses)
		{
			BattleSeat guesser = room.Seats.Find(s => s.PlayerID == g.Key);
			if (g.Value == winner.PlayerID)
				pay(loser, guesser);
			else
				pay(guesser, winner);
		}
		bool beans = room.Mode != (uint)EnumGameMode.stage;    //排位赛输赢的是胜点（StageHandlers.SettleRound）
		rec_finish_round rec = new rec_finish_round();
		foreach (BattleSeat s in room.Seats)
		{
			s.Chips += gain[s];
			if (s.IsHuman && beans)
				s.Player.Beans += gain[s];
			CPlayerEndInf end = new CPlayerEndInf
			{
				nPlayerID = s.PlayerID,
				nWinner = s == winner ? 1u : 0u,
				nChip = (int)gain[s],
				nCurChips = s.Chips,
				nOut = 0,   //输光的人本局的骰子仍在桌上（客户端数点时跳过 nOut 的玩家），出局留到下一局
			};
			end.nCrap.AddRange(s.Dice);
			rec.nPlayerEndInf.Add(end);
		}
		if (!beans)
			StageHandlers.SettleRound(State, room, winner, loser, paid, rec);
		if (room.Mode == (uint)EnumGameMode.team)
			ClubHandlers.TeamRound(State, room.Seats, winner.Team);     //俱乐部的活跃度和基金
		Send(room, rec);
		foreach (BattleSeat s in room.Seats.FindAll(s => s.IsHuman))
		{
			NewRoundDay(s.Player);
			s.Player.RoundsToday++;
			s.Player.Rounds++;      //战绩：筹码有进账为赢；连胜像 WorldManager 那样，输了筹码（团队模式没赢）才断
			if (gain[s] > 0)
			{
				s.Player.Wins++;
				s.Player.TopWins = Math.Max(s.Player.TopWins, ++s.Player.WinStreak);
			}
			else if (gain[s] < 0 || room.Mode == (uint)EnumGameMode.team)
				s.Player.WinStreak = 0;
			TaskHandlers.RoundPlayed(s.Player, room.Mode);
			PlayerHandlers.AddRoundExp(s.Player);
			UseRecordPoint(s);
		}
		//亮骰、数点、输赢和付筹码的动画之后进入可退出阶段，再开下一局
		Later(room, 6, () => EndRound(room));
	}

	/// <summary>一局结束：可退出阶段，输光的替身离开；过一会儿开下一局</summary>
	void EndRound(BattleRoom room)
	{
		room.Sta = 6;
		Send(room, new rec_gambel_sta { nGambleSta = 6 });
		foreach (BattleSeat s in room.Seats.FindAll(s => !s.IsHuman && s.Chips < room.Ante + room.Charge))
		{
			room.Seats.Remove(s);
			Send(room, new rec_quit_player { nPlayerID = s.PlayerID, nOpt = (int)EnumQuitType.loseAll });
		}
		Later(room, 3, () => NextRound(room));
	}

	/// <summary>下一局：要走的（本局结束后自动退出、输光）在牌桌开下一局时离开，没有对手了牌局结束。
	/// 客户端在下一局开始（gambel_sta 1）时才处理结算中离开的玩家（WorldManager.dealQuitPlayerAfterRoundSettle），
	/// 所以离开的人先收到自己的 rec_quit_player，再收到牌桌的下一局开始</summary>
	void NextRound(BattleRoom room)
	{
		foreach (BattleSeat s in room.Seats.FindAll(s => s.IsHuman))
		{
			int opt = s.Chips < room.Ante + room.Charge ? (int)EnumQuitType.loseAll : s.AutoQuit ? (int)EnumQuitType.normal : -1;
			if (opt < 0)
				continue;
			Send(room, new rec_quit_player { nPlayerID = s.PlayerID, nOpt = opt });
			SendTo(s, new rec_gambel_sta { nGambleSta = 1 });
			room.Seats.Remove(s);
			s.Player.Room = null;
			s.Player.GameSta = 0;
		}
		if (!room.Seats.Exists(s => s.IsHuman))
			return;
		if (room.Seats.TrueForAll(s => s == room.Seats[0] || Mates(s, room.Seats[0])))
		{
			//没有对手了
			Send(room, new rec_gambel_sta { nGambleSta = 1 });
			Send(room, new rec_finsh_game { nSta = 2 });
			foreach (BattleSeat s in room.Seats.FindAll(s => s.IsHuman))
			{
				s.Player.Room = null;
				s.Player.GameSta = 0;
			}
			return;
		}
		StartRound(room);
	}

	/// <summary>过一会儿在服务器状态锁内做一件事（替身对手的思考、阶段切换）</summary>
	void Later(BattleRoom room, double seconds, Action action)
	{
		Task.Delay(TimeSpan.FromSeconds(seconds)).ContinueWith(_ =>
		{
			lock (State)
			{
				if (!room.Seats.Exists(s => s.IsHuman && s.Player.Room == room && s.Player.Session == s.Session))
					return;     //真人都离开了房间，或断线了（牌桌停下）
				try { action(); }
				catch (Exception e) { Console.WriteLine("[GameServer] battle: {0}", e.Message); }
			}
		});
	}
}
