using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The start: Driver, as a scene holds it, loads its resources and configs, logs in to the server stand-in with a new
// account, creates a role named from the role-name table, and opens the hall showing that name.
public class StartTests
{
	[Fact]
	public void NewPlayerGetsARoleAndReachesTheHall()
	{
		Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", Directory.CreateTempSubdirectory("liars-dice-").FullName);
		GameState state = new GameState();
		new Thread(new Server(7001, new Dispatcher(state)).Run) { IsBackground = true }.Start();

		new GameObject("Driver").AddComponent<Driver>();
		for (int i = 0; i < 600 && !UIManager.IsOpen<PanelHall>(); i++) { EngineLoop.Tick(); Thread.Sleep(10); }
		Assert.True(UIManager.IsOpen<PanelHall>());

		Player player = state.Players.Values.Single();
		Assert.True(player.HasRole);
		Assert.Equal(PlayerPrefs.GetString("login_account"), player.Account);
		string[][] names = File.ReadAllLines(Path.Combine(Application.dataPath, "Config", "Configtb_role_name.txt")).Skip(1).Select(l => l.Split('\t')).ToArray();
		int col = player.Sex == 1 ? 0 : 3;
		Assert.Contains(names, r => player.Name.StartsWith(r[col]));
		Assert.Contains(names, r => player.Name.EndsWith(r[col + 2]));
		Text shown = GameObject.Find("UGUIRootCanvas").transform.GetComponentsInChildren<Text>().First(t => t.name == "TxtPlayer");
		Assert.Equal(player.Name, shown.text);
	}
}
