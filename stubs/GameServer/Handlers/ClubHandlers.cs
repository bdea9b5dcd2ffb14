// Stands in for the game's server: clubs, 宗族 (ClubModel, PanelClub and its screens). Clubs live in State.Clubs; a
// player's club, duty (EnumClubDuty: 1 会长, 2 副会长, 10 成员) and activity are on Player. Joining is an application
// that a leader or vice-leader agrees to or refuses, or the answer to their invitation. Creating costs ClubCreateCost,
// renaming ClubChangeNameCost (the rows of Configtb_system_param); a department's level-up costs fund and takes time as
// Configtb_club_department says. Players online get the changes pushed (rec_notify_*).
// Activity and fund (PanelClubReward, PanelClubFundRules): a club chat line adds activity, up to a daily count; a team
// round adds activity to each member whose team holds two or more of his club (Configtb_activity by that number), and
// in his first rounds of the day a win adds the row's fund. Each Monday the past week settles (PanelClubRewardRules):
// a club's rank by total activity picks the Configtb_activity_reward row, and each member may take bean × his activity.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using protobuf;

public class ClubHandlers : Handlers
{
	const int CodeNoMoney = 200;        //金豆不足
	const int CodeNameUsed = 201;       //俱乐部名称已存在
	const int CodeHaveClub = 202;       //已有俱乐部
	const int CodeNoClub = 203;         //俱乐部不存在
	const int CodeFull = 204;           //俱乐部已满
	const int CodeApplied = 205;        //已经申请过该俱乐部
	const int CodeNoRight = 206;        //没有权限
	const int CodeNoFund = 207;         //基金不足
	const int CodeLevelUp = 208;        //不能升级（升级中或已到上限）
	const int CodeNoReward = 209;       //没有可领取的奖励
	const int CodeBadName = 210;        //名称或公告不合法
	const int CodeNoApply = 211;        //申请不存在

	const int CreateCost = 8000;        //建会消耗金豆（Configtb_system_param 117 ClubCreateCost [[2,8000]]）
	const int RenameCost = 1000;        //改名消耗金豆（Configtb_system_param 127 ClubChangeNameCost [2,1000]）
	const int DivideDay = 7;            //Configtb_system_param 133 ClubDivideDay
	const int PageSize = 6;             //俱乐部列表每页个数
	const int FightActiveTime = 60;     //Configtb_system_param 120 ClubFightActiveTime：每天组队比赛得活跃度的次数
	const int ChatActiveTime = 60;      //每天俱乐部聊天得活跃度的次数（客户端的 ClubChatActiveTime 读 121 WorldChatActiveTime）
	const int ChatActiveAdd = 1;        //Configtb_system_param 137 ClubChatActiveAdd
	const int FundRounds = 5;           //Configtb_system_param 100 TeamRoundLimitGetPoint：每天前几局团队比赛可得基金
	static readonly Lazy<Configtb_activity> s_activity = new Lazy<Configtb_activity>(Table<Configtb_activity>);
	static readonly Lazy<Configtb_activity_reward> s_reward = new Lazy<Configtb_activity_reward>(Table<Configtb_activity_reward>);

	const int LeaderDuty = 1, SecLeaderDuty = 2, MemberDuty = 10;

	/// <summary>部门从当前等级升一级（同 Configtb_club_department 当前等级那行的 cost、time）：花费 1000×等级，用时 60秒×等级；
	/// 机密部门最高 3 级，其它部门不超过机密部门的等级</summary>
	static int LvlupCost(int level) { return 1000 * level; }
	static int LvlupTime(int level) { return 60 * level; }
	const int SecretMaxLevel = 3;

	static long Now() { return DateTimeOffset.UtcNow.ToUnixTimeSeconds(); }

	Club FindClub(ulong id)
	{
		return id == 0 ? null : State.Clubs.Find(c => c.ID == id);
	}

	Player FindPlayer(ulong playerId)
	{
		foreach (Player p in State.Players.Values)
			if (p.PlayerID == playerId)
				return p;
		return null;
	}

	/// <summary>成员上限：发展部门每级多 10 人</summary>
	static int MaxMembers(Club c) { return 10 + c.DevelopLevel * 10; }

	/// <summary>每天的费用：俱乐部每级 100 基金，财政部门每级减少 5%</summary>
	static int Fee(Club c) { return 100 * c.Level * (100 - 5 * (c.FinanceLevel - 1)) / 100; }

