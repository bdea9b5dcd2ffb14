// Stands in for the game's server: ranks (PanelRank). A rank lists the players with a role, best first, by the value
// of the rank's type that the state holds (EnumRankType: cup 奖杯, bean 金豆, coin 金币, charm 魅力 as the roses
// received); the other types (team points, stage points, clubs) have no value in this state, so their lists are empty.
using System;
using System.Collections.Generic;
using System.Linq;
using protobuf;

public class RankHandlers : Handlers
{
	const int RankSize = 50;            //榜上的人数

	static long? Value(Player p, EnumRankType type)
	{
		switch (type)
		{
			case EnumRankType.cup: return p.Cup;
			case EnumRankType.bean: return p.Beans;
			case EnumRankType.coin: return p.Gold;
			case EnumRankType.charm: return p.Flower;
		}
		return null;
	}

	public rec_get_rank_inf Req_get_rank_inf(Session session, req_get_rank_inf req)
	{
		EnumRankType type = (EnumRankType)req.nRankType;
		rec_get_rank_inf rec = new rec_get_rank_inf { nRankType = req.nRankType, nRankSelfVal = Value(session.Player, type) ?? 0 };
		if (Value(session.Player, type) == null)
			return rec;
		List<Player> players = State.Players.Values.Where(p => p.HasRole)
			.OrderByDescending(p => Value(p, type).Value).ThenBy(p => p.PlayerID).Take(RankSize).ToList();
		for (int i = 0; i < players.Count; i++)
		{
			Player p = players[i];
			rec.nRankInf.Add(new CRankInf
			{
				nRank = i + 1,
				nPlayerID = p.PlayerID,
				nUID = p.Account,
				nName = p.Name,
				nLevel = p.Level,
				nSex = p.Sex,
				nIcon = p.Icon,
				nVal = Value(p, type).Value,
			});
		}
		return rec;
	}
}
