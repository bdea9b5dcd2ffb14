using System;
using System.IO;
using Xunit;

// Stages, as a player opens them from the hall's "排位赛" button: below the level limit the game's own refusal; a
// level-5 player who has played the day's free game sees the points and free games, the stage table, takes the free
// reward, resets the points that fell below the first stage for diamonds, reads the rules and the hero rank.
public class StageTests
{
	const string Battle = "UGUIRootCanvas/contentLayer/PanelHallBattle/MatchFrame/BtnStage";
	const string Stage = "UGUIRootCanvas/contentLayer/PanelStage/frame/";
	const string Pop = "UGUIRootCanvas/popLayer/";
	const string Ok = "UGUIRootCanvas/tipLayer/PanelTip/frame/btnOk";

	static Player NewPlayer(string name, uint level)
	{
		Player p = Play.State.GetPlayer("stage_" + Guid.NewGuid().ToString("N").Substring(0, 8));
		p.HasRole = true;
		p.Name = name;
		p.Level = level;
		return p;
	}

	[Fact]
	public void StageScreensFreeRewardResetAndHeroes()
	{
		Player low = NewPlayer("新手", 1);
		Assert.Contains("Text \"玩家达到5级后才可参加排位赛\"", Play.Run(Play.NewDataDir(low.Account), "wait 8\nclick " + Battle + "\nwait 0.5\nscreen\nquit\n"));

		NewPlayer("王者甲", 9).StagePoint = 2650;
		NewPlayer("王者乙", 9).StagePoint = 2750;
		Player p = NewPlayer("排位", 5);
		p.StagePoint = 950;
		p.Diamond = 30;
		p.StageDay = DateTime.Today;
		p.StageFreePlayed = 1;
		string dir = Play.NewDataDir(p.Account);
		//这个玩家已经看过团队模式的指引
		File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"" + p.Account + "\",\"teamGuide" + p.PlayerID + "\":\"1\"}");
		string output = Play.Run(dir, "wait 8\nclick " + Battle + "\nwait 1.5\nscreen\n" +
			"click " + Stage + "FrameRight/BtnStage\nwait 1\nscreen\nclick " + Pop + "PanelStageLevel/frame/btnClose\nwait 0.5\n" +
			"click " + Stage + "FrameRight/BtnReward\nwait 1\nscreen\n" +
			"click " + Stage + "FrameRight/BtnReset\nwait 0.5\nscreen\nclick " + Ok + "\nwait 1\nscreen\n" +
			"click " + Stage + "BtnHelp\nwait 1\nscreen\nclick " + Pop + "PanelStageRule/frame/btn_close\nwait 0.5\n" +
			"click " + Stage + "BtnHero\nwait 1\nscreen\nquit\n");

		Assert.Contains("TxtPoint \"950\"\n          TxtFreeTime \"1/1\"\n          TxtCost \"500\"\n          BtnReset", output);
		Assert.Contains("TxtPage \"1/6\"", output);
		Assert.Contains("TxtPoint \"1100\"\n            TxtBean \"3000\"", output);
		Assert.Contains("PanelGetItemTips", output);
		Assert.Equal(10500, p.Beans);
		Assert.True(p.StageFreeRewardGot);
		Assert.Contains("Text \"是否花费20钻石，将当前胜点重置为1000\"", output);
		Assert.Contains("Text \"胜点重置成功\"", output);
		Assert.Contains("TxtPoint \"1000\"\n          TxtFreeTime", output);
		Assert.Equal(1000, p.StagePoint);
		Assert.Equal(10, p.Diamond);
		Assert.Contains("5.每天可免费参与1", output);
		string heroes = output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal));
		int a = heroes.IndexOf("TxtPlayer \"王者乙\"\n          TxtBean \"0\"\n          TxtRank \"1\"", StringComparison.Ordinal);
		int b = heroes.IndexOf("TxtPlayer \"王者甲\"\n          TxtBean \"0\"\n          TxtRank \"2\"", StringComparison.Ordinal);
		Assert.True(a >= 0 && a < b, heroes);
	}
}
