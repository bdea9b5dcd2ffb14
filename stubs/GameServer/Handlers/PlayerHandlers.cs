// Stands in for the game's server: the player's own data (PlayerSystem, PackageModel).
using System;
using protobuf;

public class PlayerHandlers : Handlers
{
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
