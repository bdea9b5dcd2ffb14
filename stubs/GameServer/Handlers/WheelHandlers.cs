// Stands in for the game's server: the lucky wheel (WheelModel, PanelWheelBonus, PanelWheelExchange). A spin costs
// Configtb_system_param WheelTurnCost energy and draws one row of the game's wheel table (src/Assets/Config/
// Configtb_wheel.txt, option [EnumWheelType, ...]) with System.Random; its result is applied to the player at once
// and pushed as rec_update_player. Operation rows (steal, destroy, exchange, box) stay the player's pending event
// (rec_open_turningtable.nEvent) until done or dropped.
using System;
using System.Collections.Generic;
using System.IO;
using protobuf;
using LitJson;
using UnityEngine;

public class WheelHandlers : Handlers
{
	const int CodeNoEnergy = 260;       //能量不足（Configtb_ncode_tips）
	const int CodeNoOperation = 261;    //没有可进行的转盘操作（Configtb_ncode_tips）
	const int CodeNoGold = 262;         //点券不足（Configtb_ncode_tips）
	const int CodeNoBeans = 18;         //金豆不足（客户端自己也用这个码）
	const int RepayBeans = 1000;        //偷取/打砸没有目标时补偿的金豆
	const int DestroyBeans = 1000;      //打砸得到（成功或失败补偿）的金豆
	const int DestroyGold = 10;         //打砸成功得到的点券
	const int DestroyDamage = 20;       //打砸一次增加的破坏程度（到100进入保护）
	const int GuardLimit = 3;           //警卫上限（PanelWheelBonus：nProtector == 3 即满）

	static readonly System.Random s_random = new System.Random();

	static readonly Lazy<Configtb_wheel> s_wheel = new Lazy<Configtb_wheel>(Table<Configtb_wheel>);
	static readonly Lazy<Configtb_wheel_box> s_box = new Lazy<Configtb_wheel_box>(Table<Configtb_wheel_box>);
	static readonly Lazy<Configtb_system_param> s_param = new Lazy<Configtb_system_param>(Table<Configtb_system_param>);

	static int TurnCost { get { return s_param.Value.GetLine(14).getInt; } }
	static int StealRatio { get { return s_param.Value.GetLine(34).getListInt[0]; } }     //偷取对方金豆的百分比
	static int StealCalm { get { return s_param.Value.GetLine(55).getInt; } }             //偷取失败时系统补偿的金豆

	static JsonData Option(int eventId)
	{
		return JsonMapper.ToObject(s_wheel.Value.GetLine(eventId).option);
	}

	static List<Player> OtherRoles(GameState state, Player p)
	{
		List<Player> others = new List<Player>();
		foreach (Player other in state.Players.Values)
			if (other != p && other.HasRole)
				others.Add(other);
		return others;
	}

	static bool HasOtherRole(GameState state, Player p)
	{
		return OtherRoles(state, p).Count > 0;
	}

	static bool PendingIs(Player p, EnumWheelType type)
	{
		return p.WheelEvent != 0 && (EnumWheelType)int.Parse(Option(p.WheelEvent)[0].ToString()) == type;
	}

	static CTargetFactoryInf FactoryInf(Player t)
	{
		//工厂等级：工厂还没有自己的状态时按1级
		return new CTargetFactoryInf { nUID = t.Account, nName = t.Name, nIcon = (int)t.Icon, nSex = (int)t.Sex, nFactroyLevel = 1, nBeans = t.Beans };
	}

	public rec_open_turningtable Req_open_turningtable(Session session, req_open_turningtable req)
	{
		Player p = session.Player;
		rec_open_turningtable rec = new rec_open_turningtable { nEvent = p.WheelEvent };
		rec.nBoxIndex.AddRange(p.WheelBoxes);
		return rec;
	}

