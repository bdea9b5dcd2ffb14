using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// NetLayer's frames: a 2-byte big-endian length, then the body; a frame that arrives in pieces is put back together.
public class NetPackerTests
{
	[Fact]
	public void FrameArrivingInPiecesIsReassembled()
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
		client.Connect((IPEndPoint)listener.LocalEndpoint);
		Socket server = listener.AcceptSocket();
		listener.Stop();

		CNetPacker sender = new CNetPacker(client), receiver = new CNetPacker(server);
		byte[] body = new byte[300];
		for (int i = 0; i < body.Length; i++) body[i] = (byte)i;
		Assert.True(sender.Send(body));

		int len = 0;
		for (int i = 0; i < 100 && !receiver.TryRecvPack(out len); i++) Thread.Sleep(10);
		Assert.Equal(300, len);
		Assert.Equal(body, receiver.RecvBuf[..300]);

		// a frame split in two sends: the head and part of the body first
		client.Send(new byte[] { 0, 3, 7 });
		receiver.WaitRead(1000);
		Assert.False(receiver.TryRecvPack(out len));
		client.Send(new byte[] { 8, 9 });
		for (int i = 0; i < 100 && !receiver.TryRecvPack(out len); i++) Thread.Sleep(10);
		Assert.Equal(3, len);
		Assert.Equal(new byte[] { 7, 8, 9 }, receiver.RecvBuf[..3]);
		sender.Close();
		receiver.Close();
	}
}
