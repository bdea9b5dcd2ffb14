using System.IO;
using Xunit;

// The new player's guide, as the hall starts it (PanelHallBattle.OnShow → GuideManager.CheckGuided): the steps of the
// guide table, advanced by the player's clicks on what they point at, through the hall, the teaching battle (its dice
// and turns played by WorldManager.TeachingStep) and back to the hall, where it ends and does not start again.
public class GuideTests
{
	const string Guide = "UGUIRootCanvas/guideLayer/";
	const string Hall = "UGUIRootCanvas/popLayer/PanelHall/";
	const string Me = "UGUIRootCanvas/contentLayer/PanelBattle/MainPlayer/";

	static Player NewRole(string account)
	{
		Player p = Play.State.GetPlayer(account);
		p.HasRole = true;
		p.Name = "新手";
		return p;
	}

	[Fact]
	public void ANewPlayerIsLedThroughTheGuideToItsEnd()
	{
		Player p = NewRole("guide-new");
		string dir = Play.NewDataDir("guide-new");
		string[] screens = Play.Run(dir, "wait 8\nscreen\n" +
			"click " + Guide + "PanelGuide/frame/btnNext\nwait 1\nscreen\n" +
			"click " + Guide + "PanelGuide/frame/btnNext\nwait 2\nscreen\n" +
			"click " + Guide + "Guide_mask\nwait 1\nscreen\n" +
			"click " + Hall + "bFrame/bottom/btnMore\nwait 1\nscreen\n" +
			//教学对局：摇出的骰子 → 轮到自己喊点 → 对手喊了7个4 → 双击骰子开她 → 结算 → 回大厅
			"click " + Guide + "PanelGuide/frame/btnNext\nwait 9\nscreen\n" +
			"click " + Guide + "Guide_mask\nwait 3\nscreen\n" +
			"click " + Me + "PlayerControl/BtnCall\nwait 9\nscreen\n" +
			"click " + Guide + "Guide_mask/Dice\nclick " + Guide + "Guide_mask/Dice\nwait 16\nscreen\n" +
			"click " + Guide + "PanelGuide/frame/btnNext\nwait 6\nscreen\nquit\n").Split("> screen");

		Assert.Contains("txtName \"新手教程\"\n        txtContent \"欢迎来到骰子王！", screens[1]);
		//第一次指引没有跳过按钮
		Assert.Contains("先看看大厅里都有什么。\"\n        btnNext [button]", screens[2]);
		Assert.DoesNotContain("btnSkip", screens[2]);
		Assert.Contains("Guide_mask\n      Bean", screens[3]);
		Assert.Contains("txtContent \"这是你的金豆，\\n比赛的输赢都用金豆结算。\"\n          txtTipsClick \"点击屏幕继续\"", screens[3]);
		Assert.Contains("btnMore\n            Text \"更多\"\n            Image\n            imgGuide_4\n              imgArrow [guideArrow]\n              txtTip \"新手教程可在这里重看\"", screens[4]);
		Assert.Contains("txtName \"教学对局\"", screens[5]);
		Assert.DoesNotContain("imgGuide_4", screens[5]);

		Assert.Contains("TxtName \"套路王\"", screens[6]);
		Assert.Contains("Guide_mask\n      Dice\n", screens[6]);
		Assert.Contains("          Point1 [point_6]\n          Point2 [point_6]\n          Point3 [point_1]\n          Point4 [point_6]\n          Point5 [point_6]", screens[6]);
		Assert.Contains("txtContent \"这是你摇出的骰子，只有你自己看得到。\\n1点是万能点，可以当任意点数。\"", screens[6]);
		Assert.DoesNotMatch(new System.Text.RegularExpressions.Regex("ChipInfo\n +BtnAdd"), screens[6]);     //no way to buy chips while guided
		Assert.Contains("BtnCall\n            Text \"叫点\"\n            imgGuide_10\n              imgArrow [guideArrow]\n              txtTip \"套路王喊了4个2，轮到你：喊6个6！\"", screens[7]);
		Assert.Contains("CallPointInfo\n          DiceIcon [point_s_4]\n          TxtNum \"7\"", screens[8]);
		Assert.Contains("txtTip \"妹纸喊7个4？桌上没那么多4，双击骰子开她！\"", screens[8]);
		Assert.Contains("txtContent \"开对了，你赢了这一局！\\n教学到此结束，去大厅开始真正的比赛吧。\"", screens[9]);
		Assert.DoesNotContain("PanelBattle", screens[10]);
		Assert.Contains("PanelHall\n", screens[10]);
		Assert.Contains("  guideLayer\n  antiaddiction", screens[10]);
		Assert.Equal(2, p.GuideSta);

		//做完的指引，下次进游戏不再开始
		string again = Play.Run(dir, "wait 8\nscreen\nquit\n");
		Assert.Contains("btnMore\n            Text \"更多\"\n", again);
		Assert.Contains("  guideLayer\n  antiaddiction", again);
		Assert.Equal(2, p.GuideSta);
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
