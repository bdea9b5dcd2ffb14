// Stands in for the game's server: energy (EnergyModel, PanelEnergy). Energy below its limit comes back one point
// every EnergySeconds; req_energy_recover answers the energy, its limit and the seconds to the next point.
// Energy between friends (friends: players who follow each other, SocialHandlers): a player asks friends for energy
// (each friend once a day, AskLimit asks a day); the asked friend finds the request in the 回馈 list (pushed
// rec_energy_tips 2) and gives (SendLimit gifts a day); the asker finds the gift in the 领取 list (pushed
// rec_energy_tips 1) and takes Configtb_system_param EnergyPerGet points for each gift (a gift may go over the limit).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using protobuf;
using UnityEngine;

public class EnergyHandlers : Handlers
{
	const int EnergySeconds = 600;      //恢复一点精力的秒数
	const uint AskLimit = 5;            //每天求助好友的次数
	const uint SendLimit = 10;          //每天回馈好友的次数
	const int CodeNotFriend = 245;      //对方不是你的好友（Configtb_ncode_tips）
	const int CodeAskedToday = 246;     //今天已经向这位好友求助过了
	const int CodeNoAsks = 247;         //今天求助好友的次数已用完
	const int CodeNoRequest = 248;      //这位好友没有向你求助，或已经回馈过了
	const int CodeNoSends = 249;        //今天回馈好友的次数已用完
	const int CodeNoGift = 250;         //没有可以领取的能量

	static readonly Lazy<Configtb_system_param> s_param = new Lazy<Configtb_system_param>(Table<Configtb_system_param>);

	/// <summary>按时间恢复精力，返回到下一点的秒数（满了是0）</summary>
	public static uint Recover(Player p)
	{
		long now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		if (p.Energy >= p.EnergyLimit)
		{
			p.EnergyTick = now;
			return 0;
		}
		long points = (now - p.EnergyTick) / EnergySeconds;
		if (points > 0)
		{
			p.Energy = (uint)Math.Min(p.EnergyLimit, p.Energy + points);
			p.EnergyTick += points * EnergySeconds;
		}
		return p.Energy >= p.EnergyLimit ? 0 : (uint)(EnergySeconds - (now - p.EnergyTick));
	}

	public rec_energy_recover Req_energy_recover(Session session, req_energy_recover req)
	{
		Player p = session.Player;
		uint next = Recover(p);
		return new rec_energy_recover { nEnergy = p.Energy, nEnergyLimit = p.EnergyLimit, nNext = next };
	}

	/// <summary>新的一天重新计算求助和回馈的次数</summary>
	static void CheckDay(Player p)
	{
		if (p.EnergyDay == DateTime.Now.Date)
			return;
		p.EnergyDay = DateTime.Now.Date;
		p.EnergyAskedToday.Clear();
		p.EnergySentToday = 0;
	}

	/// <summary>互相关注的、有角色的玩家</summary>
	IEnumerable<Player> FriendsOf(Player p)
	{
		foreach (string account in p.Follows)
		{
			Player x;
			if (State.Players.TryGetValue(account, out x) && x.HasRole && x.Follows.Contains(p.Account))
				yield return x;
		}
	}

	/// <summary>求助：今天还没求助过的好友，剩余的求助次数</summary>
	public rec_energy_recover_friend_list Req_energy_recover_friend_list(Session session, req_energy_recover_friend_list req)
	{
		Player p = session.Player;
		CheckDay(p);
		rec_energy_recover_friend_list rec = new rec_energy_recover_friend_list { nCnt = AskLimit - (uint)p.EnergyAskedToday.Count, nLimit = AskLimit };
		foreach (Player x in FriendsOf(p).Where(x => !p.EnergyAskedToday.Contains(x.Account)))
			rec.nFriendInf.Add(new CGivenFriendInf { nUID = x.Account, nName = x.Name, nSex = (int)x.Sex, nIcon = (int)x.Icon, nLevel = (int)x.Level });
		return rec;
	}

