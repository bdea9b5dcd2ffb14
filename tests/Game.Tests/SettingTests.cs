using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;
using Xunit;

// The hall's 设置 (in the 更多 menu) opens PanelSetting; its switches are kept in PlayerPrefs and a restart keeps them.
// Behind the developer switch, the GM panel's command reaches the server stand-in, which carries it out: in the hall
// on the player's own values, in a battle on the room's dice and chips.
public class SettingTests
{
	const string OpenSetting = "wait 8\nclick UGUIRootCanvas/popLayer/PanelHall/bFrame/bottom/btnMore\nwait 1\n" +
		"click UGUIRootCanvas/popLayer/PanelHall/moreFrame/Canvas/btnSetting\nwait 2\n";
	const string Frame = "UGUIRootCanvas/popLayer/PanelSetting/frame/";

	static void AssertSwitch(string screen, string name, string label, bool on)
	{
		Assert.Matches(new Regex(name + "\n *Text \"" + label + "\"\n *btnOnOff \\[" + (on ? "on" : "off") + "\\]"), screen);
	}

	[Fact]
	public void SwitchesSurviveARestart()
	{
		Player p = Play.State.GetPlayer("setting-acc");
		p.HasRole = true;
		p.Name = "设置君";
		string dir = Play.NewDataDir("setting-acc");

		string first = Play.Run(dir, OpenSetting + "click " + Frame + "Music/btnOnOff\nclick " + Frame + "Sound/btnOnOff\nwait 1\nscreen\n" +
			"click " + Frame + "btnClose\nwait 1\nquit\n");
		AssertSwitch(first, "Music", "音乐", false);
		AssertSwitch(first, "Sound", "音效", false);

		string second = Play.Run(dir, OpenSetting + "screen\nquit\n");
		AssertSwitch(second, "Music", "音乐", false);
		AssertSwitch(second, "Chat", "语音", true);
		AssertSwitch(second, "Sound", "音效", false);
		AssertSwitch(second, "Shake", "震动", true);
		Assert.DoesNotContain("button \"GM\"", second);   // the developer switch is off in the player
	}

	// Behind the developer switch (set here, as only a test may): Driver adds the GM panel; its field takes the amount,
	// its 金豆 button sends req_gm_code, the server stand-in adds the beans and the hall's resources bar shows them.
	[Fact]
	public void GmPanelBehindTheSwitchAddsBeans()
	{
		Player p = Play.NewRole("gm-acc", "GM君");
		Play.StartServer();
		using (SwitchedPlayer player = new SwitchedPlayer(Play.NewDataDir("gm-acc")))
		{
			Assert.True(player.Until(s => s.Contains("  button \"GM\"\n") && s.Contains("Bean\n            icon\n            Text \"1万\"")));
			Assert.True((bool)player.Do("GuiClick", "GM"));
			Assert.True(player.Until(s => s.Contains("  field 0 \"\"\n")));
			Assert.True(player.GmCommand(0, "20000", "金豆\\ne.g.: 99"));
			Assert.True(player.Until(s => s.Contains("Bean\n            icon\n            Text \"3万\"")));
			Assert.Equal(30000, p.Beans);
		}
	}

	// 勋章 adds medals (the hall's medal count shows them); 胜点 adds win points, and the hall shows the stage they reach.
	// 妹子审核 counts the verifications passed in all (this player's, two days ago) apart from today's.
	[Fact]
	public void GmPanelAddsMedalsAndWinPoints()
	{
		Player p = Play.NewRole("gm-medal-acc", "勋章君");
		Play.StartServer();
		using (SwitchedPlayer player = new SwitchedPlayer(Play.NewDataDir("gm-medal-acc")))
		{
			Assert.True(player.Until(s => s.Contains("  button \"GM\"\n") && s.Contains("Stage \"青铜1\"")));
			Assert.True((bool)player.Do("GuiClick", "GM"));
			Assert.True(player.Until(s => s.Contains("  field 0 \"\"\n")));
			Assert.True(player.GmCommand(0, "5", "勋章\\ne.g.: 99"));
			Assert.True(player.Until(s => s.Contains("Coin\n            icon\n            Text \"5\"")));
			Assert.True(player.GmCommand(0, "300", "胜点\\ne.g.: 0"));
			Assert.True(player.Until(s => s.Contains("Stage \"白银1\"")));     //1000 + 300 胜点（Configtb_rank）
			Assert.Equal(5, p.Medal);
			Assert.Equal(1300, p.StagePoint);

			lock (Play.State) { p.GirlSubmitTick = p.GirlVerifyTick = DateTimeOffset.UtcNow.AddDays(-2).ToUnixTimeSeconds(); p.GirlPrivil = 1; }
			Assert.True((bool)player.Do("GuiClick", "妹子审核"));
			Assert.True(player.Until(s => s.Contains("todaynum \"当日通过数:0\"") && s.Contains("allnum \"总通过数:1\"")));
		}
	}

