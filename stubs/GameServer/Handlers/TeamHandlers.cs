// Stands in for the game's server: team rooms (组队) of RoomModel, PanelTeamRoom and PanelInvite. A team is made by
// req_create_team (its maker leads it), others come in by req_join_team (after an invitation pushed as
// rec_team_invition); every change of the members is pushed to each member as rec_get_team_inf. req_team_match is
// acknowledged to every member (all of them wait in PanelMatching), then the battle seats the team in one room
// (BattleHandlers.TeamMatch; a stage team: StageHandlers.Match). From a player in no team it is the person match
// (个人模式, the hall's BtnPerson), which seats him alone in a person-mode room (Configtb_game 300 + area).
using System.Collections.Generic;
using protobuf;

/// <summary>一个队伍：Members[0] 是队长</summary>
public class Team
{
	public ulong ID;
	public int Mode;                //EnumGameMode：团队模式或排位赛
	public int Lv;                  //选择的场次（Configtb_game 的 id % 100）
	public List<Player> Members = new List<Player>();
}

public class TeamHandlers : Handlers
{
	public const int MaxMembers = 4;        //PanelTeamRoom 的四个座位
	const int CodeNoTeam = 280;             //队伍已解散
	const int CodeTeamFull = 281;           //队伍已满
	const int CodeNotLeader = 282;          //只有队长才能踢人或开始匹配
	const int CodeNotMember = 283;          //该玩家不在队伍中
	const int CodeNoneOnline = 284;         //邀请的玩家都不在线

	public rec_create_team Req_create_team(Session session, req_create_team req)
	{
		Player p = session.Player;
		Leave(p);
		Team team = new Team { ID = State.NextTeamID++, Mode = req.nMode, Lv = req.nChose };
		team.Members.Add(p);
		State.Teams[team.ID] = team;
		p.TeamID = team.ID;
		return new rec_create_team();
	}

	public rec_get_team_inf Req_get_team_inf(Session session, req_get_team_inf req)
	{
		Team team;
		State.Teams.TryGetValue(session.Player.TeamID, out team);
		return TeamInf(team);
	}

	/// <summary>可邀请的人：在线、有角色、不在本队的玩家</summary>
	public rec_get_invitation_list Req_get_invitation_list(Session session, req_get_invitation_list req)
	{
		Player p = session.Player;
		rec_get_invitation_list rec = new rec_get_invitation_list();
		foreach (Player o in State.Players.Values)
		{
			if (o == p || !o.HasRole || o.Session == null || (p.TeamID != 0 && o.TeamID == p.TeamID))
				continue;
			rec.nInvitationList.Add(new CInvitationInf { nUID = o.Account, nName = o.Name, nLevel = (int)o.Level, nIcon = o.Icon, nSex = (int)o.Sex, nGang = o.GangID != 0 && o.GangID == p.GangID });
		}
		return rec;
	}

	public rec_invite_team Req_invite_team(Session session, req_invite_team req)
	{
		Player p = session.Player;
		Team team;
		if (!State.Teams.TryGetValue(p.TeamID, out team))
			return new rec_invite_team { nCode = CodeNoTeam };
		int sent = 0;
		foreach (string uid in req.nTargetUID)
		{
			Player o;
			if (!State.Players.TryGetValue(uid, out o) || o == p || o.Session == null)
				continue;
			o.Session.Send(new rec_team_invition
			{
				nInvitorName = p.Name,
				nTeamID = team.ID,
				nInvitorIcon = p.Icon,
				nInvitorSex = (int)p.Sex,
				nInvitorCup = (int)p.Cup,
				nSceneID = req.nSceneID,
				nMode = team.Mode == (int)EnumGameMode.stage ? 4 : 3,     //3 组队邀请 4 排位邀请
			});
			sent++;
		}
		return new rec_invite_team { nCode = sent > 0 ? 0 : CodeNoneOnline };
	}

