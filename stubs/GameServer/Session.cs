// Stands in for the game's server: one client connection, speaking the client's protocol (NetLayer / CNetPacker):
// every frame is a 2-byte big-endian length, then the body. A body starting with '{' is the JSON connect pack
// (NetLayer.SendConnectPack), answered with {"ok":true} (what NetLayer.WaitConnectPack checks). Any other body is
// uint32 version (1), uint32 message id, uint32 ProtoBufUtil.CHECK_CODE (little-endian, BinaryWriter), then the
// protobuf-net message; id 65535 (ProtoBufUtil.HEART_SID) is the heartbeat, answered with a heartbeat.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

public class Session
{
	const uint Version = 1;

	readonly TcpClient m_client;
	readonly NetworkStream m_stream;
	readonly Dispatcher m_dispatcher;
	readonly string m_name;
	Player m_player;

	public Session(TcpClient client, Dispatcher dispatcher)
	{
		m_client = client;
		m_client.NoDelay = true;
		m_stream = client.GetStream();
		m_dispatcher = dispatcher;
		m_name = client.Client.RemoteEndPoint.ToString();
	}

	/// <summary>本连接的地址 "ip:port"（登录服与网关是同一个服务器）</summary>
	public string LocalAddress
	{
		get
		{
			IPEndPoint ep = (IPEndPoint)m_client.Client.LocalEndPoint;
			return ep.Address + ":" + ep.Port;
		}
	}

	/// <summary>网关登录（req_login_gateway）后本连接的玩家</summary>
	public Player Player
	{
		get
		{
			if (m_player == null)
				throw new InvalidOperationException("not logged in to the gateway");
			return m_player;
		}
		set { m_player = value; }
	}

	public void Run()
	{
		Console.WriteLine("[GameServer] {0} connected", m_name);
		try
		{
			byte[] head = new byte[2];
			while (ReadAll(head))
			{
				byte[] body = new byte[(head[0] << 8) | head[1]];
				if (!ReadAll(body))
					break;
				OnFrame(body);
			}
		}
		catch (IOException) { }
		catch (ObjectDisposedException) { }
		if (m_player != null && m_player.Session == this)
		{
			m_player.Session = null;
			m_player.OfflineTick = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		}
		m_client.Close();
		Console.WriteLine("[GameServer] {0} disconnected", m_name);
	}

	bool ReadAll(byte[] buf)
	{
		int off = 0;
		while (off < buf.Length)
		{
			int n = m_stream.Read(buf, off, buf.Length - off);
			if (n <= 0)
				return false;
			off += n;
		}
		return true;
	}

	void OnFrame(byte[] body)
	{
		if (body.Length > 0 && body[0] == '{')
		{
			//连接识别包(约定格式:Json)
			Console.WriteLine("[GameServer] {0} connect pack {1}", m_name, Encoding.UTF8.GetString(body));
			SendFrame(Encoding.UTF8.GetBytes("{\"ok\":true}"));
			return;
		}
		if (body.Length < 12)
		{
			Console.WriteLine("[GameServer] {0} short frame, len {1}", m_name, body.Length);
			return;
		}

		MemoryStream ms = new MemoryStream(body);
		BinaryReader reader = new BinaryReader(ms);
		reader.ReadUInt32();//客户端版本编号
		uint id = reader.ReadUInt32();
		uint check = reader.ReadUInt32();
		if (check != ProtoBufUtil.CHECK_CODE)
		{
			Console.WriteLine("[GameServer] {0} wrong check code {1}", m_name, check);
			return;
		}
		if (id == ProtoBufUtil.HEART_SID)
		{
			SendFrame(Head(ProtoBufUtil.HEART_SID).ToArray());
			return;
		}
		string protoName;
		if (!ProtoBufUtil.protoBufDic.TryGetValue(id, out protoName))
		{
			Console.WriteLine("[GameServer] {0} unknown message id 0x{1:X}", m_name, id);
			return;
		}
		Type type = typeof(protobuf.req_login_game).Assembly.GetType(protoName);
		object req = ProtoBuf.Serializer.NonGeneric.Deserialize(type, ms);
		Console.WriteLine("[GameServer] {0} <- {1}", m_name, protoName);
		m_dispatcher.Dispatch(this, req);
	}

	/// <summary>发送一条协议（rec_*）</summary>
	public void Send(object proto)
	{
		string protoName = proto.GetType().FullName;
		MemoryStream ms = Head(ProtoBufUtil.protoIdDic[protoName]);
		ProtoBuf.Serializer.NonGeneric.Serialize(ms, proto);
		Console.WriteLine("[GameServer] {0} -> {1}", m_name, protoName);
		SendFrame(ms.ToArray());
	}

	static MemoryStream Head(uint id)
	{
		MemoryStream ms = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(ms);
		writer.Write(Version);
		writer.Write(id);
		writer.Write(ProtoBufUtil.CHECK_CODE);
		writer.Flush();
		return ms;
	}

	void SendFrame(byte[] body)
	{
		byte[] frame = new byte[2 + body.Length];
		frame[0] = (byte)(body.Length >> 8);
		frame[1] = (byte)body.Length;
		body.CopyTo(frame, 2);
		lock (m_stream)
			m_stream.Write(frame, 0, frame.Length);
	}
}