	// In a battle, 比赛GM: 透视 shows the opponents' dice as the server rolled them; 偷天换骰 sets the player's own dice;
	// 增加筹码 with a seat changes that seat's chips (",2": two seats on from the player, a stand-in).
	[Fact]
	public void GmPanelInABattleShowsAndChangesTheTable()
	{
		Player p = Play.NewRole("gm-battle-acc", "透视君");
		Play.StartServer();
		string dir = Play.NewDataDir();
		File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"gm-battle-acc\",\"newHandSign" + p.PlayerID + "\":\"1\"}");   //the new-player guide is done
		using (SwitchedPlayer player = new SwitchedPlayer(dir))
		{
			Assert.True(player.Until(s => s.Contains("  button \"GM\"\n") && s.Contains("BtnFree")));
			Assert.True((bool)player.Do("Click", "UGUIRootCanvas/contentLayer/PanelHallBattle/MatchFrame/BtnFree"));
			Assert.True(player.Until(s => s.Contains("quick_btn")));
			Assert.True((bool)player.Do("Click", "UGUIRootCanvas/popLayer/PanelSelectAreaMini/quick_btn"));
			Assert.True(player.Until(s => s.Contains("PlayerAdd")));
			Assert.True((bool)player.Do("GuiClick", "GM"));
			Assert.True(player.Until(s => s.Contains("  toggle off \"比赛GM\"\n")));
			Assert.True((bool)player.Do("GuiClick", "比赛GM"));
			Assert.True(player.Until(s => s.Contains("  button \"透视\"\n")));
			Assert.DoesNotContain("              Point1 [", (string)player.Do("Screen"));

			Assert.True((bool)player.Do("GuiClick", "透视"));
			List<BattleSeat> robots;
			lock (Play.State) robots = p.Room.Seats.FindAll(s => !s.IsHuman);
			Assert.True(player.Until(s => robots.TrueForAll(r => s.Contains(DiceInfo(r.Dice, "              ")))));

			Assert.True(player.GmCommand(2, "66666", "偷天换骰\\ne.g.: 66666[,1]"));
			Assert.True(player.Until(s => s.Contains("MainPlayer\n        Dice\n          DiceIcon [dice_cup_1]\n" + DiceInfo(new List<uint> { 6, 6, 6, 6, 6 }, "            "))));
			Assert.Equal(new uint[] { 6, 6, 6, 6, 6 }, p.Room.Human.Dice);

			BattleSeat robot = p.Room.Seats.Find(s => s.Index == 3);
			long chips = robot.Chips;
			Assert.True(player.GmCommand(1, "-500,2", "增加筹码\\ne.g.: [-]999[,0]"));
			Assert.True(player.Until(s => s.Contains("NumGrid\n" + string.Concat((chips - 500).ToString().Select(c => "                Item\n                  Num [A_gold_s_" + c + "]\n")) +
				"            TxtName \"" + robot.Name + "\"")));
			Assert.Equal(chips - 500, robot.Chips);
		}
	}

	static string DiceInfo(List<uint> dice, string indent)
	{
		return indent.Substring(2) + "DiceInfo\n" + string.Concat(dice.Select((d, i) => indent + "Point" + (i + 1) + " [point_" + d + "]\n"));
	}
}

// The player in this test process with GmManager.enabled set: the player's own assemblies in a load context of their
// own, so that their statics stand apart from the game that another test may run here (Driver is one a process).
sealed class SwitchedPlayer : AssemblyLoadContext, IDisposable
{
	readonly string m_dir = AppContext.BaseDirectory.Replace(Path.Combine("tests", "Game.Tests"), Path.Combine("stubs", "Player"));
	readonly Type m_player;

	public SwitchedPlayer(string dataDir)
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", dataDir);
		m_player = LoadFromAssemblyPath(Path.Combine(m_dir, "Player.dll")).GetType("Player");
		LoadFromAssemblyName(new AssemblyName("Game")).GetType("GmManager").GetField("enabled").SetValue(null, true);
		Do("Start");
	}

	protected override Assembly Load(AssemblyName name)
	{
		string path = Path.Combine(m_dir, name.Name + ".dll");
		return File.Exists(path) ? LoadFromAssemblyPath(path) : null;
	}

	public object Do(string method, params object[] args) { return m_player.GetMethod(method).Invoke(null, args); }

	/// The GM panel: TEXT typed into its field N, which then shows it, and the command's button clicked.
	public bool GmCommand(int field, string text, string caption)
	{
		return (bool)Do("GuiType", field, text) && Until(s => s.Contains("  field " + field + " \"" + text + "\"\n")) && (bool)Do("GuiClick", caption);
	}

	/// Runs frames until the screen shows what is looked for (at most 20 seconds).
	public bool Until(Func<string, bool> seen)
	{
		for (int i = 0; i < 600; i++)
		{
			Do("Frame");
			if (i % 10 == 0 && seen((string)Do("Screen"))) return true;
		}
		return seen((string)Do("Screen"));
	}

	public void Dispose() { LoadFromAssemblyName(new AssemblyName("Game")).GetType("NetLayer").GetMethod("Close").Invoke(null, null); }
}
