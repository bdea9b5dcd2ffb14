using System;
using System.Linq;
using Xunit;

// The package, as a player opens it from the hall's "更多" menu: the items a new role was given, the daily bonus of
// the bean card taken once (the get-item tips show, the beans grow; a second tap gets the game's own refusal), and a
// dice cup worn.
public class PackageTests
{
	const string Hall = "UGUIRootCanvas/popLayer/PanelHall/";
	const string Item = "UGUIRootCanvas/contentLayer/PanelPackage/frame/Content/DataGrid/Item";

	static Player NewRole(string account)
	{
		Player p = Play.State.GetPlayer(account);
		p.HasRole = true;
		p.Name = "背包测试";
		PackageHandlers.GiveNewRoleItems(p);
		return p;
	}

	[Fact]
	public void BeanCardGivesItsBonusOnceAndTheCupIsWorn()
	{
		string account = "pkg_" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Player p = NewRole(account);
		string screen = Play.Run(Play.NewDataDir(account),
			"wait 8\nclick " + Hall + "bFrame/bottom/btnMore\nwait 1\nclick " + Hall + "moreFrame/Canvas/btnPackage\nwait 2\nscreen\n" +
			"click " + Item + "[0]/Button\nwait 2\nscreen\n" +
			"click " + Item + "[0]/Button\nwait 1\nscreen\n" +
			"click " + Item + "[1]/Button\nwait 1\nscreen\n" +
			"click UGUIRootCanvas/contentLayer/PanelPackage/frame/back\nwait 1\nscreen\nquit\n");
		Assert.Contains("name \"金豆月卡\"", screen);
		Assert.Contains("name \"青铜骰盅\"", screen);
		Assert.Contains("PanelGetItemTips", screen);
		Assert.Contains("text \"明日领取\"", screen);
		Assert.Contains("明日登录可领取金豆奖励！", screen);
		Assert.Contains("text \"使用中\"", screen);
		Assert.Contains("Bean\n            icon\n            Text \"1.5万\"", screen);
		Assert.Equal(15000, p.Beans);
		Assert.Equal(3, p.Items.Single(i => i.nItemID == 40001).nSta);
		Assert.Equal(1, p.Items.Single(i => i.nItemID == 20001).nSta);
	}

	// The mall opened and closed before: the bean card's bonus still shows its tips and the button turns to "明日领取".
	[Fact]
	public void AfterTheMallTheBeanCardStillGivesItsBonus()
	{
		string account = "pkgm_" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Player p = NewRole(account);
		const string Back = "UGUIRootCanvas/contentPopLayer/PanelHall/";	//the hall as the mall leaves it
		string screen = Play.Run(Play.NewDataDir(account),
			"wait 8\nclick " + Hall + "bFrame/bottom/btnShop\nwait 2\nclick UGUIRootCanvas/contentLayer/PanelMall/frame/back\nwait 1\n" +
			"click " + Back + "bFrame/bottom/btnMore\nwait 1\nclick " + Back + "moreFrame/Canvas/btnPackage\nwait 2\n" +
			"click " + Item + "[0]/Button\nwait 2\nscreen\nquit\n");
		Assert.Contains("PanelGetItemTips", screen);
		Assert.Contains("text \"明日领取\"", screen);
		Assert.Equal(15000, p.Beans);
	}

	// The "头像" tab lists the head items.
	[Fact]
	public void TheHeadTabListsTheHeads()
	{
		string account = "pkgh_" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Player p = NewRole(account);
		p.Items.Add(new protobuf.CPackageItemInf { nItemID = 60003, nCount = 1, nTick = 86400 });
		string screen = Play.Run(Play.NewDataDir(account),
			"wait 8\nclick " + Hall + "bFrame/bottom/btnMore\nwait 1\nclick " + Hall + "moreFrame/Canvas/btnPackage\nwait 2\n" +
			"click UGUIRootCanvas/contentLayer/PanelPackage/frame/btn_list/head_btn\nwait 1\nscreen\nquit\n");
		Assert.Contains("DataGrid\n            Item\n              icon [role_3]\n              num\n              name \"俏皮女孩\"", screen);
		Assert.DoesNotContain("name \"金豆月卡\"", screen);
	}
}
