// Stands in for the game's server: mail (MailModel, PanelMail). A mail is its list entry (CMailListInf: nSta 1 once
// read, i.e. once its detail was asked for) and its detail (rec_get_mail_detail: content, attachments CMailItems, nSta 1
// once the attachments were taken). Attachments as PanelMail reads them: nType > 0 with nID 0 is money (1 金币, 2 金豆,
// 3 玫瑰, 7 钻石), nType -1 is the item nID of Configtb_item (nExpire: its time in seconds), nType -2 a gift bought
// in the mall, the row nID of Configtb_mall (its sender the buyer as PanelMail parses it, CDUser's JSON). Taking them
// adds them to the player as the mall gives goods (a rented item already held has its time extended) and pushes the
// changes as the client takes them (rec_update_player, rec_update_package).
using System;
using System.Collections.Generic;
using protobuf;

public class MailHandlers : Handlers
{
	const int CodeNoMail = 60;          //邮件不存在（Configtb_ncode_tips）
	const int CodeTaken = 61;           //邮件已经领取过了（Configtb_ncode_tips）

	static readonly Lazy<Configtb_item> s_items = new Lazy<Configtb_item>(Table<Configtb_item>);

	/// <summary>给玩家发一封邮件（系统邮件的发件人是"系统"）</summary>
	public static void SendMail(Player p, string sender, string title, string content, params CMailItems[] items)
	{
		string id = p.PlayerID + "-" + (p.Mails.Count + 1);
		p.Mails.Add(new CMailListInf { nMailID = id, nTitle = title, nSender = sender, nTick = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds() });
		rec_get_mail_detail detail = new rec_get_mail_detail { nContent = content };
		detail.nItems.AddRange(items);
		p.MailDetails[id] = detail;
	}

	/// <summary>新角色的邮件：服务器在创建角色时发的欢迎邮件和新手礼包（各带附件）</summary>
	public static void SendNewRoleMails(Player p)
	{
		SendMail(p, "系统", "欢迎新玩家", "欢迎来到游戏！送你5000金豆，快去牌局里试试手气吧。",
			new CMailItems { nType = 2, nCount = 5000 });
		SendMail(p, "系统", "新手礼包", "新手礼包：青铜骰盅（7天）和10朵玫瑰，请查收。",
			new CMailItems { nType = -1, nID = 20001, nCount = 1, nExpire = 7 * 24 * 3600 },
			new CMailItems { nType = 3, nCount = 10 });
	}

	public rec_get_mail_list Req_get_mail_list(Session session, req_get_mail_list req)
	{
		rec_get_mail_list rec = new rec_get_mail_list();
		rec.nMailList.AddRange(session.Player.Mails);
		return rec;
	}

	public rec_get_mail_detail Req_get_mail_detail(Session session, req_get_mail_detail req)
	{
		Player p = session.Player;
		CMailListInf mail = p.Mails.Find(m => m.nMailID == req.nMailID);
		if (mail == null)
			return new rec_get_mail_detail { nCode = CodeNoMail };
		mail.nSta = 1;
		return p.MailDetails[req.nMailID];
	}

	public rec_get_mail_items Req_get_mail_items(Session session, req_get_mail_items req)
	{
		Player p = session.Player;
		rec_get_mail_detail detail;
		if (!p.MailDetails.TryGetValue(req.nMailID, out detail))
			return new rec_get_mail_items { nCode = CodeNoMail };
		if (detail.nSta == 1)
			return new rec_get_mail_items { nCode = CodeTaken };
		detail.nSta = 1;

		rec_update_player update = new rec_update_player();
		foreach (CMailItems item in detail.nItems)
		{
			switch (item.nType)
			{
				case 1:
				case 2:
				case 3:
				case 7:     //金币、金豆、鲜花、钻石（EnumMallMoneyType）
					update.nUpdateInf.Add(TaskHandlers.AddMoney(p, item.nType, item.nCount));
					break;
				case -1:
					session.Send(AddItem(p, (int)item.nID, item.nCount, (int)item.nExpire));
					break;
				case -2:    //商城里买来送的礼物
					MallHandlers.Deliver(session, p, (int)item.nID);
					break;
			}
		}
		if (update.nUpdateInf.Count > 0)
			session.Send(update);
		return new rec_get_mail_items();
	}

	/// <summary>道具放进背包：tick 秒的限时物品已有则续期，永久物品（tick 0，背包里 nTick -1）已有则加数量（有了永久的就不再限时）；
	/// 返回给客户端的背包变化（nOpt 2:新增 0:更新）</summary>
	public static rec_update_package AddItem(Player p, int id, int count, int tick)
	{
		CPackageItemInf have = p.Items.Find(i => i.nItemID == id && i.nCount > 0);
		if (have == null)
		{
			have = new CPackageItemInf { nItemID = id, nCount = count, nTick = tick > 0 ? tick : -1, nSta = s_items.Value.GetLine(id).Use == 4 ? 2 : 0 };
			p.Items.Add(have);
			return new rec_update_package { nOpt = 2, nItemID = id, nCount = have.nCount, nTick = have.nTick, nSta = have.nSta };
		}
		if (have.nTick == -1)
			have.nCount += count;
		else if (tick > 0)
			have.nTick += tick;
		else
			have.nTick = -1;
		return new rec_update_package { nOpt = 0, nItemID = id, nCount = have.nCount, nTick = have.nTick, nSta = have.nSta };
	}
}
