/*
 * Frames socket traffic as messages, each prefixed by a 2-byte big-endian length. Sending builds a
 * prefix plus the payload in one buffer. Receiving is a non-blocking two-step state machine: a
 * caller polls TryRecvPack until it returns true, and can then read the message from RecvBuf. The
 * header and then the body are each read into the start of the same buffer.
 */
using System;
using System.Net.Sockets;

internal class CNetPacker
{
    private const int PackHeadSize = 2;
    /// <summary>
    /// Holds up to 65536 bytes, enough for the largest length a 2-byte header can express.
    /// </summary>
    protected byte[] m_recvBuf = new byte[65536];
		
	protected int m_recvLen=0;
	protected Socket m_sk;
	/// <summary>
	/// Number of bytes wanted for the current step: the header size, or the body length once the
	/// header has been read.
	/// </summary>
	protected int m_bufSize = PackHeadSize;
	protected bool m_recvHead = true;

    public CNetPacker(Socket socket)
    {
        m_sk = socket;
    }

    public bool Connected { get { return m_sk.Connected; } }
    public byte[] RecvBuf { get { return m_recvBuf; } }
    public void Close()
    {
        try
        {
            if (m_sk.Connected)
                m_sk.Shutdown(SocketShutdown.Both);
        }
        catch {}
        m_sk.Close();
    }

    public bool TryRecvPack(out int len)
    {
        len = 0;
        if (m_recvHead)
        {
            if (!_RecvBuf())
                return false;
            int l = 0;
            // Big-endian decode, e.g. header bytes 0x01 0x2C give 1*256 + 44 = 300.
            for (int i = 0; i < PackHeadSize; ++i)
            {
                l = (l << 8) + m_recvBuf[i];
            }
            m_bufSize = l;
            // The body is read from offset 0 and overwrites the header bytes.
            m_recvLen = 0;
            m_recvHead = false;
        }

        // If the body is not yet complete, false is returned and m_recvHead stays false, so the
        // next call resumes the body. A zero-length body completes at once.
        if (!_RecvBuf())
            return false;

        // 接收完成
        len = m_bufSize;
        // Resets for the next header, so RecvBuf must be read before the next call overwrites it.
        m_bufSize = PackHeadSize;
        m_recvLen = 0;
        m_recvHead = true;
        return true;
    }

    // 打包发送数据
    public bool Send(byte[] buf)
    {
        if (!m_sk.Connected)
            return false;
        int l = buf.Length;
        byte[] sendBuf = new byte[PackHeadSize + buf.Length];

        // Writes the length low byte last, e.g. 300 gives 0x01 then 0x2C. The cast keeps only the
        // low 8 bits of each step.
        for (int i = PackHeadSize - 1; i >= 0; --i)
        {
            sendBuf[i] = (byte)l;
            l >>= 8;
        }
        buf.CopyTo(sendBuf, PackHeadSize);

        try
        {
            m_sk.Send(sendBuf);   
        }
        catch(System.Net.Sockets.SocketException)
        {
            return false;
        }
        return true;
    }

    // 接收指定字节
    protected bool _RecvBuf()
    {
        int left = m_bufSize - m_recvLen;
        if (left <= 0)
            return true;

        // Poll with a 0 timeout keeps the call non-blocking.
        if (!m_sk.Connected || !m_sk.Poll(0, SelectMode.SelectRead))
            return false;
        int avail = m_sk.Available;
        // Readable with nothing available means the peer has closed, so the socket is closed.
        if (avail <= 0)
        {
            m_sk.Close();
            return false;
        }

        // Reads at most the bytes still missing for this step, so data from the next message stays
        // in the socket.
        m_recvLen += m_sk.Receive(m_recvBuf, m_recvLen, System.Math.Min(avail, left), SocketFlags.None);
        return m_recvLen >= m_bufSize;
    }

    public bool WaitRead(int ms)
    {
        // Poll takes microseconds, so milliseconds are multiplied by 1000.
        return m_sk.Poll(ms * 1000, SelectMode.SelectRead);
    }
}
