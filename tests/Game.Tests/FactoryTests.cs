using System;
using protobuf;
using Xunit;

// The bank (银行), as a player uses it: the hall's bank button, casting 金豆 into 点券 at a window, cleaning a bank
// that asked for help, and that player's record of it; casting without enough 金豆 is refused by the game itself.
public class FactoryTests
{
	const string Hall = "UGUIRootCanvas/contentLayer/PanelHallBattle/BtnCastingFactory";
	const string Bank = "UGUIRootCanvas/contentLayer/PanelFactory/frame";
	const string Casting = "UGUIRootCanvas/contentPopLayer/PanelFactoryCasting/frame";
	const string Tip = "UGUIRootCanvas/tipLayer/PanelTip/frame";

	//投资金豆，选第1档（列表从最高档排起，第1档在最后）
	const string CastFirstOption = "click " + Casting + "/Content/Grid/Item/TipPut/BtnPut\nwait 1\n" +
		"click " + Casting + "/TypeSelect/Content/Grid/Item[4]/BtnBuy\nwait 1\n";

	[Fact]
	public void CastCleanAFriendsBankAndItIsInTheirRecord()
	{
		Player friend = Play.NewRole("bank-friend", "阿脏");
		friend.FactoryPollute = 1;
		Player me = Play.NewRole("bank-cleaner", "清洁工");
		me.FactoryCleanRequests.Add(friend.Account);      //阿脏求助过清理
		long beans = me.Beans;

		string output = Play.Run(Play.NewDataDir("bank-cleaner"), "wait 8\nclick " + Hall + "\nwait 2\n" + CastFirstOption + "screen\n" +
			"click " + Bank + "/BtnClean\nwait 2\nscreen\n" +
			"click UGUIRootCanvas/popLayer/PanelFactoryClean/frame/Content/DataGrid/Item/BtnClean\nwait 1\nclick " + Tip + "/btnOk\nwait 1\nscreen\nquit\n");

		Assert.Contains("TextTip \"办理中\"\n                TextGet \"10\"", output);
		Assert.Contains("TxtPlayer \"<color='#FFFEA5'>【阿脏】</color>我的银行好脏呀，快来帮我清洁吧\"", output);
		Assert.Contains("清理成功，获得1朵玫瑰", output);
		Assert.Equal(beans - 1100 - 10, me.Beans);     //1000金豆加10%手续费，清理10金豆
		Assert.Equal(0, friend.FactoryPollute);

		string record = Play.Run(Play.NewDataDir("bank-friend"), "wait 8\nclick " + Hall + "\nwait 2\nclick " + Bank + "/BtnRecord\nwait 2\nscreen\nquit\n");
		Assert.Contains("<color='#FFFEA5'>【清洁工】</color>接受您的请求；帮你清理了1坨{@@@,icon_dirty}", record);
	}

	[Fact]
	public void CastingWithTooFewBeansIsRefused()
	{
		Player p = Play.NewRole("bank-poor", "穷鬼");
		p.Beans = 500;
		string output = Play.Run(Play.NewDataDir("bank-poor"), "wait 8\nclick " + Hall + "\nwait 2\n" + CastFirstOption + "screen\nquit\n");

		Assert.Contains("您的金豆不足，是否前往兑换金豆？", output);
		Assert.Equal(500, p.Beans);
		Assert.All(p.FactoryMints, m => Assert.Equal(3, m.Sta));
	}

	// A casting that finished while the player was away waits in the bank as 点券; collecting it adds them once.
	[Fact]
	public void AFinishedCastingIsCollectedOnce()
	{
		Player p = Play.NewRole("bank-collector", "收租");
		p.FactoryMints.Add(new FactoryMint { Sta = 1, Level = 1, EndTime = DateTime.UtcNow.AddSeconds(-5) });
		uint gold = p.Gold;
		string output = Play.Run(Play.NewDataDir("bank-collector"), "wait 8\nclick " + Hall + "\nwait 2\nscreen\n" +
			"click " + Casting + "/CoinBox/BtnGet\nwait 1\nclick " + Casting + "/CoinBox/BtnGet\nwait 1\nscreen\nquit\n");

		Assert.Contains("TxtTips \"10\"\n          BtnGet", output);
		Assert.Contains("TxtTips \"0\"\n          BtnGet", output);
		Assert.Equal(gold + 10, p.Gold);
		Assert.Equal(0, p.FactoryCacheGold);
		Assert.Equal(3, p.FactoryMints[0].Sta);
	}
}