	/// <summary>推送给在线的玩家（不在线或连接已断开则不发）</summary>
	static void Notify(Player p, object msg)
	{
		if (p == null || p.Session == null)
			return;
		try { p.Session.Send(msg); }
		catch (IOException) { p.Session = null; }
		catch (ObjectDisposedException) { p.Session = null; }
	}

	/// <summary>推送给俱乐部的成员（except 除外）</summary>
	void NotifyMembers(Club c, object msg, Player except = null)
	{
		foreach (ulong id in c.Members)
		{
			Player m = FindPlayer(id);
			if (m != except)
				Notify(m, msg);
		}
	}

	static rec_notify_change_ganginfo GangInfoOf(Player p)
	{
		return new rec_notify_change_ganginfo { nGangID = p.GangID, nGangName = p.GangName, nDuty = p.GangDuty };
	}

	static bool IsManager(Player p) { return p.GangDuty == LeaderDuty || p.GangDuty == SecLeaderDuty; }

	static void Log(Club c, string desc)
	{
		c.Logs.Add(new GangLog { nType = 0, desc = DateTime.Now.ToString("MM-dd HH:mm ") + desc });
	}

	/// <summary>升级到时的部门升上去</summary>
	static void FinishLvlup(Club c)
	{
		if (c.LvlupType == 0 || c.LvlupEnd > Now())
			return;
		if (c.LvlupType == 1) c.Level++;
		else if (c.LvlupType == 2) c.FinanceLevel++;
		else c.DevelopLevel++;
		c.LvlupType = 0;
		c.LvlupEnd = 0;
	}

	GangInf ToGangInf(Club c)
	{
		Player leader = null;
		foreach (ulong id in c.Members)
		{
			Player m = FindPlayer(id);
			if (m != null && m.GangDuty == LeaderDuty)
				leader = m;
		}
		return new GangInf
		{
			nGangID = c.ID,
			nGangName = c.Name,
			nGangLevel = c.Level,
			nGangNotice = c.Notice,
			nLeaderName = leader != null ? leader.Name : "",
			nMemCount = c.Members.Count,
			nMaxMemCount = MaxMembers(c),
			nFund = c.Fund,
			nFee = Fee(c),
			nFeeDays = c.FeeDays,
			nGangLeaderName = leader != null ? leader.Name : "",
			nGangLeaderPlayerId = leader != null ? (int)leader.PlayerID : 0,
			nGangLeaderSex = leader != null ? (int)leader.Sex : 0,
			nGangLeaderIcon = leader != null ? leader.Icon : 0,
			nGangCount = c.Members.Count,
			nGangMaxCount = MaxMembers(c),
		};
	}

	static void Join(Player p, Club c, int duty)
	{
		p.GangID = c.ID;
		p.GangName = c.Name;
		p.GangDuty = duty;
		p.GangActive = p.GangChatAct = 0;
		c.Members.Add(p.PlayerID);
	}

	static void Leave(Player p, Club c)
	{
		c.Members.Remove(p.PlayerID);
		p.GangID = 0;
		p.GangName = "";
		p.GangDuty = 0;
		p.GangActive = p.GangChatAct = 0;
	}

	static bool ValidName(string name)
	{
		return !string.IsNullOrEmpty(name) && name.Length >= 2 && name.Length <= 10;
	}

	static bool ValidNotice(string notice)
	{
		return !string.IsNullOrEmpty(notice) && notice.Length >= 5 && notice.Length <= 100;
	}

	public rec_gang_info Req_gang_info(Session session, req_gang_info req)
	{
		Club c = FindClub(req.nGangID != 0 ? req.nGangID : session.Player.GangID);
		if (c == null)
			return new rec_gang_info();     //没有此俱乐部（已解散）：nGangInf 为空
		return new rec_gang_info { nGangInf = ToGangInf(c) };
	}

	public rec_get_gang_list Req_get_gang_list(Session session, req_get_gang_list req)
	{
		int maxPage = Math.Max(1, (State.Clubs.Count + PageSize - 1) / PageSize);
		int page = Math.Min(Math.Max(1, req.nPage), maxPage);
		rec_get_gang_list rec = new rec_get_gang_list { nPage = page, nMaxPage = maxPage };
		for (int i = (page - 1) * PageSize; i < State.Clubs.Count && i < page * PageSize; i++)
			rec.nGangInf.Add(ToGangInf(State.Clubs[i]));
		return rec;
	}

