// Stands in for the game's server: matching and the dice battle (WorldManager, MainPlayer, PanelBattle).
// A match seats the player at index 1 with two stand-in opponents (indexes 3 and 5 of WorldManager's 5 seats).
// A round: gambel_sta 1 (shaking) → each req_shaking rolls five real dice (System.Random) → gambel_sta 3 (calling) and
// the turns go round the table (rec_turn_calling); a call is pushed as rec_notify_cur_point; the stand-ins call or open
// on their own turn; an open (rec_notify_open) is settled by counting the dice on the table as the client counts them
// (WorldManager.countDicePointNum: ones are wild until a call of ones; five alike, ones included, count as six; five
// all different count nothing): when the count reaches the call the caller wins, else the opener; the loser pays the
// room's ante (Configtb_game) to the winner, and rec_finish_round shows every player's dice.
using System;
using System.Collections.Generic;
using System.IO;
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

	public BattleSeat Human { get { return Seats[0]; } }
}

public class BattleHandlers : Handlers
{
	public const int CodeNoCall = 120;          //还没有人叫点，不能开（Configtb_ncode_tips）
	public const int CodeOpenSelf = 121;        //不能开自己
	public const int CodeNotTurn = 122;         //还没轮到你
	public const int CodeBadCall = 123;         //叫点不合法
	public const int CodeNoRoom = 124;          //不在牌局中

	const int CallTime = 15;                    //叫点时限（秒，Configtb_system_param SingleCallTime）
	static readonly System.Random s_random = new System.Random();
	static readonly string[] s_names = { "套路王", "大话骰王", "妹纸^o^", "色子王" };
	static ulong s_nextRobotID = 900001;
	static readonly Lazy<Configtb_game> s_areas = new Lazy<Configtb_game>(() =>
	{
		Configtb_game table = ScriptableObject.CreateInstance<Configtb_game>();
		table.Load(File.ReadAllText(Path.Combine(Application.dataPath, "Config", "Configtb_game.txt")));
		return table;
	});

	public rec_match_game Req_match_game(Session session, req_match_game req)
	{
		Player p = session.Player;
		BattleRoom room = new BattleRoom { Session = session, Owner = p, Mode = req.nMode, Chose = Math.Max(req.nChose, 1) };
		room.Ante = AreaAnte(req.nMode, room.Chose);
		long chips = req.nChip > 0 ? req.nChip : p.Beans;
		room.Seats.Add(new BattleSeat { PlayerID = p.PlayerID, Index = 1, Name = p.Name, Sex = p.Sex, Chips = chips, IsHuman = true });
		for (int i = 0; i < 2; i++)
		{
			room.Seats.Add(new BattleSeat
			{
				PlayerID = s_nextRobotID++,
				Index = (uint)(3 + 2 * i),
				Name = s_names[s_random.Next(s_names.Length)] + (i + 1),
				Sex = (uint)s_random.Next(2),
				Chips = chips,
			});
		}
		p.Room = room;
		p.GameSta = 1;
		p.GameMode = req.nMode;
		return new rec_match_game { nMode = req.nMode, nChose = room.Chose, nRoomID = p.PlayerID.ToString() };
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
		foreach (BattleSeat s in room.Seats)
		{
			rec.nPlayerInf.Add(new CPlayerInf
			{
				nIndex = s.Index,
				nName = s.Name,
				nPlayerID = s.PlayerID,
				nUID = s.PlayerID.ToString(),
				nSex = s.Sex,
				nLevel = 1,
				nCurChips = s.Chips,
				nIcon = s.IsHuman ? session.Player.Icon : 0,
				nTeamID = s.Team,
			});
		}
		//入座后开始一局：摇骰子
		Later(room, 1.5, () => StartRound(room));
		return rec;
	}

	void StartRound(BattleRoom room)
	{
		room.Sta = 1;
		room.CurNum = 0;
		room.CurPoint = 0;
		room.CalledID = 0;
		room.OpenerID = 0;
		room.OnesCalled = false;
		room.Shaken = false;
		room.Turn = 0;
		foreach (BattleSeat s in room.Seats)
			s.Dice = Roll();
		room.Session.Send(new rec_gambel_sta { nGambleSta = 1 });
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
		if (req.nReShaking && room.CurNum == 0)
			room.Human.Dice = Roll();
		rec_shaking rec = new rec_shaking { nReShaking = req.nReShaking };
		rec.nNum.AddRange(room.Human.Dice);
		if (!room.Shaken)
		{
			//摇完进入叫点，真人先叫
			room.Shaken = true;
			Later(room, 1.5, () =>
			{
				room.Sta = 3;
				room.Session.Send(new rec_gambel_sta { nGambleSta = 3 });
				TurnTo(room, 0);
			});
		}
		return rec;
	}