	public rec_energy_friend_request Req_energy_friend_request(Session session, req_energy_friend_request req)
	{
		Player p = session.Player;
		CheckDay(p);
		List<Player> friends = FriendsOf(p).ToList();
		List<Player> asked = new List<Player>();
		foreach (string uid in req.nUID.Distinct())
		{
			Player x = friends.Find(f => f.Account == uid);
			if (x == null)
				return new rec_energy_friend_request { nCode = CodeNotFriend };
			if (p.EnergyAskedToday.Contains(uid))
				return new rec_energy_friend_request { nCode = CodeAskedToday };
			asked.Add(x);
		}
		if (p.EnergyAskedToday.Count + asked.Count > AskLimit)
			return new rec_energy_friend_request { nCode = CodeNoAsks };
		foreach (Player x in asked)
		{
			p.EnergyAskedToday.Add(x.Account);
			if (!x.EnergyWanted.Contains(p.Account))
				x.EnergyWanted.Add(p.Account);
			if (x.Session != null)
				x.Session.Send(new rec_energy_tips { nType = 2 });
		}
		return new rec_energy_friend_request { nCnt = AskLimit - (uint)p.EnergyAskedToday.Count, nLimit = AskLimit };
	}

	/// <summary>领取：好友送来、还没领取的能量</summary>
	public rec_energy_fetch_list Req_energy_fetch_list(Session session, req_energy_fetch_list req)
	{
		rec_energy_fetch_list rec = new rec_energy_fetch_list();
		foreach (string account in session.Player.EnergyGifts)
		{
			Player x = State.GetPlayer(account);
			rec.nFriendInf.Add(new CFetchFriendInf { nUID = x.Account, nName = x.Name, nSex = (int)x.Sex, nIcon = (int)x.Icon, nLevel = (int)x.Level });
		}
		return rec;
	}

	/// <summary>领取一位好友（nOneKey：全部）送来的能量</summary>
	public rec_energy_fetch Req_energy_fetch(Session session, req_energy_fetch req)
	{
		Player p = session.Player;
		List<string> gifts = req.nOneKey ? p.EnergyGifts.ToList() : p.EnergyGifts.Where(a => a == req.nUID).Take(1).ToList();
		if (gifts.Count == 0)
			return new rec_energy_fetch { nCode = CodeNoGift };
		Recover(p);
		foreach (string account in gifts)
			p.EnergyGifts.Remove(account);
		p.Energy += (uint)(gifts.Count * s_param.Value.GetLine(56).getInt);     //EnergyPerGet
		rec_update_player update = new rec_update_player();
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.energy, nValue = p.Energy });
		session.Send(update);
		return new rec_energy_fetch { nCurEnergy = (int)p.Energy };
	}

	/// <summary>回馈：向我求助、还没回馈的好友，剩余的回馈次数</summary>
	public rec_energy_friend_wanted_list Req_energy_friend_wanted_list(Session session, req_energy_friend_wanted_list req)
	{
		Player p = session.Player;
		CheckDay(p);
		rec_energy_friend_wanted_list rec = new rec_energy_friend_wanted_list { nCnt = SendLimit - p.EnergySentToday, nLimit = SendLimit };
		foreach (string account in p.EnergyWanted)
		{
			Player x = State.GetPlayer(account);
			rec.nFriendInf.Add(new CWantedFriendInf { nUID = x.Account, nName = x.Name, nSex = (int)x.Sex, nIcon = (int)x.Icon, nLevel = (int)x.Level });
		}
		return rec;
	}

	/// <summary>给一位（nOneKey：全部）求助的好友送能量</summary>
	public rec_energy_friend_wanted_send Req_energy_friend_wanted_send(Session session, req_energy_friend_wanted_send req)
	{
		Player p = session.Player;
		CheckDay(p);
		List<string> wanted = req.nOneKey ? p.EnergyWanted.ToList() : p.EnergyWanted.Where(a => a == req.nUID).Take(1).ToList();
		if (wanted.Count == 0)
			return new rec_energy_friend_wanted_send { nCode = CodeNoRequest, nCnt = SendLimit - p.EnergySentToday, nLimit = SendLimit };
		if (p.EnergySentToday + wanted.Count > SendLimit)
			return new rec_energy_friend_wanted_send { nCode = CodeNoSends, nCnt = SendLimit - p.EnergySentToday, nLimit = SendLimit };
		foreach (string account in wanted)
		{
			p.EnergyWanted.Remove(account);
			p.EnergySentToday++;
			Player x = State.GetPlayer(account);
			x.EnergyGifts.Add(p.Account);
			if (x.Session != null)
				x.Session.Send(new rec_energy_tips { nType = 1 });
		}
		return new rec_energy_friend_wanted_send { nCnt = SendLimit - p.EnergySentToday, nLimit = SendLimit };
	}
}
