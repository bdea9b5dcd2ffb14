/*
 * Sends team-room requests to the server and reacts to its replies for creating, joining,
 * inviting, quitting and matching. Request methods build protobuf messages and pass them to
 * NetLayer.Send. The static Rec_ handlers read the reply code and then open or close the team-room
 * and matching panels. WorldManager.IsAutoChange links a quick-match create to an automatic match,
 * and return_team holds a return-to-team order until the battle ends.
 */
using System.Collections.Generic;
using protobuf;

public class RoomModel : Singleton<RoomModel>
{
	/// <summary>
	/// 同个房间重新组队, 同步界面状态
	/// </summary>
	public bool return_team = false;

	//--------------------------------------------------------------
	// 组队开黑相关
	//--------------------------------------------------------------
	public static string current_type;

	//--------------------------------------------------------------
	// 组队开黑相关
	//--------------------------------------------------------------
	public void ReqCreateTeam(int chose, EnumGameMode mode = EnumGameMode.team)
	{
		req_create_team v = new req_create_team();
		v.nChose = chose;
		v.nMode = (int)mode;
		NetLayer.Send(v);
	}

	/// <summary>
	/// 请求队伍信息
	/// </summary>
	public void ReqTeamInfo()
	{
		NetLayer.Send(new req_get_team_inf());
	}

	/// <summary>
	/// 邀人
	/// </summary>
	public void ReqInvitePlayer(List<string> value)
	{
		if (UIManager.IsBattle())
			Driver.SendLogServer(3605, "团战中发起邀请");
		else
			Driver.SendLogServer(3603, "组队发起邀请");

		// The same battle check picks both the log entry and the scene id: outside battle the
		// invite carries 3, inside battle 4.
		int mode = 3;
		if (UIManager.IsBattle())
			mode = 4;

		req_invite_team v = new req_invite_team();
		v.nTargetUID.AddRange(value);
		v.nSceneID = mode;
		NetLayer.Send(v);
	}

	/// <summary>
	/// 允许加入
	/// </summary>
	public void ReqJoinTeam(string uid, string team_id = null, int sceneId = 0)
	{
		// A null or non-numeric team_id fails TryParse and leaves tmp at 0, so the request carries
		// team id 0; a null uid is sent as an empty string.
		ulong tmp = 0;
		ulong.TryParse (team_id, out tmp);
		NetLayer.Send(new req_join_team() { nFollowUID = (uid ?? ""), nTeamID = tmp, nSceneID = sceneId});
	}

	/// <summary>
	/// 主动退出房间
	/// </summary>
	public void ReqQuitTeam()
	{
		// Quitting and kicking use the same message: target 0 means leaving yourself, a player id
		// means removing that player.
		NetLayer.Send(new req_quit_team() { nTargetID = 0 });
	}

	/// <summary>
	/// 房主踢出房间
	/// </summary>
	public void ReqKickOutPlayer(ulong player_id)
	{
		NetLayer.Send(new req_quit_team() { nTargetID = player_id });
	}

	/// <summary>
	/// 开始匹配
	/// </summary>
	public void ReqTeamMatch()
	{
		NetLayer.Send(new req_team_match());
	}

	static void Rec_team_match(rec_team_match data)
	{
		// On failure only the matching panel is closed; the error text comes from the server.
		if (!ProtoBufUtil.CheckNcode(data.nCode))
		{
			// 清除队伍匹配状态
			UIManager.HidePanel<PanelMatching>();
			return; //匹配失败提示已由后端发
		}

		//检查是否自己的战斗结束了
		if (UIManager.IsBattle())
		{
			return;
		}

		// Each panel opens only if it is not already open, so repeated match replies do not stack
		// panels.
		if (!UIManager.IsOpen<PanelTeamRoom>())
			PanelTeamRoom.OpenView();
		if (!UIManager.IsOpen<PanelMatching>())
			UIManager.PopPanel<PanelMatching>(new object[] { EnumGameMode.team, "", false, "", 0, true });
	}

	static void Rec_return_team(rec_return_team rmo)
	{
		//获取返回队伍的命令
		if (UIManager.IsBattle())
		{
			// The room can't be shown during battle, so the flag keeps the order for later;
			// IsAutoChange is cleared on both paths.
			Singleton<RoomModel>.Instance.return_team = true;
		}
		else
		{
			PanelTeamRoom.OpenView();
		}
		WorldManager.IsAutoChange = false;
	}


	static void Rec_create_team(rec_create_team rmo)
	{
		//创建失败后处理
		if (!ProtoBufUtil.CheckNcode(rmo.nCode))
		{
			//点击快速匹配,创建队伍失败回到前一个界面
			if (WorldManager.IsAutoChange)
			{
				// A failed create that came from quick match goes back to the hall and clears the
				// flag, so a later create reply is not taken as quick match.
				UIManager.BackToPanelHall();
				WorldManager.IsAutoChange = false;
			}
			return; //创建失败提示已由后端发
		}

		PanelTeamRoom.OpenView();

		//外面点击魔都/排位/开黑 快速匹配, 创建成功后尝试直接匹配
		if (WorldManager.IsAutoChange)
		{
			// After a quick-match create succeeds, matching for the stored WorldManager.GameMode
			// starts at once, and the flag is cleared so this runs once.
			WorldManager.CheckEnterGameMode(WorldManager.GameMode, null, false, "", "", false, 1, 0);
			WorldManager.IsAutoChange = false;
		}
	}

	static void Rec_join_team(rec_join_team rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode))
		{
			return; //加入失败提示由后端发
		}

		// The team id is stored on every successful reply, but the room panel opens only when nSta
		// is the JOIN type.
		PlayerSystem.playerData.nTeamID = rmo.nTeamID;

		//不是开始战斗的通知入队数据
		if (rmo.nSta == (int)TeamJoinType.JOIN)
		{
			PanelTeamRoom.OpenView();
		}
	}

	static void Rec_team_invition(rec_team_invition rmo)
	{
		if (GuideManager.IsGuiding()
			|| UIManager.IsBattle()
			|| UIManager.IsOpen<PanelTeamRoom>()
			|| UIManager.IsFullScreenChat())
		{
			// While guiding, in battle, in the team room or in full-screen chat, the invite
			// appears only as a tip.
			TipsManager.Instance.showTips(string.Format("【收到1条来自[{0}]的组队邀请信息，可在聊天界面查看】", rmo.nInvitorName));
			return;
		}

		// Mode 3 accepts into team mode and mode 4 into stage mode; both pass the invite's team id
		// as text and its scene id, and any other mode shows nothing.
		if (rmo.nMode == 3)
		{
			PanelCornerBox.ShowCornerBox(rmo.nInvitorName, rmo.nStage, rmo.nInvitorSex, "组队邀请", rmo.nInvitorIcon, () =>
				{
					Driver.SendLogServer(3604, "接受组队邀请");
					// 直接发起匹配
					WorldManager.CheckEnterGameMode(EnumGameMode.team, "",false, "", rmo.nTeamID.ToString(), false, 1, rmo.nSceneID);
				});
		}

		if (rmo.nMode == 4)
		{
			PanelCornerBox.ShowCornerBox(rmo.nInvitorName, rmo.nStage, rmo.nInvitorSex, "排位邀请", rmo.nInvitorIcon, () =>
				{
					WorldManager.CheckEnterGameMode(EnumGameMode.stage, "", false, "", rmo.nTeamID.ToString(), false, 1, rmo.nSceneID);
				});
		}
	}
}
