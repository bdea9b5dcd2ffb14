using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

// The server stand-in, once for all tests (127.0.0.1:7001, as the server list names it), and the player run as a
// player runs it: a process fed with typed lines, whose output is what it printed.
static class Play
{
	public static readonly GameState State = new GameState();
	static readonly Lazy<bool> s_server = new Lazy<bool>(() =>
	{
		new Thread(new Server(7001, new Dispatcher(State)).Run) { IsBackground = true }.Start();
		return true;
	});

	public static void StartServer() { _ = s_server.Value; }

	/// A new folder for the player's saved data; with an account, the player logs in with it.
	public static string NewDataDir(string account = null)
	{
		string dir = Directory.CreateTempSubdirectory("liars-dice-").FullName;
		if (account != null) File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"" + account + "\"}");
		return dir;
	}

	/// A player that the server already holds with a role, so the player logs straight in to it.
	public static Player NewRole(string account, string name)
	{
		Player p = State.GetPlayer(account);
		p.HasRole = true;
		p.Name = name;
		return p;
	}

	public static string Run(string dataDir, string input)
	{
		StartServer();
		string bin = AppContext.BaseDirectory.Replace(Path.Combine("tests", "Game.Tests"), Path.Combine("stubs", "Player"));
		ProcessStartInfo info = new ProcessStartInfo("dotnet", Path.Combine(bin, "Player.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
		info.Environment["UNITY_PERSISTENT_DATA"] = dataDir;
		using (Process p = Process.Start(info))
		{
			p.StandardInput.Write(input);
			p.StandardInput.Close();
			string output = p.StandardOutput.ReadToEnd();
			p.WaitForExit();
			return output;
		}
	}
}
