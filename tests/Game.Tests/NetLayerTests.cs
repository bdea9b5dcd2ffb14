using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using protobuf;
using Xunit;

// The login's wire format through NetLayer: a request goes out as version 1, its ProtoBufUtil id, the check
// code and the protobuf body; a framed answer comes back to the Rec_ handler registered for it.
public class NetLayerTests
{
	rec_login_game m_received;
	void Rec_login_game(rec_login_game data) { m_received = data; }

	static byte[] ReadFrame(Socket s)
	{
		byte[] head = new byte[2];
		s.Receive(head, 2, SocketFlags.None);
		byte[] body = new byte[(head[0] << 8) + head[1]];
		for (int got = 0; got < body.Length; ) got += s.Receive(body, got, body.Length - got, SocketFlags.None);
		return body;
	}

	[Fact]
	public void LoginRequestAndAnswerCrossTheWire()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Assert.Equal(0, NetLayer.Connect("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port));
		Socket server = listener.AcceptSocket();
		listener.Stop();

		NetLayer.Send(new req_login_game { nUID = "acc-1", nOpt = 2 });
		BinaryReader r = new BinaryReader(new MemoryStream(ReadFrame(server)));
		Assert.Equal(1u, r.ReadUInt32());
		Assert.Equal(ProtoBufUtil.protoIdDic[typeof(req_login_game).FullName], r.ReadUInt32());
		Assert.Equal(ProtoBufUtil.CHECK_CODE, r.ReadUInt32());
		req_login_game sent = ProtoBuf.Serializer.Deserialize<req_login_game>(r.BaseStream);
		Assert.Equal("acc-1", sent.nUID);
		Assert.Equal(2u, sent.nOpt);

		MemoryStream ms = new MemoryStream();
		BinaryWriter w = new BinaryWriter(ms);
		w.Write(1u);
		w.Write(ProtoBufUtil.protoIdDic[typeof(rec_login_game).FullName]);
		w.Write(ProtoBufUtil.CHECK_CODE);
		ProtoBuf.Serializer.Serialize(ms, new rec_login_game { nUID = "acc-1", nCreateRole = true });
		byte[] body = ms.ToArray();
		byte[] frame = new byte[body.Length + 2];
		frame[0] = (byte)(body.Length >> 8);
		frame[1] = (byte)body.Length;
		body.CopyTo(frame, 2);
		server.Send(frame);

		NetLayer.AddHandler(this);
		try
		{
			for (int i = 0; i < 200 && m_received == null; i++) { NetLayer.Update(); Thread.Sleep(10); }
		}
		finally { NetLayer.RemoveHandler(this); NetLayer.Close(); server.Close(); }
		Assert.NotNull(m_received);
		Assert.True(m_received.nCreateRole);
		Assert.Equal("acc-1", m_received.nUID);
	}
}
