using System;
using System.Threading.Tasks;
using Xunit;

// Clubs, as a player uses them: the hall's 俱乐部 button, creating a club with a typed name, its members and the
// applications that its leader agrees to.
public class ClubTests
{
	const string Hall = "UGUIRootCanvas/contentLayer/PanelHallBattle/BtnClub";
	const string Pop = "UGUIRootCanvas/popLayer";
	const string Tab = "UGUIRootCanvas/contentLayer/PanelClub/frame/btn_list";
	const string Member = "UGUIRootCanvas/contentPopLayer/PanelClubMember/frame";

	[Fact]
	public void CreatingAClubWithATypedNameShowsItsInfo()
	{
		Player p = Play.NewRole("club-founder", "骰王");
		long beans = p.Beans;
		string create = Pop + "/PanelClubCreate/frame/BtnCreate";
		string output = Play.Run(Play.NewDataDir("club-founder"), "wait 8\nclick " + Hall + "\nwait 2\n" +
			"click " + Pop + "/PanelClubJoin/frame/btnCreate\nwait 2\n" +
			"click " + create + "\nwait 0.5\nscreen\n" +
			"type " + Pop + "/PanelClubCreate/frame/namewhite/InputField 大话骰\n" +
			"type " + Pop + "/PanelClubCreate/frame/notice/InputField 欢迎一起来摇骰子\nwait 1\n" +
			"click " + create + "\nwait 2\nscreen\nquit\n");

		Assert.Contains("Text \"俱乐部名称不可为空\"", output);
		Assert.Contains("ItemName\n              Text \"大话骰\"", output);
		Assert.Contains("ItemChair\n              Text \"骰王\"", output);
		Assert.Contains("ItemMember\n              Text \"1/20\"", output);
		Assert.Contains("TxtNotice \"欢迎一起来摇骰子\"", output);
		Assert.Contains("骰王创建了俱乐部\"", output);
		Club club = Play.State.Clubs.Find(c => c.Name == "大话骰");
		Assert.NotNull(club);
		Assert.Equal(club.ID, p.GangID);
		Assert.Equal(1, p.GangDuty);
		Assert.Equal(beans - 8000, p.Beans);
	}

	// A club of two with one application: the leader sees both members, agrees to the application in the apply tab,
	// and the list has three.
	[Fact]
	public void TheLeaderAgreesToAnApplication()
	{
		Player leader = Play.NewRole("club-leader", "老大");
		Player vice = Play.NewRole("club-vice", "老二");
		Player fan = Play.NewRole("club-fan", "小三");
		Club club = new Club { ID = 2001, Name = "夜猫子", Notice = "每晚十点开局" };
		Play.State.Clubs.Add(club);
		foreach (Player m in new[] { leader, vice })
		{
			m.GangID = club.ID;
			m.GangName = club.Name;
			club.Members.Add(m.PlayerID);
		}
		leader.GangDuty = 1;
		vice.GangDuty = 2;
		club.Applies.Add(fan.PlayerID);

		string output = Play.Run(Play.NewDataDir("club-leader"), "wait 8\nclick " + Hall + "\nwait 2\nscreen\n" +
			"click " + Member + "/tab_list/2\nwait 1\nscreen\n" +
			"click " + Member + "/Apply/Content/DataGrid/Item[0]/BtnAgree\nwait 0.5\nscreen\n" +
			"click " + Member + "/tab_list/1\nwait 1\nscreen\nquit\n");

		Assert.Contains("TxtCount \"2/20\"", output);
		Assert.Contains("TxtName \"老二\"\n                TxtLevel \"LV.1\"\n                TxtDuty \"副会长\"", output);
		Assert.Contains("TxtName \"小三\"\n                TxtLevel \"LV.1\"\n                BtnAgree", output);
		Assert.Contains("Text \"已同意入会申请\"", output);
		Assert.Contains("TxtCount \"3/20\"", output);
		Assert.Contains("TxtName \"小三\"\n                TxtLevel \"LV.1\"\n                TxtDuty \"成员\"", output);
		Assert.Equal(club.ID, fan.GangID);
		Assert.Equal(10, fan.GangDuty);
		Assert.Empty(club.Applies);
	}

	// The applicant waits on the join screen while the leader, on another phone, agrees: the server's push takes the
	// applicant into the club's screen with the game's message.
	[Fact]
	public async Task AnApplicantOnlineIsTakenIntoTheClub()
	{
		Player leader = Play.NewRole("club-host", "东家");
		Player fan = Play.NewRole("club-guest", "来客");
		Club club = new Club { ID = 2101, Name = "茶馆", Notice = "喝茶摇骰子" };
		Play.State.Clubs.Add(club);
		leader.GangID = club.ID;
		leader.GangName = club.Name;
		leader.GangDuty = 1;
		club.Members.Add(leader.PlayerID);
		club.Applies.Add(fan.PlayerID);

		Task<string> waiting = Task.Run(() => Play.Run(Play.NewDataDir("club-guest"), "wait 8\nclick " + Hall + "\nwait 10\nscreen\nwait 2\nscreen\nwait 2\nscreen\nwait 2\nscreen\nquit\n"));
		await Task.Delay(6000);
		Play.Run(Play.NewDataDir("club-host"), "wait 8\nclick " + Hall + "\nwait 2\nclick " + Member + "/tab_list/2\nwait 1\n" +
			"click " + Member + "/Apply/Content/DataGrid/Item[0]/BtnAgree\nwait 1\nquit\n");
		string output = await waiting;

		Assert.Contains("Text \"成功加入【<color=#ee5c63>茶馆</color>】俱乐部！\"", output);
		string last = output.Substring(output.LastIndexOf("> screen"));
		Assert.Contains("contentLayer\n    PanelClub\n", last);
		Assert.DoesNotContain("PanelClubJoin", last);
		Assert.Equal(club.ID, fan.GangID);
	}

