// Stands in for the game's server: the player's own data (PlayerSystem, PackageModel).
// Experience: each settled round gives every player at the table RoundExp; nExp is the experience within the level
// (the client fills the bar with nExp / exp_level of the next level's row of Configtb_level), and when it reaches that
// row's exp_level the player goes up a level, the rest carried over; the level's row gives the energy limit.
using System;
using protobuf;

public class PlayerHandlers : Handlers
{
	const uint RoundExp = 20;       //一局结算给的经验（代码里没有说一局给多少：输赢一样，取一个简单的数）

	static readonly Lazy<Configtb_level> s_levels = new Lazy<Configtb_level>(Table<Configtb_level>);

	/// <summary>打完一局：加经验，够了就升级（Configtb_level），推送 rec_update_player（升级时还有精力上限）</summary>
	public static void AddRoundExp(Player p)
	{
		p.Exp += RoundExp;
		uint level = p.Level;
		for (TDLevel next = s_levels.Value.GetLine((int)p.Level + 1); next != null && p.Exp >= next.exp_level; next = s_levels.Value.GetLine((int)p.Level + 1))
		{
			p.Exp -= (uint)next.exp_level;
			p.Level++;
		}
		rec_update_player rec = new rec_update_player();
		rec.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.exp, nValue = p.Exp });
		rec_energy_recover energy = null;
		if (p.Level > level)
		{
			rec.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.level, nValue = p.Level });
			EnergyHandlers.Recover(p);
			p.EnergyLimit = (uint)s_levels.Value.GetLine((int)p.Level).energy_limit;
			energy = new rec_energy_recover { nEnergy = p.Energy, nEnergyLimit = p.EnergyLimit, nNext = EnergyHandlers.Recover(p) };
		}
		if (p.Session == null)
			return;
		p.Session.Send(rec);
		if (energy != null)
			p.Session.Send(energy);
	}

	public rec_get_personal_inf Req_get_personal_inf(Session session, req_get_personal_inf req)
	{
		Player p = session.Player;
		uint energyNext = EnergyHandlers.Recover(p);
		StageHandlers.Today(p);
		rec_get_personal_inf rec = new rec_get_personal_inf()
		{
			nUID = p.Account,
			nAccount = p.Account,
			nNick = p.Name,
			nPlayerID = p.PlayerID.ToString(),
			nSex = p.Sex,
			nLevel = p.Level,
			nExp = p.Exp,
			nCup = p.Cup,
			nIcon = p.Icon,
			nGold = p.Gold,
			nBeans = p.Beans,
			nCurDiamond = p.Diamond,
			nFlower = p.Flower,
			nMedal = p.Medal,
			nEnergy = p.Energy,
			nEnergyLimit = p.EnergyLimit,
			nNext = energyNext,
			nProtector = p.Protector,
			nGangID = p.GangID,
			nGangName = p.GangName,
			nDuty = p.GangDuty,
			nStage = StageHandlers.Stage(p),
			nTotalFreeStage = p.StageFreePlayed,
			nFirstModify = p.FirstModify,
		};
		rec.nRewardStage.AddRange(p.StageRewards);
		return rec;
	}

	public rec_get_package Req_get_package(Session session, req_get_package req)
	{
		rec_get_package rec = new rec_get_package();
		rec.nPackageInf.AddRange(session.Player.Items);
		return rec;
	}
}
