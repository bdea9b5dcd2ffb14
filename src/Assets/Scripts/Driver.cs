/*
 * Boots and drives the game client from one persistent object. Awake claims the singleton and
 * starts the core services, and Start begins resource and config loading. A chain of callbacks
 * follows: config loaded, first preload, then a second preload behind a progress bar, which ends
 * in either the login panel or an automatic login. Login goes through the SDK when it is enabled,
 * then picks a server and connects, retrying with timers and tip panels on failure. Each frame,
 * Update pumps resources, pending async operations and, once Init has run, the managers and
 * network layer, and it also runs reconnection and the disconnect prompt.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Driver : MonoBehaviour
{
    /// <summary>
    /// Set by Update when a reconnectable disconnect is first seen, and cleared when the connection
    /// returns or reconnecting stops being possible.
    /// </summary>
    [HideInInspector]
    public bool m_showMask;
    /// <summary>
    /// Gates the timed reconnect attempts in Update; it is set and cleared together with
    /// m_showMask.
    /// </summary>
    private bool m_showMask2;
    /// <summary>
    /// Set by ShowQueueMask so that repeated calls do not show the queue mask again while it stays
    /// true.
    /// </summary>
    [HideInInspector]
    public bool m_showQueueMask;
    /// <summary>
    /// NetLayer.CanReconnect as it was at the end of the previous frame; a true-to-false change
    /// while disconnected raises the disconnect prompt.
    /// </summary>
    private bool m_lastCanReconnect;
    /// <summary>
    /// Time of the last reconnect attempt, or of first detecting the disconnect; attempts are
    /// spaced more than 3 seconds apart from it.
    /// </summary>
    private float m_lastReconnectTime;
    /// <summary>
    /// Reconnect attempts since the current disconnect, passed to NetLayer.Reconnect; reset to 0 on
    /// reconnect or when reconnecting is given up.
    /// </summary>
    private int m_reConnectCount;
    private int m_OnlineTime;
    private float m_startTime;
    public const string CONTROL_MODE_TOUCH = "touch";
    public const string CONTROL_MODE_INPUT = "input";
    public static EnumPlatform m_platform;
    public static bool isMobilePlatform;
    private bool m_inited = false;
    /// <summary>
    /// First Driver to wake; later copies destroy themselves in Awake, and SendLogServer needs it
    /// to run coroutines.
    /// </summary>
    public static Driver singleton;

    /// <summary>
    /// Only the most recent callback given to LoadServerData is kept; it is invoked once when
    /// loading finishes, then cleared.
    /// </summary>
    private static Action _server_callback;
    /// <summary>
    /// True while LoadServerDataHandler runs, so a second LoadServerData call only swaps the
    /// callback instead of starting another download.
    /// </summary>
    private static bool _server_loading;
    /// <summary>
    /// Automatic connection retries in LoginGame: one retry after 3 seconds before an error is
    /// shown.
    /// </summary>
    private static int _auto_login_times;
    /// <summary>
    /// Automatic SDK login retries in OnSDKLoginFail, capped at 3 and reset to 0 by
    /// OnSDKLoginCompleted.
    /// </summary>
    private static int _auto_platform_login_times;

    public static bool isRunning = true;
    /// <summary>
    /// Chooses in OnPreloadComplete between opening PanelLogin and logging in automatically.
    /// </summary>
    public static bool show_login = false;

    private void Awake()
    {
        // The object survives scene loads, so another Driver created later destroys itself before
        // touching any service, keeping every Init call to a single run.
        if (singleton != null)
        {
            GameObject.DestroyImmediate(gameObject);
            return;
        }

        singleton = this;
        DontDestroyOnLoad(gameObject);
        m_platform = EnumPlatform.android;
        isMobilePlatform = true;

        // Uses the platform value set just above, and runs before the logger and SDK are
        // initialised.
        GmManager.LoadGMSetting(Global.Dic, m_platform);
        Logger.Init();
        SdkManager.Init();
        // Every Unity log message from here on is also passed to SdkManager.LogCallBack.
        Application.logMessageReceived += SdkManager.LogCallBack;
        Debug.Log("UnityVersion = " + Application.unityVersion);
    }

    private void Start()
    {
        TimerManager.Init();
        // Config loading waits for ResourceManager's init callback; LoadConfigComplete then
        // continues the startup chain.
        ResourceManager.Init(this, () =>
        {
            ConfigManager.LoadAllConfig(LoadConfigComplete);
        });

        m_OnlineTime = 0;
        m_startTime = Time.time;
        // If no location is cached, it is requested on at most 3 launches by counting attempts; a
        // missing or non-numeric counter parses as 0. Example: a stored "2" gives times 2, so "3"
        // is saved and a request starts, and a stored "3" skips the request.
        PlayerSystem.location = Singleton<ShareCacheData>.Instance.GetObjStr("player_location");
        if (string.IsNullOrEmpty(PlayerSystem.location))
        {
            int times = 0;
            int.TryParse(Singleton<ShareCacheData>.Instance.GetObjStr("player_location_times"), out times);
            if (times < 3)
            {
                Singleton<ShareCacheData>.Instance.SetObjStr("player_location_times", (++times).ToString(), (ulong)TimeUtil.GetNextResetStamp(), true);
                StartCoroutine(PlayerSystem.ReqLocation());
            }
        }
    }

    /// <summary>
    /// Startup step 1: runs after all configs load, reads the system parameter and misc tables,
    /// then preloads the font, common atlas and two shaders before OnPreloadComplete.
    /// </summary>
    private void LoadConfigComplete()
    {
        Logger.Log("[Driver]: preload setp startup, time: " + Time.realtimeSinceStartup);
        Configtb_system_param.Load();
        ConfigMisc.Load();
        ResourceItem[] preload_res = new ResourceItem[]{
            new ResourceItem("Font/fzzyjt", EResType.Font, 1, false),
            new ResourceItem("Atlas/Common", EResType.Atlas, 1, false),
            new ResourceItem("Shader/SpriteETC", EResType.Shader, 1, false),
            new ResourceItem("Shader/SpriteGrayETC", EResType.Shader, 1, false)
        };
        ResourceManager.LoadMulti(preload_res, null, OnPreloadComplete);
    }

    /// <summary>
    /// Subscribed only by LoginGame while SDK login is pending. It unsubscribes itself and cancels
    /// the timeout, then AutoLogin re-enters LoginGame, which now sees the SDK as logged in.
    /// </summary>
    private void OnSDKLoginCompleted()
    {
        Logger.Log("[Driver]: OnSDKLoginCompleted");
        _auto_platform_login_times = 0;

        ResourceManager.GarbageCollect();
        GameDispatcher.RemoveEventListener("platform_login_completed", OnSDKLoginCompleted);
        TimerManager.RemoveTimeOut(OnSDKLoginTimeout);
        AutoLogin();
    }

    /// <summary>
    /// Handles both SDK failures and the 30-second timeout, reporting code 1002 for a timeout and
    /// 1001 otherwise. It stops early if the SDK already reports success, or on iOS when msg is
    /// "-406". Otherwise it retries automatically, and after the cap it offers a manual retry.
    /// </summary>
    public void OnSDKLoginFail(string msg, bool timeout = false)
    {
        Logger.Log("[Driver]: OnSDKLoginFail, msg={0}, timeout={1}", msg, timeout);
        // Cancels the pending timeout first, so a timer left over from this attempt cannot report
        // a second failure.
        TimerManager.RemoveTimeOut(OnSDKLoginTimeout);
        if (timeout)
        {
            SendLogServer(1002, "{0}平台登录超时,login times={1}, msg={2}, been success={3}", m_platform, _auto_platform_login_times, msg, SdkManager.IsSdkLoginSuccess());
        }
        else
        {
            SendLogServer(1001, "{0}平台登录失败, ,login times={1}, msg={2}, been success={3}", m_platform, _auto_platform_login_times, msg, SdkManager.IsSdkLoginSuccess());
        }

        if (SdkManager.IsSdkLoginSuccess())
        {
            return;
        }
        if (m_platform == EnumPlatform.ios && msg == "-406")
        {
            return;
        }
        UIManager.HideMask();
        // Example: with the counter at 0, 1 and 2 the login is retried, each time under a fresh
        // 30-second timeout; at 3 the tip panel appears, and its retry button does not advance the
        // counter.
        if (_auto_platform_login_times < 3)
        {
            _auto_platform_login_times++;
            TimerManager.SetTimeOut(30, OnSDKLoginTimeout, false);
            SdkManager.Login();
        }
        else
        {
            string tip = "账号登录超时";
            Action retry_callback = () =>
            {
                TimerManager.SetTimeOut(30, OnSDKLoginTimeout, false);
                SdkManager.Login();
            };
            UIManager.ShowTipPanel(tip, retry_callback, null, false, show_login, "重试");
        }
    }

    private void OnSDKLoginTimeout()
    {
        // Turns the 30-second timeout into a failure with no message and the timeout flag set.
        OnSDKLoginFail(null, true);
    }

    /// <summary>
    /// Shows the login mask, then calls LoginGame with no account and the currently selected
    /// server, which may be null. With reload the server list is fetched first and the delay is
    /// applied inside the loader; without reload a positive delay is run through a timer.
    /// </summary>
    public void AutoLogin(bool reload = false, float delay = 0)
    {
        Logger.Log("[Driver]: AutoLogin({0},{1})", reload, delay);
        UIManager.ShowMask("账号登录中...", 8);
        if (reload)
        {
            LoadServerData(() =>
            {
                LoginGame(null, Singleton<LoginModel>.Instance.selected_server);
            }, delay);
        }
        else
        {
            if (delay > 0)
            {
                TimerManager.SetTimeOut(delay, () =>
                {
                    LoginGame(null, Singleton<LoginModel>.Instance.selected_server);
                }, false);
            }
            else
            {
                LoginGame(null, Singleton<LoginModel>.Instance.selected_server);
            }
        }
    }

    public void LoginGame(string account = null, Configtb_server_listLine login_server = null)
    {
        Logger.Log("[Driver] LoginGame({0},{1})", account, login_server != null ? login_server.ServerIP + ":" + login_server.ServerPort : "null");

        string nicer;
        // With the SDK enabled, the game login only goes ahead after SDK login succeeds. Otherwise
        // this registers OnSDKLoginCompleted, arms a 30-second timeout, starts SDK login and
        // returns, and completion later calls AutoLogin, which comes back here.
        if (SdkManager.Enable)
        {
            // Drops any timeout still pending from an earlier SDK attempt, so it cannot fire after
            // login has moved on.
            TimerManager.RemoveTimeOut(OnSDKLoginTimeout);
            if (!SdkManager.IsSdkLoginSuccess())
            {
                Logger.Log("[Driver]: SdkManager.IsSdkLoginSuccess ()==false, SdkManager.Login ()");
                UIManager.HideMask();
                GameDispatcher.AddEventListener("platform_login_completed", OnSDKLoginCompleted);
                TimerManager.SetTimeOut(30, OnSDKLoginTimeout, false);
                SdkManager.Login();
                return;
            }
        }
        else
        {
            // Without the SDK the account is taken from the argument, then from the saved
            // login_account, then from a new GUID, and uid is set to the same value. A first
            // launch thus gets a GUID, which is saved after a successful connect and reused
            // afterwards.
            SdkManager.m_userName = account;
            if (string.IsNullOrEmpty(SdkManager.m_userName))
            {
                SdkManager.m_userName = PlayerPrefs.GetString("login_account");
            }
            if (string.IsNullOrEmpty(SdkManager.m_userName))
            {
                System.Guid guid = System.Guid.NewGuid();
                SdkManager.m_userName = guid.ToString();
            }
            SdkManager.m_uid = SdkManager.m_userName;
        }
        if (login_server == null)
        {
            // An explicit server wins; otherwise the selected server, then the model's first
            // choice.
            login_server = Singleton<LoginModel>.Instance.selected_server ?? Singleton<LoginModel>.Instance.GetFirstChoice();
        }
        // No server is available at all, so the tip's retry calls AutoLogin(true), which fetches
        // the server list again.
        if (login_server == null)
        {
            UIManager.HideMask();
            nicer = "服务器列表加载失败，请检查你的网络连接是否正常";
            UIManager.ShowTipPanel(nicer, () => { AutoLogin(true); }, null, false, false, "重试");
            return;
        }
        Singleton<LoginModel>.Instance.selected_server = login_server;

        // Status 1 shows the server's Desc, or a default maintenance text, and starts no
        // connection. The first button quits the application. The second sets Status to 0, so a
        // later LoginGame call for this server connects instead of stopping here.
        if (login_server.Status == 1)
        {
            string tip = !string.IsNullOrEmpty(login_server.Desc) ? login_server.Desc : "服务器维护更新中，请稍后再重新启动游戏！";
            UIManager.ShowTipPanel(tip, () =>
            {
                Application.Quit();
            }, () =>
            {
                login_server.Status = 0;
            }, false, GmManager.enabled, "稍后再来", "我有GM");
        }
        else
        {
            // A result of 0 is treated as a successful connect; any other value is reported and
            // goes into the retry path.
            int nRet = Singleton<LoginModel>.Instance.ConnectServer(login_server.ServerIP, login_server.ServerPort);
            if (nRet == 0)
            {
                UIManager.HideMask();
                // The account and server id are saved only after a successful connect, so a failed
                // attempt never overwrites the last working choice.
                PlayerPrefs.SetString("login_account", SdkManager.m_userName);
                PlayerPrefs.SetInt("login_server_id", Singleton<LoginModel>.Instance.selected_server.Id);
                PlayerPrefs.Save();
                Singleton<LoginModel>.Instance.Req_login_game(true);
            }
            else
            {
                SendLogServer(2201, "登录服务器连接失败,server id={0},host={1}:{2},result={3}", login_server.Id, login_server.ServerIP, login_server.ServerPort, nRet);
                // Example: with the counter at 0, a failure sets it to 1 and retries after 3
                // seconds. A second failure resets it to 0 and shows the error, as a toast when
                // PanelLogin is open or else as a tip panel. That panel's retry, after 1.5
                // seconds, again gets one automatic retry.
                if (_auto_login_times < 1)
                {
                    _auto_login_times++;
                    TimerManager.SetTimeOut(3, () =>
                    {
                        LoginGame(account, login_server);
                    }, false);
                }
                else
                {
                    _auto_login_times = 0;
                    UIManager.HideMask();
                    if (UIManager.IsOpen<PanelLogin>())
                    {
                        TipsManager.Instance.showTips("服务器登录失败，请检查你的网络连接是否正常");
                    }
                    else
                    {
                        nicer = "服务器登录失败，请检查你的网络连接是否正常";
                        UIManager.ShowTipPanel(nicer, () =>
                        {
                            UIManager.ShowMask("重试中...", 8);
                            TimerManager.SetTimeOut(1.5f, () =>
                            {
                                LoginGame(account, login_server);
                            }, false);
                        }, null, false, false, "重试");
                    }
                }
            }
        }
    }

    /// <summary>
    /// Startup step 2: Init must run before the UI is used, then a second resource set loads behind
    /// a progress bar, after which either the login panel opens or automatic login begins with a
    /// server-list reload.
    /// </summary>
    private void OnPreloadComplete()
    {
        Logger.Log("[Driver]: preload setp 1 completed, time: " + Time.realtimeSinceStartup);
        Init();
        List<ResourceItem> preload_list = new List<ResourceItem>
        {
            new ResourceItem("Atlas/Icon", EResType.Atlas, 1, false),
            new ResourceItem("Atlas/RoleIcon", EResType.Atlas, 1, false),
            new ResourceItem("Materials/mat_Gray", EResType.Material, 1, false),
            new ResourceItem("Materials/mat_GrayFont", EResType.Material, 1, false),
            new ResourceItem("Shader/UI_ShanGuangETC", EResType.Shader, 1, false),
        };
        UIManager.ShowLoadingWithProBar(preload_list, () =>
        {
            Logger.Log("[Driver]: preload setp 2 completed, time: " + Time.realtimeSinceStartup);
            if (show_login)
            {
                UIManager.ShowPanel<PanelLogin>(true);
            }
            else
            {
                // The connect retry counter is reset, so automatic login starts with its full
                // retry allowance.
                _auto_login_times = 0;
                UIManager.PopRootPanel<PanelBackground>();
                AutoLogin(true);
            }
        });
    }

    /// <summary>
    /// Sets up the frame rate, network handlers, config and the managers, then sets m_inited.
    /// Update and UpdateMouseEffect check that flag before ticking any of these managers.
    /// </summary>
    private void Init()
    {
        Time.timeScale = 1;
        Application.targetFrameRate = GameSetting.FRAME_RATE;
        DeviceInductor.Init();
        NetLayer.AddAllHandler();
        GlobalConfig.Init();
        GameSetting.Init();
        RightManager.Init();

        new GlobalSettingParam();

        UIManager.Init();
        AudioManager.Init();
        WordFiterManager.Init();
        GuideManager.Init();
        new WorldManager();

        m_inited = true;
        // SceneManager and, when GM is enabled, UIGmPanel are added only after m_inited is set.
        gameObject.AddComponent<SceneManager>();

        if (GmManager.enabled)
        {
            gameObject.AddComponent<UIGmPanel>();
        }
    }

    public void ShowQueueMask()
    {
        // The connect id is cleared on every call, but the queue mask is shown only while
        // m_showQueueMask is false.
        NetLayer.ClearConnectId();
        if (!m_showQueueMask)
        {
            m_showQueueMask = true;
            UIManager.ShowMask("登录服务器人数过多，排队中...");
        }
    }

    // =========================================================================
    private UIEffect m_effectMouseLoop;
    private UIEffect m_effectMouseClick;
    private Transform m_tranEffectMouseLoop;
    private ParticleSystem m_psEffectMouseLoop;
    /// <summary>
    /// Lazily creates the click and trail effects on the Loading layer. Each missing piece makes it
    /// return, so creation is retried on the next frame. A press plays the trail as a loop and
    /// plays the click effect at the pointer, a release turns looping off, and while the button is
    /// held the trail follows the pointer.
    /// </summary>
    private void UpdateMouseEffect()
    {
        if (!m_inited)
            return;
        if (m_effectMouseClick == null)
        {
            m_effectMouseClick = UIEffect.ShowEffect(UIManager.GetLayer(LayerType.Loading), "UI_shubiao01", new Vector3(1000, 0));
        }
        if (m_effectMouseClick == null || m_effectMouseClick.m_goEffect == null)
            return;

        if (m_effectMouseLoop == null)
        {
            m_effectMouseLoop = UIEffect.ShowEffect(UIManager.GetLayer(LayerType.Loading), "UI_shubiao02", new Vector3(1000, 0));
        }
        if (m_effectMouseLoop == null || m_effectMouseLoop.m_goEffect == null)
            return;

        if (m_tranEffectMouseLoop == null)
        {
            m_tranEffectMouseLoop = m_effectMouseLoop.m_goEffect.transform;
        }
        if(m_tranEffectMouseLoop == null)
            return;

        if (m_psEffectMouseLoop == null)
        {
            m_psEffectMouseLoop = m_tranEffectMouseLoop.Find("liubianxing").GetComponent<ParticleSystem>();
        }
        if (m_psEffectMouseLoop == null)
            return;

        // The trail's inner particle system is stopped on every frame in battle while it is
        // playing.
        if (UIManager.IsBattle() && m_psEffectMouseLoop.isPlaying)
        {
            m_psEffectMouseLoop.Stop();
        }

        if (Input.GetMouseButtonDown(0))
        {
            m_effectMouseLoop.m_goEffect.GetComponent<ParticleSystem>().Play(true);
            m_psEffectMouseLoop.loop = true;
            // Moved to last sibling so it draws above the rest of the Loading layer.
            m_tranEffectMouseLoop.SetAsLastSibling();
            // Screen coordinates are converted through the UI camera so the effect lands under the
            // pointer on the UI canvas.
            m_effectMouseClick.m_goEffect.transform.position = UIManager.m_uiCamera.ScreenToWorldPoint(Input.mousePosition);
            m_effectMouseClick.m_goEffect.transform.SetAsLastSibling();
            m_effectMouseClick.Play(false);
        }
        else if (Input.GetMouseButtonUp(0))
        {
            m_psEffectMouseLoop.loop = false;
        }
        if (Input.GetMouseButton(0))
        {
            m_tranEffectMouseLoop.position = UIManager.m_uiCamera.ScreenToWorldPoint(Input.mousePosition);
        }
    }

    private void Update()
    {
        ResourceManager.Update();
        UpdateMouseEffect();
        // Runs before the m_inited check, so async operations complete even during startup.
        // Walking backward keeps RemoveAt from skipping entries, and an item added by a callback
        // lands past the current index, so it is not visited this frame.
        for (int i = m_asyncList.Count - 1; i >= 0; i--)
        {
            if (m_asyncList[i] == null || m_asyncList[i].async == null)
                m_asyncList.RemoveAt(i);
            else if (m_asyncList[i].async.isDone)
            {
                // The item is removed before its callback runs, so a callback can never fire twice
                // for one operation.
                Action cb = m_asyncList[i].callBack;
                m_asyncList.RemoveAt(i);
                if (cb != null)
                    cb();
            }
        }

        if (!m_inited)
            return;

        TimerManager.Update();
        UIManager.Update();
        AudioManager.Update();
        GuideManager.Update();
        AnimationHelper.Update();
        if (WorldManager.singleton != null)
        {
            WorldManager.singleton.UpdatePlayer();
        }


        // The root canvas is toggled only when its active state differs from
        // GameSetting.enableBattleUI.
        if (UIManager.m_rootCanvas != null && UIManager.m_rootCanvas.gameObject.activeSelf != GameSetting.enableBattleUI)
            ExtendFuncHelper.TrySetActive(UIManager.m_rootCanvas.gameObject, GameSetting.enableBattleUI);

        NetLayer.Update();

        // Reconnect loop. Example: a disconnect seen at t=10 sets the masks and timestamp. Attempt
        // 1 follows after t=13 and shows the reconnect mask if still offline. Attempt 2 follows
        // after t=16, and from then on forwarding is enabled whenever the last error is one of the
        // four socket or response failures.
        if (NetLayer.CanReconnect && !NetLayer.Connected)
        {
            if (!m_showMask)
            {
                m_showMask2 = true;
                m_showMask = true;
                m_lastReconnectTime = Time.time;
            }

            if (m_showMask2 && Time.time > m_lastReconnectTime + 3.0f)
            {
                m_reConnectCount++;
                m_lastReconnectTime = Time.time;

                NetLayer.Reconnect(m_reConnectCount);
                if (!NetLayer.Connected && m_reConnectCount == 1)
                {
                    UIManager.ShowMask("网络不给力啊~ 努力重连中...");
                }

                if (m_reConnectCount >= 2)
                {
                    if (NetLayer.LastConnectErrorType == NetLayer.ConnectErrorType.ResponsePacketEmpty ||
                        NetLayer.LastConnectErrorType == NetLayer.ConnectErrorType.ResponsePacketTimeout ||
                        NetLayer.LastConnectErrorType == NetLayer.ConnectErrorType.SocketConnectFail ||
                        NetLayer.LastConnectErrorType == NetLayer.ConnectErrorType.SocketTimeout)
                    {
                        NetLayer.EnableForwarding = true;
                    }
                }
                Debug.LogWarning(NetLayer.LastConnectErrorType);
            }
        }
        else if (m_showMask && NetLayer.Connected)
        {
            // The connection is back, so the mask is hidden and the attempt counter resets, ready
            // for the next disconnect.
            UIManager.HideMask();
            m_showMask2 = false;
            m_showMask = false;
            m_reConnectCount = 0;
        }

        // 网络断开
        if (m_lastCanReconnect && !NetLayer.CanReconnect && !NetLayer.Connected)
        {
            // Reached only on the frame CanReconnect goes from true to false while offline,
            // because m_lastCanReconnect is refreshed at the end of every frame. The prompt
            // therefore appears once per loss.
            if (m_showMask)
            {
                UIManager.HideMask();
                m_showMask = false;
                m_showMask2 = false;
            }
            m_reConnectCount = 0;

            // The login model is disconnected before the prompt appears.
            Singleton<LoginModel>.Instance.DisConnect(true);

            string msg = "";
            // The advice appended to the message depends on the platform: refresh for web, restart
            // for pc, and log in again on any other platform.
            if (m_platform == EnumPlatform.web)
            {
                msg = "请刷新游戏(F5)";
            }
            else if (m_platform == EnumPlatform.pc)
            {
                msg = "请重新启动游戏";
            }
            else
            {
                msg = "请重新登录";
            }

            msg = "无法重连服务器，" + msg;
            // Confirming clears the login info and the audio listener, then returns to login. The
            // panel is flagged to survive scene loads.
            PanelTip tip = UIManager.ShowTipPanel(msg, () =>
            {
                SdkManager.ClearLoginInfo();
                AudioManager.SetListener(null);
                UIManager.BackToLogin();
            });
            if (tip != null)
                tip.DontDestroyOnLoad = true;

            if (GuideManager.IsGuiding())
            {
                // Any running guide is destroyed, since the session is over.
                GuideManager.DestroyGuide(true);
            }
        }

        // Saved last, so the next frame can detect the true-to-false edge above.
        m_lastCanReconnect = NetLayer.CanReconnect;
    }

    // ==========================================================================================
    [HideInInspector]
    private List<AsyncItem> m_asyncList = new List<AsyncItem>();
    public void ExecuteAsync(AsyncOperation async, Action callBack)
    {
        // The callback runs on the first Update after the operation reports isDone; an entry with
        // a null operation is dropped without calling it.
        m_asyncList.Add(new AsyncItem(async, callBack));
    }

    // 是否社区入口分服
    public static bool IsCrossServerChannel()
    {
        // Returns true unconditionally.
        return true;
    }

    // 是否社区角色名字分服
    public static bool IsRoleCrossServerName()
    {
        // Returns true unconditionally.
        return true;
    }

    // 是否社区AI假人名字分服
    public static bool IsAiFakeCrossServerName()
    {
        // Returns true unconditionally.
        return true;
    }

    // ========================================================================================
    public void OnApplicationQuit()
    {
        // isRunning is cleared before the network is closed and resources are released; chat data
        // is saved last.
        isRunning = false;
        NetLayer.Close();
        NetLayer.CloseUdp();
        ResourceManager.ClearAll();
        Singleton<ChatModel>.Instance.SaveData(false);
    }

    void OnApplicationPause(bool pause)
    {
        Logger.Log("[Driver]: OnApplicationPause({0})", pause);

        // Runs only on mobile builds outside the editor. Chat is saved on every pause, and the
        // network is closed or reconnected only when logged in and in battle.
        if (!isMobilePlatform || Application.isEditor)
        {
            return;
        }

        if (pause)
        {
            Singleton<ChatModel>.Instance.SaveData(false);
        }

        if (!Singleton<LoginModel>.Instance.login_sucess)
        {
            return;
        }

        if (!UIManager.IsBattle())
        {
            return;
        }

        if (pause)
        {
            NetLayer.Close();
        }
        else
        {
            // The reconnect on resume passes count 0, apart from Update's attempt counter.
            NetLayer.Reconnect(0);
        }
    }

    private void OnApplicationFocus(bool focus)
    {
        // Focus changes are broadcast as the "ui_focus_change" event for listeners elsewhere.
        GameDispatcher.Dispatch("ui_focus_change", focus);
    }

    public void SetStatus(string txt)
    {
        
    }

    // 游戏启动前：加载服务器列表等静态数据
    public void LoadServerData(Action callback, float delay = 0)
    {
        Logger.Log("[Driver]: LoadServerData({0}), server_loading={1}", callback, _server_loading);
        // The callback is replaced even while a load is running, so the running load invokes the
        // newest callback; a second call's delay is ignored. Channel options are fetched only by
        // the call that starts the load.
        _server_callback = callback;
        if (_server_loading) return;
        _server_loading = true;
        StartCoroutine(LoadServerDataHandler(delay));
        StartCoroutine(LoadChannelOptions());
    }
    IEnumerator LoadServerDataHandler(float delay = 0)
    {
        // A request is made only when UpdateUrl is set, and yielding null just resumes next frame.
        // Ticks divided by 10,000,000 is whole seconds, so the query value changes once per
        // second.
        WWW www1 = !string.IsNullOrEmpty(ResourceManager.UpdateUrl) ? new WWW(ResourceManager.UpdateUrl + "server_list?v=" + DateTime.Now.Ticks / 10000000) : null;
        yield return www1;
        if (www1 != null)
        {
            if (www1.isDone && string.IsNullOrEmpty(www1.error))
            {
                ScriptableObject.CreateInstance<Configtb_server_list>();
                try
                {
                    // A parse failure is logged and reported with code 2200 but does not stop the
                    // handler.
                    Singleton<LoginModel>.Instance.server_data.Load(www1.text);
                    Logger.Log("[Driver]: LoadServerDataHandler 服务器列表加载完成");
                }
                catch (Exception e)
                {
                    Logger.Log("[Driver]: LoadServerDataHandler exception-" + e.StackTrace);
                    SendLogServer(2200, "服务器列表加载失败,msg={0}", e.Message);
                }
            }
            else
            {
                Logger.Log("[Driver]: LoadServerDataHandler exception-" + www1.error);
                SendLogServer(2200, "服务器列表加载失败,msg={0}", www1.error);
            }
            www1.Dispose();
        }

        // If the download left m_dataArr unset, for example with no URL or a failed request, the
        // locally loaded config table is used instead.
        if (Singleton<LoginModel>.Instance.server_data.m_dataArr == null)
        {
            Singleton<LoginModel>.Instance.server_data = ConfigManager.GetConfig<Configtb_server_list>();
        }
        Singleton<LoginModel>.Instance.ResetRuntimeServerData();

        // The proxy list follows the same pattern, but no fallback is applied when it fails.
        WWW www2 = !string.IsNullOrEmpty(ResourceManager.UpdateUrl) ? new WWW(ResourceManager.UpdateUrl + "server_proxy?v=" + DateTime.Now.Ticks / 10000000) : null;
        yield return www2;
        if (www2 != null)
        {
            if (www2.isDone && string.IsNullOrEmpty(www2.error))
            {
                try
                {
                    NetLayer.proxy_data.Load(www2.text);
                    Logger.Log("[Driver]: LoadServerDataHandler 代理列表加载完成");
                }
                catch (Exception e)
                {
                    Logger.Log("[Driver]: LoadServerDataHandler exception=" + e.StackTrace);
                    SendLogServer(2200, "代理列表加载失败,msg={0}", e.Message);
                }
            }
            else
            {
                Logger.Log("[Driver]: LoadServerDataHandler exception=" + www2.error);
                SendLogServer(2200, "代理列表加载失败,msg={0}", www2.error);
            }
            www2.Dispose();
        }

        if (delay > 0)
        {
            // The delay is counted after both downloads finish.
            yield return new WaitForSeconds(delay);
        }
        // The flag is cleared and the callback taken before it runs, so the callback may start a
        // fresh LoadServerData that keeps its own callback.
        _server_loading = false;
        if (_server_callback != null)
        {
            Action temp = _server_callback;
            _server_callback = null;
            temp();
        }
    }

    // 加载渠道参数
    private IEnumerator LoadChannelOptions()
    {
        // Loads channel options from the update server, passes the text to GlobalConfig and
        // applies it for the SDK's channel ids; failures are reported with code 2200.
        WWW www = !string.IsNullOrEmpty(ResourceManager.UpdateUrl) ? new WWW(ResourceManager.UpdateUrl + "ChannelOptions.txt?v=" + DateTime.Now.Ticks / 10000000) : null;
        yield return www;
        if (www != null)
        {
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                GlobalConfig.UpdateChannelOptions(www.text);
                GlobalConfig.SetupForChannel(SdkManager.m_fnchannel, SdkManager.m_sychannel);
                Logger.Log("[Driver]: ChannelOptions.txt加载完成, fnchannel={0}, sychannel={1}\n{2}", SdkManager.m_fnchannel, SdkManager.m_sychannel, www.text);
            }
            else
            {
                Logger.Log("[Driver]: LoadChannelOptions exception=" + www.error);
                SendLogServer(2200, "ChannelOptions.txt加载失败,msg={0}", www.error);
            }
            www.Dispose();
        }
    }

    // 日志接口
    static string _log_api = @"http://apm.example/api/apm/APM_APP_ID";

    public static void SendLogServer(int code, string msg, params object[] args)
    {
        // Nothing is sent without a running Driver or with the SDK disabled. The message is
        // formatted only when arguments are given, so a plain message containing braces is not
        // passed to string.Format.
        if (singleton == null || !SdkManager.Enable) return;

        if (args.Length > 0)
        {
            msg = string.Format(msg, args);
        }
        singleton.StartCoroutine(ReportAPM(code, msg));
    }

    private static IEnumerator ReportAPM(int code, string msg)
    {
        // Waits for the end of the frame, then posts the report as a form with the server id (0
        // when none is selected), uid (0 when unset) and device details.
        yield return new WaitForEndOfFrame();
        Logger.Log("[Driver]: SendLogServer code={0},msg={1}", code, msg);
        WWWForm form = new WWWForm();
        form.AddField("server_id", Singleton<LoginModel>.Instance.selected_server != null ? Singleton<LoginModel>.Instance.selected_server.Id : 0);
        form.AddField("uid", SdkManager.m_uid ?? "0");
        form.AddField("log_time", TimeUtil.GetNowTimeStamp());
        form.AddField("code", code);
        form.AddField("code_msg", msg);
        form.AddField("game_version", Global.currentVersion + "/" + Global.appVersion);
        form.AddField("did", SystemInfo.deviceUniqueIdentifier ?? "");
        form.AddField("device_name", SystemInfo.deviceModel);
        // Example: "iPhone OS 9.3" splits into three tokens, giving os "IOS" and os_version "9.3".
        // With fewer than three tokens the version is empty.
        string[] op_info = SystemInfo.operatingSystem.Split(' ');
        form.AddField("os", op_info[0].Replace("iPhone", "IOS"));
        form.AddField("os_version", op_info.Length > 2 ? op_info[2] : "");
        // Any reachability other than local area network, including none at all, is reported as
        // carrier data.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            form.AddField("Mno", "Local");
            form.AddField("Nm", "WIFI");
        }
        else
        {
            form.AddField("Mno", "CarrierData");
            form.AddField("Nm", "2G/3G/4G");
        }

        // The using block disposes the request after it completes and its result is logged.
        using (WWW rmi = new WWW(_log_api, form))
        {
            yield return rmi;
            Logger.Log("[Driver]: SendLogServer done={0},error={1}", rmi.isDone, rmi.error);
        }
    }
}

/// <summary>
/// Pairs an async operation with the callback that Driver.Update invokes once the operation reports
/// isDone.
/// </summary>
class AsyncItem
{
    public AsyncOperation async;
    public Action callBack;

    public AsyncItem(AsyncOperation async, Action callBack)
    {
        this.async = async;
        this.callBack = callBack;
    }
}
