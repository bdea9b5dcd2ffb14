using System;
using Xunit;

// Activities, as a player finds them in the hall's activity list (EventModel): the server's open activities are the
// rows of the activity table; the mystery shop shows its rule and goods (its pay is a stand-in that never pays), the
// first recharge leads to the recharge page with the activity's rule.
public class EventTests
{
	const string List = "UGUIRootCanvas/popLayer/PanelHall/tlFrame/topLeft/ActiveList/content/";

	[Fact]
	public void TheHallListsTheOpenActivities()
	{
		Player p = Play.NewRole("event-viewer", "看活动");
		p.Exp = 10;                         //玩过的玩家：没有新手指引
		p.SignDays = 1;
		p.SignDate = DateTime.Now.Date;     //今天已签到：大厅不弹签到
		string output = Play.Run(Play.NewDataDir("event-viewer"), "wait 8\nscreen\nclick " + List + "Render[0]\nwait 1.5\nscreen\n" +
			"click UGUIRootCanvas/popLayer/PanelMysteryShop/frame/btnClose\nwait 1\n" +
			"click " + List + "Render[1]\nwait 1.5\nscreen\nclick UGUIRootCanvas/popLayer/PanelFirstRecharge/frame/confirm_btn\nwait 1.5\nscreen\nquit\n");
		string hall = output.Substring(0, output.IndexOf("> click", StringComparison.Ordinal));
		Assert.Contains("ActiveList\n            content\n              Render\n                Image [icon_mysteryshop]\n              Render\n                Image [icon_firstrecharge]\n", hall);
		Assert.DoesNotContain("PanelGuide", hall);
		Assert.Contains("desc_txt \"金豆x60000\"", output);
		Assert.Contains("desc_txt \"小喇叭x5\"", output);
		Assert.Contains("desc_txt \"神秘商店限时开放：6元即可买下超值礼包，每人限购1次！\"", output);
		Assert.Contains("PanelFirstRecharge", output);
		Assert.Contains("activity_txt \"首次充值任意档位，额外赠送同档位的钻石！\"", output);
		Assert.Contains("activity\n                  Text \"送      60\"", output);
	}
}
