// Stands in for the game's server: the bank, 银行 (FactoryModel, PanelFactory…). Rows of the game's own workshop table
// (src/Assets/Config/Configtb_casting_workshop.txt) by bank level: exp (experience to reach the level, counted from
// level 1), casting_option [金豆 put in, 点券 got, seconds], exp_single [exp of a casting, exp of a furnace exchange].
// Windows (接待窗口): one per Configtb_system_param FactoryWorkSpaceLevel entry the bank level reaches, plus the bought
// ones (FactoryWorkSpaceBuy: 点券 of the 1st, 2nd… bought window). One casting works at a time, the others wait
// (nSta 1 办理中, 2 等待中, 3 空闲); a finished casting adds its 点券 to the cache that the player collects.
// The fee on the 金豆 is FactoryServerBase + FactoryServerAdd × pollution %, at most 100 (FactoryModel.getServerCost).
// Pollution comes from dirt thrown at the player in a battle (BattleSideHandlers: one 坨 a throw). Cleaning another
// player's bank costs FactoryCleanCost 金豆, takes one of its pollution, gives 1 玫瑰. The bank's record (PanelFactoryRecord)
// holds what others did to it: dirt, cleaning, and the wheel's steal and destroy (WheelHandlers), or their defeat by a guard.
using System;
using System.Collections.Generic;
using System.IO;
using protobuf;
using UnityEngine;

public class FactoryHandlers : Handlers
{
	const int CodeLevel = 220;          //银行等级不足
	const int CodeBeans = 221;          //金豆不足
	const int CodeNoWindow = 222;       //没有空闲的接待窗口
	const int CodeGold = 223;           //点券不足
	const int CodeNothing = 224;        //没有可收取的收益
	const int CodeNoDamage = 225;       //银行没有被破坏
	const int CodeAllBought = 226;      //窗口已全部开启
	const int CodeNoRequest = 227;      //对方已不需要清理
	const int CodeHelpLimit = 228;      //今天的求助次数已用完

	const int FixCostPerDamage = 100;   //修复每1%破坏的金豆

	static readonly Lazy<Configtb_casting_workshop> s_workshop = new Lazy<Configtb_casting_workshop>(Table<Configtb_casting_workshop>);
	static readonly Lazy<Configtb_system_param> s_param = new Lazy<Configtb_system_param>(Table<Configtb_system_param>);

	static int Param(int id)
	{
		return s_param.Value.GetLine(id).getInt;
	}

	static List<int> ParamList(int id)
	{
		return s_param.Value.GetLine(id).getListInt;
	}

	static int ServerCost(Player p)
	{
		return Math.Min(100, Param(20) + Param(21) * p.FactoryPollute);
	}

	/// <summary>窗口按银行等级开放；完成的铸币进入待收取，等待中的接着办理</summary>
	static List<string> Advance(Player p)
	{
		List<int> levels = ParamList(28);
		int open = 0;
		foreach (FactoryMint m in p.FactoryMints)
			if (!m.Buy)
				open++;
		for (int i = open; i < levels.Count && levels[i] <= p.FactoryLevel; i++)
			p.FactoryMints.Insert(i, new FactoryMint());

		List<string> finished = new List<string>();
		DateTime now = DateTime.UtcNow;
		while (true)
		{
			FactoryMint working = p.FactoryMints.Find(m => m.Sta == 1);
			if (working == null)
			{
				FactoryMint next = p.FactoryMints.Find(m => m.Sta == 2);
				if (next == null)
					break;
				next.Sta = 1;
				next.EndTime = now.AddSeconds(s_workshop.Value.GetLine(next.Level).casting_option[2]);
				continue;
			}
			if (working.EndTime > now)
				break;
			p.FactoryCacheGold += s_workshop.Value.GetLine(working.Level).casting_option[1];
			working.Sta = 3;
			working.Level = 0;
			finished.Add("mint");
			//等待中的从上一个完成时开始办理
			FactoryMint waiting = p.FactoryMints.Find(m => m.Sta == 2);
			if (waiting != null)
			{
				waiting.Sta = 1;
				waiting.EndTime = working.EndTime.AddSeconds(s_workshop.Value.GetLine(waiting.Level).casting_option[2]);
			}
		}
		return finished;
	}

