// Stands in for the game's server: the mall (MallModel, PanelMall). Goods are the rows of the game's own mall table
// (src/Assets/Config/Configtb_mall.txt): cost in moneyType (EnumMallMoneyType), number of the item itemId, date its
// time in seconds (0: for good, kept in the package by count as nTick -1). Buying takes the cost from the buyer's
// money and adds the goods to the package (an item of Configtb_item Type 1 is beans: its value is added to the beans);
// buying for another player (only the rows whose gift is 1) sends the row to that player by mail (an attachment of
// nType -2, its sender the buyer as PanelMail parses it), which gives the goods when taken. Changes are pushed as the
// client takes them (rec_update_player, rec_update_package).
// Too little money answers with the game's own codes that the client handles (ProtoBufUtil.CheckNcode: 18 beans,
// 26 roses, 45 medals, 48 diamonds).
using System;
using System.IO;
using protobuf;
using UnityEngine;

public class MallHandlers : Handlers
{
	const uint CodeNoBean = 18;          //金豆不足（客户端提示前往兑换金豆）
	const uint CodeNoFlower = 26;        //玫瑰不足
	const uint CodeNoMedal = 45;         //勋章不足
	const uint CodeNoDiamond = 48;       //钻石不足（客户端提示前往兑换钻石）
	const uint CodeNoCoin = 180;         //金币不足
	const uint CodeNoGoods = 181;        //没有这件商品
	const uint CodeNoPlayer = 182;       //赠送的玩家不存在
	const uint CodeNoGift = 183;         //该商品不能赠送（商城表 gift 为 0）

	static readonly Lazy<Configtb_mall> s_mall = new Lazy<Configtb_mall>(Table<Configtb_mall>);
	static readonly Lazy<Configtb_item> s_items = new Lazy<Configtb_item>(Table<Configtb_item>);

	public rec_get_shop_inf Req_get_shop_inf(Session session, req_get_shop_inf req)
	{
		Player p = session.Player;
		rec_get_shop_inf rec = new rec_get_shop_inf();
		foreach (Configtb_mallLine line in s_mall.Value.m_dataArr)
		{
			CPackageItemInf have = p.Items.Find(i => i.nItemID == line.itemId && i.nCount > 0);
			rec.nShopInf.Add(new CShopInf
			{
				nID = line.id,
				nItemID = line.itemId,
				nType = line.moneyType,
				nMoney = line.cost,
				nDate = line.date,
				nBuy = have != null,
				nUse = have != null && have.nSta == 1,
				nuseDate = have != null ? Math.Max(have.nTick, 0) : 0,
			});
		}
		return rec;
	}

	public rec_buy_tool Req_buy_tool(Session session, req_buy_tool req)
	{
		Player p = session.Player;
		Configtb_mallLine line = s_mall.Value.GetLine(req.nID);
		Configtb_itemLine item = line != null ? s_items.Value.GetLine(line.itemId) : null;
		if (item == null)
			return new rec_buy_tool { nCode = CodeNoGoods, nID = req.nID, nUID = req.nUID };
		Player to = p;
		if (!string.IsNullOrEmpty(req.nUID) && req.nUID != p.Account)
		{
			State.Players.TryGetValue(req.nUID, out to);
			if (to == null || !to.HasRole)
				return new rec_buy_tool { nCode = CodeNoPlayer, nID = req.nID, nUID = req.nUID };
			if (line.gift == 0)
				return new rec_buy_tool { nCode = CodeNoGift, nID = req.nID, nUID = req.nUID };
		}

		uint code = Pay(session, p, (EnumMallMoneyType)line.moneyType, line.cost);
		if (code != 0)
			return new rec_buy_tool { nCode = code, nID = req.nID, nUID = req.nUID };

		if (to != p)
			MailHandlers.SendMail(to, JsonUtility.ToJson(new CDUser { uid = p.Account, name = p.Name, sex = (int)p.Sex, icon = p.Icon, stage = StageHandlers.Stage(p), girl_privil = p.GirlPrivil }),
				"好友赠送", string.Format("{0}送给你{1}，请查收。", p.Name, line.name),
				new CMailItems { nType = -2, nID = (uint)line.id, nCount = line.number, nExpire = (uint)line.date });
		else
			Deliver(session, p, line.id);
		TaskHandlers.Advance(p, "mall");
		return new rec_buy_tool { nID = req.nID, nUID = to.Account, nName = to.Name };
	}

	/// <summary>把商城的一行商品交给玩家：金豆加到金豆，其余放进背包（限时物品续期，永久物品加数量）</summary>
	public static void Deliver(Session session, Player p, int id)
	{
		Configtb_mallLine line = s_mall.Value.GetLine(id);
		Configtb_itemLine item = s_items.Value.GetLine(line.itemId);
		if (item.Type == (int)EItemCategory.CURRENCY)
		{
			p.Beans += (long)item.value * line.number;
			session.Send(Update(EnumResType.bean, p.Beans));
		}
		else
			session.Send(MailHandlers.AddItem(p, item.ID, line.number, line.date));
	}

	/// <summary>从玩家的钱里扣除花费，不够时返回错误码</summary>
	static uint Pay(Session session, Player p, EnumMallMoneyType type, int cost)
	{
		switch (type)
		{
			case EnumMallMoneyType.coin:
				if (p.Gold < cost) return CodeNoCoin;
				p.Gold -= (uint)cost;
				session.Send(Update(EnumResType.coin, p.Gold));
				return 0;
			case EnumMallMoneyType.bean:
				if (p.Beans < cost) return CodeNoBean;
				p.Beans -= cost;
				session.Send(Update(EnumResType.bean, p.Beans));
				return 0;
			case EnumMallMoneyType.flower:
				if (p.Flower < cost) return CodeNoFlower;
				p.Flower -= (uint)cost;
				session.Send(Update(EnumResType.flower, p.Flower));
				return 0;
			case EnumMallMoneyType.diamond:
				if (p.Diamond < cost) return CodeNoDiamond;
				p.Diamond -= cost;
				session.Send(Update(EnumResType.diamond, p.Diamond));
				return 0;
			case EnumMallMoneyType.medal:
				if (p.Medal < cost) return CodeNoMedal;
				p.Medal -= cost;
				session.Send(Update(EnumResType.medal, p.Medal));
				return 0;
			default:
				return CodeNoGoods;
		}
	}

	static rec_update_player Update(EnumResType type, long value)
	{
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)type, nValue = value });
		return update;
	}
}
