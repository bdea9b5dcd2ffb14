using System;
using Xunit;

// The hall as a player sees it: the resources the server holds, the server's notice scrolling on the TV, the mode
// rules built from the system parameters, the help pages, and the hall's own level check.
public class HallTests
{
	const string Hall = "UGUIRootCanvas/popLayer/PanelHall/";
	const string Battle = "UGUIRootCanvas/contentLayer/PanelHallBattle/";

	[Fact]
	public void TheHallShowsItsResourcesNoticesRulesAndHelp()
	{
		Player p = Play.State.GetPlayer("hall-visitor");
		p.HasRole = true;
		p.Name = "大厅客";
		p.Beans = 23456;
		p.Diamond = 35;
		string output = Play.Run(Play.NewDataDir("hall-visitor"), "wait 8\nscreen\n" +
			"click " + Battle + "MatchFrame/BtnPerson\nwait 1\nscreen\nclick UGUIRootCanvas/popLayer/PanelModeRules/frame/btn_close\nwait 1\n" +
			"click " + Hall + "bFrame/bottom/btnMore\nwait 1\nclick " + Hall + "moreFrame/Canvas/btnHelp\nwait 1\nscreen\n" +
			"click " + Battle + "MatchFrame/BtnStage\nwait 0.5\nscreen\nwait 3\nscreen\nquit\n");

		//资源栏
		Assert.Contains("Bean\n            icon\n            Text \"2.345万\"", output);
		Assert.Contains("Diamond\n            icon\n            Text \"35\"", output);
		//系统公告（Configtb_notice）在电视上滚动
		Assert.Contains("ScrollTV\n          mask\n            Text \"<color=#ee5c63>系统公告</color>：欢迎来到游戏！请文明游戏，恶意叫点将被系统逐出房间。\"", output);
		//比赛规则：开放时间与等级来自 Configtb_system_param
		Assert.Contains("rules\n          Text \"1. 夺金赛<color=red>每日0:00-23:00</color>开启，<color=red>1</color>级以上的玩家可参加比赛", output);
		//帮助
		Assert.Contains("PanelTextHelp\n      frame", output);
		Assert.Contains("\"1点是万能点，可当做任意点数，且为最大点数。\"", output);
		//等级不够的排位赛
		Assert.Contains("Text \"玩家达到5级后才可参加排位赛\"", output);
	}
}
