/*
 * Holds the client's login state and drives the login sequence against the servers. Req_login_game
 * sends device and SDK data. Rec_login_game stores a successful reply in LoginData and then takes
 * one of two paths: it creates a role, and Rec_create_role's success calls Req_login_game again,
 * or it connects to the gateway address in that reply. On the gateway path, Req_login_gateway
 * sends a fresh client token with a value derived from the stored login token, and
 * Rec_login_gateway records the player ids. The static Rec_ handlers reach the shared state
 * through Singleton<LoginModel>.Instance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using protobuf;
using LitJson;

public class LoginModel : Singleton<LoginModel>
{
    public List<Configtb_server_listLine> runtime_server_data { get { return _runtime_server_data; } }
    /// <summary>
    /// Filtered copy of server_data.m_dataArr, rebuilt by ResetRuntimeServerData. GetServerData and
    /// GetFirstChoice search only this list, so they find nothing until it has been rebuilt.
    /// </summary>
    List<Configtb_server_listLine> _runtime_server_data;
    public Configtb_server_list server_data;   
    /// <summary>
    /// Counts consecutive ConnectServer calls whose connect returned 2; any other result sets it
    /// back to zero.
    /// </summary>
    int m_reconnectCount;
    /// <summary>
    /// Set true by Rec_create_role after a role is created; nothing in this class sets it back to
    /// false.
    /// </summary>
    public bool mark_create_role;
    /// <summary>
    /// Set true by Rec_login_game when the new reply's uid differs from the stored LoginData or
    /// none is stored; nothing here sets it back to false.
    /// </summary>
    public bool mark_enter_game;
    public Configtb_server_listLine selected_server;
    /// <summary>
    /// Assigned only from a rec_login_game reply with code 0. ConnectToGameServer and
    /// Req_login_gateway read its gateway address and token, so they must run after it is set.
    /// </summary>
    public rec_login_game LoginData;

    public LoginModel()
    {
        _runtime_server_data = new List<Configtb_server_listLine>();
        // Starts as an empty config asset; ResetRuntimeServerData returns early while its
        // m_dataArr is null or empty.
        server_data = ScriptableObject.CreateInstance<Configtb_server_list>();
    }

    public bool is_inner
    {
        get
        {
            // True for ids outside 100..1000 inclusive: 50 and 1001 are inner, while 100, 998 and
            // 1000 are not. It is false with no server selected.
            return selected_server != null && (selected_server.Id < 100 || selected_server.Id > 1000);
        }
    }

    public bool login_sucess
    {
        get
        {
            // Rec_login_game stores LoginData only on code 0, so this is true once any login_game
            // reply has succeeded.
            return LoginData != null && LoginData.nCode == 0;
        }
    }

    //获取第一个选择的
    public Configtb_server_listLine GetFirstChoice()
    {
        Configtb_server_listLine ret = null;
        if (runtime_server_data.Count > 0)
        {
            // In preview mode the preview server id comes from Global.Dic, with 998 as the
            // default. It is looked up in the runtime list, so an id filtered out there yields
            // null.
            if (Global.Dic.ContainsKey("Previewer") && (bool)Global.Dic["Previewer"])
            {
                ret = GetServerData(Global.Dic.ContainsKey("PreviewServer") ? (int)Global.Dic["PreviewServer"] : 998);
            }
            if (ret == null)
            {
                // Falls back to the first runtime server; the result stays null only when the
                // runtime list is empty.
                ret = runtime_server_data[0];
            }
        }
        return ret;
    }

    public void ResetRuntimeServerData()
    {
        _runtime_server_data.Clear();
        if (server_data.m_dataArr == null || server_data.m_dataArr.Length == 0)
            return;
        for (int i = 0; i < server_data.m_dataArr.Length; i++)
        {
            // With the SDK enabled, ids below 100 are dropped, for example 50 is skipped and 120
            // is kept. Without it, every configured line is kept.
            if (!SdkManager.Enable)
                _runtime_server_data.Add(server_data.m_dataArr[i]);
            else if (server_data.m_dataArr[i].Id >= 100)
                _runtime_server_data.Add(server_data.m_dataArr[i]);
        }        
    }

    public Configtb_server_listLine GetServerData(int id)
    {
        Configtb_server_listLine ret = null;
        for (int i = 0; i < _runtime_server_data.Count; i++)
        {
            if (_runtime_server_data[i].Id == id)
            {
                ret = _runtime_server_data[i];
                break;
            }
        }
        return ret;
    }

    public void DisConnect(bool reset = false)
    {
        // Only a reset turns forwarding off, so the next ConnectServer starts without it.
        // m_reconnectCount is not cleared here, so once it has reached 2, a single further result
        // of 2 turns forwarding back on.
        if (reset)
            NetLayer.EnableForwarding = false;
        NetLayer.Close();
        NetLayer.CloseUdp();
    }

    public int ConnectServer(string Host, int Port)
    {
        string host = Host;
        int port = Port;
        Logger.Log("[LoginModel]: 尝试连接服务器[{0}:{1}], BGP={2}", host, port, NetLayer.EnableForwarding);
        // An empty host returns 3 without attempting a connection and leaves the retry count
        // untouched.
        if (string.IsNullOrEmpty(host))
            return 3;
        int r = NetLayer.Connect(host, port);
        // The first result of 2 sets the count to 1 and the second sets it to 2, which enables
        // forwarding. Later results of 2 keep it enabled, and any other result resets the count to
        // 0.
        if (r == 2)
        {
            m_reconnectCount ++;
            if (m_reconnectCount >=2)
                NetLayer.EnableForwarding = true;
        }
        else
            m_reconnectCount = 0;
        return r;
    }

    void ConnectToGameServer()
    {
        // Expects nGatewayAddr as "host:port". The port text is parsed as an int, and only result
        // 0 proceeds to the gateway login.
        string[] gateway = LoginData.nGatewayAddr.Split(':');
        int result = ConnectServer(gateway[0], int.Parse(gateway[1]));
        if (result == 0)
        {
            Req_login_gateway();
        }
        else
            Driver.SendLogServer(2201, "游戏服务器连接失败,host={0}:{1},result={2},", gateway[0], gateway[1], result);
    }

    #region ---sevice load---

    public void Req_login_game(bool show_mask = false)
    {
        if (show_mask)
            UIManager.ShowMask("登录游戏服务器中...", 18f);

        List<string> deviceInf = new List<string>();
        deviceInf.Add(SystemInfo.deviceUniqueIdentifier ?? "");
        // Splits the OS string on spaces: the first word, with "iPhone" replaced by "IOS", and the
        // third word if present. For "iPhone OS 15.0" this gives "IOS" and "15.0".
        string[] os = SystemInfo.operatingSystem.Split(' ');
        deviceInf.Add(os[0].Replace("iPhone", "IOS"));
        if(os.Length > 2)
            deviceInf.Add(os[2]);
        else
            deviceInf.Add("");
        deviceInf.Add(SystemInfo.deviceModel ?? "");        
        deviceInf.Add(Screen.width + "*" + Screen.height);
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            deviceInf.Add("Local");
            deviceInf.Add("WIFI");
        }
        else
        {
            deviceInf.Add("CarrierData");
            deviceInf.Add("2G/3G/4G");
        }

        // nOpt is 1 with the SDK enabled and 0 otherwise. The seven device fields are joined with
        // "&" and then URI-escaped, which is why the log line unescapes them.
        req_login_game req = new req_login_game()
        {
            nOpt = (uint)(SdkManager.Enable ? 1 : 0),
            nUID = SdkManager.m_uid,
            nWebParam = SdkManager.GenLoginParams(),
            nDidInf = Uri.EscapeUriString(string.Join("&", deviceInf.ToArray())),
            nDist = PlayerSystem.location,

        };

        Logger.Log("[LoginModel]: login game uid={0}, web params={1}, dev params={2}", req.nUID, Uri.UnescapeDataString(req.nWebParam), Uri.UnescapeDataString(req.nDidInf));
        NetLayer.Send(req);
    }

    public void Req_login_gateway()
    {
        // Random.Range with ints excludes its upper bound, so the token falls in
        // 10000001..10999999. checkEncode combines it with the token from LoginData.
        ulong token = (ulong)(UnityEngine.Random.Range(1, 1000000)) + 10000000;
        req_login_gateway req = new req_login_gateway()
        {
            nUID = SdkManager.m_uid,
            nCToken = token,
            nHmac = Hamc.checkEncode(LoginData.nToken, token),
        };
        NetLayer.Send(req);
    }

    #endregion ---sevice load---

    #region ---service back---
    static void Rec_make_offline(rec_make_offline rmo)
    {
        // A reset disconnect turns forwarding off before closing both connections; confirming the
        // tip then quits the application.
        Singleton<LoginModel>.Instance.DisConnect(true);
        UIManager.ShowTipPanel("游戏服务器维护时段，请稍后再登录游戏", () =>
        {
            Application.Quit();
        });
    }

    static void Rec_login_game(rec_login_game data)
    {
        Logger.Log("[LoginModel]: Rec_login_game code: {0}, account: {1}, uid: {2}", data.nCode, data.nAccount, data.nUID);
        if (data.nCode == 0)
        {
            // An empty account name in the reply is filled from the SDK's stored user name before
            // that name is written back.
            if (string.IsNullOrEmpty(data.nAccount))
                data.nAccount = SdkManager.m_userName;
            if (Singleton<LoginModel>.Instance.selected_server != null)
            {
                SdkManager.m_serverId = Singleton<LoginModel>.Instance.selected_server.Id.ToString();
                SdkManager.m_serverName = Singleton<LoginModel>.Instance.selected_server.ServerName;
            }

            SdkManager.m_uid = data.nUID;
            SdkManager.m_userName = data.nAccount;
            SdkManager.m_oauth_data = data.nLoginChat;
            SdkManager.SetOauthData(data.nLoginChat);
            SdkManager.LogLoginFinish(data.nUID);
            //是否是新连接，如果是，刷新数据
            if (Singleton<LoginModel>.Instance.LoginData == null || Singleton<LoginModel>.Instance.LoginData.nUID != data.nUID)
            {
                Singleton<LoginModel>.Instance.mark_enter_game = true;
                SdkManager.InitBugly(Global.currentVersion, data.nAccount);
                Singleton<ShareCacheData>.Instance.Init(data.nAccount);
            }
            // LoginData is replaced only after the uid comparison above, because that comparison
            // must see the previous reply to decide whether this is a new connection.
            Singleton<LoginModel>.Instance.LoginData = data;
            Singleton<ChatModel>.Instance.SetInitializingChannel(EChatChannel.ALL, false);
            //创建角色还是进入游戏
            if (data.nCreateRole)
            {
                // When the login UI is shown, the player picks a role in PanelRoleSelect.
                // Otherwise a role is created automatically with a random gender of 0 or 1 and a
                // random name for that gender.
                if (Driver.show_login)
                {
                    UIManager.HideMask();
                    UIManager.ShowPanel<PanelRoleSelect>();
                }
                else
                {
                    int gender = UnityEngine.Random.Range(0, 2);
                    string nickname = ConfigManager.GetConfig<Configtb_role_name>().GenRandomName(gender);
                    NetLayer.Send(new req_create_role() { nName = nickname, nSex = (uint)gender, nUID = SdkManager.m_uid });
                }
            }
            else
            {                
                Singleton<LoginModel>.Instance.ConnectToGameServer();                
            }
        }
        else
        {
            // A failure disconnects without reset, so forwarding stays as it was. With the SDK
            // enabled, the SDK login is started again.
            Driver.SendLogServer(2202, "login_game: 登录失败,respone={0}", LitJson.JsonMapper.ToJson(data));
            Singleton<LoginModel>.Instance.DisConnect(false);
            // Outside the login panel, the tip's retry button returns to the login screen; on the
            // login panel, a plain tip is enough.
            if(SdkManager.Enable)
                SdkManager.Login();
            //是否是登录界面呢
            if (UIManager.IsOpen<PanelLogin>())
            {
                UIManager.ShowTipPanel("登录服务器失败，请检查网络后,再重新登录");
            }
            else
            {
                UIManager.ShowTipPanel("登录服务器失败，请检查网络后,再重新登录", () =>
                {
                    UIManager.BackToLogin();

                }, null, false, false, "重试");
            }
        }
    }

    static void Rec_login_gateway(rec_login_gateway data)
    {
        // The mask is hidden on both success and failure.
        UIManager.HideMask();
        if (data.nCode == 0)
        {
            PlayerSystem.PlayerID = data.nPlayerID;
            PlayerSystem.PlayerUID = Singleton<LoginModel>.Instance.LoginData.nUID;
            // Whether chat is reloaded depends on the ALL-channel state that Rec_login_game set
            // with false. Inside, ALL is set true, WORLD and CLUB are set false, and chat data is
            // loaded.
            if (Singleton<ChatModel>.Instance.IsInitializingChannel(EChatChannel.ALL))
            {
                Singleton<ChatModel>.Instance.SetInitializingChannel(EChatChannel.ALL, true);
                Singleton<ChatModel>.Instance.SetInitializingChannel(EChatChannel.WORLD, false);
                Singleton<ChatModel>.Instance.SetInitializingChannel(EChatChannel.CLUB, false);
                Singleton<ChatModel>.Instance.LoadData();
            }
         
            // Personal info is requested before the early returns below, so it is requested on
            // every successful gateway login.
            PlayerSystem.Req_get_personal_inf();
            if (GuideManager.IsGuiding())
                return;
            if (UIManager.IsOpen<PanelTeamRoom>())
                return;
            if (UIManager.IsOpen<PanelPersonalCenter>())
                return;
            // While in battle, a reply with nGameSta 1 also skips the "login_sucess" event and the
            // rejoin prompt.
            if (UIManager.IsBattle())
                if (data.nGameSta == 1)//游戏中
                    return;
            GameDispatcher.Dispatch("login_sucess");
            // A reply with nGameSta 2 and nMode 2 offers to return to the previous match;
            // accepting enters free mode.
            if (data.nGameSta == 2 && data.nMode == 2)//游戏中
            {             
                UIManager.ShowTipPanel("是否重返上局比赛？", () =>
                {
                    WorldManager.CheckEnterGameMode(EnumGameMode.free);
                }, null, false, true);
            }
        }
        else
        {            
            Driver.SendLogServer(2203, "login_gateway: 登录失败,respone={0}", LitJson.JsonMapper.ToJson(data));
            // On failure, any running guide is destroyed before the tip that leads back to login
            // is shown, but not while the login panel is open.
            Singleton<LoginModel>.Instance.DisConnect(false);         
            if (UIManager.IsOpen<PanelLogin>())
            {
                UIManager.ShowTipPanel("验证登录失败");
            }
            else
            {
                if (GuideManager.IsGuiding())
                    GuideManager.DestroyGuide(true);
                UIManager.ShowTipPanel("验证登录失败", () =>
                {
                    UIManager.BackToLogin();

                }, null, false, false, "重新登录");
            }
            
        }
    }

    static void Rec_create_role(rec_create_role data)
    {
        // A created role leads to a fresh Req_login_game, whose reply then takes the gateway path
        // when nCreateRole is false.
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            if (UIManager.IsOpen<PanelRoleSelect>())
                UIManager.HidePanel<PanelRoleSelect>();
            Singleton<LoginModel>.Instance.mark_create_role = true;
            Singleton<LoginModel>.Instance.Req_login_game();
        }
        else
            Driver.SendLogServer(2204, "创建游戏角色失败,respone={0}", LitJson.JsonMapper.ToJson(data));
    }
    #endregion --service back--
}
