using System.IO;
using Xunit;

// The new player's guide, as the hall starts it (PanelHallBattle.OnShow → GuideManager.CheckGuided): the steps of the
// guide table, advanced by the player's clicks on what they point at, up to the teaching battle.
public class GuideTests
{
	const string Guide = "UGUIRootCanvas/guideLayer/";
	const string Hall = "UGUIRootCanvas/popLayer/PanelHall/";

	static Player NewRole(string account)
	{
		Player p = Play.State.GetPlayer(account);
		p.HasRole = true;
		p.Name = "新手";
		return p;
	}

	[Fact]
	public void ANewPlayerIsLedThroughTheHallSteps()
	{
		Player p = NewRole("guide-new");
		string[] screens = Play.Run(Play.NewDataDir("guide-new"), "wait 8\nscreen\n" +
			"click " + Guide + "PanelGuide/frame/btnNext\nwait 1\nscreen\n" +
			"click " + Guide + "PanelGuide/frame/btnNext\nwait 2\nscreen\n" +
			"click " + Guide + "Guide_mask\nwait 1\nscreen\n" +
			"click " + Hall + "bFrame/bottom/btnMore\nwait 1\nscreen\nquit\n").Split("> screen");

		Assert.Contains("txtName \"新手教程\"\n        txtContent \"欢迎来到骰子王！", screens[1]);
		//第一次指引没有跳过按钮
		Assert.Contains("先看看大厅里都有什么。\"\n        btnNext [button]", screens[2]);
		Assert.DoesNotContain("btnSkip", screens[2]);
		Assert.Contains("Guide_mask\n      Bean", screens[3]);
		Assert.Contains("txtContent \"这是你的金豆，\\n比赛的输赢都用金豆结算。\"\n          txtTipsClick \"点击屏幕继续\"", screens[3]);
		Assert.Contains("btnMore\n            Text \"更多\"\n            Image\n            imgGuide_4\n              imgArrow\n              txtTip \"新手教程可在这里重看\"", screens[4]);
		Assert.Contains("txtName \"教学对局\"", screens[5]);
		Assert.DoesNotContain("imgGuide_4", screens[5]);
		Assert.Equal(1, p.GuideSta);
	}

	// A player who has done the guide is not led again; the 新手教程 button of the settings replays it, and there its
	// second step can be skipped.
	[Fact]
	public void AReplayFromTheSettingsCanBeSkipped()
	{
		Player p = NewRole("guide-done");
		string dir = Play.NewDataDir();
		File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"guide-done\",\"newHandSign" + p.PlayerID + "\":\"1\"}");
		string[] screens = Play.Run(dir, "wait 8\nscreen\n" +
			"click " + Hall + "bFrame/bottom/btnMore\nwait 1\nclick " + Hall + "moreFrame/Canvas/btnSetting\nwait 2\n" +
			"click UGUIRootCanvas/popLayer/PanelSetting/frame/Teach\nwait 2\nclick " + Guide + "PanelGuide/frame/btnNext\nwait 1\nscreen\n" +
			"click " + Guide + "PanelGuide/frame/btnSkip\nwait 2\nscreen\nquit\n").Split("> screen");

		Assert.Contains("  guideLayer\n  antiaddiction", screens[1]);
		Assert.Contains("btnSkip [button]\n          Text \"跳过\"", screens[2]);
		Assert.Contains("  guideLayer\n  antiaddiction", screens[3]);
		Assert.Equal(0, p.GuideSta);
	}
}