	public rec_truning_table Req_truning_table(Session session, req_truning_table req)
	{
		Player p = session.Player;
		if (p.Energy < TurnCost)
			return new rec_truning_table { nCode = CodeNoEnergy };
		p.Energy -= (uint)TurnCost;

		var rows = s_wheel.Value.m_dataArr;
		Configtb_wheelLine line = rows[s_random.Next(rows.Length)];
		JsonData option = Option(line.id);
		rec_truning_table rec = new rec_truning_table { nEvent = line.id, nSucess = true };
		rec_update_player update = new rec_update_player();
		p.WheelEvent = 0;
		switch ((EnumWheelType)int.Parse(option[0].ToString()))
		{
			case EnumWheelType.bean:
				p.Beans += int.Parse(option[1].ToString());
				break;
			case EnumWheelType.coin:
				p.Gold += uint.Parse(option[1].ToString());
				break;
			case EnumWheelType.energy:
				p.Energy += uint.Parse(option[1].ToString());
				break;
			case EnumWheelType.guard:
				if (p.Protector < GuardLimit)
					p.Protector++;
				else
					p.Energy += 1;          //警卫已满，归还一点能量
				update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.guard, nValue = p.Protector });
				break;
			case EnumWheelType.steal:
			case EnumWheelType.destroy:
				rec.nSucess = HasOtherRole(State, p);
				if (rec.nSucess)
					p.WheelEvent = line.id;
				else
				{
					rec.nRepay = RepayBeans;
					p.Beans += RepayBeans;
				}
				break;
			case EnumWheelType.box:
				p.WheelBoxes.Clear();
				p.WheelBoxLayout.Clear();
				foreach (Configtb_wheel_boxLine box in s_box.Value.m_dataArr)
					p.WheelBoxLayout.Insert(s_random.Next(p.WheelBoxLayout.Count + 1), box.id);
				p.WheelEvent = line.id;
				break;
			case EnumWheelType.exchange:
				p.WheelEvent = line.id;
				break;
		}
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.energy, nValue = p.Energy });
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.bean, nValue = p.Beans });
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.coin, nValue = p.Gold });
		session.Send(update);
		return rec;
	}

	/// <summary>转到兑换：按转盘表那一行的 [金豆, 点券] 兑换</summary>
	public rec_exchange_gold Req_exchange_gold(Session session, req_exchange_gold req)
	{
		Player p = session.Player;
		if (!PendingIs(p, EnumWheelType.exchange))
			return new rec_exchange_gold { nCode = CodeNoOperation };
		JsonData price = Option(p.WheelEvent)[1];
		int cost = int.Parse(price[0].ToString()), get = int.Parse(price[1].ToString());
		if (p.Beans < cost)
			return new rec_exchange_gold { nCode = CodeNoBeans };
		p.Beans -= cost;
		p.Gold += (uint)get;
		p.WheelEvent = 0;
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.bean, nValue = p.Beans });
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.coin, nValue = p.Gold });
		session.Send(update);
		return new rec_exchange_gold { nGold = (int)p.Gold };
	}

	/// <summary>放弃转到的操作（兑换、偷取、打砸）</summary>
	public rec_drop_operation Req_drop_operation(Session session, req_drop_operation req)
	{
		session.Player.WheelEvent = 0;
		return new rec_drop_operation();
	}

	/// <summary>转到偷取：从其他玩家里随机给出最多3个目标</summary>
	public rec_get_steal_target_inf Req_get_steal_target_inf(Session session, req_get_steal_target_inf req)
	{
		Player p = session.Player;
		if (!PendingIs(p, EnumWheelType.steal))
			return new rec_get_steal_target_inf { nCode = CodeNoOperation };
		List<Player> others = OtherRoles(State, p);
		rec_get_steal_target_inf rec = new rec_get_steal_target_inf();
		p.WheelTargets.Clear();
		p.WheelRich = null;
		while (others.Count > 0 && rec.nTargetInf.Count < 3)
		{
			int i = s_random.Next(others.Count);
			rec.nTargetInf.Add(FactoryInf(others[i]));
			p.WheelTargets.Add(others[i]);
			//富豪：列出时金豆最多的（相同时先列出的），同 PanelWheelSteal 的判断
			if (p.WheelRich == null || others[i].Beans > p.WheelRich.Beans)
				p.WheelRich = others[i];
			others.RemoveAt(i);
		}
		return rec;
	}

	/// <summary>偷取选中的目标：偷到它金豆的 WheelStealRatio[0]%，猜中给出目标时列出的富豪翻倍；
	/// 对方有警卫（用掉一个，nFail 1）或没有金豆（nFail 2）时失败，系统补偿 WheelStealCalm 金豆。偷到、被警卫发现都写进对方的银行记录</summary>
	public rec_steal_target Req_steal_target(Session session, req_steal_target req)
	{
		Player p = session.Player;
		Player target = null;
		State.Players.TryGetValue(req.nUID ?? "", out target);      //nUID 是账号（见 PlayerHandlers）
		if (!PendingIs(p, EnumWheelType.steal) || !p.WheelTargets.Contains(target))
			return new rec_steal_target { nCode = CodeNoOperation };
		p.WheelEvent = 0;
		rec_steal_target rec = new rec_steal_target();
		int beans = (int)(target.Beans * StealRatio / 100);
		if (target.Protector > 0)
		{
			target.Protector--;
			rec.nFail = 1;
			FactoryHandlers.AddRecord(target, p, EnumFactoryRecordType.defSteal, 0, 0);
		}
		else if (beans <= 0)
			rec.nFail = 2;
		if (rec.nFail != 0)
			p.Beans += StealCalm;
		else
		{
			rec.nDouble = target == p.WheelRich;
			target.Beans -= beans;
			FactoryHandlers.AddRecord(target, p, EnumFactoryRecordType.steal, beans, 0);
			rec.nBeans = rec.nDouble ? beans * 2 : beans;
			SocialHandlers.AddEnemy(target, p, 2, beans.ToString());
			p.Beans += rec.nBeans;
		}
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.bean, nValue = p.Beans });
		session.Send(update);
		return rec;
	}

	/// <summary>幸运宝箱里的箱子（翻开前正面朝上给玩家看）</summary>
	public rec_get_lukybox_inf Req_get_lukybox_inf(Session session, req_get_lukybox_inf req)
	{
		rec_get_lukybox_inf rec = new rec_get_lukybox_inf();
		foreach (Configtb_wheel_boxLine box in s_box.Value.m_dataArr)
			rec.nBoxID.Add(box.id);
		return rec;
	}

	/// <summary>翻开洗牌后第 nIndex（1~9）个箱子：第一个免费，之后第 n 个花 2^n 点券（PanelWheelBox）；箱子里的东西加给玩家</summary>
	public rec_open_luky_box Req_open_luky_box(Session session, req_open_luky_box req)
	{
		Player p = session.Player;
		if (!PendingIs(p, EnumWheelType.box) || req.nIndex < 1 || req.nIndex > p.WheelBoxLayout.Count
			|| p.WheelBoxes.Exists(b => b.nBoxIndex == req.nIndex))
			return new rec_open_luky_box { nCode = CodeNoOperation };
		uint cost = p.WheelBoxes.Count == 0 ? 0 : (uint)Math.Pow(2, p.WheelBoxes.Count);
		if (p.Gold < cost)
			return new rec_open_luky_box { nCode = CodeNoGold };
		p.Gold -= cost;
		Configtb_wheel_boxLine line = s_box.Value.GetLine(p.WheelBoxLayout[req.nIndex - 1]);
		switch ((EnumWheelBoxType)line.type)
		{
			case EnumWheelBoxType.beans: p.Beans += line.number; break;
			case EnumWheelBoxType.flower: p.Flower += (uint)line.number; break;
			case EnumWheelBoxType.coin: p.Gold += (uint)line.number; break;
		}
		p.WheelBoxes.Add(new CLukyBoxInf { nBoxIndex = req.nIndex, nBoxID = line.id });
		if (p.WheelBoxes.Count == p.WheelBoxLayout.Count)
			p.WheelEvent = 0;
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.bean, nValue = p.Beans });
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.coin, nValue = p.Gold });
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.flower, nValue = p.Flower });
		session.Send(update);
		return new rec_open_luky_box { nID = line.id, nIndex = req.nIndex };
	}

	/// <summary>转到打砸：nUID 为空时随机给一个其他玩家，否则给出指定的玩家（复仇名单里选的）</summary>
	public rec_get_destory_target_inf Req_get_destory_target_inf(Session session, req_get_destory_target_inf req)
	{
		Player p = session.Player;
		if (!PendingIs(p, EnumWheelType.destroy))
			return new rec_get_destory_target_inf { nCode = CodeNoOperation };
		Player target = null;
		if (string.IsNullOrEmpty(req.nUID))
		{
			List<Player> others = OtherRoles(State, p);
			if (others.Count > 0)
				target = others[s_random.Next(others.Count)];
		}
		else
			State.Players.TryGetValue(req.nUID, out target);
		if (target == null || target == p || !target.HasRole)
			return new rec_get_destory_target_inf { nCode = CodeNoOperation };
		if (!p.WheelTargets.Contains(target))
			p.WheelTargets.Add(target);
		return new rec_get_destory_target_inf { nUID = target.Account, nName = target.Name, nIcon = (int)target.Icon, nSex = (int)target.Sex,
			nDamage = target.FactoryDamage, nFactroyLevel = 1 };
	}

	/// <summary>打砸给出的玩家的银行：对方有警卫（用掉一个，nFail 1）或已破坏到100（nFail 2）时失败只得补偿的金豆；
	/// 打砸成功、被警卫挡住都写进对方的银行记录</summary>
	public rec_destory_factory Req_destory_factory(Session session, req_destory_factory req)
	{
		Player p = session.Player;
		Player target = p.WheelTargets.Find(t => t.Account == req.nUID);
		if (!PendingIs(p, EnumWheelType.destroy) || target == null)
			return new rec_destory_factory { nCode = CodeNoOperation };
		p.WheelEvent = 0;
		p.WheelTargets.Clear();
		rec_destory_factory rec = new rec_destory_factory { nBeans = DestroyBeans };
		if (target.Protector > 0)
		{
			target.Protector--;
			rec.nFail = 1;
			FactoryHandlers.AddRecord(target, p, EnumFactoryRecordType.defense, 0, 0);
		}
		else if (target.FactoryDamage >= 100)
			rec.nFail = 2;
		else
		{
			int damage = Math.Min(100 - target.FactoryDamage, DestroyDamage);
			target.FactoryDamage += damage;
			SocialHandlers.AddEnemy(target, p, 3, null);
			rec.nGold = DestroyGold;
			FactoryHandlers.AddRecord(target, p, EnumFactoryRecordType.destroy, rec.nGold, damage);
		}
		p.Beans += rec.nBeans;
		p.Gold += (uint)rec.nGold;
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.bean, nValue = p.Beans });
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.coin, nValue = p.Gold });
		session.Send(update);
		return rec;
	}
}
