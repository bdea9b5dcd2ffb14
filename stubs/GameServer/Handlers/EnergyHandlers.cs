// Stands in for the game's server: energy (EnergyModel, PanelEnergy). Energy below its limit comes back one point
// every EnergySeconds; req_energy_recover answers the energy, its limit and the seconds to the next point. Energy
// between friends needs the friends that this state does not hold yet, so the friend lists are empty, with the day's
// counts of asks and gifts.
using System;
using protobuf;

public class EnergyHandlers : Handlers
{
	const int EnergySeconds = 600;      //恢复一点精力的秒数
	const uint AskLimit = 5;            //每天求助好友的次数
	const uint SendLimit = 10;          //每天回馈好友的次数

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

	public rec_energy_recover_friend_list Req_energy_recover_friend_list(Session session, req_energy_recover_friend_list req)
	{
		return new rec_energy_recover_friend_list { nCnt = AskLimit, nLimit = AskLimit };
	}

	public rec_energy_fetch_list Req_energy_fetch_list(Session session, req_energy_fetch_list req)
	{
		return new rec_energy_fetch_list();
	}

	public rec_energy_friend_wanted_list Req_energy_friend_wanted_list(Session session, req_energy_friend_wanted_list req)
	{
		return new rec_energy_friend_wanted_list { nCnt = SendLimit, nLimit = SendLimit };
	}
}