	public rec_find_gangs Req_find_gangs(Session session, req_find_gangs req)
	{
		rec_find_gangs rec = new rec_find_gangs();
		foreach (Club c in State.Clubs)
		{
			if (req.nGangID != 0 ? c.ID == req.nGangID : (!string.IsNullOrEmpty(req.nName) && c.Name.Contains(req.nName)))
			{
				GangInf g = ToGangInf(c);
				rec.nGangInf.Add(new CGangInf
				{
					nGangID = g.nGangID, nGangName = g.nGangName, nGangLevel = g.nGangLevel, nGangNotice = g.nGangNotice,
					nGangLeaderName = g.nGangLeaderName, nGangLeaderPlayerId = g.nGangLeaderPlayerId, nGangLeaderSex = g.nGangLeaderSex,
					nGangLeaderIcon = g.nGangLeaderIcon, nGangCount = g.nGangCount, nGangMaxCount = g.nGangMaxCount, nFee = g.nFee, nFund = g.nFund,
				});
			}
		}
		return rec;
	}

	public rec_create_gang Req_create_gang(Session session, req_create_gang req)
	{
		Player p = session.Player;
		if (p.GangID != 0)
			return new rec_create_gang { nCode = CodeHaveClub };
		if (!ValidName(req.gangName) || !ValidNotice(req.gangNotice))
			return new rec_create_gang { nCode = CodeBadName };
		if (State.Clubs.Exists(c => c.Name == req.gangName))
			return new rec_create_gang { nCode = CodeNameUsed };
		if (p.Beans < CreateCost)
			return new rec_create_gang { nCode = CodeNoMoney };
		p.Beans -= CreateCost;
		session.Send(BeansUpdate(p));

		ulong id = 1001;       //俱乐部编号从 1001 起
		foreach (Club c in State.Clubs)
			id = Math.Max(id, c.ID + 1);
		Club club = new Club { ID = id, Name = req.gangName, Notice = req.gangNotice };
		State.Clubs.Add(club);
		foreach (Club c in State.Clubs)
		{
			c.Applies.Remove(p.PlayerID);
			c.Invites.Remove(p.PlayerID);
		}
		Join(p, club, LeaderDuty);
		Log(club, p.Name + "创建了俱乐部");
		return new rec_create_gang { nGangID = (int)club.ID };
	}

