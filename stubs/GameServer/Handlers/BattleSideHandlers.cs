// Stands in for the game's server: the side of a battle room (BattleHandlers keeps the room): room talk from the
// battle's chat (PanelChat: typed text, quick phrases of PanelQuickChat and the player's own of PanelCustomChat,
// motions of PanelChatMotion) and a seat's player info (OtherPlayerController: its ring menu, then the home page).
// Room talk (EChatChannel ROOM 1, TEAM 2) reaches the players seated in the sender's room as rec_chat_msg; the
// stand-in opponents are not connected and do not talk back, so it reaches the sender, whose seat shows it.
// A stand-in opponent's info (req_get_other_player_inf, answered for real players by SocialHandlers) comes from
// its seat. From the ring menu a player gives a flower or throws dirt at a seated player (req_given_flower,
// req_throw_dirty), paid in beans as the client's confirm tip says (Configtb_system_param 44–46: a flower costs
// GiveFlowerCost up to GiveFlowerUpper flowers in the room, then ThrowDirtyCost[0]*ThrowDirtyCost[1]^(more); dirt
// costs ThrowDirtyCost[0]*ThrowDirtyCost[1]^(thrown before)); no free flowers are given here. The room sees it as
// rec_notify_interacting (nAct 1 flower, 2 dirt). Dirt on a real player (a teammate in the team mode) pollutes his bank
// by one 坨, is written in its record and makes the thrower his enemy (复仇名单); stand-in opponents have no bank.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using protobuf;
using UnityEngine;

public class BattleSideHandlers : Handlers
{
	public const int CodeNotSeated = 380;       //对方不在牌局中（Configtb_ncode_tips）
	public const int CodeNoBeans = 381;         //金豆不足

	/// <summary>一个牌局中送花、扔粑粑的次数</summary>
	class Interacts { public int Flowers; public int Dirts; }
	static readonly ConditionalWeakTable<BattleRoom, Interacts> s_interacts = new ConditionalWeakTable<BattleRoom, Interacts>();
	static readonly Lazy<Configtb_system_param> s_param = new Lazy<Configtb_system_param>(Table<Configtb_system_param>);
	/// <summary>房间/队伍聊天：发给房间里在线的真人（不在牌局中时不发）</summary>
	public static void RoomChat(Session session, rec_chat_msg msg)
	{
		BattleRoom room = session.Player.Room;
		if (room != null)
			BattleHandlers.Send(room, msg);
	}

	/// <summary>同一牌局中替身对手的信息（不是同桌的对手时返回 null）</summary>
	public static rec_get_other_player_inf SeatInf(Player me, ulong playerID)
	{
		BattleSeat seat = me.Room == null ? null : me.Room.Seats.Find(s => s.PlayerID == playerID && !s.IsHuman);
		if (seat == null)
			return null;
		return new rec_get_other_player_inf
		{
			nName = seat.Name,
			nUID = seat.PlayerID.ToString(),
			nLevel = 1,
			nSex = (int)seat.Sex,
			nPlayerID = seat.PlayerID,
			nChat = true,
			nBeans = seat.Chips,
			nSta = 1,
		};
	}

	public rec_given_flower Req_given_flower(Session session, req_given_flower req)
	{
		BattleRoom room = session.Player.Room;
		if (room == null || !room.Seats.Exists(s => s.PlayerID == req.nPlayerID))
			return new rec_given_flower { nCode = CodeNotSeated };
		Interacts done = s_interacts.GetOrCreateValue(room);
		int upper = s_param.Value.GetLine(45).getInt;
		int cost = done.Flowers < upper ? s_param.Value.GetLine(44).getInt : Cost(done.Flowers - upper);
		if (!Pay(session, cost))
			return new rec_given_flower { nCode = CodeNoBeans, nTimes = done.Flowers };
		done.Flowers++;
		BattleHandlers.Send(room, new rec_notify_interacting { nFrom = session.Player.PlayerID, nTo = req.nPlayerID, nAct = 1 });
		return new rec_given_flower { nTimes = done.Flowers };
	}

	public rec_throw_dirty Req_throw_dirty(Session session, req_throw_dirty req)
	{
		BattleRoom room = session.Player.Room;
		if (room == null || !room.Seats.Exists(s => s.PlayerID == req.nPlayerID))
			return new rec_throw_dirty { nCode = CodeNotSeated };
		Interacts done = s_interacts.GetOrCreateValue(room);
		if (!Pay(session, Cost(done.Dirts)))
			return new rec_throw_dirty { nCode = CodeNoBeans, nTotal = done.Dirts };
		done.Dirts++;
		BattleSeat target = room.Seats.Find(s => s.PlayerID == req.nPlayerID);
		if (target.IsHuman)
		{
			target.Player.FactoryPollute++;
			FactoryHandlers.AddRecord(target.Player, session.Player, EnumFactoryRecordType.pollute, 1, 0);
			SocialHandlers.AddEnemy(target.Player, session.Player, 1, null);
		}
		BattleHandlers.Send(room, new rec_notify_interacting { nFrom = session.Player.PlayerID, nTo = req.nPlayerID, nAct = 2 });
		return new rec_throw_dirty { nTotal = done.Dirts };
	}

	/// <summary>ThrowDirtyCost[0] * ThrowDirtyCost[1]^n 金豆</summary>
	static int Cost(int n)
	{
		var cost = s_param.Value.GetLine(46).getListInt;
		return (int)(cost[0] * Math.Pow(cost[1], n));
	}

	/// <summary>从金豆中付钱并推送新的金豆数；不够时不付</summary>
	static bool Pay(Session session, int cost)
	{
		Player p = session.Player;
		if (p.Beans < cost)
			return false;
		p.Beans -= cost;
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.bean, nValue = p.Beans });
		session.Send(update);
		return true;
	}
}
