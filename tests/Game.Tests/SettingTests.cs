using System;
using System.Text.RegularExpressions;
using System.Threading;
using protobuf;
using Xunit;

// The hall's 设置 (in the 更多 menu) opens PanelSetting; its switches are kept in PlayerPrefs and a restart keeps them.
// Behind the developer switch, a GM command goes out through GmManager and the server stand-in carries it out.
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
	}

	rec_login_game m_login;
	rec_login_gateway m_gateway;
	rec_get_personal_inf m_personal;
	rec_gm_code m_gm;
	void Rec_login_game(rec_login_game data) { m_login = data; }
	void Rec_login_gateway(rec_login_gateway data) { m_gateway = data; }
	void Rec_get_personal_inf(rec_get_personal_inf data) { m_personal = data; }
	void Rec_gm_code(rec_gm_code data) { m_gm = data; }

	bool Wait(Func<bool> done)
	{
		for (int i = 0; i < 300 && !done(); i++) { NetLayer.Update(); Thread.Sleep(10); }
		return done();
	}

	// In-process (Driver is one a process, and StartTests may hold it): the login messages go out through NetLayer,
	// the GM command through GmManager as UIGmPanel sends it, and the answer is read as GmManager reads it.
	[Fact]
	public void GmBeansCommandBehindTheSwitchAddsBeans()
	{
		Play.StartServer();
		Player p = Play.State.GetPlayer("gm-acc");
		p.HasRole = true;
		p.Name = "GM君";
		long before = p.Beans;
		rec_get_personal_inf saved = PlayerSystem.playerData;
		GmManager.enabled = true;
		NetLayer.AddHandler(this);
		try
		{
			Assert.Equal(0, NetLayer.Connect("127.0.0.1", 7001));
			NetLayer.Send(new req_login_game { nUID = "gm-acc" });
			Assert.True(Wait(() => m_login != null));
			ulong token = 10000123;
			NetLayer.Send(new req_login_gateway { nUID = "gm-acc", nCToken = token, nHmac = Hamc.checkEncode(m_login.nToken, token) });
			Assert.True(Wait(() => m_gateway != null));
			Assert.Equal(0u, m_gateway.nCode);
			NetLayer.Send(new req_get_personal_inf());
			Assert.True(Wait(() => m_personal != null));
			PlayerSystem.playerData = m_personal;

			GmManager.gm_bean(20000);
			Assert.True(Wait(() => m_gm != null));
			Assert.Equal(0u, m_gm.nCode);
			Assert.Equal("beans", m_gm.nCmd);
			Assert.Equal(before + 20000, p.Beans);
			GmManager.parse_bean(m_gm.nRes);
			Assert.Equal(before + 20000, PlayerSystem.playerData.nBeans);

			// taking more than the player has stops at nothing left (GmManager asks for at most what it has)
			m_gm = null;
			GmManager.gm_bean(-(int)p.Beans - 5);
			Assert.True(Wait(() => m_gm != null));
			GmManager.parse_bean(m_gm.nRes);
			Assert.Equal(0, p.Beans);
			Assert.Equal(0, PlayerSystem.playerData.nBeans);
		}
		finally
		{
			NetLayer.RemoveHandler(this);
			NetLayer.Close();
			GmManager.enabled = false;
			PlayerSystem.playerData = saved;
		}
	}
}