	public rec_calling Req_calling(Session session, req_calling req)
	{
		BattleRoom room = session.Player.Room;
		if (room == null)
			return new rec_calling { nCode = CodeNoRoom };
		if (room.Sta != 3 || room.Turn != 0)
			return new rec_calling { nCode = CodeNotTurn };
		if (!IsLawful(room, req.nTimes, req.nNum))
			return new rec_calling { nCode = CodeBadCall };
		session.Send(new rec_calling());
		Call(room, room.Human, req.nTimes, req.nNum, req.nDouble);
		return null;
	}

	public rec_open_craps Req_open_craps(Session session, req_open_craps req)
	{
		BattleRoom room = session.Player.Room;
		if (room == null)
			return new rec_open_craps { nCode = CodeNoRoom };
		if (room.Sta != 3 || room.CalledID == 0)
			return new rec_open_craps { nCode = CodeNoCall };
		if (room.CalledID == room.Human.PlayerID)
			return new rec_open_craps { nCode = CodeOpenSelf };
		session.Send(new rec_open_craps());
		Open(room, room.Human);
		return null;
	}

	public rec_quit_game Req_quit_game(Session session, req_quit_game req)
	{
		Player p = session.Player;
		p.Room = null;
		p.GameSta = 0;
		return new rec_quit_game();
	}

	/// <summary>场次的底注（Configtb_game：自由场 100+场次，团队场 200+场次）</summary>
	static int AreaAnte(uint mode, int chose)
	{
		int id = (mode == 3 ? 200 : 100) + chose;
		TDGameArea area = s_areas.Value.GetLine(id);
		return area != null ? area.ante : 100;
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
		room.Session.Send(new rec_notify_cur_point { nCallerID = seat.PlayerID, nTimes = num, nNum = point, nDouble = isDouble });
		TurnTo(room, (room.Turn + 1) % room.Seats.Count);
	}

	void TurnTo(BattleRoom room, int turn)
	{
		room.Turn = turn;
		BattleSeat seat = room.Seats[turn];
		room.Session.Send(new rec_turn_calling { nCallerID = seat.PlayerID, nTimeLimit = CallTime });
		if (!seat.IsHuman)
			Later(room, 1.5, () => RobotTurn(room, seat));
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
			if (room.CurNum > expect + 0.5)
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
			Open(room, seat);
			return;
		}
		Call(room, seat, num, best, false);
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
		room.Sta = 5;
		room.OpenerID = opener.PlayerID;
		room.Session.Send(new rec_notify_open { nFirst = 0, nPlayerID = opener.PlayerID, nTargetID = called.PlayerID });
		room.Session.Send(new rec_gambel_sta { nGambleSta = 5 });
		int total = 0;
		foreach (BattleSeat s in room.Seats)
			total += CountDice(s.Dice, room.CurPoint, room.OnesCalled);
		BattleSeat winner = total >= room.CurNum ? called : opener;
		BattleSeat loser = winner == called ? opener : called;
		long pay = Math.Min(room.Ante, loser.Chips);
		loser.Chips -= pay;
		winner.Chips += pay;
		bool beans = room.Mode != (uint)EnumGameMode.stage;    //排位赛输赢的是胜点（StageHandlers.SettleRound）
		if (beans && winner.IsHuman)
			room.Owner.Beans += pay;
		else if (beans && loser.IsHuman)
			room.Owner.Beans -= pay;
		rec_finish_round rec = new rec_finish_round();
		foreach (BattleSeat s in room.Seats)
		{
			CPlayerEndInf end = new CPlayerEndInf
			{
				nPlayerID = s.PlayerID,
				nWinner = s == winner ? 1u : 0u,
				nChip = s == winner ? (int)pay : s == loser ? -(int)pay : 0,
				nCurChips = s.Chips,
				nOut = 0,   //输光的人本局的骰子仍在桌上（客户端数点时跳过 nOut 的玩家），出局留到下一局
			};
			end.nCrap.AddRange(s.Dice);
			rec.nPlayerEndInf.Add(end);
		}
		if (!beans)
			StageHandlers.SettleRound(State, room, winner, loser, pay, rec);
		room.Session.Send(rec);
		TaskHandlers.RoundPlayed(room.Owner, room.Mode);
	}

	/// <summary>过一会儿在服务器状态锁内做一件事（替身对手的思考、阶段切换）</summary>
	void Later(BattleRoom room, double seconds, Action action)
	{
		Task.Delay(TimeSpan.FromSeconds(seconds)).ContinueWith(_ =>
		{
			lock (State)
			{
				if (room.Owner.Room != room)
					return;
				try { action(); }
				catch (Exception e) { Console.WriteLine("[GameServer] battle: {0}", e.Message); }
			}
		});
	}
}
