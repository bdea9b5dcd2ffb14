using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

// The team room (组队), as two players use it: the leader's first tap on the hall's 团队模式 plays the team guide (its
// teaching battle, WorldManager.TeachingTeamStep) to its end; then the leader makes a team from 团队模式 and its first area,
// invites the other from an empty seat; the invitation reaches the other player as a corner box, who joins and sees
// both members in the room, as does the leader; the leader starts the match and both sit at one table. Dirt thrown at
// the teammate there pollutes the teammate's bank, and its record says who threw it.
public class TeamTests
{
	const string Root = "UGUIRootCanvas";
	const string Room = Root + "/contentLayer/PanelTeamRoom";

	/// Puts the two in one club: the invite list puts club members first (PanelInvite), so the mate is its first row
	/// whoever else is online (other tests' players are online too).
	static void OneClub(ulong id, Player leader, Player mate)
	{
		Club club = new Club { ID = id, Name = "队" + id };
		lock (Play.State)
		{
			Play.State.Clubs.Add(club);
			foreach (Player m in new[] { leader, mate })
			{
				m.GangID = club.ID;
				m.GangName = club.Name;
				m.GangDuty = m == leader ? 1 : 10;
				club.Members.Add(m.PlayerID);
			}
		}
	}

	/// A player's data folder after the new-player guide is done.
	static string DataDir(Player p)
	{
		string dir = Play.NewDataDir(p.Account);
		File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"" + p.Account + "\",\"newHandSign" + p.PlayerID + "\":\"1\"}");
		return dir;
	}

	/// The leader starts the match (团队模式): both members sit at one table of the battle, on one side, each seeing the other there.
	[Fact]
	public void TheLeaderStartsAndTheTeamSitsAtOneTable()
	{
		Player leader = Play.NewRole("team-lead2", "队长丙");
		Player mate = Play.NewRole("team-mate2", "队员丁");
		string leaderDir = DataDir(leader), mateDir = DataDir(mate);
		OneClub(2501, leader, mate);
		Play.StartServer();

		string accept = "";
		for (int i = 0; i < 20; i++) accept += "click " + Root + "/contentPopLayer/PanelCornerBox/frame/btn_ok\nwait 1\n";
		Task<string> joined = Task.Run(() => Play.Run(mateDir, "wait 52\n" + accept + "wait 4\nscreen\nquit\n"));
		Thread.Sleep(4000);
		string guide = Root + "/guideLayer/";
		string output = Play.Run(leaderDir, "wait 8\nclick " + Root + "/contentLayer/PanelHallBattle/MatchFrame/BtnTeam\nwait 2\n" +
			//团队教程：摇出的骰子 → 重摇 → 对手喊了12个6，点队友蓝队C的骰子提醒他开 → 赢了 → 回大厅
			"click " + guide + "PanelGuide/frame/btnNext\nwait 9\nclick " + guide + "Guide_mask\nwait 4\nclick " + guide + "Guide_mask\nwait 11\n" +
			"click " + Root + "/contentLayer/PanelBattle/OtherPlayerList/ItemPlayer6/Dice\nwait 9\nscreen\nclick " + guide + "PanelGuide/frame/btnNext\nwait 6\n" +
			"click " + Root + "/contentLayer/PanelHallBattle/MatchFrame/BtnTeam\nwait 2\n" +
			"click " + Root + "/popLayer/PanelSelectAreaMini/ScrollDataGrid/content/Render[0]\nwait 3\n" +
			"click " + Room + "/room_frame/player_1\nwait 2\n" +
			"click " + Root + "/popLayer/PanelInvite/frame/list/content/Render[0]\nclick " + Root + "/popLayer/PanelInvite/frame/confirm_btn\n" +
			"wait 5\nscreen\nclick " + Room + "/room_frame/start_btn\nwait 8\nscreen\nquit\n");
		string mateOutput = joined.Result;

		Assert.Contains("txtContent \"队友开对了，你们队赢了这一局！", output);
		Assert.Contains("info_txt \"团队模式初级场\"", output);
		Assert.Contains("name_txt \"队员丁\"", output);     //队员已入队
		Assert.NotNull(leader.Room);
		Assert.Same(leader.Room, mate.Room);
		BattleSeat me = leader.Room.Seats.Find(s => s.Player == leader), other = leader.Room.Seats.Find(s => s.Player == mate);
		Assert.Equal(me.Team, other.Team);
		Assert.Contains("TxtName \"队员丁\"", output);
		Assert.Contains("TxtName \"队长丙\"", mateOutput);
	}

	/// Dirt thrown at a real player in a battle (the teammate's seat's ring menu) pollutes his bank by one and is in its record.
	[Fact]
	public void DirtOnATeammatePollutesHisBank()
	{
		Player leader = Play.NewRole("team-dirt-lead", "丢屎王");
		Player mate = Play.NewRole("team-dirt-mate", "倒霉蛋");
		string leaderDir = Play.NewDataDir(), mateDir = DataDir(mate);
		File.WriteAllText(Path.Combine(leaderDir, "PlayerPrefs.json"), "{\"login_account\":\"" + leader.Account + "\",\"newHandSign" + leader.PlayerID +
			"\":\"1\",\"teamGuide" + leader.PlayerID + "\":\"1\"}");     //the team guide is done too
		OneClub(2601, leader, mate);
		Play.StartServer();

		string accept = "";
		for (int i = 0; i < 15; i++) accept += "click " + Root + "/contentPopLayer/PanelCornerBox/frame/btn_ok\nwait 1\n";
		Task<string> joined = Task.Run(() => Play.Run(mateDir, "wait 10\n" + accept + "wait 20\nquit\n"));
		Thread.Sleep(2000);
		string output = Play.Run(leaderDir, "wait 8\nclick " + Root + "/contentLayer/PanelHallBattle/MatchFrame/BtnTeam\nwait 2\n" +
			"click " + Root + "/popLayer/PanelSelectAreaMini/ScrollDataGrid/content/Render[0]\nwait 3\nclick " + Room + "/room_frame/player_1\nwait 2\n" +
			"click " + Root + "/popLayer/PanelInvite/frame/list/content/Render[0]\nclick " + Root + "/popLayer/PanelInvite/frame/confirm_btn\nwait 5\n" +
			"click " + Room + "/room_frame/start_btn\nwait 6\nclick " + Root + "/contentLayer/PanelBattle/OtherPlayerList/ItemPlayer2/RoleInfo\nwait 1\n" +
			"click " + Root + "/popLayer/PanelRingList/frame/content/ItemBtn(Clone)[3]\nwait 1\nclick " + Root + "/tipLayer/PanelTip/frame/btnOk\nwait 1\nscreen\nquit\n");
		joined.Wait();
		string record = Play.Run(mateDir, "wait 8\nclick " + Root + "/contentLayer/PanelHallBattle/BtnCastingFactory\nwait 2\n" +
			"click " + Root + "/contentLayer/PanelFactory/frame/BtnRecord\nwait 2\nscreen\nquit\n");

		Assert.Contains("【丢屎王】向【倒霉蛋】丢出了一坨粑粑！", output);
		Assert.Equal(1, mate.FactoryPollute);
		Assert.Contains("<color='#FFFEA5'>【丢屎王】</color>污染了您的银行；在比赛中给你丢了1坨{@@@,icon_dirty}", record);
	}
}
