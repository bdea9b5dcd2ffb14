/*
 * Runs the client's network link: a TCP connection wrapped by CNetPacker, plus an optional UDP
 * socket whose background thread fills a ring of fixed-size buffers. Connect and Reconnect both go
 * through DoConnect, which opens the socket on a worker thread with a 3-second limit. Update is
 * then polled repeatedly. It drains UDP ring entries first and TCP packets second, through TryRecv
 * into the shared msRecvBuf. It decodes each packet as JSON or as a framed protobuf message and
 * passes it by name to "Rec_" methods registered through AddHandler. Update also sends heartbeats
 * and drops a silent connection, which sets msConnectId to 0 so that CanReconnect becomes true.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Reflection;
using System.Net;
using System.Net.Sockets;
using ProtoBuf;
using System.IO;
using System.Text;
using UnityEngine;



///网络层
///使用示例
///步骤1:(进游戏前)启动监听
///步骤2:连接服务器
///步骤3:收发消息
///步骤4:断线重连
///步骤5:网络层关闭
static class NetLayer
{
    /// <summary>
    /// When true, Update and SendTcp log every received and sent non-heartbeat protocol as JSON.
    /// </summary>
    public static bool SHOW_PROTO = false;

    /// <summary>
    /// UdpReciver keeps looping only while this field still refers to its own socket, so replacing
    /// or clearing it ends that thread.
    /// </summary>
    private static  Socket msUdp = null;
    ///发送队列的最大长度
    private const int MAX_SEND_QUEUE = 100;
    ///发送缓存区
    private static System.Collections.Generic.Queue<byte[]> msSendQueue = new Queue<byte[]>();
    ///UDP接收队列
    private static byte[][] msUdpQueue = new byte[MAX_SEND_QUEUE][];
    ///UDP队列下标
    private static int msUdpReadIndex = 0;
    /// <summary>
    /// Slot the receiver thread fills next, while msUdpReadIndex is the slot TryRecv reads. Equal
    /// indices mean the ring is empty, and the writer stops one slot short of the reader, so one
    /// slot always stays unused.
    /// </summary>
    private static int msUdpRecvIndex = 0;
    /// <summary>
    /// Byte offset inside the current UDP slot; 0 means the slot's 2-byte length prefix has not
    /// been read yet.
    /// </summary>
    private static int msUdpReadOff = 0;
    /// <summary>
    /// End offset of the current slot's data, that is, the datagram length plus the 2-byte prefix.
    /// </summary>
    private static int msUdpReadSize = 0;
    ///接收缓存区
    private static CNetPacker msPacker = null;
    ///是否启动加速器
    private static bool msEnableForwarding = false;
    ///临时接收缓存区
    private static byte[] msRecvBuf = new byte[64*1024];
    ///数据包计数
    private static int msSendId = 0;
    /// <summary>
    /// The msSendId value recorded when sending started failing; SendTcp compares msSendId against
    /// it plus MAX_SEND_QUEUE to decide whether the connection is abandoned.
    /// </summary>
    private static int msErrorId = 0;
    ///重连标识 0:开出连接 -1:interrupted
    private static int msConnectId = -1;
    ///当前连接Session ID
    private static uint msSessionId = 0;
    /// <summary>
    /// True while a ping is outstanding; PingTime then counts the time elapsed since
    /// msPingSendTime.
    /// </summary>
    private static bool msPingSend = false;
    private static float msLastPingTime = 0;
    private static float msPingSendTime = 0;
    /// <summary>
    /// Times, in Time.realtimeSinceStartup seconds, of the last heartbeat sent and the last
    /// heartbeat reply received; Update's 9-second and 13-second checks compare against them.
    /// </summary>
    private static float msLastClientTime = 0;
    private static float msLastServerTime = 0;
    private static Ping msPingOut = null;
    private static Ping msPingServer = null;
    private static int msPingOutTime = 0;
    private static int msPingServerTime = 0;
    ///网络超时时间
    private static float msTimeOutTime = 60;
    /// <summary>
    /// Pushes both heartbeat timestamps far into the future. Update's send check (now &gt;= client
    /// time + 9) then stays false, so no heartbeats go out, while its 13-second reply check keeps
    /// passing.
    /// </summary>
    public static void MockTimeout()
    {
        msLastServerTime = int.MaxValue;
        msLastClientTime = int.MaxValue;
    }

    /// <summary>
    /// 模拟来了服务器的消息
    /// </summary>
    /// <param name="obj"></param>
    public static void MockRecProto(object obj)
    {
        // Dispatches obj as if it had arrived from the server, keyed by its full type name; it
        // reaches handlers only if that name equals a key built by AddHandler.
        if(obj == null) return;
        var name = obj.GetType().FullName;
        Logger.Warning("[net] MockRecv [" + name +"]\n");
        HandleProto(name, obj);
    }

    /// <summary>
    /// 协议计数
    /// </summary>
    private static void SetProtoCount(string name, long size)
    {
        // Adds one to the call count for the protocol name and adds size to its byte total,
        // creating the entry with times = 1 on first sight.
        NetCount count;
        if (mProtoCount.ContainsKey(name))
        {
            count = mProtoCount[name];
            count.times++;
            count.packSize += size;
            mProtoCount[name] = count;
        }
        else
        {
            count = new NetCount();
            count.times = 1;
            count.packSize = size;
            mProtoCount[name] = count;
        }
    }

    /// <summary>
    /// 清理协议计数
    /// </summary>
    public static void CleanProtoCount()
    {
        mProtoCount.Clear();
    }

    /// <summary>
    /// 协议计数写入文件
    /// </summary>
    public static void PortoCount2File()
    {
        // Builds a tab-separated table with one row per protocol name and writes it to
        // ProtoCount.txt under persistentDataPath; IO errors are swallowed.
        var sb = new System.Text.StringBuilder();
        sb.AppendLine("name\tcount\tsize");
        NetCount count;
        foreach (var name in mProtoCount.Keys)
        {
            count = mProtoCount[name];
            sb.AppendFormat("{0}\t{1}\t{2}\r\n", name, count.times, count.packSize);
        }
        try
        {
            System.IO.File.WriteAllText(Application.persistentDataPath + "/ProtoCount.txt", sb.ToString());
        }
        catch (System.IO.IOException) { }
    }

    private class NetCount
    {
        public int times;
        public long packSize;
    }
    /// <summary>
    /// Per-protocol counters keyed by name. A received packet that could not be decoded is counted
    /// under the empty string, because protoName stays String.Empty.
    /// </summary>
    private static Dictionary<string, NetCount> mProtoCount = new Dictionary<string, NetCount>();

    //连接错误信息
    public enum ConnectErrorType
    {
        None = 0,//无错误
        SocketConnectFail, //socket连接失败
        SocketTimeout, //socket连接超时
        ServerRefuse,//服务器拒绝连接
        ReissueFail,//重连失败
        ResponsePacketTimeout,//响应包超时
        ResponsePacketEmpty, //响应包为空
        PingTimeError, //阿里云时间偏差或者网络延时过高
        StartupTimeTooLong,//进入游戏时间过长
        SendQueueOverflow, // 发送队列超长
        PingTimeout, //Ping超时断开连接
        ConnectShutdown,//连接强制关闭，重连失败
        SendError,//网络断开，消息发送失败，切换游戏到后台也有可能被系统强制关闭
    }

    private static string msLastUdpHost;
    private static int msLastUdpPort;
    /// <summary>
    /// Set by connect failures, handshake failures and send errors, and reset to None after each
    /// successful connect or reconnect.
    /// </summary>
    private static ConnectErrorType msLastConnectErrorType = ConnectErrorType.None;
    /// <summary>
    /// Target set by Connect, reused by every DoConnect, and used by ConnectUDP when it gets no
    /// host.
    /// </summary>
    private static string msServerHost;
    private static int msServerPort;
    //协议的分发
    private class MethodInfoObj
    {
        public MethodInfo methodInfo;
        public object obj;
    }

    /// <summary>
    /// Handler lists keyed by "protobuf." plus the lowercased method name; HandleProto invokes a
    /// key's handlers in registration order.
    /// </summary>
    private static Dictionary<string, List<MethodInfoObj>> msProtoHandler = new Dictionary<string, List<MethodInfoObj>>();

    /// <summary>
    /// Counts the milliseconds from the Unix epoch, converted to local time, up to now, and returns
    /// them rounded as a float.
    /// </summary>
    private static float GetCurTime()
    {
        //1970年1月1日起至今的总毫秒数
        DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1, 0, 0, 0, 0));
        DateTime now = System.DateTime.Now;
        return (float)Math.Round((now - startTime).TotalMilliseconds, MidpointRounding.AwayFromZero);
    }

    /// <summary>
    /// Proxy table that DoConnect consults for a forwarding address when EnableForwarding is on.
    /// </summary>
    private static Configtb_server_proxy _proxy_data = Configtb_server_proxy.CreateInstance<Configtb_server_proxy>();
    public static Configtb_server_proxy proxy_data
    {
        get { return _proxy_data; }
    }

    /**
     * @desc: 初始化UDP缓冲数组
     * @return {type}
     */
    private static bool Init()
    {
        // Gives each of the 100 ring slots a 1024-byte array; UdpReciver receives straight into
        // these arrays, so they must exist before UDP traffic arrives.
        for (int i = 0; i < msUdpQueue.Length; i++)
        {
            msUdpQueue[i] = new byte[1024];
        }

        return true;
    }

    ///<summary>
    /// 等待服务器连接识别包的回应包(约定格式:Json)
    /// </summary>
    private static CDict WaitConnectPack()
    {
        //内部3秒超时
        if (!msPacker.WaitRead(3000))
        {
            // The handshake reply must arrive within 3000 ms of this call.
            WriteLine("响应包超时！");
            msLastConnectErrorType = ConnectErrorType.ResponsePacketTimeout;
            return null;
        }

        int off;
        if (!msPacker.TryRecvPack(out off))
        {
            WriteLine("未收到响应包！");
            msLastConnectErrorType = ConnectErrorType.ResponsePacketEmpty;
            return null;
        }

        // The first off bytes of RecvBuf hold the reply as UTF-8 JSON.
        string resp = Encoding.UTF8.GetString(msPacker.RecvBuf, 0, off);
        WriteLine("响应包：{0}", resp);

        CDict proto = CJsonHelper.Load(resp) as CDict;
        // A missing "ok" counts as false. The dictionary is still returned with ServerRefuse set,
        // so callers must check "ok" themselves.
        if (!proto.Bool("ok", false))
        {
            WriteLine("响应包错误：{0}", proto.Str("msg", ""));
            msLastConnectErrorType = ConnectErrorType.ServerRefuse;
        }

        return proto;
    }

    ///<summary>
    ///向服务器发送连接识别包(约定格式:Json)
    /// </summary>
    private static bool SendConnectPack(CDict proto)
    {
        // Serializes the dictionary to JSON and sends the raw UTF-8 bytes through the packer,
        // returning its send result.
        String json = CJsonHelper.Save(proto);        
        WriteLine("SendConnectPack:\t{0}", json);
        byte[] buf = Encoding.UTF8.GetBytes(json);
        return msPacker.Send(buf);
    }

    /// <summary>
    /// Returns a connected socket, or null after a DNS or connect failure, which is also logged to
    /// the log server. With a proxy, the proxy's address replaces the real target.
    /// </summary>
    private static Socket CreateSocket(string host, int port, bool tcp, TDServerProxy proxy = null)
    {
        if (proxy != null)    //准备启用加速器
        {
            host = proxy.ProxyIP; port = proxy.ProxyPort;

            string format = string.Format("启用BGP({0}): [{1}]=>[{2}]", tcp ? "TCP" : "UDP", proxy.ServerIP + ":" + proxy.ServerPort, proxy.ProxyIP + ":" + proxy.ProxyPort);
            UnityEngine.Debug.Log(format);
            Driver.SendLogServer(2205, format);
        }

        IPAddress ip;
        if (!IPAddress.TryParse(host, out ip))
        {
            try
            {
                // A host that is not a literal IP is resolved, and the first address returned is
                // used; its family decides whether the socket is IPv4 or IPv6.
                ip = Dns.GetHostEntry(host).AddressList[0];
            }
            catch(Exception e)
            {
                WriteLine("dns解析失败：{0}  error:{1}", host, e.Message);
                Driver.SendLogServer(2201, "DNS解析失败: BGP={0}, host={1}, msg={2}", proxy != null, host, e.Message);
                return null;
            }
        }

        Socket sk;
        if (tcp)
            sk = new Socket(ip.AddressFamily, SocketType.Stream, ProtocolType.Tcp);
        else
            sk = new Socket(ip.AddressFamily, SocketType.Dgram, ProtocolType.IP);

        try
        {
            sk.Connect(ip, port);
            return sk;
        }
        catch (Exception err)
        {
            WriteLine("连接失败：{0}:{1}  error:{2}", ip, port, err.Message);
            Driver.SendLogServer(2201, "Socket连接失败: BGP={0} host={1}:{2}, msg={3}", proxy != null, ip, port, err.Message);
            if (proxy != null)
            {
                WriteLine("启用BGP连接失败：{0}:{1}  error:{2}", ip, port, err.Message);
                Driver.SendLogServer(2206, "启用BGP连接失败:host={0}, msg={1}", proxy != null, host, err.Message);
            }
        }

        // Reached only after a failed Connect.
        sk.Close();
        return null;
    }

    private static bool DoConnect()
    {
        WriteLine("[NetLayer] DoConnect() host={0},port={1}", msServerHost, msServerPort);

        // Drops any previous packer before the new attempt.
        Close();
        float tmBeg = Time.realtimeSinceStartup;
        //这里正在判断是否启动加速器
        TDServerProxy proxy = msEnableForwarding ? _proxy_data.GetProxy(msServerHost, msServerPort) : null;
        Socket sk = null;

        //  开始尝试建立Socket连接
        Thread thd = new Thread(()=>{ sk = CreateSocket(msServerHost, msServerPort, true, proxy); });

        thd.Start();

        //3s还没操作完，认定为失败 不再尝试第二次
        if (!thd.Join(3000))
        {
            WriteLine("连接超时1：{0}", msServerHost);
            msLastConnectErrorType = ConnectErrorType.SocketTimeout;
            return false;
        }

        //单纯Socket没有建立
        if (sk == null)
        {
            WriteLine("建立socket失败：{0}", msServerHost);
            msLastConnectErrorType = ConnectErrorType.SocketConnectFail;
            return false;
        }

        // Also bounded by the same 3 seconds, counted from tmBeg, so the whole attempt never waits
        // much past that.
        while (!sk.Connected)
        {

            if (Time.realtimeSinceStartup > tmBeg + 3)
            {
                try
                {
                    WriteLine("连接超时2：{0}", sk.RemoteEndPoint);
                }
                catch (Exception) { }
                sk.Close();
                msLastConnectErrorType = ConnectErrorType.SocketTimeout;
                return false;
            }

            Thread.Sleep(1);
        }

        // Disables Nagle batching so small packets such as heartbeats leave at once.
        sk.NoDelay = true;
        msPacker = new CNetPacker(sk);
        // Resetting both timestamps makes the 13-second reply timeout in Update count from this
        // connect.
        msLastClientTime = Time.realtimeSinceStartup;
        msLastServerTime = Time.realtimeSinceStartup;
        msPingSend = false;
        msLastConnectErrorType = ConnectErrorType.None;
        WriteLine("TCP Socket: {0}连接{1},remote={2},last client time={3},last server time={4}",
            sk.AddressFamily, sk.Connected, sk.RemoteEndPoint, msLastClientTime, msLastServerTime);
        return true;
    }

    /// <summary>
    /// LoginServer的Proxy地址；第一次连接该地址
    /// </summary>
    /// <returns></returns>
    public static int Connect(string host, int port)
    {
        // A fresh login resets the failure counters. ClearConnectId also makes CanReconnect false
        // and empties the send queue. The result is 0 on success and 2 on failure.
        msSendId = 0;
        msErrorId = 0;
        ClearConnectId();
        msServerHost = host;
        msServerPort = port;
        return DoConnect() ? 0 : 2;
    }

    public static bool Reconnect(int reTimes = 0)
    {
        // Without login data the gateway login cannot be repeated, so reconnecting is abandoned
        // and CanReconnect becomes false.
        if (Singleton<LoginModel>.Instance.LoginData == null)
        {
            Close();
            msConnectId = -1;
            WriteLine("LoginData==null，无法重连，需要重走登录流程");
            return false;
        }

        if (!DoConnect())
        {
            WriteLine("重连无法连接目标网络，重试。。。 time: " + Time.realtimeSinceStartup);
            // A fourth failed attempt (reTimes 0 to 3) gives up by making CanReconnect false;
            // earlier failures leave it true so the caller can retry.
            if (reTimes == 3)
            {
                msConnectId = -1;
            }
            return false;
        }

        if (!Singleton<ChatModel>.Instance.IsInitializingChannel(EChatChannel.ALL))
        {
            Singleton<ChatModel>.Instance.SetIgnoreChannel(EChatChannel.WORLD, false);
            Singleton<ChatModel>.Instance.SetIgnoreChannel(EChatChannel.CLUB, false);
        }
        // The new socket carries no session, so the gateway login request is sent again right
        // after connecting.
        Singleton<LoginModel>.Instance.Req_login_gateway();
        msLastClientTime = Time.realtimeSinceStartup;
        msLastServerTime = Time.realtimeSinceStartup;
        msPingSend = false;

        // Success makes CanReconnect false again until Update detects the next drop.
        ClearConnectId();
        WriteLine("重连成功, last client time={0}, last server time={1}", msLastClientTime, msLastServerTime);
        msLastConnectErrorType = ConnectErrorType.None;
        return true;
    }

    public static void TestCloseReConnet()
    {
        // Closes the packer but keeps the reference, so Connected turns false and the next Update
        // runs the disconnect path that sets msConnectId to 0.
        msPacker.Close();
    }

    /// <summary>
    /// 关闭连接
    /// </summary>
    public static void Close()
    {
        WriteLine("[NetLayer] Close()");
        if (msPacker != null)
        {
            // Nulling msPacker means Update skips its disconnect branch afterwards, so an explicit
            // Close never marks the connection as reconnectable.
            msPacker.Close();
            msPacker = null;
        }
    }

    /// <summary>
    /// 关闭UDP
    /// </summary>
    public static void CloseUdp()
    {
        if (msUdp != null)
        {
            // The field is cleared before Close, so the receiver thread, woken by the resulting
            // exception, sees msUdp != sk and exits instead of logging.
            Socket sk = msUdp;
            msUdp = null;
            sk.Close();
        }
        msLastUdpHost = null;
        msLastUdpPort = 0;
    }

    /**
     * @desc: 清空连接标识
     */
    public static void ClearConnectId()
    {
        // -1 makes CanReconnect false.
        msConnectId = -1;
        msSendQueue.Clear();
    }

    public static void ConnectUDP(string host, int port)
    {
        // An empty host falls back to the TCP server's host.
        if (string.IsNullOrEmpty(host))
        {
            host = msServerHost;
        }
        CloseUdp();
        // The target is remembered even if socket creation below fails.
        msLastUdpHost = host;
        msLastUdpPort = port;
        Socket sk = CreateSocket(host, port, false, null);
        if (sk == null)
            return;

        msUdp = sk;
        // A new socket starts with an empty ring.
        msUdpReadIndex = msUdpRecvIndex = 0;
        msUdpReadOff = 0;
        
        // A background thread, so it does not keep the process alive.
        var thd = new Thread(UdpReciver);
        thd.IsBackground = true;
        thd.Start(sk);
    }
    ///<summary>
    ///从连接中尝试读出一条协议 TRUE读取到协议/FALSE未读取到协议
    /// </summary>
    private static bool TryRecv(out int len)
    {
        if (!Connected)
        {
            // With TCP down, pending UDP data is discarded by moving the read index up to the
            // write index.
            msUdpReadIndex = msUdpRecvIndex;
            msUdpReadOff = 0;
            len = 0;
            return false;
        }
        // Buffered UDP datagrams are drained before any TCP packet is read.
        if (msUdpReadIndex != msUdpRecvIndex)
        {
            byte[] buf = msUdpQueue[msUdpReadIndex];
            if (msUdpReadOff <= 0)
            {
                // A slot holds the 2-byte little-endian length written by UdpReciver, then the
                // datagram. For a 20-byte datagram, msUdpReadSize becomes 22 and reading starts at
                // offset 2.
                msUdpReadSize = buf[0] + (buf[1] << 8) + 2;
                msUdpReadOff = 2;
            }
            // Each sub-packet has a 2-byte length, a 4-byte id and then its payload, and the
            // payload length is the length field minus 4. In the 22-byte example a field of 18
            // gives len 14, and 2 + 6 + 14 = 22 fits. A field below 4, or fewer than 6 bytes left,
            // gives -1.
            len = msUdpReadOff + 6 <= msUdpReadSize ? buf[msUdpReadOff] + (buf[msUdpReadOff + 1] << 8) - 4 : -1;
            if (len < 0 || msUdpReadOff + 6 + len > msUdpReadSize)
            {
                Logger.Error(string.Format("udp part error len: {0} + {1} > {2}", msUdpReadOff, len, msUdpReadSize));
                // Skips the rest of the datagram. The call still returns true with len 0, and
                // Update skips such entries.
                msUdpReadOff = msUdpReadSize;       // 跳过后续内容
                len = 0;
            }
            else
            {
                // Little-endian id, read before the offset moves past the 6-byte header.
                uint id = (uint)buf[msUdpReadOff + 2] + ((uint)buf[msUdpReadOff + 3] << 8) + ((uint)buf[msUdpReadOff + 4] << 16) + ((uint)buf[msUdpReadOff + 5] << 24);
                msUdpReadOff += 6;
                // The payload lands at the start of msRecvBuf, where Update expects a full packet.
                MaskBuf(buf, msRecvBuf, id, len, msUdpReadOff, 0);
                msUdpReadOff += len;
            }
            // Once the datagram is used up, the read index moves to the next slot, wrapping after
            // the last.
            if (msUdpReadOff >= msUdpReadSize)
            {
                int index = msUdpReadIndex + 1;
                if (index >= msUdpQueue.Length)
                    index = 0;
                msUdpReadIndex = index;
                msUdpReadOff = 0;
            }
        }
        else if (msPacker != null && msPacker.TryRecvPack(out len))
        {
            // A TCP packet is copied into the same msRecvBuf, so callers see UDP and TCP packets
            // alike.
            CopyBuf(msPacker.RecvBuf, msRecvBuf, len);
        }
        else
        {
            len = 0;
            return false;
        }

        return true;
    }

    private static void UdpReciver(object obj)
    {
        Socket sk = obj as Socket;
        // Matches the 1024-byte slot size allocated by Init.
        int buflen = 1024;
        DateTime lastWarn = DateTime.MinValue;
        while (msUdp == sk)
        {
            int index = msUdpRecvIndex + 1;
            if (index >= msUdpQueue.Length)
                index = 0;
            // The ring is full, so the thread waits 1 ms and retries, logging the overflow at most
            // once every 10 seconds.
            if (index == msUdpReadIndex)
            {
                DateTime now = DateTime.Now;
                if (now > lastWarn)
                {
                    Debug.LogWarning("udp overflow!");
                    lastWarn = now.AddSeconds(10);
                }

                Thread.Sleep(1);
                continue;
            }
            byte[] buf = msUdpQueue[msUdpRecvIndex];
            int size;
            try
            {
                // Receives at offset 2, leaving room for the length prefix written below.
                size = sk.Receive(buf, 2, buf.Length - 2, SocketFlags.None);
            }
            catch (Exception e)
            {
                if (msUdp != sk)
                    break;
                else
                    Debug.LogError(e);
                continue;
            }

            // Datagrams under 12 bytes are dropped, and the same slot is reused for the next
            // receive.
            if (size < 12 || size > buflen)
            {
                Debug.LogError("udp recv len error: " + size);
                continue;
            }
            buf[0] = (byte)size;
            buf[1] = (byte)(size >> 8);

            // The write index moves only after the slot and its prefix are filled, so TryRecv
            // never reads a slot still being written.
            msUdpRecvIndex = index;
        }

        Debug.Log("udp recv exit.");
    }

    
    ///<summary>
    ///处理协议逻辑 遍历所有协议 TRUE还有协议未处理/FALSE无协议未处理
    ///处理刷怪包
    /// </summary>
    public static bool Update()
    {
        int len;
        while (TryRecv(out len))
        {
            string protoName = String.Empty;
            object proto = null;
            // Entries of 4 bytes or less carry no body; TryRecv's error path returns len 0 and
            // lands here.
            if (len <= 4)
            {
                continue;
            }
            // After the 4-byte prefix, a body starting with {" is JSON. Its handler key is "toc_"
            // + typ + "_" + key, so typ "user" and key "info" give "toc_user_info".
            if (msRecvBuf[4] == '{' && msRecvBuf[5] == '"')
            {

                string json = Encoding.UTF8.GetString(msRecvBuf, 4, len - 4);

                proto = CJsonHelper.Load(json);

                //使用Json解释器解析包体(使用时候去掉)
                CDict pack = proto as CDict;

                //前缀
                //typ后缀
                //key协议名放在均为小写
                protoName = "toc_" + pack.Str("typ", "") + "_" + pack.Str("key", "");
                if (SHOW_PROTO)
                    WriteLine("\tRecv[{0}_{1}]:\t{2}\n", pack.Str("typ", ""), pack.Str("key", ""), json);
            }
            else if (len < 12)
            {
                Debug.LogError("Proto Error, len " + len);
            }
            else
            {
                // Binary packets carry a 12-byte header (a skipped uint, the id and the check
                // code) and then the protobuf body. The three reads leave ms at offset 12 for
                // Deserialize.
                MemoryStream ms = new MemoryStream(msRecvBuf, 0, len);
                using (BinaryReader reader = new BinaryReader(ms))
                {
                    reader.ReadUInt32();//已经读取
                    uint id = reader.ReadUInt32();
                    uint check = reader.ReadUInt32();
                    //判定验证码
                    if (check == ProtoBufUtil.CHECK_CODE && ProtoBufUtil.protoBufDic.ContainsKey(id))
                    {
                        protoName = ProtoBufUtil.protoBufDic[id];
                        Type messageType = Type.GetType(protoName);

                        if (messageType == null)
                        {
                            Debug.LogError("Proto Error, " + protoName);
                        }


                        // 反序列化
                        proto = ProtoBuf.Serializer.NonGeneric.Deserialize(messageType, ms);
                        if (proto == null)
                        {
                            Debug.LogError("Proto Error, 反序列化失败" + protoName);
                        }

                        if (SHOW_PROTO)
                            WriteLine("\tRecv[{0}]:\n>>>>>{1}\n", protoName, LitJson.JsonMapper.ToJson(proto));
                    }
                    else if (id == ProtoBufUtil.HEART_SID)
                    {
                        // Heartbeat replies only refresh the server timestamp; nothing is
                        // dispatched for them.
                        msLastServerTime = Time.realtimeSinceStartup;
                    }
                    else if (check != ProtoBufUtil.CHECK_CODE)
                    {
                        Debug.LogError("验证码不对" + check);
                    }
                    else
                    {
                        Debug.LogError("找不到对应的协议" + Convert.ToString((long)id, 16));
                    }
                }
            }
            // Counted even when decoding failed, in which case the name is empty.
            SetProtoCount(protoName, len);
            if (proto != null)
            {
                HandleProto(protoName, proto);
            }

        }

        // Heartbeat and timeout check. With the last reply at 100 s and the last heartbeat at 103
        // s, a heartbeat goes out at 112 s. If no reply comes, the connection is dropped at 113 s.
        float curTime = Time.realtimeSinceStartup;
        if (msPacker != null)
        {
            if (msPacker.Connected)
            {
                if (curTime < msLastServerTime + 13)
                {
                    if (curTime >= msLastClientTime + 9)
                    {
                        SendTcp("", null, true);
                        msLastClientTime = Time.realtimeSinceStartup;
                    }
                    return true;
                }
                else
                    Logger.Warning(string.Format("[NetLayer]: now time: {0}, last server time: {1}, 心跳返回超时", curTime, msLastServerTime));
            }
            else
                Logger.Warning(string.Format("[NetLayer]: now time: {0}, last server time: {1}, Socket连接断开", curTime, msLastServerTime));

            Logger.Warning(string.Format("网络连接断开，启动重连机制"));
            // 0 makes CanReconnect true, so the caller can start Reconnect.
            msConnectId = 0;
            msPacker.Close();
            msPacker = null;
        }
        // Returns false when there is no packer or the connection was just dropped, and true while
        // it is alive.
        return false;
    }

    /// <summary>
    /// 发送协议
    /// </summary>
    public static void Send(object proto)
    {
        // The full type name must be a key in ProtoBufUtil.protoIdDic, or SendTcp's lookup throws
        // KeyNotFoundException.
        SendTcp(proto.GetType().FullName, proto, false);
    }

    //拷贝到指定逻辑缓冲池区
    private static void CopyBuf(byte[] buf1, byte[] buf2, int size)
    {
        for (int i = 0; i < size; i++)
        {
            buf2[i] = buf1[i];
        }
    }

    /**
     * @desc: 将包拷贝到缓冲池2
     * @params: buf1 待操作数据数组
             buf2 得到的数组
             id 掩码
             size 长度
     * @return {type}
     */
    private static void MaskBuf(byte[] buf1, byte[] buf2, uint id, int size, int off1 = 0, int off2 = 0)
    {
        // Copies size bytes from buf1 starting at off1 into buf2 starting at off2.
        for (int i = 0; i < size; i++)
        {
            buf2[i + off2] = buf1[i + off1];
        }
    }

    /**
     * @desc: 
     * @params: buf 数据
             offset 起始位置
             end   结束位置
     * @return {type}
     */
    private static uint Adler32(byte[] buf, int offset = 0, int end = -1)
    {
        // Adler-32 over buf[offset, end), where end defaults to the buffer length. A single byte
        // 0x01 gives a = 2, b = 2, result 0x00020002.
        uint a = 1, b = 0;
        if (end < 0)
            end = buf.Length;
        for (int i = offset; i < end; i++)
        {
            a = (a + buf[i]) % 65521;
            b = (b + a) % 65521;
        }
        return (b << 16) + a;
    }

    /**
     * @desc:   发送数据包
     * @params: Name :数据包协议名
               proto : 协议结构体
               isHeart : 是否是心跳包
     * @return {type}
     */
    private static void SendTcp(string name, object proto, bool isHeart = false)
    {
        if (SHOW_PROTO && !isHeart)
            WriteLine("Send[{0}]:\t{1}\n", name, LitJson.JsonMapper.ToJson(proto));

        byte[] buf;
        using (MemoryStream ms = new MemoryStream())
        using (BinaryWriter writer = new BinaryWriter(ms))
        {
            // BinaryWriter writes little-endian, matching the 12-byte header that Update parses.
            writer.Write(1u);//当前客户端版本编号

            if (isHeart)
            {
                writer.Write(ProtoBufUtil.HEART_SID);
            }
            else
            {
                uint id = ProtoBufUtil.protoIdDic[name];
                writer.Write(id);// 写协议ID
            }

            writer.Write(ProtoBufUtil.CHECK_CODE);// 写验证码
            // Flushes the header into ms before the serializer appends the body to the same
            // stream.
            writer.Flush();

            if (!isHeart)
            {
                ProtoBuf.Serializer.NonGeneric.Serialize(ms, proto);
                // The recorded size includes the 12 header bytes.
                SetProtoCount(name, ms.Length);
            }
            buf = ms.ToArray();
        }

        // With no connection the buffer is not sent; only the failure bookkeeping runs.
        if (!Connected)
        {
            if (msErrorId <= 0)
                msErrorId = msSendId;
            // Once msSendId reaches msErrorId + 100, the connection is abandoned: ClearConnectId
            // makes CanReconnect false and a fresh login is needed.
            if (msSendId >= msErrorId + MAX_SEND_QUEUE)
            {
                ClearConnectId();
                WriteLine("连接废弃，需要重登");
                msLastConnectErrorType = ConnectErrorType.SendQueueOverflow;
            }
            else
            {
                WriteLine("连接异常，需要重连");
            }
        }
        else if (!msPacker.Send(buf))
        {
            // A failed send closes the packer, which nulls it, so Update's disconnect branch does
            // not run; the SendError type reports the failure.
            msErrorId = msSendId;
            Close();
            msLastConnectErrorType = ConnectErrorType.SendError;
        }
    }

    private static bool HandleProto(string name, object proto)
    {
        List<MethodInfoObj> list;
        // Returns false when nothing is registered under the name.
        if (!msProtoHandler.TryGetValue(name, out list))
            return false;
        //根据当前的协议来执行相应的app方法
        for (int i = 0; i < list.Count; i++)
        {
            MethodInfo method = list[i].methodInfo;
            try
            {
                method.Invoke(list[i].obj, new object[] { proto });
            }
            catch (TargetInvocationException e)
            {
                // The handler's own exception is rethrown unwrapped, and the remaining handlers
                // for this protocol are not invoked.
                Exception inner = e.InnerException;
                throw inner;
            }

        }

        return true;
    }


    public static void AddAllHandler()
    {
        // Registers static "Rec_" methods from every type in the assembly that calls this method.
        foreach (Type type in Assembly.GetCallingAssembly().GetTypes())
        {
            AddStaticHandler(type);
        }
    }

    private static void AddStaticHandler(Type type)
    {
        AddHandler(type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic), null);
    }

    /// <summary>
    /// 通知协议方法类型实例
    /// 这个对象是协议相对应的类型的实例
    /// </summary>
    public static void AddHandler(object obj)
    {
        // Registers the object's instance methods, public and non-public, with obj stored so they
        // are invoked on it.
        AddHandler(obj.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic), obj);
    }

    /**
     * @desc: 将函数绑定至msProtoHandler协议集中
     * @params: methodInfos 需要注册的函数
               obj 对象 
     * @return {type}
     */
    private static void AddHandler(MethodInfo[] methodInfos, object obj)
    {
        for (int i = 0; i < methodInfos.Length; i++)
        {
            MethodInfo method = methodInfos[i];
            // Only methods named "Rec_..." are handlers, and those marked Obsolete are left out.
            if (method.Name.StartsWith("Rec_"))
            {
                bool use_old = false;
                foreach (var att in method.GetCustomAttributes(typeof(ObsoleteAttribute), false))
                {
                    var old = (ObsoleteAttribute)att;
                    if (old != null)
                    {
                        use_old = true;
                        break;
                    }
                }

                if (!use_old)
                {
                    // Rec_LoginResult, for example, is filed under "protobuf.rec_loginresult".
                    string name = "protobuf." + method.Name.ToLower();
                    if (!msProtoHandler.ContainsKey(name))
                    {
                        msProtoHandler[name] = new List<MethodInfoObj>();
                    }

                    List<MethodInfoObj> list = msProtoHandler[name];
                    bool bContinue = false;
                    // The same object and method pair is added once, so registering an object
                    // twice does not double its calls.
                    for (int j = 0; j < list.Count; j++)
                    {
                        if (list[j].obj == obj && list[j].methodInfo == method)
                        {
                            bContinue = true;
                            break;
                        }
                    }
                    if (!bContinue)
                    {
                        msProtoHandler[name].Add(new MethodInfoObj()
                        {
                            obj = obj,
                            methodInfo = method
                        });
                    }

                }
            }
        }
    }

    /// <summary>
    /// 由对象注销协议
    /// </summary>
    public static void RemoveHandler(object obj)
    {
        // Walks every instance method name, without the "Rec_" filter, and removes only entries
        // bound to this object; static handlers, whose obj is null, stay.
        foreach (MethodInfo method in obj.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
        {
            string name = "protobuf." + method.Name.ToLower();
            if (msProtoHandler.ContainsKey(name))
            {
                for (int j = msProtoHandler[name].Count - 1; j >= 0; j--)
                {
                    if (msProtoHandler[name][j].obj == obj)
                    {
                        msProtoHandler[name].RemoveAt(j);
                    }
                }
            }
        }
    }

    private static void WriteLine(string msg, params object[] args)
    {
        // Nothing is formatted or logged while logging is off.
        if (!Logger.IsShowLog)
            return;

        // Formats only when arguments are given, so a message containing braces but no arguments
        // is logged unchanged.
        if (args.Length > 0)
            msg = string.Format(msg, args);

        // Messages that mention login_ping are left out of the log.
        if (msg.IndexOf("login_ping", StringComparison.Ordinal) == -1)
        {
            Logger.Warning("[net]" + msg);
        }
    }
    //这个链接是否成功

    /// <summary>
    /// 获取网络连接结果
    /// </summary>
    public static bool Connected
    {
        // True only while a packer exists and reports itself connected.
        get { return msPacker != null && msPacker.Connected; }
    }

    /// <summary>
    /// 获取 UDP SOCKET 是否已创建
    /// </summary>
    public static bool UDPConnected
    {
        get { return msUdp != null; }
    }

    /// <summary>
    /// 是否可重连自动登录
    /// </summary>
    public static bool CanReconnect { get { return msConnectId >= 0; } }

    public static uint SessionId { get { return msSessionId; } }

    /// <summary>
    /// Ping时间(ms)
    /// </summary>
    public static int PingTime { get { return msPingSend ? (int)(Mathf.Max(msLastPingTime, Time.realtimeSinceStartup - msPingSendTime) * 1000) : (int)(msLastPingTime * 1000); } }

    private static int _getPing(Ping ping, ref int time)
    {
        // Without a Ping object the cached value is returned unchanged.
        if (ping == null)
            return time;
        if (ping.isDone)
            return time = ping.time;
        // A ping still running reports at least the time elapsed since msPingSendTime, and the
        // value is stored back through time.
        return time = Math.Max(time, (int)((Time.realtimeSinceStartup - msPingSendTime) * 1000));
    }
    /// <summary>
    /// 获取外网延迟
    /// </summary>
    public static int PingOutTime { get { return _getPing(msPingOut, ref msPingOutTime); } }

    /// <summary>
    /// 获取服务器延迟
    /// </summary>
    public static int PingServerTime { get { return _getPing(msPingServer, ref msPingServerTime); } }

    public static float TimeOutTime { set { msTimeOutTime = value; } }

    /// <summary>
    /// 是否开启代理
    /// </summary>
    public static bool EnableForwarding { get { return msEnableForwarding; } set { msEnableForwarding = value; } }

    /// <summary>
    /// 当前网络层错误类型
    /// </summary>
    public static ConnectErrorType LastConnectErrorType
    {
        get { return msLastConnectErrorType; }
    }

}
