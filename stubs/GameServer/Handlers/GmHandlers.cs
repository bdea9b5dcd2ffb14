// Stands in for the game's server: GM commands (GmManager.sendGm, sent from UIGmPanel when GM is enabled).
// nParam is the JSON that GmManager builds: the change to make ({"beans":99}, {"playerid":id,"gold":-5} …);
// the answer's nRes carries the new value under the same name, as GmManager.parse_xxx reads it.
using System;
using System.Linq;
using LitJson;
using protobuf;

public class GmHandlers : Handlers
{
	public rec_gm_code Req_gm_code(Session session, req_gm_code req)
	{
		rec_gm_code rec = new rec_gm_code { nCmd = req.nCmd, nRes = "" };
		JsonData param = string.IsNullOrEmpty(req.nParam) ? new JsonData() : JsonMapper.ToObject(req.nParam);
		//带 playerid 的命令作用于该玩家，否则作用于自己
		Player p = param.Keys.Contains("playerid") ? State.Players.Values.FirstOrDefault(x => x.PlayerID == (ulong)(long)param["playerid"]) : session.Player;
		//充值（内网服的 GmManager.gm_recharge，商城、首充、神秘商店的付款走这里）：没有支付，请求从不算到账
		if (req.nCmd == "recharge")
		{
			rec.nCode = 1;
			return rec;
		}
		if (p == null || !param.Keys.Contains(req.nCmd))
		{
			rec.nCode = 1;
			return rec;
		}
		long change = (long)param[req.nCmd];
		JsonData res = new JsonData();
		switch (req.nCmd)
		{
			case "beans": p.Beans = Math.Max(0, p.Beans + change); res["beans"] = p.Beans; break;
			case "gold": p.Diamond = (int)Math.Max(0, p.Diamond + change); res["gold"] = p.Diamond; break;
			case "level": p.Level = (uint)Math.Max(1, p.Level + change); res["level"] = (long)p.Level; break;
			case "cup": p.Cup = (uint)Math.Max(0, p.Cup + change); res["cup"] = (long)p.Cup; break;
			case "flower": p.Flower = (uint)Math.Max(0, p.Flower + change); res["flower"] = (long)p.Flower; break;
			default: rec.nCode = 1; return rec;
		}
		rec.nRes = res.ToJson();
		return rec;
	}
}
