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
}