	/// <summary>按队伍号或跟随某个玩家入队</summary>
	public rec_join_team Req_join_team(Session session, req_join_team req)
	{
		Player p = session.Player;
		Team team = null;
		Player follow;
		if (req.nTeamID != 0)
			State.Teams.TryGetValue(req.nTeamID, out team);
		else if (State.Players.TryGetValue(req.nFollowUID, out follow))
			State.Teams.TryGetValue(follow.TeamID, out team);
		if (team == null)
			return new rec_join_team { nCode = CodeNoTeam };
		if (!team.Members.Contains(p))
		{
			if (team.Members.Count >= MaxMembers)
				return new rec_join_team { nCode = CodeTeamFull };
			Leave(p);
			team.Members.Add(p);
			p.TeamID = team.ID;
			Push(team, p);
		}
		return new rec_join_team { nSta = (int)TeamJoinType.JOIN, nTeamID = team.ID };
	}

	/// <summary>nTargetID 0：自己退出；否则队长踢人</summary>
	public rec_quit_team Req_quit_team(Session session, req_quit_team req)
	{
		Player p = session.Player;
		Team team;
		if (!State.Teams.TryGetValue(p.TeamID, out team))
			return new rec_quit_team();
		if (req.nTargetID == 0 || req.nTargetID == p.PlayerID)
		{
			Leave(p);
			return new rec_quit_team();
		}
		if (team.Members[0] != p)
			return new rec_quit_team { nCode = CodeNotLeader };
		Player target = team.Members.Find(o => o.PlayerID == req.nTargetID);
		if (target == null)
			return new rec_quit_team { nCode = CodeNotMember };
		Leave(target);
		if (target.Session != null)
			target.Session.Send(new rec_quit_team { nOpt = 1 });
		return null;    //队长这边收到的是新的队伍信息
	}

	/// <summary>队长开始匹配：每个队员都进入匹配等待</summary>
	public rec_team_match Req_team_match(Session session, req_team_match req)
	{
		Player p = session.Player;
		Team team;
		if (!State.Teams.TryGetValue(p.TeamID, out team))
		{
			//个人模式（PanelHallBattle 的 BtnPerson：CheckEnterGameMode(single) 的 PanelMatching 不带队伍来匹配）：独自入座锦标赛房间；
			//不回 rec_team_match（那会打开队伍房间）
			session.Send(new BattleHandlers { State = State }.Req_match_game(session, new req_match_game { nMode = (uint)EnumGameMode.single }));
			return null;
		}
		if (team.Members[0] != p)
			return new rec_team_match { nCode = CodeNotLeader };
		int code = team.Mode == (int)EnumGameMode.stage ? StageHandlers.Match(State, session) : 0;   //排位赛：按胜点入座（StageHandlers）
		if (code != 0)
			return new rec_team_match { nCode = code };
		if (team.Mode != (int)EnumGameMode.stage)
			new BattleHandlers { State = State }.TeamMatch(team);      //团队模式：全队坐进同一个房间（BattleHandlers）
		foreach (Player o in team.Members)
		{
			if (o != p && o.Session != null)
				o.Session.Send(new rec_team_match());
		}
		return new rec_team_match();
	}

	/// <summary>离开所在的队伍：队长走了下一个人当队长，没人了队伍解散；留下的人收到新的队伍信息</summary>
	void Leave(Player p)
	{
		Team team;
		if (State.Teams.TryGetValue(p.TeamID, out team))
		{
			team.Members.Remove(p);
			if (team.Members.Count == 0)
				State.Teams.Remove(team.ID);
			else
				Push(team, null);
		}
		p.TeamID = 0;
	}

	static void Push(Team team, Player except)
	{
		rec_get_team_inf inf = TeamInf(team);
		foreach (Player o in team.Members)
		{
			if (o != except && o.Session != null)
				o.Session.Send(inf);
		}
	}

	static rec_get_team_inf TeamInf(Team team)
	{
		rec_get_team_inf rec = new rec_get_team_inf();
		if (team == null)
			return rec;
		rec.nTeamID = team.ID;
		rec.nMode = team.Mode;
		for (int i = 0; i < team.Members.Count; i++)
		{
			Player o = team.Members[i];
			rec.nTeamInf.Add(new CTeamerInf { nPlayerID = o.PlayerID, nName = o.Name, nSex = o.Sex, nIcon = o.Icon, nLevel = o.Level, nLeader = i == 0, nLv = team.Lv });
		}
		return rec;
	}
}
