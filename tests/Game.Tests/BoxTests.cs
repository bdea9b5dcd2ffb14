using System;
using Xunit;

// The hall's boxes, as a player uses them: a time box whose countdown is over is taken with one click and gives one of
// its rewards; the rose box offers its grades, and buying one without enough roses gets the game's message; the medal
// box offers its grades too, and one bought with medals counts down in the hall.
public class BoxTests
{
	const string Hall = "UGUIRootCanvas/popLayer/PanelHall/tmFrame";

	[Fact]
	public void TakingTheTimeBoxAndBuyingARoseBox()
	{
		Player p = Play.State.GetPlayer("box-owner");
		p.HasRole = true;
		p.Name = "开箱人";
		p.Boxes.Add(new Player.Box { Type = 1, ID = 1, ReadyAt = DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 1 });
		p.Boxes.Add(new Player.Box { Type = 2 });
		p.Flower = 5;
		long beans = p.Beans;
		string output = Play.Run(Play.NewDataDir("box-owner"), "wait 8\nscreen\nclick " + Hall + "/TimeBox/btnTimeBox\nwait 1\nscreen\n" +
			"wait 2\nclick " + Hall + "/RoseBox/btnRoseBox\nwait 1.5\nscreen\n" +
			"click UGUIRootCanvas/popLayer/PanelBox/frame/gradeBox_list/content/Render[0]/btn_exchange\nwait 1\nscreen\nquit\n");
		Assert.Contains("CountdownText \"打开\"", output);
		Assert.Contains("CountdownText \"   >3小时\"", output);     //领取后时间宝箱重新倒计时4小时
		Assert.True(p.Beans - beans is 500 or 1000 or 2000);
		Assert.Contains("TitleText \"青铜玫瑰宝箱\"", output);
		Assert.Contains("TitleText \"黄金玫瑰宝箱\"", output);
		Assert.Contains("Text \"您的玫瑰不足，分享游戏可获得玫瑰，是否前往？\"", output);
		Assert.Equal(5u, p.Flower);
	}

	[Fact]
	public void BuyingAMedalBoxWithMedals()
	{
		Player p = Play.NewRole("box-medal", "勋章人");
		p.Medal = 12;
		string output = Play.Run(Play.NewDataDir("box-medal"), "wait 8\nclick " + Hall + "/MedalBox/btnMedalBox\nwait 1.5\nscreen\n" +
			"click UGUIRootCanvas/popLayer/PanelBox/frame/gradeBox_list/content/Render[0]/btn_exchange\nwait 2\nscreen\nquit\n");
		Assert.Contains("TitleText \"青铜勋章宝箱\"", output);
		Assert.Contains("TitleText \"黄金勋章宝箱\"", output);
		Assert.Equal(2, p.Medal);
		Assert.Contains("CountdownText \"   59:5", output);      //买下的青铜勋章宝箱在大厅倒计时1小时
	}
}
