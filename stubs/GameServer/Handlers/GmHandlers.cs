// Stands in for the game's server: GM commands (GmManager.sendGm, sent from UIGmPanel when GM is enabled).
// nParam is the JSON that GmManager builds: the change to make ({"beans":99}, {"playerid":id,"gold":-5} …);
// the answer's nRes carries the new value under the same name, as GmManager.parse_xxx reads it.
// Beyond the player's own values: medals, stage win points (the answer is the stage they reach), a sign-in day's state,
// the club's fund, and in the battle room the player sits in (UIGmPanel's 比赛GM): every seat's dice (toushi), one
// seat's dice (bz) or chips, the room's round and the stand-ins' levels (robotlvl).
using System;
using System.Collections.Generic;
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
		//比赛的命令作用于自己所在牌局里的座位（替身的也可以）
		Player me = session.Player;
		BattleRoom room = me.Room;
		BattleSeat seat = room != null && param.Keys.Contains("playerid") ? room.Seats.Find(s => s.PlayerID == (ulong)(long)param["playerid"]) : null;
		Club club = me.GangID != 0 ? State.Clubs.Find(c => c.ID == me.GangID) : null;
		long change = param.Keys.Contains(req.nCmd) ? (long)param[req.nCmd] : 0;
		JsonData res = new JsonData();
		switch (req.nCmd)
		{
			case "beans" when p != null: p.Beans = Math.Max(0, p.Beans + change); res["beans"] = p.Beans; break;
			case "gold" when p != null: p.Diamond = (int)Math.Max(0, p.Diamond + change); res["gold"] = p.Diamond; break;
			case "level" when p != null: p.Level = (uint)Math.Max(1, p.Level + change); res["level"] = (long)p.Level; break;
			case "cup" when p != null: p.Cup = (uint)Math.Max(0, p.Cup + change); res["cup"] = (long)p.Cup; break;
			case "flower" when p != null: p.Flower = (uint)Math.Max(0, p.Flower + change); res["flower"] = (long)p.Flower; break;
			case "medal" when p != null: p.Medal = (int)Math.Max(0, p.Medal + change); res["medal"] = p.Medal; break;
			//胜点（winpoint 是改变量），回复改后的段位
			case "stage": me.StagePoint = Math.Max(0, StageHandlers.Point(me) + (int)param["winpoint"]); res["stage"] = StageHandlers.Stage(me); break;
			//签到：第 day 天改为 sta（同 rec_get_login_reward_inf：0 还不能领，1 今天可领，2 已领），之前的天都已领
			case "login":
				int day = (int)param["day"], sta = (int)param["sta"];
				me.SignDays = sta == 2 ? day : day - 1;
				me.SignDate = sta == 1 ? DateTime.MinValue : DateTime.Now.Date;
				res["day"] = day;
				res["sta"] = sta;
				break;
			case "change_gangfund" when club != null: club.Fund = Math.Max(0, club.Fund + (int)param["value"]); res["value"] = club.Fund; break;
			case "toushi" when room != null:
				foreach (BattleSeat s in room.Seats)
					res.Add(new { playerid = s.PlayerID, num = s.Dice });
				break;
			case "bz" when seat != null:
				seat.Dice = new List<uint>();
				for (int i = 0; i < param["num"].Count; i++)
					seat.Dice.Add((uint)(long)param["num"][i]);
				res["playerid"] = (long)seat.PlayerID;
				res["num"] = param["num"];
				break;
			case "chip" when seat != null: seat.Chips = Math.Max(0, seat.Chips + change); res["playerid"] = (long)seat.PlayerID; res["chip"] = seat.Chips; break;
			case "round" when room != null: room.Round = (int)change; res["round"] = room.Round; break;
			//替身的等级（同 rec_get_gamble_inf 的 nLevel）
			case "robotlvl" when room != null:
				foreach (BattleSeat s in room.Seats.FindAll(s => !s.IsHuman))
					res.Add(new { playerid = s.PlayerID, lvl = 1 });
				break;
			default: rec.nCode = 1; return rec;
		}
		rec.nRes = res.ToJson();
		return rec;
	}
}
