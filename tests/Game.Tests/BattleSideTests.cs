using System;
using System.IO;
using System.Linq;
using Xunit;

// The battle's side panels, as a player uses them in a room reached from the hall: a seat's ring menu, the
// player's info page and a flower given to the seat, and the room chat (typed text, quick phrases, the player's own phrase) shown over the own seat.
public class BattleSideTests
{
	const string Battle = "UGUIRootCanvas/contentLayer/PanelBattle";
	const string Chat = "UGUIRootCanvas/popLayer/PanelChat/simple_frame";
	const string Quick = "UGUIRootCanvas/popLayer/PanelQuickChat/Frame";
	const string Custom = "UGUIRootCanvas/popLayer/PanelCustomChat";

	//从大厅进入自由场的牌局
	static string PlayInBattle(Player p, string input)
	{
		string dir = Play.NewDataDir();
		File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"" + p.Account + "\",\"newHandSign" + p.PlayerID + "\":\"1\"}");   //the new-player guide is done
		return Play.Run(dir, "wait 8\nclick UGUIRootCanvas/contentLayer/PanelHallBattle/MatchFrame/BtnFree\nwait 1\n" +
			"click UGUIRootCanvas/popLayer/PanelSelectAreaMini/quick_btn\nwait 8\n" + input + "quit\n");
	}

	[Fact]
	public void ASeatShowsItsPlayerAndTakesAFlowerAndTheChatShowsOverTheOwnSeat()
	{
		Player p = Play.NewRole("sidechat", "话痨");
		string output = PlayInBattle(p,
			"click " + Battle + "/OtherPlayerList/ItemPlayer2/RoleInfo\nwait 1\n" +
			"click UGUIRootCanvas/popLayer/PanelRingList/frame/content/ItemBtn(Clone)\nwait 1\nscreen\n" +    //个人信息
			"click UGUIRootCanvas/popLayer/PanelPersonalHomePage/frame/btnClose\n" +
			"click " + Battle + "/OtherPlayerList/ItemPlayer2/RoleInfo\nwait 1\n" +
			"click UGUIRootCanvas/popLayer/PanelRingList/frame/content/ItemBtn(Clone)[1]\nwait 1\nscreen\n" +    //玫瑰
			"click UGUIRootCanvas/tipLayer/PanelTip/frame/btnOk\nwait 1\n" +
			"click " + Chat + "/quick_btn\nwait 1\nclick " + Quick + "/ItemList/content/Render[1]\nwait 0.5\nscreen\n" +
			"type " + Chat + "/input_field 你们先叫\nwait 0.5\nscreen\n");

		string[] opponents = p.Room.Seats.Where(s => !s.IsHuman).Select(s => s.Name).ToArray();
		Assert.Contains(opponents, name => output.Contains("TxtName \"" + name + " [在线]\""));
		Assert.Contains("确定要花费<color='#21A121'>10金豆</color>来赠送鲜花吗？", output);
		Assert.Contains(opponents, name => output.Contains("【话痨】向【" + name + "】赠送了一朵鲜花！"));
		Assert.Contains("chat_txt \"别吹牛了，开你！\"", output);
		Assert.Contains("chat_txt \"你们先叫\"", output);
		Assert.Contains("【房间】【话痨】：你们先叫", output);
	}

	[Fact]
	public void AnEmptyMessageIsRefusedAndTheOwnPhraseIsSent()
	{
		Player p = Play.NewRole("sidephrase", "快嘴");
		string output = PlayInBattle(p,
			"type " + Chat + "/input_field\nwait 0.3\nscreen\n" +
			"click " + Chat + "/quick_btn\nwait 1\nclick " + Quick + "/fun_btn\nwait 1\n" +
			"type " + Custom + "/EditFrame/InputField\nwait 0.3\nscreen\n" +
			"type " + Custom + "/EditFrame/InputField 一路顺风\nclick " + Custom + "/ConfirmFrame/btnOk\nwait 0.5\n" +
			"click " + Chat + "/quick_btn\nwait 1\nclick " + Quick + "/ItemList/content/Render[3]\nwait 0.5\nscreen\n" +
			"type " + Chat + "/input_field 今天手气真好大家一起来玩吧不要走\nwait 0.5\nscreen\n");

		Assert.Contains("Text \"输入不能为空\"", output);
		Assert.Contains("Text \"未有输入任何内容\"", output);
		Assert.Contains("chat_txt \"一路顺风\"", output);
		Assert.Contains("chat_txt \"今天手气真好大家一起来…\"", output);     //a long line is cut to the bubble's 25 half-width places
	}
}
