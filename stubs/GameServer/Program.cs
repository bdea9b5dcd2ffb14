// Stands in for the game's server: the entry point. Usage: GameServer [port]   (default 7001, the port named by the
// game's server list); it listens on 127.0.0.1 and serves both the login and the gateway connections of the client.
using System;

static class Program
{
	const int DefaultPort = 7001;

	static void Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : DefaultPort;
		new Server(port, new Dispatcher(new GameState())).Run();
	}
}
