// Stands in for the game's server: the package (PackageModel). Items are read from the game's own item table
// (src/Assets/Config/Configtb_item.txt): Use 1 is worn (one of a kind at a time), Use 4 gives its daily bonus
// (content [[EnumMallMoneyType, num], ...]) once a day (nSta 2: to take, 3: taken today).
using System;
using System.IO;
using protobuf;
using UnityEngine;

public class PackageHandlers : Handlers
{
	const uint CodeNoItem = 1;          //没有这个物品
	const uint CodeCannotUse = 2;       //这个物品不能这样用

	static readonly Lazy<Configtb_item> s_items = new Lazy<Configtb_item>(Table<Configtb_item>);

	/// <summary>新角色的背包：服务器在创建角色时送的道具（金豆月卡、限时骰盅、语音包）</summary>
	public static void GiveNewRoleItems(Player p)
	{
		const int Day = 24 * 3600;
		p.Items.Add(new CPackageItemInf { nItemID = 40001, nCount = 1, nTick = 30 * Day, nSta = 2 });
		p.Items.Add(new CPackageItemInf { nItemID = 20001, nCount = 1, nTick = 7 * Day });
		p.Items.Add(new CPackageItemInf { nItemID = 30001, nCount = 1, nTick = 7 * Day });
	}

	static CPackageItemInf Find(Player p, int id)
	{
		return p.Items.Find(i => i.nItemID == id && i.nCount > 0);
	}

	public rec_use_tool Req_use_tool(Session session, req_use_tool req)
	{
		Player p = session.Player;
		CPackageItemInf item = Find(p, req.nToolID);
		if (item == null)
			return new rec_use_tool { nCode = CodeNoItem, nToolID = req.nToolID };
		Configtb_itemLine line = s_items.Value.GetLine(item.nItemID);
		if (line == null || line.Use != 1)
			return new rec_use_tool { nCode = CodeCannotUse, nToolID = req.nToolID };

		string ext = "";
		if (req.nParam == 1)        //停止使用
		{
			item.nSta = 0;
		}
		else
		{
			//同类物品只能使用一个
			foreach (CPackageItemInf other in p.Items)
			{
				Configtb_itemLine l = s_items.Value.GetLine(other.nItemID);
				if (l != null && l.Type == line.Type)
					other.nSta = 0;
			}
			item.nSta = 1;
			if (line.Type == (int)EItemCategory.HEAD_ICON)
			{
				//客户端取第三段作为头像
				p.Icon = (ulong)line.value;
				ext = p.PlayerID + "-" + line.ID + "-" + line.value;
			}
		}
		return new rec_use_tool { nToolID = req.nToolID, nExt = ext };
	}

	public rec_obtain_tool Req_obtain_tool(Session session, req_obtain_tool req)
	{
		Player p = session.Player;
		CPackageItemInf item = Find(p, req.nToolID);
		if (item == null)
			return new rec_obtain_tool { nCode = CodeNoItem, nToolID = req.nToolID };
		Configtb_itemLine line = s_items.Value.GetLine(item.nItemID);
		if (line == null || line.Use != 4 || item.nSta != 2)
			return new rec_obtain_tool { nCode = CodeCannotUse, nToolID = req.nToolID };

		item.nSta = 3;
		rec_update_player update = new rec_update_player();
		foreach (KeyValue<int, int> bonus in line.GetBouns())
		{
			switch ((EnumMallMoneyType)bonus.key)
			{
				case EnumMallMoneyType.bean:
				case EnumMallMoneyType.coin:
				case EnumMallMoneyType.flower:
				case EnumMallMoneyType.diamond:
					update.nUpdateInf.Add(TaskHandlers.AddMoney(p, bonus.key, bonus.value));
					break;
			}
		}
		session.Send(update);
		return new rec_obtain_tool { nToolID = req.nToolID };
	}
}
