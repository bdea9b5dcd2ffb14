// Stands in for the game's server: tasks and the daily sign-in (TaskModel, PanelTask, PanelSignReward).
// Tasks are the rows of the game's own task table (src/Assets/Config/Configtb_task.txt): as a real server hands out
// the task table's tasks, a player who has none yet is given every row (nSta 1: under way, nProce1 the progress
// towards the row's times). A task whose progress reaches its times is finished (nSta 2); taking its reward adds the
// reward (reward [EnumMallMoneyType, num], or [0, item id, num]) and marks it taken (nSta 3).
// Progress: what the player does advances the tasks whose link names where it is done (link "match": a round played
// in free mode, "match,team": a round in team mode, "mall": an item bought in the mall); the other areas call
// RoundPlayed / Advance, and the change is pushed as rec_task_update.
// Sign-in: the seven days of Configtb_login_reward, one day taken a calendar day (reward [EnumMallMoneyType, num]);
// rec_get_login_reward_inf lists each day's state (0: not yet, 1: to take today, 2: taken); after the seventh day a
// new round begins the next day.
using System;
using System.IO;
using protobuf;
using UnityEngine;

public class TaskHandlers : Handlers
{
	const int CodeNoTask = 240;         //任务不存在（Configtb_ncode_tips）
	const int CodeTaskTaken = 241;      //任务奖励已经领取过了
	const int CodeTaskUnfinished = 242; //任务还没有完成
	const int CodeSignedToday = 243;    //今天已经签到过了
	const int CodeSignWrongDay = 244;   //还不能领取这一天的签到奖励

	const int SignRound = 7;            //一轮签到的天数

	static readonly Lazy<Configtb_task> s_tasks = new Lazy<Configtb_task>(Table<Configtb_task>);
	static readonly Lazy<Configtb_login_reward> s_signs = new Lazy<Configtb_login_reward>(Table<Configtb_login_reward>);

	/// <summary>玩家还没有任务时，发给他任务表的全部任务</summary>
	public static void GiveTasks(Player p)
	{
		if (p.Tasks.Count > 0)
			return;
		foreach (TDTask line in s_tasks.Value.m_dataArr)
			p.Tasks.Add(new CTaskInf { nTaskID = line.id, nSta = 1 });
	}

	/// <summary>加一种货币（EnumMallMoneyType），返回推给客户端的变化</summary>
	public static CUpdateInf AddMoney(Player p, int type, int num)
	{
		switch ((EnumMallMoneyType)type)
		{
			case EnumMallMoneyType.coin:
				p.Gold += (uint)num;
				return new CUpdateInf { nType = (uint)EnumResType.coin, nValue = p.Gold };
			case EnumMallMoneyType.bean:
				p.Beans += num;
				return new CUpdateInf { nType = (uint)EnumResType.bean, nValue = p.Beans };
			case EnumMallMoneyType.flower:
				p.Flower += (uint)num;
				return new CUpdateInf { nType = (uint)EnumResType.flower, nValue = p.Flower };
			case EnumMallMoneyType.diamond:
				p.Diamond += num;
				return new CUpdateInf { nType = (uint)EnumResType.diamond, nValue = p.Diamond };
		}
		throw new ArgumentException("no such money " + type);
	}

	/// <summary>玩家做了任务表 link 所指的一件事：推进这些任务的进度，完成时 nSta 2，推送给在线的玩家</summary>
	public static void Advance(Player p, string link)
	{
		GiveTasks(p);
		rec_task_update update = new rec_task_update();
		foreach (CTaskInf task in p.Tasks)
		{
			TDTask line = s_tasks.Value.GetLine(task.nTaskID);
			if (task.nSta != 1 || line == null || line.link != link)
				continue;
			task.nProce1 = Math.Min(task.nProce1 + 1, line.times);
			if (task.nProce1 >= line.times)
				task.nSta = 2;
			update.nTaskInf.Add(new CTaskUpdateInf { nOpt = 3, nTaskID = task.nTaskID, nSta = task.nSta, nProce1 = task.nProce1, nProce2 = task.nProce2 });
		}
		if (update.nTaskInf.Count > 0 && p.Session != null)
			p.Session.Send(update);
	}