	// Developing: a level-up of the club spends the fund of its table row and starts the timer; the settled weekly
	// reward is taken once into the beans.
	[Fact]
	public void TheLeaderLevelsUpTheClubAndTakesTheReward()
	{
		Player leader = Play.NewRole("club-boss", "掌柜");
		Club club = new Club { ID = 2201, Name = "老铺", Notice = "老铺新开张了", Fund = 5000 };
		Play.State.Clubs.Add(club);
		leader.GangID = club.ID;
		leader.GangName = club.Name;
		leader.GangDuty = 1;
		leader.GangActive = 30;
		club.Members.Add(leader.PlayerID);
		//每周结算后的奖励（真服务器在结算时给）
		leader.GangRewardSta = 1;
		leader.GangReward = 900;
		long beans = leader.Beans;
		const string Pop2 = "UGUIRootCanvas/contentPopLayer";

		string output = Play.Run(Play.NewDataDir("club-boss"), "wait 8\nclick " + Hall + "\nwait 2\n" +
			"click " + Tab + "/4\nwait 1\nclick " + Pop2 + "/PanelClubDevelop/frame/ClubDevelop/Content/Item[0]\nwait 0.5\n" +
			"click " + Pop2 + "/PanelClubDevelop/frame/ClubDevelop/BtnLevelUp\nwait 1.5\nscreen\n" +
			"click " + Tab + "/3\nwait 1\nclick " + Pop2 + "/PanelClubReward/frame/ClubInfo/BtnDraw\nwait 1\n" +
			"click " + Pop2 + "/PanelClubReward/frame/ClubInfo/BtnDraw\nwait 1\nscreen\nquit\n");

		Assert.Contains("基金消耗：<color=#FFB128>1000</color>", output);
		Assert.Contains("TxtStatus \"<color='#FF0000'>(升级中)</color>", output);
		Assert.Contains("Text \"4000\"", output);
		Assert.Contains("TxtActive \"30\"", output);
		Assert.Equal(4000, club.Fund);
		Assert.Equal(1, club.LvlupType);
		Assert.Equal(beans + 900, leader.Beans);
		Assert.Equal(2, leader.GangRewardSta);
	}

	/// A club of one with the leader, as the tests above make it.
	static Player Leader(string account, string name, Club club)
	{
		Player p = Play.NewRole(account, name);
		Play.State.Clubs.Add(club);
		p.GangID = club.ID;
		p.GangName = club.Name;
		p.GangDuty = 1;
		club.Members.Add(p.PlayerID);
		return p;
	}

	// Club chat: each line adds one activity (ClubChatActiveAdd) up to the day's count (60), as the reward tab says.
	[Fact]
	public void ClubChatAddsActivityUpToTheDailyCount()
	{
		Player p = Leader("club-talker", "话多", new Club { ID = 2301, Name = "茶话会", Notice = "边聊边摇骰子" });
		p.GangDay = DateTime.Now.Date;
		p.GangChatCnt = p.GangActive = p.GangChatAct = 58;
		const string Chat = "UGUIRootCanvas/contentPopLayer/PanelHallChat";
		string output = Play.Run(Play.NewDataDir("club-talker"), "wait 8\nclick " + Chat + "/multiple_frame/club_list\nwait 1\n" +
			"type " + Chat + "/world_frame/input_field 一\nwait 1\ntype " + Chat + "/world_frame/input_field 二\nwait 1\n" +
			"type " + Chat + "/world_frame/input_field 三\nwait 1\nclick " + Chat + "/world_frame/back_btn\nwait 1\n" +
			"click " + Hall + "\nwait 2\nclick " + Tab + "/3\nwait 1\nscreen\nquit\n");

		Assert.Contains("TxtActiveChat \"60\"", output);
		Assert.Contains("每天可获得<color=#ee5c63>60/60</color>次。", output);
		Assert.Equal(60, p.GangActive);
	}

	// The week's settling (PanelClubRewardRules): when a new week begins, a member's reward is his club's rank's bean
	// (the first, 100) times his activity; the reward tab shows it and 领取 takes it into the beans.
	[Fact]
	public void ANewWeekSettlesTheRewardByActivity()
	{
		Player p = Leader("club-weekly", "周周", new Club { ID = 2401, Name = "周末局", Notice = "周末一起摇骰子" });
		p.GangActive = 1000;        //排第一
		Play.State.ClubWeek = DateTime.Now.Date.AddDays(-7 - ((int)DateTime.Now.DayOfWeek + 6) % 7);
		long beans = p.Beans;
		const string Pop2 = "UGUIRootCanvas/contentPopLayer";
		string output = Play.Run(Play.NewDataDir("club-weekly"), "wait 8\nclick " + Hall + "\nwait 2\nclick " + Tab + "/3\nwait 1\nscreen\n" +
			"click " + Pop2 + "/PanelClubReward/frame/ClubInfo/BtnDraw\nwait 1\nquit\n");

		Assert.Contains("TxtBean \"10万\"", output);
		Assert.Contains("TxtActiveSelf \"0\"", output);
		Assert.Equal(beans + 100000, p.Beans);
		Assert.Equal(2, p.GangRewardSta);
	}
}
