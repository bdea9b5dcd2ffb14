using Xunit;

// Friends, as a player uses them: the hall's friend button, searching a player by the ID the game shows, following
// them, and finding them in the follow list and on their home page.
public class SocialTests
{
	const string Hall = "UGUIRootCanvas/popLayer/PanelHall/bFrame/bottom/btnFriend";
	const string Social = "UGUIRootCanvas/contentLayer/PanelSocial";
	const string Search = "UGUIRootCanvas/popLayer/PanelSearchPlayer/frame";

	[Fact]
	public void AFoundPlayerIsFollowedAndListed()
	{
		Player me = Play.NewRole("social-me", "骰友甲");
		Player other = Play.NewRole("social-other", "骰友乙");
		string output = Play.Run(Play.NewDataDir("social-me"), "wait 8\nclick " + Hall + "\nwait 2\n" +
			"click " + Social + "/find_friend_btn\nwait 2\nclick " + Search + "/mode_chk\nwait 1.5\n" +
			"type " + Search + "/search_txt 12ab\nwait 1\nscreen\n" +
			"type " + Search + "/search_txt " + PlayerSystem.EncodeID(other.PlayerID) + "\nwait 2\n" +
			"click " + Search + "/list/content/Render/Button\nwait 1\nscreen\n" +
			"click " + Search + "/close_btn\nwait 1\nclick " + Social + "/tab/2\nwait 1.5\nclick " + Social + "/tab/1\nwait 2\n" +
			"click " + Social + "/follow_list/content/Render\nwait 2\nscreen\n" +
			"click UGUIRootCanvas/popLayer/PanelPersonalHomePage/frame/BtnChat\nwait 1\n" +
			"type UGUIRootCanvas/popLayer/PanelPrivateChat/private_frame/chat_canvas/op_canvas/InputField 约一局\nwait 1\nscreen\nquit\n");

		Assert.Contains("Text \"输入ID格式错误！\"", output);
		Assert.Contains("TxtPlayer \"骰友乙\"\n              TxtDec \"LV.1 青铜1\"", output);
		Assert.Contains("Text \"关注成功\"", output);
		Assert.Contains("info_txt \"骰友乙\"", output);
		Assert.Contains("TxtName \"骰友乙 [离线]\"", output);
		Assert.Contains("BtnAttention [button]\n          Text \"已关注\"", output);
		Assert.Equal(new[] { "social-other" }, me.Follows);
		//a private chat opened from the home page, the hall chat hidden with the hall, shows the line said in it
		Assert.Contains("chat_txt \"约一局\"", output.Substring(output.LastIndexOf("> screen")));
	}

	// A player found by ID is blocked from their home page and then shows on the black list's tab.
	[Fact]
	public void AFoundPlayerIsBlockedAndOnTheBlackList()
	{
		Player me = Play.NewRole("social-black", "拉黑甲");
		Player other = Play.NewRole("social-blacked", "拉黑乙");
		me.Follows.Add(other.Account);
		string home = "UGUIRootCanvas/popLayer/PanelPersonalHomePage/frame";
		string output = Play.Run(Play.NewDataDir("social-black"), "wait 8\nclick " + Hall + "\nwait 2\n" +
			"click " + Social + "/find_friend_btn\nwait 2\nclick " + Search + "/mode_chk\nwait 1.5\n" +
			"type " + Search + "/search_txt " + PlayerSystem.EncodeID(other.PlayerID) + "\nwait 2\n" +
			"click " + Search + "/list/content/Render\nwait 2\nclick " + home + "/BtnBlack\nwait 1\nscreen\n" +
			"click " + home + "/btnClose\nwait 1\nclick " + Search + "/close_btn\nwait 1\nclick " + Social + "/tab/4\nwait 2\nscreen\nquit\n");

		Assert.Contains("Text \"屏蔽成功\"", output);
		Assert.Contains("BtnBlack [button]\n          Text \"取消\\n屏蔽\"", output);
		Assert.Contains("info_txt \"拉黑乙\"", output);
		Assert.Contains("track_txt \"屏蔽于" + System.DateTime.Now.Year + "/", output);
		Assert.Contains("Stage \"青铜1\"", output.Substring(output.LastIndexOf("> screen")));     //the blocked player's own stage
		Assert.Equal(new[] { "social-blacked" }, me.Blacks);
		Assert.Empty(me.Follows);
	}

	// A player who has blocked you cannot be followed: the game's own message shows and nothing is followed.
	[Fact]
	public void FollowingAPlayerWhoBlockedYouIsRefused()
	{
		Player me = Play.NewRole("social-shunned", "被拉黑");
		Player other = Play.NewRole("social-shunner", "拉黑者");
		other.Blacks.Add(me.Account);
		string output = Play.Run(Play.NewDataDir("social-shunned"), "wait 8\nclick " + Hall + "\nwait 2\n" +
			"click " + Social + "/find_friend_btn\nwait 2\nclick " + Search + "/mode_chk\nwait 1.5\n" +
			"type " + Search + "/search_txt " + PlayerSystem.EncodeID(other.PlayerID) + "\nwait 2\n" +
			"click " + Search + "/list/content/Render/Button\nwait 1\nscreen\nquit\n");

		Assert.Contains("Text \"对方已把你屏蔽\"", output);
		Assert.Empty(me.Follows);
	}

	// After the free first edit a new name costs beans: with too few the game's own message shows and nothing changes.
	[Fact]
	public void ANameEditWithTooFewBeansIsRefused()
	{
		Player me = Play.NewRole("social-poor", "穷骰");
		me.FirstModify = true;
		me.Beans = 50;
		string edit = "UGUIRootCanvas/popLayer/PanelPersonalEdit/frame";
		string output = Play.Run(Play.NewDataDir("social-poor"), "wait 8\nclick UGUIRootCanvas/popLayer/PanelHall/tlFrame/topLeft/PlayerInfo\nwait 2\n" +
			"click UGUIRootCanvas/popLayer/PanelPersonalCenter/frame/main_frame/edit_btn\nwait 1\n" +
			"type " + edit + "/InputField 富骰\nwait 0.5\nclick " + edit + "/BtnConfirm\nwait 1\nscreen\nquit\n");

		Assert.Contains("修改个人信息需要花费{@@,icon_bean}100。当前金豆不足，是否前往兑换金豆？", output);
		Assert.Equal("穷骰", me.Name);
		Assert.Equal(50, me.Beans);
	}
}