	static rec_update_player BeansUpdate(Player p)
	{
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.bean, nValue = p.Beans });
		return update;
	}

	public rec_join_gang Req_join_gang(Session session, req_join_gang req)
	{
		Player p = session.Player;
		Club c = FindClub(req.nGangID);
		if (p.GangID != 0)
			return new rec_join_gang { nCode = CodeHaveClub, nInvite = req.nInvite };
		if (c == null)
			return new rec_join_gang { nCode = CodeNoClub, nInvite = req.nInvite };
		if (c.Members.Count >= MaxMembers(c))
			return new rec_join_gang { nCode = CodeFull, nInvite = req.nInvite };
		//响应邀请：被邀请过的直接入会
		if (req.nInvite == 1 && c.Invites.Contains(p.PlayerID))
		{
			foreach (Club other in State.Clubs)
			{
				other.Applies.Remove(p.PlayerID);
				other.Invites.Remove(p.PlayerID);
			}
			Join(p, c, MemberDuty);
			Log(c, p.Name + "应邀加入了俱乐部");
			session.Send(GangInfoOf(p));
			NotifyMembers(c, new rec_notify_gangcount { nCount = c.Members.Count, nMaxCount = MaxMembers(c) }, p);
			return new rec_join_gang { nInvite = req.nInvite };
		}
		if (c.Applies.Contains(p.PlayerID))
			return new rec_join_gang { nCode = CodeApplied, nInvite = req.nInvite };
		c.Applies.Add(p.PlayerID);
		foreach (ulong id in c.Members)
		{
			Player m = FindPlayer(id);
			if (m != null && IsManager(m))
				Notify(m, new rec_notify_gang_apply_msg());
		}
		return new rec_join_gang { nInvite = req.nInvite };
	}

	//邀请玩家入会：对方在线时收到邀请（聊天里的链接），点链接即 req_join_gang nInvite 1
	public rec_gang_invite Req_gang_invite(Session session, req_gang_invite req)
	{
		Player p = session.Player;
		Club c = FindClub(p.GangID);
		Player target = FindPlayer(req.nPlayerID);
		if (c == null || !IsManager(p))
			return new rec_gang_invite { nCode = CodeNoRight, nPlayerID = req.nPlayerID };
		if (target == null || target.GangID != 0)
			return new rec_gang_invite { nCode = CodeHaveClub, nPlayerID = req.nPlayerID };
		if (c.Members.Count >= MaxMembers(c))
			return new rec_gang_invite { nCode = CodeFull, nPlayerID = req.nPlayerID };
		if (!c.Invites.Contains(target.PlayerID))
			c.Invites.Add(target.PlayerID);
		Notify(target, new rec_notify_ganginvite { nPlayerID = p.PlayerID, nPlayerName = p.Name, nGangID = c.ID, nGangName = c.Name });
		return new rec_gang_invite { nPlayerID = req.nPlayerID };
	}

	//是否有申请加入宗族的消息（宗族红点）
	public rec_have_gang_apply_msg Req_have_gang_apply_msg(Session session, req_have_gang_apply_msg req)
	{
		Club c = FindClub(session.Player.GangID);
		bool have = c != null && IsManager(session.Player) && c.Applies.Count > 0;
		return new rec_have_gang_apply_msg() { nHaveMsg = have ? 1 : 0 };
	}

	public rec_gang_apply_msg Req_gang_apply_msg(Session session, req_gang_apply_msg req)
	{
		Club c = FindClub(session.Player.GangID);
		if (c == null || !IsManager(session.Player))
			return new rec_gang_apply_msg { nCode = CodeNoRight };
		rec_gang_apply_msg rec = new rec_gang_apply_msg();
		foreach (ulong id in c.Applies)
		{
			Player a = FindPlayer(id);
			if (a != null)
				rec.nApplyMsg.Add(new ApplyMsg { nName = a.Name, nUID = a.Account, nLevel = (int)a.Level, nSex = (int)a.Sex, nBeans = (ulong)Math.Max(0, a.Beans), nPlayerId = a.PlayerID, nIcon = a.Icon });
		}
		return rec;
	}

	public rec_gang_agree_apply Req_gang_agree_apply(Session session, req_gang_agree_apply req)
	{
		Player p = session.Player;
		Club c = FindClub(p.GangID);
		if (c == null || !IsManager(p))
			return new rec_gang_agree_apply { nCode = CodeNoRight, nPlayerID = req.nPlayerID };
		Player a = c.Applies.Contains(req.nPlayerID) ? FindPlayer(req.nPlayerID) : null;
		if (a == null)
			return new rec_gang_agree_apply { nCode = CodeNoApply, nPlayerID = req.nPlayerID };
		if (a.GangID != 0)
		{
			c.Applies.Remove(a.PlayerID);
			return new rec_gang_agree_apply { nCode = CodeHaveClub, nPlayerID = req.nPlayerID };
		}
		if (c.Members.Count >= MaxMembers(c))
			return new rec_gang_agree_apply { nCode = CodeFull, nPlayerID = req.nPlayerID };
		foreach (Club other in State.Clubs)
		{
			other.Applies.Remove(a.PlayerID);
			other.Invites.Remove(a.PlayerID);
		}
		Join(a, c, MemberDuty);
		Log(c, a.Name + "加入了俱乐部");
		Notify(a, GangInfoOf(a));
		NotifyMembers(c, new rec_notify_gangcount { nCount = c.Members.Count, nMaxCount = MaxMembers(c) }, a);
		return new rec_gang_agree_apply { nPlayerID = req.nPlayerID };
	}

	public rec_gang_refuse_apply Req_gang_refuse_apply(Session session, req_gang_refuse_apply req)
	{
		Player p = session.Player;
		Club c = FindClub(p.GangID);
		if (c == null || !IsManager(p))
			return new rec_gang_refuse_apply { nCode = CodeNoRight, nPlayerID = req.nPlayerID };
		if (!c.Applies.Remove(req.nPlayerID))
			return new rec_gang_refuse_apply { nCode = CodeNoApply, nPlayerID = req.nPlayerID };
		Notify(FindPlayer(req.nPlayerID), new rec_notify_gang_refuse_apply { nName = c.Name });
		return new rec_gang_refuse_apply { nPlayerID = req.nPlayerID };
	}

	public rec_get_gang_mem Req_get_gang_mem(Session session, req_get_gang_mem req)
	{
		Club c = FindClub(session.Player.GangID);
		if (c == null)
			return new rec_get_gang_mem { nCode = CodeNoClub };
		rec_get_gang_mem rec = new rec_get_gang_mem();
		foreach (ulong id in c.Members)
		{
			Player m = FindPlayer(id);
			if (m != null)
				rec.nGangMemInf.Add(new GangMemInf
				{
					nUID = m.Account, nName = m.Name, nLevel = (int)m.Level, nSex = (int)m.Sex, nIcon = m.Icon, nDuty = m.GangDuty,
					nPlayerId = m.PlayerID, nSta = 3, nBean = (ulong)Math.Max(0, m.Beans), nActive = m.GangActive,
				});
		}
		return rec;
	}

	public rec_get_gang_log Req_get_gang_log(Session session, req_get_gang_log req)
	{
		Club c = FindClub(session.Player.GangID);
		if (c == null)
			return new rec_get_gang_log { nCode = CodeNoClub };
		rec_get_gang_log rec = new rec_get_gang_log();
		rec.nGangLog.AddRange(c.Logs);
		return rec;
	}

	public rec_gang_change_duty Req_gang_change_duty(Session session, req_gang_change_duty req)
	{
		Player p = session.Player;
		Club c = FindClub(p.GangID);
		Player m = FindPlayer(req.nChangeUid);
		if (c == null || p.GangDuty != LeaderDuty || m == null || m == p || m.GangID != c.ID
			|| (req.nDuty != LeaderDuty && req.nDuty != SecLeaderDuty && req.nDuty != MemberDuty))
			return new rec_gang_change_duty { nCode = CodeNoRight, nChangeUid = req.nChangeUid, nDuty = req.nDuty };
		m.GangDuty = req.nDuty;
		if (req.nDuty == LeaderDuty)
		{
			p.GangDuty = MemberDuty;
			Log(c, p.Name + "将会长转让给" + m.Name);
			Notify(p, GangInfoOf(p));
		}
		else
			Log(c, m.Name + "成为" + (req.nDuty == SecLeaderDuty ? "副会长" : "普通成员"));
		Notify(m, GangInfoOf(m));
		return new rec_gang_change_duty { nChangeUid = req.nChangeUid, nDuty = req.nDuty };
	}

	//nOpt 0:自己退出 其它:踢出 nPlayerID
	public rec_quit_gang Req_quit_gang(Session session, req_quit_gang req)
	{
		Player p = session.Player;
		Club c = FindClub(p.GangID);
		if (c == null)
			return new rec_quit_gang { nCode = CodeNoClub, nOpt = req.nOpt, nPlayerID = req.nPlayerID };
		if (req.nOpt == 0)
		{
			if (p.GangDuty == LeaderDuty)       //会长无法退出俱乐部，请先转让职位
				return new rec_quit_gang { nCode = CodeNoRight, nOpt = req.nOpt };
			Leave(p, c);
			Log(c, p.Name + "退出了俱乐部");
			NotifyMembers(c, new rec_notify_quitgang { nName = p.Name });
			return new rec_quit_gang { nOpt = req.nOpt };
		}
		Player m = FindPlayer(req.nPlayerID);
		bool can = m != null && m != p && m.GangID == c.ID
			&& (p.GangDuty == LeaderDuty || (p.GangDuty == SecLeaderDuty && m.GangDuty == MemberDuty));
		if (!can)
			return new rec_quit_gang { nCode = CodeNoRight, nOpt = req.nOpt, nPlayerID = req.nPlayerID };
		Leave(m, c);
		Log(c, m.Name + "被" + p.Name + "踢出俱乐部");
		Notify(m, GangInfoOf(m));
		return new rec_quit_gang { nOpt = req.nOpt, nPlayerID = req.nPlayerID };
	}

	public rec_change_gang_name Req_change_gang_name(Session session, req_change_gang_name req)
	{
		Player p = session.Player;
		Club c = FindClub(p.GangID);
		if (c == null || p.GangDuty != LeaderDuty)
			return new rec_change_gang_name { nCode = CodeNoRight };
		if (!ValidName(req.nGangName))
			return new rec_change_gang_name { nCode = CodeBadName };
		if (State.Clubs.Exists(o => o.Name == req.nGangName))
			return new rec_change_gang_name { nCode = CodeNameUsed };
		if (p.Beans < RenameCost)
			return new rec_change_gang_name { nCode = CodeNoMoney };
		p.Beans -= RenameCost;
		session.Send(BeansUpdate(p));
		Log(c, p.Name + "将俱乐部改名为" + req.nGangName);
		c.Name = req.nGangName;
		foreach (ulong id in c.Members)
		{
			Player m = FindPlayer(id);
			if (m != null)
				m.GangName = c.Name;
			if (m != p)
				Notify(m, GangInfoOf(m));
		}
		return new rec_change_gang_name { nGangName = c.Name };
	}

	public rec_change_gang_notice Req_change_gang_notice(Session session, req_change_gang_notice req)
	{
		Player p = session.Player;
		Club c = FindClub(p.GangID);
		if (c == null || !IsManager(p))
			return new rec_change_gang_notice { nCode = CodeNoRight };
		if (!ValidNotice(req.nGangNotice))
			return new rec_change_gang_notice { nCode = CodeBadName };
		c.Notice = req.nGangNotice;
		Log(c, p.Name + "修改了俱乐部公告");
		return new rec_change_gang_notice { nGangNotice = c.Notice };
	}

	public rec_gang_lvl_info Req_gang_lvl_info(Session session, req_gang_lvl_info req)
	{
		Club c = FindClub(session.Player.GangID);
		if (c == null)
			return new rec_gang_lvl_info { nCode = CodeNoClub };
		FinishLvlup(c);
		return new rec_gang_lvl_info
		{
			nLvl = c.Level,
			nFinanceLvl = c.FinanceLevel,
			nDevelopmentLvl = c.DevelopLevel,
			nLvlupType = c.LvlupType,
			nLvlupTime = c.LvlupType == 0 ? 0 : (int)(c.LvlupEnd - Now()),
			nFee = Fee(c),
			nFund = c.Fund,
		};
	}

	//nLvlType 1:机密（俱乐部等级） 2:财政 3:发展
	public rec_gang_lvl_up Req_gang_lvl_up(Session session, req_gang_lvl_up req)
	{
		Player p = session.Player;
		Club c = FindClub(p.GangID);
		if (c == null || !IsManager(p))
			return new rec_gang_lvl_up { nCode = CodeNoRight, nLvlType = req.nLvlType };
		FinishLvlup(c);
		int level = req.nLvlType == 1 ? c.Level : req.nLvlType == 2 ? c.FinanceLevel : req.nLvlType == 3 ? c.DevelopLevel : 0;
		int cap = req.nLvlType == 1 ? SecretMaxLevel : c.Level;
		if (level == 0 || c.LvlupType != 0 || level >= cap)
			return new rec_gang_lvl_up { nCode = CodeLevelUp, nLvlType = req.nLvlType };
		//基金要多于 花费 + 每天费用 × 分红周期
		int cost = LvlupCost(level);
		if (c.Fund <= cost + Fee(c) * DivideDay)
			return new rec_gang_lvl_up { nCode = CodeNoFund, nLvlType = req.nLvlType };
		c.Fund -= cost;
		c.LvlupType = req.nLvlType;
		c.LvlupEnd = Now() + LvlupTime(level);
		Log(c, p.Name + "开始升级部门" + req.nLvlType + "到" + (level + 1) + "级");
		return new rec_gang_lvl_up { nLvlType = req.nLvlType, nTime = LvlupTime(level) };
	}

	static void NewDay(Player p)
	{
		if (p.GangDay == DateTime.Now.Date)
			return;
		p.GangDay = DateTime.Now.Date;
		p.GangPlayCnt = p.GangChatCnt = p.GangTeamRounds = 0;
	}

	/// <summary>换周（周一）时结算上周：俱乐部按总活跃度排名，名次那行（Configtb_activity_reward，rank 0 为其余名次）的
	/// bean × 总活跃度由成员按活跃度占比分得，即 bean × 自己的活跃度；然后活跃度从零算起</summary>
	public static void NewWeek(GameState state)
	{
		DateTime week = DateTime.Now.Date.AddDays(-(((int)DateTime.Now.DayOfWeek + 6) % 7));
		if (state.ClubWeek == week)
			return;
		bool settle = state.ClubWeek != default(DateTime);
		state.ClubWeek = week;
		if (!settle)
			return;
		List<List<Player>> clubs = state.Clubs.Select(c => state.Players.Values.Where(m => m.GangID == c.ID).ToList()).OrderByDescending(ms => ms.Sum(m => m.GangActive)).ToList();
		for (int rank = 1; rank <= clubs.Count; rank++)
		{
			Configtb_activity_rewardLine line = s_reward.Value.m_dataArr.First(l => l.rank[0] == 0 || l.rank[0] <= rank && rank <= l.rank[l.rank.Length - 1]);
			foreach (Player m in clubs[rank - 1])
			{
				m.GangReward = line.bean * m.GangActive;
				m.GangRewardSta = m.GangActive > 0 ? 1 : 0;
				m.GangActive = m.GangChatAct = 0;
			}
		}
	}

	static void AddActive(GameState state, Player p, int n)
	{
		NewWeek(state);
		p.GangActive += n;
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.clubActive, nValue = p.GangActive });
		Notify(p, update);
	}

	/// <summary>俱乐部聊天一条得 ClubChatActiveAdd 活跃度，每天 ChatActiveTime 次</summary>
	public static void ChatActive(GameState state, Player p)
	{
		NewDay(p);
		if (p.GangID == 0 || p.GangChatCnt >= ChatActiveTime)
			return;
		p.GangChatCnt++;
		AddActive(state, p, ChatActiveAdd);
		p.GangChatAct += ChatActiveAdd;
	}

	/// <summary>团队模式一局结算：队伍中同俱乐部的玩家 n 人（至少 2 人，敌方没有同俱乐部的人）按 Configtb_activity 中 number 为 n
	/// 的那行，每人胜利得 activity[0]、失败得 activity[1] 活跃度（每天 FightActiveTime 次）；在自己当天前 FundRounds 局中
	/// 胜利的，每人给俱乐部加 fund 基金</summary>
	public static void TeamRound(GameState state, List<BattleSeat> seats, int winTeam)
	{
		foreach (BattleSeat s in seats.FindAll(o => o.IsHuman))
		{
			Player p = s.Player;
			NewDay(p);
			p.GangTeamRounds++;
			Club c = state.Clubs.Find(o => o.ID == p.GangID);
			int n = seats.Count(o => o.IsHuman && o.Team == s.Team && o.Player.GangID == p.GangID);
			Configtb_activityLine line = s_activity.Value.m_dataArr.Where(l => l.number <= n).OrderByDescending(l => l.number).FirstOrDefault();
			if (c == null || line == null || seats.Exists(o => o.IsHuman && o.Team != s.Team && o.Player.GangID == p.GangID))
				continue;
			bool win = s.Team == winTeam;
			if (p.GangPlayCnt < FightActiveTime)
			{
				p.GangPlayCnt++;
				AddActive(state, p, line.activity[win ? 0 : 1]);
			}
			if (win && p.GangTeamRounds <= FundRounds)
				c.Fund += line.fund;
		}
	}

	public rec_get_activity_inf Req_get_activity_inf(Session session, req_get_activity_inf req)
	{
		Player p = session.Player;
		Club c = FindClub(p.GangID);
		NewWeek(State);
		NewDay(p);
		if (c == null)
			return new rec_get_activity_inf { nCode = CodeNoClub };
		int total = 0;
		foreach (ulong id in c.Members)
		{
			Player m = FindPlayer(id);
			if (m != null)
				total += m.GangActive;
		}
		return new rec_get_activity_inf
		{
			nTotal = total,
			nMyAct = p.GangActive,
			nPlayAct = p.GangActive - p.GangChatAct,
			nPlayerActCnt = p.GangPlayCnt,
			nGangChatAct = p.GangChatAct,
			nGangChatActCnt = p.GangChatCnt,
			nMyReward = p.GangReward,
			nRewardSta = p.GangRewardSta,
		};
	}

	public rec_get_activity_reward Req_get_activity_reward(Session session, req_get_activity_reward req)
	{
		Player p = session.Player;
		NewWeek(State);
		if (p.GangID == 0 || p.GangRewardSta != 1)
			return new rec_get_activity_reward { nCode = CodeNoReward };
		p.GangRewardSta = 2;
		p.Beans += p.GangReward;
		session.Send(BeansUpdate(p));
		return new rec_get_activity_reward();
	}
}
