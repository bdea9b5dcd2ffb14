using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The start, as a player runs it: the server stand-in, then the player. A new player logs in with a new account,
// gets a role named from the role-name table and reaches the hall; the next start logs in with the stored account.
public class StartTests
{
	static string[][] RoleNames()
	{
		return File.ReadAllLines(Path.Combine(Application.dataPath, "Config", "Configtb_role_name.txt")).Skip(1).Select(l => l.Split('\t')).ToArray();
	}

	[Fact]
	public void NewPlayerGetsARoleAndTheNextStartKeepsIt()
	{
		Play.StartServer();
		string dir = Play.NewDataDir();
		string first = Play.Run(dir, "wait 8\nscreen\nquit\n");
		Player player = Play.State.Players.Values.Single(p => first.Contains("TxtPlayer \"" + p.Name + "\""));
		Assert.True(player.HasRole);
		int col = player.Sex == 1 ? 0 : 3;
		Assert.Contains(RoleNames(), r => player.Name.StartsWith(r[col]));
		Assert.Contains(RoleNames(), r => player.Name.EndsWith(r[col + 2]));
		Assert.Contains("Bean\n            icon\n            Text \"1万\"", first);

		int players = Play.State.Players.Count;
		string second = Play.Run(dir, "wait 8\nscreen\nquit\n");
		Assert.Contains("TxtPlayer \"" + player.Name + "\"", second);
		Assert.Equal(players, Play.State.Players.Count);
	}

	static bool RunUntil(Func<bool> done)
	{
		for (int i = 0; i < 600 && !done(); i++) { EngineLoop.Tick(); Thread.Sleep(10); }
		return done();
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) { EngineLoop.Tick(); Thread.Sleep(10); }
	}

	static GameObject Find(string name)
	{
		return EngineLoop.Roots().SelectMany(r => r.GetComponentsInChildren<Transform>()).First(t => t.name == name).gameObject;
	}

	// Behind the developer switch: the typed account is used, and an empty role name is refused with the game's message.
	[Fact]
	public void LoginScreenUsesTypedAccountAndRefusesEmptyName()
	{
		Play.StartServer();
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", Directory.CreateTempSubdirectory("liars-dice-").FullName);
		Driver.show_login = true;
		new GameObject("Driver").AddComponent<Driver>();
		Assert.True(RunUntil(() => UIManager.IsOpen<PanelLogin>()));

		Find("info_canvas").GetComponentInChildren<InputField>().Type("typed-account");
		Frames(10);
		ExecuteEvents.Click(Find("enter_btn"));     // the first tap loads the server list
		Assert.True(RunUntil(() => Find("info_canvas").GetComponentInChildren<Text>().text == "本机"));
		ExecuteEvents.Click(Find("enter_btn"));
		Assert.True(RunUntil(() => UIManager.IsOpen<PanelRoleSelect>()));
		Assert.False(Play.State.Players["typed-account"].HasRole);

		InputField name = Find("namewhite").GetComponentInChildren<InputField>();
		name.Type("");
		Frames(10);
		ExecuteEvents.Click(Find("BtnCreate"));
		Assert.True(RunUntil(() => EngineLoop.Roots().SelectMany(r => r.GetComponentsInChildren<Text>()).Any(t => t.text == "未输入名字")));
		Assert.False(Play.State.Players["typed-account"].HasRole);

		name.Type("骰王");
		Frames(10);
		ExecuteEvents.Click(Find("BtnCreate"));
		Assert.True(RunUntil(() => UIManager.IsOpen<PanelHall>()));
		Assert.Equal("骰王", Play.State.Players["typed-account"].Name);
	}
}
