using System;
using System.Threading.Tasks;
using Xunit;

// Energy between friends, as players click it: from the wheel's energy bar, one player asks a friend (players who
// follow each other) for energy; the friend finds the request under 回馈 and gives; the first player finds the gift
// under 领取 and takes it.
public class EnergyTests
{
	const string Wheel = "click UGUIRootCanvas/contentLayer/PanelHallBattle/BtnWheelBonus\nwait 2\nclick UGUIRootCanvas/contentLayer/PanelWheelBonus/frame/topBottomLeft/Power\nwait 1.5\n";
	const string Energy = "UGUIRootCanvas/popLayer/PanelEnergy/frame";

	static Player Role(string account, string name)
	{
		Player p = Play.NewRole(account, name);
		p.Exp = 10;                         //玩过的玩家：没有新手指引
		p.SignDays = 1;
		p.SignDate = DateTime.Now.Date;     //今天已签到：大厅不弹签到
		return p;
	}

	static void MakeFriends(Player a, Player b)
	{
		a.Follows.Add(b.Account);
		b.Follows.Add(a.Account);
	}

	[Fact]
	public void AFriendGivesTheEnergyThatAPlayerAsksFor()
	{
		Player a = Role("energy-asker", "缺能量");
		Player b = Role("energy-giver", "送能量");
		MakeFriends(a, b);
		string ask = Play.Run(Play.NewDataDir("energy-asker"), "wait 8\n" + Wheel + "screen\nclick " + Energy + "/ask_frame/list/content/Render[0]\nwait 0.5\n" +
			"click " + Energy + "/ask_frame/confirm_btn\nwait 1\nscreen\nquit\n");
		string give = Play.Run(Play.NewDataDir("energy-giver"), "wait 8\n" + Wheel + "click " + Energy + "/send_btn\nwait 1\nscreen\n" +
			"click " + Energy + "/send_frame/list/content/Render[0]/Button\nwait 1\nscreen\nquit\n");
		string take = Play.Run(Play.NewDataDir("energy-asker"), "wait 8\n" + Wheel + "click " + Energy + "/get_btn\nwait 1\nscreen\n" +
			"click " + Energy + "/get_frame/list/content/Render[0]/Button\nwait 1\nscreen\nquit\n");

		Assert.Contains("Text \"送能量\"\n                level_txt \"LV.1\"", ask);
		Assert.Contains("desc_txt \"剩余求助好友次数：4/5\"\n          tips_txt \"还没有可以求助的好友\"", ask);
		Assert.Contains("Text \"【缺能量】能量紧缺，请求支援！\"", give);
		Assert.Contains("desc_txt \"剩余回馈次数：9/10\"\n          tips_txt \"还没有好友向你求助\"", give);
		Assert.Contains("Text \"【送能量】：赠送5点{@@,icon_energy_S}，祝游戏愉快！\"", take);
		Assert.Contains("Text \"25/20\"", take);     //满的20点加上好友送的5点（Configtb_system_param EnergyPerGet）
		Assert.Contains("tips_txt \"还没有好友赠送的精力\"", take);
		Assert.Equal(25u, a.Energy);
		Assert.Empty(a.EnergyGifts);
	}

	// The day's asks are counted by the server: a player who asked four friends today (on another phone) has one ask
	// left, and choosing two more friends gets the game's message.
	[Fact]
	public void TheDaysAsksAreCountedAcrossPhones()
	{
		Player a = Role("energy-many", "求助多");
		for (int i = 0; i < 6; i++)
		{
			Player f = Role("energy-friend" + i, "好友" + i);
			MakeFriends(a, f);
			if (i < 4)
				a.EnergyAskedToday.Add(f.Account);
		}
		a.EnergyDay = DateTime.Now.Date;
		string output = Play.Run(Play.NewDataDir("energy-many"), "wait 8\n" + Wheel + "screen\nclick " + Energy + "/ask_frame/list/content/Render[0]\nwait 0.3\n" +
			"click " + Energy + "/ask_frame/list/content/Render[1]\nwait 0.3\nscreen\nquit\n");

		Assert.Contains("desc_txt \"剩余求助好友次数：1/5\"", output);
		Assert.Contains("Text \"好友4\"", output);
		Assert.DoesNotContain("Text \"好友3\"", output);
		Assert.Contains("求助次数已达上限", output);
	}

	// A friend's request open on two phones: the phone that gives second is refused with the game's message, and the
	// asker gets one gift.
	[Fact]
	public async Task ARequestIsAnsweredOnce()
	{
		Player a = Role("energy-once", "求一次");
		Player b = Role("energy-twice", "给两次");
		MakeFriends(a, b);
		b.EnergyWanted.Add(a.Account);
		string give = "click " + Energy + "/send_btn\nwait 1\n";
		string ok = "click " + Energy + "/send_frame/list/content/Render[0]/Button\nwait 1\nscreen\nquit\n";
		Task<string> late = Task.Run(() => Play.Run(Play.NewDataDir("energy-twice"), "wait 8\n" + Wheel + give + "wait 14\n" + ok));
		await Task.Delay(8000);     //一个登录完了另一个再登录
		string first = Play.Run(Play.NewDataDir("energy-twice"), "wait 8\n" + Wheel + give + ok);
		string second = await late;

		Assert.Contains("desc_txt \"剩余回馈次数：9/10\"\n          tips_txt \"还没有好友向你求助\"", first);
		Assert.Contains("Text \"这位好友没有向你求助\"", second);
		Assert.Single(a.EnergyGifts);
		Assert.Equal(1u, b.EnergySentToday);
	}
}
