using System;
using System.Linq;
using protobuf;
using Xunit;

// The mall, as a player opens it from the hall's "商城" button: an item bought with beans (the beans go down, the item
// is in "我的"), then one that costs more beans than the player has (the game's own refusal, nothing taken or given).
public class MallTests
{
	const string Hall = "UGUIRootCanvas/popLayer/PanelHall/";
	const string Mall = "UGUIRootCanvas/contentLayer/PanelMall/frame/";
	const string Goods = Mall + "Contents/item/item_item/DataGrid/Item";
	const string Ok = "UGUIRootCanvas/tipLayer/PanelTip/frame/btnOk";

	[Fact]
	public void BuyingTakesTheBeansAndTooFewBeansAreRefused()
	{
		string account = "mall_" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Player p = Play.State.GetPlayer(account);
		p.HasRole = true;
		p.Name = "商城测试";
		string screen = Play.Run(Play.NewDataDir(account),
			"wait 8\nclick " + Hall + "bFrame/bottom/btnShop\nwait 2\nclick " + Mall + "btn_list/item_btn\nwait 1\nscreen\n" +
			"click " + Goods + "[0]/Button1\nwait 1\nscreen\nclick " + Ok + "\nwait 0.5\nscreen\n" +
			"click " + Mall + "btn_list/mine_btn\nwait 1\nscreen\n" +
			"click " + Mall + "btn_list/item_btn\nwait 1\nclick " + Goods + "[1]/Button1\nwait 1\nclick " + Ok + "\nwait 1\nscreen\nquit\n");
		Assert.Contains("name \"小喇叭\"", screen);
		Assert.Contains("购买【<color=#ee5c63>小喇叭</color>】需要花费500", screen);
		Assert.Contains("【小喇叭】购买成功！", screen);
		Assert.Contains("Bean\n            icon\n            Text \"9500\"", screen);
		Assert.Contains("name \"小喇叭\"\n                  describe \"在大厅广播一条消息\"", screen);
		Assert.Contains("您的金豆不足，是否前往兑换金豆？", screen);
		Assert.Equal(9500, p.Beans);
		CPackageItemInf item = p.Items.Single();
		Assert.Equal(40101, item.nItemID);
		Assert.Equal(1, item.nCount);
	}

	// A gift as a player sends it: the item's "赠送" button, the search by the ID that the other player shows (first typed
	// wrongly: the game's own message), the found player's "赠送", the confirmation; the gift comes to the other player by mail,
	// who takes it there and thanks the giver.
	[Fact]
	public void AGiftGoesToThePlayerFoundByID()
	{
		string account = "gift_" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Player p = Play.NewRole(account, "送礼者");
		Player q = Play.NewRole(account + "b", "收礼者");
		const string Search = "UGUIRootCanvas/popLayer/PanelMallSearchPlayer/frame/";
		string screen = Play.Run(Play.NewDataDir(account),
			"wait 8\nclick " + Hall + "bFrame/bottom/btnShop\nwait 2\nclick " + Mall + "btn_list/item_btn\nwait 1\n" +
			"click " + Goods + "[0]/gift\nwait 1\nclick " + Search + "mode_chk\nwait 1\ntype " + Search + "search_txt 12a\nwait 0.5\nscreen\n" +
			"wait 2\ntype " + Search + "search_txt " + PlayerSystem.EncodeID(q.PlayerID) + "\nwait 1\nscreen\n" +
			"click " + Search + "list/content/Render[0]/Button\nwait 1\nscreen\nclick " + Ok + "\nwait 1\nscreen\nquit\n");
		Assert.Contains("Text \"输入ID格式错误！\"", screen);
		Assert.Contains("TxtPlayer \"收礼者\"", screen);
		Assert.Contains("赠送【<color=#ee5c63>小喇叭</color>】给【<color=#ee5c63>收礼者</color>】\\n需要花费500", screen);
		Assert.Contains("Text \"赠送成功！\"", screen);
		Assert.Equal(9500, p.Beans);
		Assert.Empty(p.Items);
		CMailItems gift = q.MailDetails[q.Mails.Single().nMailID].nItems.Single();
		Assert.Equal(-2, gift.nType);       //商城的一行（小喇叭）
		Assert.Equal(3u, gift.nID);

		//the other player takes it from the mail: the item comes, and the game thanks the sender it reads from the mail
		string mail = "UGUIRootCanvas/popLayer/PanelMail/";
		string taken = Play.Run(Play.NewDataDir(q.Account), "wait 8\nclick " + Hall + "bFrame/bottom/btnMail\nwait 2\nclick " + mail + "mail_list/content/Render[0]\nwait 1\n" +
			"click " + mail + "mail_content/content/get_btn\nwait 1\nscreen\nquit\n");
		Assert.Contains("Text \"领取成功\"", taken);
		Assert.Equal(1, q.Items.Single(i => i.nItemID == 40101).nCount);
		Assert.Contains(p.PrivateMsgs, m => m.Contains("我领取了你的礼物，感谢你的馈赠！"));
	}