	/// <summary>玩家打完一局（EnumGameMode）：自由模式、团队模式的任务</summary>
	public static void RoundPlayed(Player p, uint mode)
	{
		if (mode == (uint)EnumGameMode.free)
			Advance(p, "match");
		else if (mode == (uint)EnumGameMode.team)
			Advance(p, "match,team");
	}

	public rec_get_task_list Req_get_task_list(Session session, req_get_task_list req)
	{
		GiveTasks(session.Player);
		rec_get_task_list rec = new rec_get_task_list();
		rec.nTaskList.AddRange(session.Player.Tasks);
		return rec;
	}

	public rec_get_task_award Req_get_task_award(Session session, req_get_task_award req)
	{
		Player p = session.Player;
		CTaskInf task = p.Tasks.Find(t => t.nTaskID == req.nTaskID);
		TDTask line = s_tasks.Value.GetLine(req.nTaskID);
		if (task == null || line == null)
			return new rec_get_task_award { nCode = CodeNoTask };
		if (task.nSta == 3)
			return new rec_get_task_award { nCode = CodeTaskTaken };
		if (task.nSta != 2)
			return new rec_get_task_award { nCode = CodeTaskUnfinished };
		task.nSta = 3;

		rec_task_update update = new rec_task_update();
		update.nTaskInf.Add(new CTaskUpdateInf { nOpt = 3, nTaskID = task.nTaskID, nSta = task.nSta, nProce1 = task.nProce1, nProce2 = task.nProce2 });
		session.Send(update);
		if (line.reward[0] > 0)
		{
			rec_update_player money = new rec_update_player();
			money.nUpdateInf.Add(AddMoney(p, line.reward[0], line.reward[1]));
			session.Send(money);
		}
		else
			session.Send(MailHandlers.AddItem(p, line.reward[1], line.reward[2], 0));
		return new rec_get_task_award();
	}

	/// <summary>新的一天开始新一轮签到（上一轮签满了）</summary>
	static void CheckSignRound(Player p)
	{
		if (p.SignDays >= SignRound && p.SignDate < DateTime.Now.Date)
			p.SignDays = 0;
	}

	public rec_get_login_reward_inf Req_get_login_reward_inf(Session session, req_get_login_reward_inf req)
	{
		Player p = session.Player;
		CheckSignRound(p);
		bool signedToday = p.SignDate == DateTime.Now.Date;
		rec_get_login_reward_inf rec = new rec_get_login_reward_inf();
		for (int day = 1; day <= SignRound; day++)
			rec.nLoginReward.Add(day <= p.SignDays ? 2 : day == p.SignDays + 1 && !signedToday ? 1 : 0);
		return rec;
	}

	public rec_fetch_login_reward Req_fetch_login_reward(Session session, req_fetch_login_reward req)
	{
		Player p = session.Player;
		CheckSignRound(p);
		if (p.SignDate == DateTime.Now.Date)
			return new rec_fetch_login_reward { nCode = CodeSignedToday, nDay = req.nDay };
		if (req.nDay != p.SignDays + 1)
			return new rec_fetch_login_reward { nCode = CodeSignWrongDay, nDay = req.nDay };
		p.SignDays = req.nDay;
		p.SignDate = DateTime.Now.Date;

		TDLoginReward line = s_signs.Value.GetLine(req.nDay);
		rec_update_player money = new rec_update_player();
		money.nUpdateInf.Add(AddMoney(p, line.reward[0], line.reward[1]));
		session.Send(money);
		return new rec_fetch_login_reward { nDay = req.nDay };
	}
}
