// Stands in for the game's server: chat (ChatModel). A message is the client's JSON (CDChatMsg) and is carried as it
// came. The world channel (nType 3) goes to every logged-in player, the sender too (rec_chat_msg), and is kept as the
// world's recent talk, pushed after each gateway login (rec_push_world_msg, which ends the client's wait for the
// world channel). A private message (nType 4) goes to its target (nTargetUID, the target's account) and back to the
// sender, who files it under the target; a target who is not online finds it at the next login
// (rec_push_personal_msg, then req_read_personal_msg takes them). The club channel (nType 5) goes to the online members
// of the sender's club, and adds to his activity in the club (ClubHandlers.ChatActive). Team talk (nType 2) from a
// member of a team goes to the online members of the team, the sender too; room talk (nType 1), and team talk from no
// team, belong to a battle room (BattleSideHandlers).
using System;
using System.Collections.Generic;
using protobuf;

public class ChatHandlers : Handlers
{
	const int CodeNoTarget = 160;       //私聊的玩家不存在（Configtb_ncode_tips）
	const int MaxWorldMsgs = 50;        //保留的世界聊天条数

	/// <summary>网关登录后：世界聊天记录，和不在线时收到的私聊</summary>
	public static void OnLogin(GameState state, Session session)
	{
		Player p = session.Player;
		p.Session = session;
		rec_push_world_msg world = new rec_push_world_msg();
		world.nMsg.AddRange(state.WorldMsgs);
		session.Send(world);
		if (p.PrivateMsgs.Count > 0)
			session.Send(new rec_push_personal_msg());
	}

	/// <summary>推给在线的玩家（连接已断开则当作不在线）</summary>
	static bool Push(Player p, object msg)
	{
		if (p.Session == null)
			return false;
		try
		{
			p.Session.Send(msg);
			return true;
		}
		catch (Exception)
		{
			p.Session = null;
			return false;
		}
	}

	public rec_send_chat Req_send_chat(Session session, req_send_chat req)
	{
		rec_chat_msg msg = new rec_chat_msg { nPlayerID = session.Player.PlayerID, nType = req.nType, nMsg = req.nChat };
		if (req.nType == (int)EChatChannel.PRIVATE)
		{
			Player target;
			if (string.IsNullOrEmpty(req.nTargetUID) || !State.Players.TryGetValue(req.nTargetUID, out target) || !target.HasRole)
				return new rec_send_chat { nCode = CodeNoTarget };
			if (!Push(target, msg))
				target.PrivateMsgs.Add(req.nChat);
			session.Send(msg);
		}
		else if (req.nType == (int)EChatChannel.WORLD)
		{
			State.WorldMsgs.Add(req.nChat);
			if (State.WorldMsgs.Count > MaxWorldMsgs)
				State.WorldMsgs.RemoveAt(0);
			foreach (Player p in State.Players.Values)
			{
				if (p != session.Player)
					Push(p, msg);
			}
			session.Send(msg);
		}
		else if (req.nType == (int)EChatChannel.CLUB && session.Player.GangID != 0)
		{
			foreach (Player p in State.Players.Values)
			{
				if (p != session.Player && p.GangID == session.Player.GangID)
					Push(p, msg);
			}
			session.Send(msg);
			ClubHandlers.ChatActive(State, session.Player);     //俱乐部聊天得活跃度
		}
		else if (req.nType == (int)EChatChannel.TEAM && State.Teams.TryGetValue(session.Player.TeamID, out Team team))
			team.Members.ForEach(p => Push(p, msg));       //队伍的聊天（队伍房间 PanelTeamRoom、牌局中）：发给每个队员，自己也在内
		else if (req.nType == (int)EChatChannel.ROOM || req.nType == (int)EChatChannel.TEAM)
			BattleSideHandlers.RoomChat(session, msg);     //牌局中的房间聊天（BattleSideHandlers）
		return new rec_send_chat();
	}

	public rec_read_personal_msg Req_read_personal_msg(Session session, req_read_personal_msg req)
	{
		rec_read_personal_msg rec = new rec_read_personal_msg();
		rec.nMsg.AddRange(session.Player.PrivateMsgs);
		session.Player.PrivateMsgs.Clear();
		return rec;
	}
}