	// Renewing as the game offers it after the day's sign-in: two rented items run out within a day; renewing both with
	// beans for one only renews that one and the other is refused with the game's own message, its time unchanged.
	[Fact]
	public void RenewingTakesTheBeansOfEachItemAndRefusesWhatTheyDoNotCover()
	{
		string account = "renew_" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Player p = Play.NewRole(account, "续费者");
		p.Exp = 10;         //玩过的玩家：大厅弹出签到（第1天1000金豆），签到后提醒续费
		p.Beans = 1100;     //签到后2100：够续青铜骰盅（2000），不够再续四川话语音包（3000）
		p.Items.Add(new CPackageItemInf { nItemID = 20001, nCount = 1, nTick = 3600, nSta = 1 });
		p.Items.Add(new CPackageItemInf { nItemID = 30001, nCount = 1, nTick = 7200, nSta = 1 });
		const string Renew = "UGUIRootCanvas/popLayer/PanelMallRenew/frame/";
		string screen = Play.Run(Play.NewDataDir(account),
			"wait 8\nclick UGUIRootCanvas/popLayer/PanelSignReward/frame/confirm_btn\nwait 2\nscreen\nclick " + Renew + "confirm_btn\nwait 1\nscreen\n" +
			"click " + Ok + "\nwait 1\nscreen\nquit\n");
		Assert.Contains("cost_txt \"合计：{@@,icon_bean}5000\"", screen);
		Assert.Contains("是否花费5000{@@,icon_bean}续费选中道具？", screen);
		Assert.Contains("Text \"续费成功！\"", screen);
		Assert.Contains("Text \"您的金豆不足，是否前往兑换金豆？\"", screen);
		Assert.Equal(100, p.Beans);
		Assert.Equal(3600 + 604800, p.Items[0].nTick);
		Assert.Equal(7200, p.Items[1].nTick);
	}

	// Paying in the hall's activities: the mystery shop's "购买" and, after the first recharge, a recharge item go to the
	// payment path, where nothing is paid, so nothing is given.
	[Fact]
	public void PayingForTheMysteryShopOrTheFirstRechargeGivesNothing()
	{
		string account = "act_" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Player p = Play.NewRole(account, "活动者");
		string dir = Play.NewDataDir();
		System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"" + account + "\",\"newHandSign" + p.PlayerID + "\":\"1\"}");   //the new-player guide is done
		const string Activity = "UGUIRootCanvas/popLayer/PanelHall/tlFrame/topLeft/ActiveList/content/Render";
		string screen = Play.Run(dir,
			"wait 8\nclick " + Activity + "[0]\nwait 1\nscreen\nclick UGUIRootCanvas/popLayer/PanelMysteryShop/frame/confirm_btn\nwait 1\n" +
			"click UGUIRootCanvas/popLayer/PanelMysteryShop/frame/btnClose\nwait 1\nclick " + Activity + "[1]\nwait 1\n" +
			"click UGUIRootCanvas/popLayer/PanelFirstRecharge/frame/confirm_btn\nwait 1\nscreen\n" +
			"click UGUIRootCanvas/popLayer/PanelRecharge/frame/WindowBG/ScrollDataGrid/content/Render[0]/Button\nwait 1\nquit\n");
		Assert.Contains("desc_txt \"金豆x60000\"", screen);
		Assert.Contains("name \"60\"\n                Button [button]\n                  Text \"6\"\n                activity\n                  Text \"送      60\"", screen);
		Assert.Equal(0, p.Diamond);
		Assert.Equal(10000, p.Beans);
		Assert.Empty(p.Items);
	}

	// Quick buy in a battle (after the day's sign-in): the record button with no record points opens the quick buy of record
	// points; they are bought with beans into the package, count on the record button, and a finished round uses one.
	[Fact]
	public void QuickBuyInABattleGivesRecordPoints()
	{
		string account = "quick_" + Guid.NewGuid().ToString("N").Substring(0, 8);
		Player p = Play.NewRole(account, "快买者");
		string dir = Play.NewDataDir();
		System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"" + account + "\",\"newHandSign" + p.PlayerID + "\":\"1\"}");   //the new-player guide is done
		string screen = Play.Run(dir, "wait 8\nclick UGUIRootCanvas/popLayer/PanelSignReward/frame/confirm_btn\nwait 1\nclick UGUIRootCanvas/contentLayer/PanelHallBattle/MatchFrame/BtnFree\nwait 1\n" +
			"click UGUIRootCanvas/popLayer/PanelSelectAreaMini/quick_btn\nwait 8\nclick UGUIRootCanvas/contentLayer/PanelBattle/TopFrame/TopRight/BtnRecord\nwait 1\n" +
			"click UGUIRootCanvas/popLayer/PanelBuyItemQuick/frame/Content/Grid/Item[0]/BtnRent\nwait 1\nscreen\n" +
			"click UGUIRootCanvas/tipLayer/PanelTip/frame/btnOk\nwait 1\nscreen\nwait 36\n" + string.Concat(Enumerable.Repeat("wait 3\nscreen\n", 8)) + "quit\n");
		Assert.Contains("TxtName \"记点器(10局)\"\n              BtnRent\n                Text \"1000\"", screen);
		Assert.Contains("BtnRecord\n            TxtNum \"10\"", screen);
		Assert.Contains("Text \"购买成功\"", screen);
		Assert.Contains("BtnRecord\n            TxtNum \"9\"", screen);    //the round that was on when they were bought has finished
		CPackageItemInf item = p.Items.Single();
		Assert.Equal(80001, item.nItemID);
		Assert.Equal(9, item.nCount);
	}
}
