using System;
using UnityEngine;
using Xunit;

// Chat, as a player uses it: the hall chat opened on the world channel, an empty line refused with the game's message,
// two lines said in the world channel coming back from the server onto the screen, and a player who comes later
// finding them there with the speaker's name.
public class ChatTests
{
	const string Chat = "UGUIRootCanvas/contentPopLayer/PanelHallChat";

	[Fact]
	public void WorldChatShowsWhatThePlayerSaid()
	{
		Player p = Play.State.GetPlayer("chat-talker");
		p.HasRole = true;
		p.Name = "话痨";
		p.Level = 3;            //世界频道要3级
		string output = Play.Run(Play.NewDataDir("chat-talker"), "wait 8\nclick " + Chat + "/multiple_frame/world_list\nwait 1\n" +
			"type " + Chat + "/world_frame/input_field  \nwait 0.2\nscreen\n" +
			"type " + Chat + "/world_frame/input_field 大家好\nwait 1\n" +
			"wait 10\ntype " + Chat + "/world_frame/input_field 今晚开一局\nwait 1\nscreen\nquit\n");

		Assert.Contains("title_txt \"世界聊天频道\"", output);
		Assert.Contains("Text \"输入不能为空\"", output);
		Assert.Contains("chat_txt \"大家好\"", output);
		Assert.Contains("chat_txt \"今晚开一局\"", output);
		Assert.Contains(Play.State.WorldMsgs, m => m.Contains("今晚开一局"));

		//后来登录的玩家看到世界频道里说过的话和说话的人
		Player other = Play.State.GetPlayer("chat-listener");
		other.HasRole = true;
		other.Name = "听众";
		string heard = Play.Run(Play.NewDataDir("chat-listener"), "wait 8\nclick " + Chat + "/multiple_frame/world_list\nwait 1\nscreen\nquit\n");
		Assert.Contains("Text \"话痨\"", heard);
		Assert.Contains("chat_txt \"大家好\"", heard);
		Assert.Contains("chat_txt \"今晚开一局\"", heard);
	}

	// 私聊：不在线时收到的私聊登录后出现在聊天记录里，点开回复，对方收到；重开游戏后聊天记录还在
	[Fact]
	public void PrivateChatAnswersAMessageAndKeepsTheRecord()
	{
		Player a = Play.State.GetPlayer("chat-pal-a");
		a.HasRole = true;
		a.Name = "阿甲";
		Player b = Play.State.GetPlayer("chat-pal-b");
		b.HasRole = true;
		b.Name = "阿宝";
		b.Sex = 1;
		//阿宝在阿甲不在线时发来的私聊（客户端发的 CDChatMsg）
		a.PrivateMsgs.Add(JsonUtility.ToJson(new CDChatMsg { channel = 4, content = "在吗？", from_uid = b.Account, to_uid = a.Account, player_id = b.PlayerID, nick = b.Name, sex = b.Sex, location = "上海" }));

		string dir = Play.NewDataDir("chat-pal-a");
		const string Private = "UGUIRootCanvas/popLayer/PanelPrivateChat/private_frame";
		string output = Play.Run(dir, "wait 8\nclick " + Chat + "/multiple_frame/private_list\nwait 1\nscreen\n" +
			"click " + Private + "/list_canvas/record_list/content/Render[0]\nwait 1\n" +
			"type " + Private + "/chat_canvas/op_canvas/InputField  \nwait 0.2\nscreen\n" +
			"type " + Private + "/chat_canvas/op_canvas/InputField 在的，来一局\nwait 1\nscreen\n" +
			"click " + Private + "/list_canvas/back_btn\nwait 1\nquit\n");

		Assert.Contains("name_txt \"阿宝\"", output);
		Assert.Contains("desc_txt \"在吗？\"", output);
		Assert.Contains("Text \"输入不能为空\"", output);
		Assert.Contains("chat_txt \"在吗？\"", output);
		string last = output.Substring(output.LastIndexOf("> screen"));
		Assert.Single(System.Text.RegularExpressions.Regex.Matches(last, "chat_txt \"在的，来一局\""));
		Assert.Contains(b.PrivateMsgs, m => m.Contains("在的，来一局"));
		Assert.Empty(a.PrivateMsgs);

		//重开游戏：最近的私聊还在
		string again = Play.Run(dir, "wait 8\nclick " + Chat + "/multiple_frame/private_list\nwait 1\nscreen\nquit\n");
		Assert.Contains("name_txt \"阿宝\"", again);
		Assert.Contains("desc_txt \"在的，来一局\"", again);
	}

	// 回复一个服务器上已经没有的玩家：服务器拒绝，游戏显示它的提示，也不会替他存下
	[Fact]
	public void AnswerToAPlayerWhoIsGoneIsRefused()
	{
		Player a = Play.State.GetPlayer("chat-lone");
		a.HasRole = true;
		a.Name = "独行";
		a.PrivateMsgs.Add(JsonUtility.ToJson(new CDChatMsg { channel = 4, content = "再见", from_uid = "chat-gone", to_uid = a.Account, player_id = 99999, nick = "过客", sex = 1 }));

		const string Private = "UGUIRootCanvas/popLayer/PanelPrivateChat/private_frame";
		string output = Play.Run(Play.NewDataDir("chat-lone"), "wait 8\nclick " + Chat + "/multiple_frame/private_list\nwait 1\n" +
			"click " + Private + "/list_canvas/record_list/content/Render[0]\nwait 1\n" +
			"type " + Private + "/chat_canvas/op_canvas/InputField 还在吗\nwait 0.3\nscreen\nquit\n");

		Assert.Contains("chat_txt \"再见\"", output);
		Assert.Contains("Text \"玩家不存在\"", output);
		Assert.DoesNotContain("chat_txt \"还在吗\"", output);
		Assert.False(Play.State.Players.ContainsKey("chat-gone"));
	}

	// 世界频道的话推给所有在线的玩家：开着世界频道的玩家当场看到别人说的话
	[Fact]
	public async System.Threading.Tasks.Task AnOnlinePlayerSeesAWorldLineAsItIsSaid()
	{
		Player talker = Play.State.GetPlayer("chat-live-talker");
		talker.HasRole = true;
		talker.Name = "喊话";
		talker.Level = 3;
		Player listener = Play.State.GetPlayer("chat-live-listener");
		listener.HasRole = true;
		listener.Name = "在线";

		string open = "wait 8\nclick " + Chat + "/multiple_frame/world_list\nwait 1\n";
		var listening = System.Threading.Tasks.Task.Run(() => Play.Run(Play.NewDataDir("chat-live-listener"), open + "wait 18\nscreen\nquit\n"));
		await System.Threading.Tasks.Task.Delay(4000);
		Play.Run(Play.NewDataDir("chat-live-talker"), open + "type " + Chat + "/world_frame/input_field 有人一起玩吗\nwait 1\nquit\n");
		string heard = await listening;

		Assert.Contains("Text \"喊话\"", heard);
		Assert.Contains("chat_txt \"有人一起玩吗\"", heard);
	}
}
