// Stands in for the game's server: accepts the client's TCP connections on 127.0.0.1 and runs a Session for each.
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;

public class Server
{
	readonly TcpListener m_listener;
	readonly Dispatcher m_dispatcher;

	public Server(int port, Dispatcher dispatcher)
	{
		m_listener = new TcpListener(IPAddress.Loopback, port);
		m_dispatcher = dispatcher;
	}

	public void Run()
	{
		m_listener.Start();
		Console.WriteLine("[GameServer] listening on {0}", m_listener.LocalEndpoint);
		while (true)
		{
			TcpClient client = m_listener.AcceptTcpClient();
			Session session = new Session(client, m_dispatcher);
			new Thread(session.Run) { IsBackground = true }.Start();
		}
	}
}
