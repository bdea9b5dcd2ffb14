// Stands in for the game's server: the hall's boxes (BoxModel, PanelBox), from the game's box table
// (src/Assets/Config/Configtb_box.txt: type 1 时间宝箱, 2 玫瑰宝箱, 3 勋章宝箱; cost [money, count]; time in seconds; reward
// [[EnumMallMoneyType, [[value, weight], ...]]]). A box is nSta 0 while counting down (nLeftTime), 1 ready to take,
// 2 waiting to be bought (玫瑰宝箱 with roses, 勋章宝箱 with medals). Taking a box draws one of its reward values with
// System.Random; the time box then starts again, a bought box waits to be bought again.
using System;
using System.Collections.Generic;
using System.IO;
using LitJson;
using protobuf;
using UnityEngine;

public class BoxHandlers : Handlers
{
	const int CodeNoFlower = 26;        //玫瑰不足（客户端自己也用这个码）
	const int CodeNoMedal = 45;         //勋章不足（客户端自己也用这个码）
	const int CodeNotReady = 263;       //宝箱还不能领取（Configtb_ncode_tips）
	const int CodeNoDiamond = 264;      //钻石不足（Configtb_ncode_tips）

	static readonly System.Random s_random = new System.Random();

	static readonly Lazy<Configtb_box> s_box = new Lazy<Configtb_box>(Table<Configtb_box>);

	static readonly Lazy<Configtb_system_param> s_param = new Lazy<Configtb_system_param>(Table<Configtb_system_param>);

	static long Now { get { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); } }

	static BoxLine Line(int type, int grade)
	{
		foreach (BoxLine line in s_box.Value.m_dataArr)
			if (line.type == type && (grade < 0 || line.grade == grade))
				return line;
		return null;
	}

	/// <summary>玩家的宝箱：第一次查看时给出（时间宝箱开始倒计时，玫瑰、勋章宝箱等待兑换），倒计时到了就可领取</summary>
	static List<Player.Box> Boxes(Player p)
	{
		if (p.Boxes.Count == 0)
		{
			BoxLine time = Line((int)EBoxType.TIME, -1);
			p.Boxes.Add(new Player.Box { Type = (int)EBoxType.TIME, ID = time.id, ReadyAt = Now + time.time });
			p.Boxes.Add(new Player.Box { Type = (int)EBoxType.FLOWER });
			p.Boxes.Add(new Player.Box { Type = (int)EBoxType.MEDAL });
		}
		return p.Boxes;
	}

	static CTimeBoxInf Inf(Player.Box box)
	{
		if (box.ID == 0)
			return new CTimeBoxInf { nType = box.Type, nSta = (int)EBoxState.NONE };
		int left = (int)Math.Max(0, box.ReadyAt - Now);
		return new CTimeBoxInf { nType = box.Type, nID = box.ID, nSta = left > 0 ? (int)EBoxState.ACTIVE : (int)EBoxState.REWARD, nLeftTime = left };
	}

	public rec_get_time_box_inf Req_get_time_box_inf(Session session, req_get_time_box_inf req)
	{
		rec_get_time_box_inf rec = new rec_get_time_box_inf();
		foreach (Player.Box box in Boxes(session.Player))
			rec.nTimeBox.Add(Inf(box));
		return rec;
	}

	/// <summary>nOpt 1:用玫瑰（勋章）兑换第 nGrade 档宝箱（开始倒计时） 2:领取倒计时完的宝箱 3:花钻石跳过等待并领取</summary>
	public rec_fetch_time_box_reward Req_fetch_time_box_reward(Session session, req_fetch_time_box_reward req)
	{
		Player p = session.Player;
		Player.Box box = Boxes(p).Find(b => b.Type == req.nType);
		rec_fetch_time_box_reward rec = new rec_fetch_time_box_reward { nType = req.nType, nOpt = req.nOpt };
		if (box == null)
		{
			rec.nCode = CodeNotReady;
			return rec;
		}
		rec_update_player update = new rec_update_player();
		if (req.nOpt == 1)
		{
			BoxLine line = Line(req.nType, req.nGrade);
			bool medal = req.nType == (int)EBoxType.MEDAL;
			if (box.ID != 0 || line == null || req.nType == (int)EBoxType.TIME)
				rec.nCode = CodeNotReady;
			else if (medal ? p.Medal < line.cost[1] : p.Flower < line.cost[1])
				rec.nCode = medal ? CodeNoMedal : CodeNoFlower;
			else
			{
				if (medal)
					p.Medal -= line.cost[1];
				else
					p.Flower -= (uint)line.cost[1];
				box.ID = line.id;
				box.ReadyAt = Now + line.time;
				rec.nID = line.id;
				update.nUpdateInf.Add(new CUpdateInf { nType = (uint)(medal ? EnumResType.medal : EnumResType.flower), nValue = medal ? p.Medal : (long)p.Flower });
				session.Send(update);
			}
			return rec;
		}
		if (box.ID == 0)
		{
			rec.nCode = CodeNotReady;
			return rec;
		}
		if (req.nOpt == 3)
		{
			//每（不足）1小时花 BoxSkipCost[1] 钻石
			int cost = (int)Math.Ceiling(Math.Max(0, box.ReadyAt - Now) / 3600.0) * s_param.Value.GetLine(156).getListInt[1];
			if (p.Diamond < cost)
			{
				rec.nCode = CodeNoDiamond;
				return rec;
			}
			p.Diamond -= cost;
			box.ReadyAt = Now;
			update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.diamond, nValue = p.Diamond });
		}
		else if (box.ReadyAt > Now)
		{
			rec.nCode = CodeNotReady;
			return rec;
		}

		BoxLine taken = s_box.Value.GetLine(box.ID);
		rec.nID = taken.id;
		JsonData reward = JsonMapper.ToObject(taken.reward)[0];
		int money = (int)reward[0];
		int total = 0;
		for (int i = 0; i < reward[1].Count; i++)
			total += (int)reward[1][i][1];
		int pick = s_random.Next(total), value = 0;
		for (int i = 0; i < reward[1].Count; i++)
		{
			pick -= (int)reward[1][i][1];
			if (pick < 0)
			{
				value = (int)reward[1][i][0];
				break;
			}
		}
		switch ((EnumMallMoneyType)money)
		{
			case EnumMallMoneyType.coin:
			case EnumMallMoneyType.bean:
			case EnumMallMoneyType.flower:
			case EnumMallMoneyType.diamond: update.nUpdateInf.Add(TaskHandlers.AddMoney(p, money, value)); break;
		}
		rec.nReward.Add(new CTimeBoxReward { nType = money, nVal = value });
		if (box.Type == (int)EBoxType.TIME)
			box.ReadyAt = Now + taken.time;
		else
			box.ID = 0;
		session.Send(update);
		return rec;
	}
}