	static CFactoryMintInf MintInf(FactoryMint m)
	{
		int left = m.Sta == 1 ? Math.Max(0, (int)Math.Ceiling((m.EndTime - DateTime.UtcNow).TotalSeconds)) : 0;
		return new CFactoryMintInf { nSta = m.Sta, nLeftTime = left, nMintLvl = m.Level, nBuy = m.Buy };
	}

	/// <summary>加银行经验，满了升级（经验按表里到下一级的差值计）</summary>
	static void AddExp(Player p, int exp)
	{
		p.FactoryExp += exp;
		while (true)
		{
			Configtb_casting_workshopLine line = s_workshop.Value.GetLine(p.FactoryLevel);
			Configtb_casting_workshopLine next = s_workshop.Value.GetLine(p.FactoryLevel + 1);
			if (next == null)
			{
				p.FactoryExp = 0;
				break;
			}
			int need = next.exp - line.exp;
			if (p.FactoryExp < need)
				break;
			p.FactoryExp -= need;
			p.FactoryLevel++;
		}
		Advance(p);
	}

	static rec_update_player Update(EnumResType type, long value)
	{
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)type, nValue = value });
		return update;
	}

	public rec_get_factroy_inf Req_get_factroy_inf(Session session, req_get_factroy_inf req)
	{
		Player p = session.Player;
		Advance(p);
		rec_get_factroy_inf rec = new rec_get_factroy_inf
		{
			nLevel = p.FactoryLevel, nExp = p.FactoryExp, nDamage = p.FactoryDamage, nPollute = p.FactoryPollute,
			nFixCost = p.FactoryDamage * FixCostPerDamage, nCacheGold = p.FactoryCacheGold, nCacheBeans = p.FactoryCacheBeans,
		};
		foreach (FactoryMint m in p.FactoryMints)
			rec.nMintInf.Add(MintInf(m));
		return rec;
	}

	//铸币：nType 是所选的铸币档（工坊等级）
	public rec_begin_mint Req_begin_mint(Session session, req_begin_mint req)
	{
		Player p = session.Player;
		if (Advance(p).Count > 0)
			session.Send(new rec_mint_finish());
		Configtb_casting_workshopLine line = s_workshop.Value.GetLine(req.nType);
		if (line == null || line.level > p.FactoryLevel)
			return new rec_begin_mint { nCode = CodeLevel };
		FactoryMint free = p.FactoryMints.Find(m => m.Sta == 3);
		if (free == null)
			return new rec_begin_mint { nCode = CodeNoWindow };
		int cost = (int)(line.casting_option[0] * (1f + ServerCost(p) / 100f));
		if (p.Beans < cost)
			return new rec_begin_mint { nCode = CodeBeans };

		p.Beans -= cost;
		session.Send(Update(EnumResType.bean, p.Beans));
		free.Level = line.level;
		free.Sta = 2;
		Advance(p);

		rec_begin_mint rec = new rec_begin_mint { nCacheGold = p.FactoryCacheGold };
		foreach (FactoryMint m in p.FactoryMints)
		{
			CFactoryMintInf inf = MintInf(m);
			rec.nMintingList.Add(new CFactoryMintingInf { nSta = inf.nSta, nLeftTime = inf.nLeftTime, nMintLvl = inf.nMintLvl, nBuy = inf.nBuy });
		}
		//升级新开的窗口在下次取银行信息时才给（客户端按原有窗口逐个更新）
		AddExp(p, line.exp_single[0]);
		return rec;
	}

	//兑换金豆：花所选档的点券，立即得到金豆（待收取）
	public rec_begin_pot Req_begin_pot(Session session, req_begin_pot req)
	{
		Player p = session.Player;
		Configtb_casting_workshopLine line = s_workshop.Value.GetLine(req.nType);
		if (line == null || line.level > p.FactoryLevel)
			return new rec_begin_pot { nCode = CodeLevel };
		if (p.FactoryCacheBeans > 0)
			return new rec_begin_pot { nCode = CodeNoWindow };
		if (p.Gold < line.casting_option[1])
			return new rec_begin_pot { nCode = CodeGold };
		p.Gold -= (uint)line.casting_option[1];
		session.Send(Update(EnumResType.coin, p.Gold));
		p.FactoryCacheBeans = line.casting_option[0];
		AddExp(p, line.exp_single[1]);
		return new rec_begin_pot { nCacheBeans = p.FactoryCacheBeans, nExp = p.FactoryExp, nLevel = p.FactoryLevel };
	}

	//收取：nType 1 铸好的点券，2 兑换的金豆
	public rec_factory_collecte Req_factory_collecte(Session session, req_factory_collecte req)
	{
		Player p = session.Player;
		Advance(p);
		if (req.nType == 1 && p.FactoryCacheGold > 0)
		{
			p.Gold += (uint)p.FactoryCacheGold;
			p.FactoryCacheGold = 0;
			session.Send(Update(EnumResType.coin, p.Gold));
		}
		else if (req.nType == 2 && p.FactoryCacheBeans > 0)
		{
			p.Beans += p.FactoryCacheBeans;
			p.FactoryCacheBeans = 0;
			session.Send(Update(EnumResType.bean, p.Beans));
		}
		else
			return new rec_factory_collecte { nCode = CodeNothing, nType = req.nType };
		return new rec_factory_collecte { nType = req.nType };
	}

	//开启一个新的接待窗口
	public rec_buy_mint Req_buy_mint(Session session, req_buy_mint req)
	{
		Player p = session.Player;
		List<int> prices = ParamList(29);
		int bought = p.FactoryMints.FindAll(m => m.Buy).Count;
		if (bought >= prices.Count)
			return new rec_buy_mint { nCode = CodeAllBought };
		if (p.Gold < prices[bought])
			return new rec_buy_mint { nCode = CodeGold };
		p.Gold -= (uint)prices[bought];
		session.Send(Update(EnumResType.coin, p.Gold));
		p.FactoryMints.Add(new FactoryMint { Buy = true });
		return new rec_buy_mint();
	}

	public rec_factory_fix Req_factory_fix(Session session, req_factory_fix req)
	{
		Player p = session.Player;
		int cost = p.FactoryDamage * FixCostPerDamage;
		if (p.FactoryDamage == 0)
			return new rec_factory_fix { nCode = CodeNoDamage };
		if (p.Beans < cost)
			return new rec_factory_fix { nCode = CodeBeans };
		p.Beans -= cost;
		p.FactoryDamage = 0;
		session.Send(Update(EnumResType.bean, p.Beans));
		return new rec_factory_fix();
	}

	//请我清理银行的玩家
	public rec_get_clean_list Req_get_clean_list(Session session, req_get_clean_list req)
	{
		Player p = session.Player;
		rec_get_clean_list rec = new rec_get_clean_list();
		p.FactoryCleanRequests.RemoveAll(a => !State.Players.ContainsKey(a) || State.Players[a].FactoryPollute == 0);
		foreach (string account in p.FactoryCleanRequests)
		{
			Player o = State.Players[account];
			rec.nHelpList.Add(new CFactoryCleanInf { nUID = o.PlayerID.ToString(), nName = o.Name, nIcon = (int)o.Icon, nSex = (int)o.Sex, nLevel = (int)o.Level });
		}
		return rec;
	}

	//清理（nOnekey 时清理列表里的全部）
	public rec_factory_clean Req_factory_clean(Session session, req_factory_clean req)
	{
		Player p = session.Player;
		List<Player> targets = new List<Player>();
		foreach (string account in p.FactoryCleanRequests)
		{
			Player o;
			if (State.Players.TryGetValue(account, out o) && o.FactoryPollute > 0 && (req.nOnekey || o.PlayerID.ToString() == req.nUID))
				targets.Add(o);
		}
		if (targets.Count == 0)
			return new rec_factory_clean { nCode = CodeNoRequest, nUID = req.nUID, nOnekey = req.nOnekey };
		int cost = Param(24) * targets.Count;
		if (p.Beans < cost)
			return new rec_factory_clean { nCode = CodeBeans, nUID = req.nUID, nOnekey = req.nOnekey };

		p.Beans -= cost;
		p.Flower += (uint)targets.Count;
		foreach (Player o in targets)
		{
			o.FactoryPollute--;
			p.FactoryCleanRequests.Remove(o.Account);
			AddRecord(o, p, EnumFactoryRecordType.clean, 1, 0);
		}
		rec_update_player update = Update(EnumResType.bean, p.Beans);
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumUpdatePlayerType.FLOWER, nValue = p.Flower });
		session.Send(update);
		return new rec_factory_clean { nUID = req.nUID, nOnekey = req.nOnekey, nPollute = targets[0].FactoryPollute };
	}

	/// <summary>写进 owner 的银行记录：actor 做了什么（PanelFactoryRecord 的文字：清理、污染的坨数，偷取的金豆，打砸抢走的点券与破坏%）</summary>
	public static void AddRecord(Player owner, Player actor, EnumFactoryRecordType type, int val1, int val2)
	{
		owner.FactoryGuests.Add(new CFactoryGuestInf
		{
			nName = actor.Name, nIcon = (int)actor.Icon, nSex = (int)actor.Sex, nLevel = (int)actor.Level, nMsgType = (int)type, nVal1 = val1, nVal2 = val2,
		});
	}

	//银行记录（旧的在前，客户端倒序显示）
	public rec_get_guest_inf Req_get_guest_inf(Session session, req_get_guest_inf req)
	{
		rec_get_guest_inf rec = new rec_get_guest_inf();
		rec.nGuestInf.AddRange(session.Player.FactoryGuests);
		return rec;
	}

	//可以求助清理的好友（互相关注的玩家，SocialHandlers）与今天还能求助的次数
	public rec_get_help_list Req_get_help_list(Session session, req_get_help_list req)
	{
		Player p = session.Player;
		rec_get_help_list rec = new rec_get_help_list { nLeft = HelpLeft(p) };
		foreach (Player o in State.Players.Values)
			if (o != p && o.HasRole && p.Follows.Contains(o.Account) && o.Follows.Contains(p.Account) && !o.FactoryCleanRequests.Contains(p.Account))
				rec.nHelpList.Add(new CFactoryHelpInf { nUID = o.PlayerID.ToString(), nName = o.Name, nIcon = (int)o.Icon, nSex = (int)o.Sex, nLevel = (int)o.Level });
		return rec;
	}

	static int HelpLeft(Player p)
	{
		if (p.FactoryHelpDay != DateTime.UtcNow.Date)
		{
			p.FactoryHelpDay = DateTime.UtcNow.Date;
			p.FactoryHelpAsked = 0;
		}
		return Math.Max(0, Param(23) - p.FactoryHelpAsked);
	}

	//求助清理：请求进入对方的清理列表
	public rec_ask_for_help Req_ask_for_help(Session session, req_ask_for_help req)
	{
		Player p = session.Player;
		if (req.nUID.Count > HelpLeft(p))
			return new rec_ask_for_help { nCode = CodeHelpLimit, nLeft = HelpLeft(p), nPollute = p.FactoryPollute };
		foreach (Player o in State.Players.Values)
			if (o != p && req.nUID.Contains(o.PlayerID.ToString()) && !o.FactoryCleanRequests.Contains(p.Account))
			{
				o.FactoryCleanRequests.Add(p.Account);
				p.FactoryHelpAsked++;
			}
		return new rec_ask_for_help { nLeft = HelpLeft(p), nPollute = p.FactoryPollute };
	}
}
