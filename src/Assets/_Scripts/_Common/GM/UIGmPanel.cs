/*
 * Draws a runtime debug panel in OnGUI where a tester can change player data, fake network, chat
 * and speech events, view captured logs and adjust device settings. Each frame OnGUI first draws
 * the GM toggle and, while LogItem.isOpen is set, a filtered view of the captured log entries; the
 * rest of the panel is drawn only while mShowTab is non-null. Most buttons read their arguments
 * from the shared text area m_gm_params_2, usually as comma-separated values, and pass them to
 * GmManager, SdkManager, NetLayer or model singletons. ShowRow and ToggleButton record the
 * expanded collapsible row by storing its name in mShowTab.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

public class UIGmPanel : MonoBehaviour
{
    public static UIGmPanel singleton;

    /// <summary>
    /// Panel state: null means the panel is closed, "" means it is open with no collapsible row
    /// expanded, and any other value is the label of the row that ShowRow expands.
    /// </summary>
    private string mShowTab;
    /// <summary>
    /// Cached in Start and disabled while the panel is open, so clicks on the panel do not also
    /// reach the scene's event-driven UI underneath.
    /// </summary>
    private UnityEngine.EventSystems.EventSystem mEventSystem;

    public static bool m_editorGuide = false;
    public static bool m_paramsDebug = false;
    public static bool m_drawRange = false;
    public string platform_api_cmd = "";
    /// <summary>
    /// Argument text for the chip and whole-match control buttons in the match row; kept apart from
    /// m_gm_params_2 so those entries survive while the shared field is used for other buttons.
    /// </summary>
    public string m_gm_params_0 = "";
    /// <summary>
    /// Argument text for the dice-replacement and round-change buttons in the match row.
    /// </summary>
    private string m_gm_params_1 = "";
    /// <summary>
    /// Shared argument field for almost every button outside the match row; its meaning depends on
    /// which button reads it.
    /// </summary>
    private string m_gm_params_2 = "";
    public static bool m_playStory = false;
    public static bool m_showObfuscate = false;
    public static string m_storyId = "";
    public static bool m_useSkill = false;
    public static string m_skillId = "";
    public static string m_drawRangeParam1 = "";
    public static string m_drawRangeParam2 = "";


    // Use this for initialization
    void Start()
    {
        // Exposes the running instance through the static field once Start has run.
        singleton = this;
        // A scene object named "EventSystem" carrying an EventSystem component must exist when
        // Start runs. Otherwise the lookup or GetComponent fails, and OnGUI later dereferences the
        // field.
        mEventSystem = GameObject.Find("EventSystem").GetComponent<UnityEngine.EventSystems.EventSystem>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Immediate-mode GUI runs several times per frame, once per event, so every Begin* call here
    /// must pair with its End* on every path. The early return further down happens only after the
    /// outer layout groups have closed.
    /// </summary>
    private void OnGUI()
    {
        // Lays everything out on a virtual 800x480 canvas scaled to the real screen. On 1600x960
        // every width, height and Space value doubles; on a 1200x480 screen only the horizontal
        // values stretch by 1.5.
        GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / 800f, Screen.height / 480f, 1f));

        GUILayout.Space(10);
        GUILayout.BeginHorizontal();
        GUILayout.Space(70);

        string label = "GM";

        
        // The GM button opens or closes the panel by switching mShowTab between null and "". Scene
        // input is turned off while the panel is open and back on when it closes.
        if (GUILayout.Button(label, GUILayout.Height(40),GUILayout.Width(60)))
        {
            if (mShowTab == null)
            {
                mShowTab = "";
                mEventSystem.enabled = false;
            }
            else
            {
                mShowTab = null;
                mEventSystem.enabled = true;
            }
        }

        GUILayout.BeginVertical();
        {
            // The log viewer appears even when the panel is closed, as long as logging was
            // switched on through the "开启Log" toggle.
            if (LogItem.isOpen)
            {
                // The isRegis flag makes the log callback subscribe only once. Without it, each
                // OnGUI pass would add another handler and every message would be captured
                // repeatedly.
                if (!LogItem.isRegis)
                {
                    LogItem.isRegis = true;
                    // 注册日志回调
                    Application.logMessageReceived += LogItem.HandleLog;
                }

                GUILayout.BeginHorizontal();
                {
                    // Turning off "显示日志" hides the type, detail, filter, clear and export controls
                    // as well as the scroll view below.
                    var bIsShow = GUILayout.Toggle(LogItem.isShow, "显示日志", GUILayout.Height(40));
                    LogItem.isShow = bIsShow;
                    if (bIsShow)
                    {
                        LogItem.isShowLogType = GUILayout.Toggle(LogItem.isShowLogType, "Log", GUILayout.Height(40));
                        LogItem.isShowWarningType = GUILayout.Toggle(LogItem.isShowWarningType, "Warning", GUILayout.Height(40));
                        LogItem.isShowErrorType = GUILayout.Toggle(LogItem.isShowErrorType, "Error", GUILayout.Height(40));
                        LogItem.isShowDetail = GUILayout.Toggle(LogItem.isShowDetail, "显示细节", GUILayout.Height(40));
                        GUILayout.Label("   过滤串");
                        LogItem.filterText = GUILayout.TextField(LogItem.filterText, GUILayout.Height(26), GUILayout.Width(100));
                        if (GUILayout.Button("清空日志", GUILayout.Height(40), GUILayout.Width(80)))
                        {
                            // Clearing the queue empties the viewer and also affects later
                            // exports, since both read the same queue.
                            LogItem.logQueue.Clear();
                        }
                        if (GUILayout.Button("导出日志", GUILayout.Height(40), GUILayout.Width(80)))
                        {
                            // The export walks a snapshot array, so entries added while the file
                            // is being written do not change what is saved.
                            LogItem[] list = LogItem.logQueue.ToArray();
                            if (list != null)
                            {
                                StringBuilder sb = new StringBuilder();
                                for (int i = 0; i < list.Length; i++)
                                {
                                    // Each entry gives one content line. When detail display is
                                    // on, its stack text follows on the next line, so the file
                                    // matches what the viewer shows.
                                    sb.Append(string.Format("{0}\n", list[i].content));
                                    if(LogItem.isShowDetail)
                                        sb.Append(string.Format("{0}\n", list[i].statck));
                                }
                                // The file goes to the app's persistent data folder. Its name
                                // carries the current time as two-digit year, month, day, hour,
                                // minute and second, so exports made in different seconds do not
                                // overwrite each other.
                                string export = string.Format("{0}/export_log_{1}.txt", Application.persistentDataPath, TimeUtil.GetNowTime().ToString("yyMMddHHmmss"));
                                File.WriteAllText(export, sb.ToString());
                                UIManager.ShowTipPanel(string.Format("日志成功导出至：\n{0}", export));
                            }
                        }
                    }
                }
                GUILayout.EndHorizontal();

                if (LogItem.isShow)
                {
                    GUILayout.BeginHorizontal();
                    {
                        // Widening the scrollbar changes the shared GUI skin, so the wider
                        // scrollbar also applies to every later scroll view drawn with this skin.
                        GUI.skin.verticalScrollbar.fixedWidth = 40;
                        GUI.skin.verticalScrollbarThumb.fixedWidth = 38;
                        LogItem.scrollPos = GUILayout.BeginScrollView(LogItem.scrollPos, GUILayout.Width(600), GUILayout.Height(200));
                        {
                            // Iterates a reversed snapshot of the queue. If entries are added at
                            // the tail, the newest appears first, and the snapshot keeps the
                            // foreach valid if a message arrives while drawing.
                            foreach (LogItem item in LogItem.logQueue.ToArray().Reverse())
                            {
                                LogType type = item.type;
                                // Only the Log, Warning and Error types can be hidden; entries of
                                // other LogType values, such as Assert and Exception, always pass
                                // this filter.
                                if (type == LogType.Log && !LogItem.isShowLogType)
                                    continue;
                                if (type == LogType.Warning && !LogItem.isShowWarningType)
                                    continue;
                                else if (type == LogType.Error && !LogItem.isShowErrorType)
							        continue;

                                // The filter is a case-sensitive substring match on the content
                                // only. An empty filter shows everything that passed the type
                                // checks.
                                if (!string.IsNullOrEmpty(LogItem.filterText) && !item.content.Contains(LogItem.filterText))
                                    continue;

                                // Detail mode shows content, stack and type name on three lines in
                                // one text area per entry.
                                if (LogItem.isShowDetail)
                                {
                                    GUILayout.TextArea(string.Format("{0}\n{1}\n{2}", item.content, item.statck, type.ToString()));
                                }
                                else
                                {
                                    GUILayout.TextArea(string.Format("{0}", item.content, item.statck, type.ToString()));
                                }
                            }
                        }
                        GUILayout.EndScrollView();
                    }
                    GUILayout.EndHorizontal();
                }
            }
        }
        GUILayout.EndVertical();
        GUILayout.EndHorizontal();
        // Everything below is the open panel. Returning here when closed skips all GM controls
        // while still drawing the button and log viewer above.
        if (mShowTab == null) return;

        GUILayout.BeginVertical();
        {
            GUILayout.BeginHorizontal();
            {
                GUILayout.Space(120);

                // The previous value is kept so the off branch can tell a fresh switch-off from a
                // toggle that was already off.
                bool temp = LogItem.isOpen;

                LogItem.isOpen = ToggleButton(LogItem.isOpen, "开启Log", GUILayout.Height(40),GUILayout.Width(60));
                // While on, Logger.IsShowLog is re-asserted every pass. When switched off, it is
                // cleared and the captured queue emptied only on the pass where the value changed
                // from on to off.
                if (LogItem.isOpen)
                {
                    Logger.IsShowLog = LogItem.isOpen;
                }
                else
                {
                    if ( temp != LogItem.isOpen)
                    {
                        Logger.IsShowLog = LogItem.isOpen;
                        LogItem.logQueue.Clear();
                    }
                }

                // The shared argument field for the rows below; each button parses it in its own
                // format.
                m_gm_params_2 = GUILayout.TextArea(m_gm_params_2, GUILayout.Height(40), GUILayout.Width(125));
                if (GUILayout.Button(string.Format("等级\ne.g.: {0}", 99), GUILayout.Height(40), GUILayout.Width(60)))
                {
                    System.Action callback = null;
                    // The field must hold an integer, or int.Parse throws and nothing is sent.
                    int new_lvl = int.Parse(m_gm_params_2);
                    // Lowering the level needs a confirmation dialog. Raising it, or staying the
                    // same, is sent at once. Either way gm_level receives the difference: at level
                    // 30, entering 40 sends 10, and entering 25 asks first and then sends -5.
                    if (new_lvl < PlayerSystem.playerData.nLevel)
                    {
                        string tip = string.Format("等级{0}->{1}，可能会导致一些问题，确定要这样子做吗？", PlayerSystem.playerData.nLevel, new_lvl);
                        if (callback == null)
                        {
                            // The lambda reads nLevel only when the dialog is confirmed, so the
                            // difference is computed against the level at that moment.
                            callback = () =>
                            {
                                GmManager.gm_level(new_lvl - (int)PlayerSystem.playerData.nLevel);
                            };
                        }
                        UIManager.ShowTipPanel(tip, callback, null, true, true, "我不管", "我想静静");
                    }
                    else
                    {
                        GmManager.gm_level(new_lvl - (int)PlayerSystem.playerData.nLevel);
                    }
                }
                if (GUILayout.Button(string.Format("胜点\ne.g.: {0}", 0), GUILayout.Height(40), GUILayout.Width(60)))
                {
                    int point_value = 0;
                    // TryParse leaves 0 for text that is not a number, so both "0" and invalid
                    // text end in the same tip instead of a GM call.
                    int.TryParse(m_gm_params_2, out point_value);
                    if (point_value == 0)
                    {
                        TipsManager.Instance.showTips("请输入非零整数！");
                    }
                    else
                    {
                        GmManager.gm_stage(point_value);
                    }
                }
                if (GUILayout.Button(string.Format("金豆\ne.g.: {0}", 99), GUILayout.Height(40), GUILayout.Width(60)))
                {
                    GmManager.gm_bean(int.Parse(m_gm_params_2));
                }
                if (GUILayout.Button(string.Format("钻石\ne.g.: {0}", 99), GUILayout.Height(40), GUILayout.Width(60)))
                {
                    // Format is "amount[,extra]". "100,2" calls gm_gold(100, 2) and "100" calls
                    // gm_gold(100, 0). The medal and flower buttons below parse the same way.
                    string[] ms = m_gm_params_2.Split(new char[] { ',' });
                    GmManager.gm_gold(int.Parse(ms[0]), ms.Length > 1 ? int.Parse(ms[1]) : 0);
                }
                if (GUILayout.Button(string.Format("勋章\ne.g.: {0}", 99), GUILayout.Height(40), GUILayout.Width(60)))
                {
                    string[] ms = m_gm_params_2.Split(new char[] { ',' });
                    GmManager.gm_medal(int.Parse(ms[0]), ms.Length > 1 ? int.Parse(ms[1]) : 0);
                }
                if (GUILayout.Button(string.Format("鲜花\ne.g.: {0}", 99), GUILayout.Height(40), GUILayout.Width(60)))
                {
                    string[] ms = m_gm_params_2.Split(new char[] { ',' });
                    GmManager.gm_flower(int.Parse(ms[0]), ms.Length > 1 ? int.Parse(ms[1]) : 0);
                }
                if (GUILayout.Button(string.Format("充值\ne.g.: {0}", 99), GUILayout.Height(40), GUILayout.Width(60)))
                {
                    string[] ms = m_gm_params_2.Split(new char[] { ',' });
                    // The recharge button passes the optional second part as text instead of a
                    // number, defaulting to an empty string.
                    GmManager.gm_recharge(int.Parse(ms[0]), ms.Length > 1 ? ms[1] : "");
                }
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            {
                GUILayout.Space(120);

                if (GUILayout.Button("清空\nShare", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    Logger.Log("[UIGmPanel]: 清空ShareCacheData, key={0}", m_gm_params_2);
                    // Clears the share cache using the field text as the key, then on iOS also
                    // resets the SDK's user data.
                    Singleton<ShareCacheData>.Instance.Clear(m_gm_params_2);
                    if (Driver.m_platform == EnumPlatform.ios)
                    {
                        Logger.Log("-{0}: 清空SDK用户数据", Driver.m_platform);
                        SdkManager.appReset();
                    }
                }
                if (GUILayout.Button("打印信息", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    // Builds one log line with app, server and previewer versions, CDN address,
                    // channel and SDK account. Missing dictionary keys print as empty, or "null"
                    // for Previewer.
                    string str = "[UIGmPanel]: ";
                    str += string.Format("version={0}/{1}, big version={2}/{3}, previewer={4}\ncdn={5}",
                        Global.currentVersion,
                        Global.appVersion,
                        Global.Dic.ContainsKey("ServerBigVersion") ? Global.Dic["ServerBigVersion"] : "",
                        Global.Dic.ContainsKey("LocalBigVersion") ? Global.Dic["LocalBigVersion"] : "",
                        Global.Dic.ContainsKey("Previewer") ? Global.Dic["Previewer"] : "null",
                        ResourceManager.UpdateUrl);

                    str += string.Format("\nfnchannel={0}, sychannel={1}\naccount={2}, uid={3}",
                        SdkManager.m_fnchannel, SdkManager.m_sychannel, SdkManager.m_userName, SdkManager.m_uid);

                    // Player nickname, ID, server and gateway are added only after player data
                    // exists, so the button also works before login.
                    if (PlayerSystem.playerData != null)
                    {
                        str += string.Format(", nick={0}, player id={1}\nserver={2},gateway={3}",
                            PlayerSystem.playerData.nNick, PlayerSystem.PlayerID,
                            SdkManager.m_serverName,
                            Singleton<LoginModel>.Instance.LoginData.nGatewayAddr);
                    }

                    Logger.Log(str);
                }
                if (GUILayout.Button("跳过指引", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    GuideManager.DestroyGuide(true);
                    GuideManager.SetHasGuided(false);
                }
                if (GUILayout.Button("清除\n小指引", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    GuideManager.ClearMiniGuided();
                }
                if (GUILayout.Button("模拟重连", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    // Field text "0", empty or not a number falls through to NetLayer.MockTimeout.
                    // Any other number disconnects through LoginModel and calls NetLayer.Reconnect
                    // after that value is handed to TimerManager.SetTimeOut as the delay.
                    float milliSeconds = 0;
                    float.TryParse(m_gm_params_2, out milliSeconds);
                    if (milliSeconds == 0)
                    {
                        Logger.Log("[UIGmPanel]: 调用NetLayer.MockTimeout()模拟断线");
                        NetLayer.MockTimeout();
                    }
                    else
                    {
                        Logger.Log("[UIGmPanel]: 调用LoginModel.Instance.DisConnect()模拟断线");
                        Singleton<LoginModel>.Instance.DisConnect();
                        TimerManager.SetTimeOut(milliSeconds, () =>
                        {
                            NetLayer.Reconnect();
                        });
                    }
                }
                if (GUILayout.Button("模拟摇动", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    DeviceInductor.instance.InvokeShake();
                }
                if (GUILayout.Button("模拟\n系统消息", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    string[] args = m_gm_params_2.Split(new char[] { ',' });
                    // Format is "text[,channel]". An empty first part uses a stock notice with the
                    // current time appended. The channel defaults to 3, so "hello,1" posts "hello"
                    // on channel 1.
                    string content = string.IsNullOrEmpty(args[0]) ? "各玩家请注意奖励发放时间" + TimeUtil.GetNowTime().ToString("yyyyMMdd HH:mm:ss") : args[0];
                    int channel = int.Parse(args.Length > 1 ? args[1] : "3");
                    // Enum.ToObject accepts any integer, so a channel number with no EChatChannel
                    // member is still passed through as that raw value.
                    Singleton<ChatModel>.Instance.MockRecMsg(content, 0, (EChatChannel)Enum.ToObject(typeof(EChatChannel), channel));
                }
                if (GUILayout.Button("模拟\n语音结果", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    string content = string.IsNullOrEmpty(m_gm_params_2) ? "有人在听我说话吗？" + TimeUtil.GetNowTime().ToString("yyyyMMdd HH:mm:ss") : m_gm_params_2;
                    // Fakes a finished speech result as "text|n", where n is a random integer from
                    // 3 to 15, since Random.Range with int bounds excludes the upper one. Empty
                    // field text uses a stock sentence with the current time.
                    SdkManager.OnFireSpeechCompleted(1, string.Format("{0}|{1}", content, UnityEngine.Random.Range(3, 16)));
                }
                // The label shows the action the click will take, and the click flips the team
                // view flag.
                if (GUILayout.Button(WorldManager.isTeamPerspective ? "团队\n不透视" : "团队\n透视", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    WorldManager.isTeamPerspective = !WorldManager.isTeamPerspective;
                }
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            {
                GUILayout.Space(120);

                if (GUILayout.Button("Pre\nviewer", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    // Works only when the Previewer key already exists, and expects a bool value
                    // there. The new value is stored both in Global.Dic and in PlayerPrefs as
                    // "true" or "false".
                    if (Global.Dic.ContainsKey("Previewer"))
                    {
                        var on = !(bool)Global.Dic["Previewer"];
                        Global.Dic["Previewer"] = on;
                        PlayerPrefs.SetString("version_previewer", on.ToString().ToLower());
                        Logger.Log(string.Format("设置Previewer={0}", on));
                    }
                    else
                    {
                        TipsManager.Instance.showTips("未开放Previewer预览测试");
                    }
                }
                if (GUILayout.Button("强发请求\n虚拟接收", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    if (!string.IsNullOrEmpty(m_gm_params_2))
                    {
                        // The name is lower-cased before lookup, so it resolves only types named
                        // in lower case under the "protobuf." namespace prefix. A "req_" name
                        // builds an empty message with its parameterless constructor and sends it;
                        // a "rec_" name feeds one in as if received. Other prefixes do nothing.
                        var proto_name = m_gm_params_2.ToLower();
                        if (proto_name.StartsWith("req_"))
                        {
                            NetLayer.Send(Type.GetType("protobuf." + proto_name).GetConstructor(new Type[] { }).Invoke(null) as ProtoBuf.IExtensible);
                        }
                        else if (proto_name.StartsWith("rec_"))
                        {
                            NetLayer.MockRecProto(Type.GetType("protobuf." + proto_name).GetConstructor(new Type[] { }).Invoke(null) as ProtoBuf.IExtensible);
                        }
                    }
                    else
                    {
                        // An empty field re-requests the player's personal info instead.
                        PlayerSystem.Req_get_personal_inf();
                    }
                }
                if (GUILayout.Button("组队开关", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    // Only the exact lower-case words "open" and "close" are accepted; anything
                    // else shows a tip and sends nothing.
                    if (m_gm_params_2 == "open" || m_gm_params_2 == "close")
                    {
                        GmManager.gm_open_team(m_gm_params_2 != "close");
                    }
                    else
                    {
                        TipsManager.Instance.showTips("参数错误，请输入open或者close");
                    }
                }
                if (GUILayout.Button("刷排行榜", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    GmManager.gm_rank();
                }
                if (GUILayout.Button("ID加密:+\n解密:-", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    ulong uid = 0;
                    // "+255" is read as 255, logged as 0x000000FF (X8 pads to eight hex digits),
                    // and passed through EncodeID. Any other text has every '-' removed and goes
                    // through DecodeID. If parsing fails, 0 is used.
                    if (m_gm_params_2.StartsWith("+"))
                    {
                        ulong.TryParse(m_gm_params_2, out uid);
                        Logger.Log("ID加密: {0}->0x{1}->{2}", uid, uid.ToString("X8"), PlayerSystem.EncodeID(uid));
                    }
                    else
                    {
                        ulong.TryParse(m_gm_params_2.Replace("-", ""), out uid);
                        Logger.Log("ID解密: {0}->0x{1}->{2}", uid, uid.ToString("X8"), PlayerSystem.DecodeID(uid));
                    }
                }
                if (GUILayout.Button("聊天\n缓存", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    // "+" reloads chat data from cache; any other text, including empty, saves it.
                    if (m_gm_params_2 == "+")
                        Singleton<ChatModel>.Instance.LoadData();
                    else
                        Singleton<ChatModel>.Instance.SaveData(true);
                }
                if (GUILayout.Button("公会基金", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    GmManager.gm_clubfund(int.Parse(m_gm_params_2));
                }
                if (GUILayout.Button("缓存\n加载头像", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    ResourceManager.SaveLoadedHead();
                }
                // Same pattern as the team view toggle: the label names the state the click will
                // switch to.
                if (GUILayout.Button(WorldManager.isBadActionDeal ? "恶意行为\n关" : "恶意行为\n开", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    WorldManager.isBadActionDeal = !WorldManager.isBadActionDeal;
                }
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            {
                GUILayout.Space(120);

                // ShowRow draws the row's toggle and reports whether this row is the expanded one;
                // its controls appear only then.
                if (ShowRow("比赛GM"))
                {
                    GUILayout.BeginVertical();
                    GUILayout.BeginHorizontal();
                    if (GmManager.dice_count_map != null)
                    {
                        // Collects every face whose count equals the highest in dice_count_map,
                        // stored 1-based so face f is at index f-1. With counts {2,5,1,5,0,3},
                        // face 1 goes in first, face 2 replaces it with a higher count, and face 4
                        // ties, giving "[5]个[2,4]". The label needs a non-empty array, since
                        // dice_num[0] is read.
                        List<int> dice_num = new List<int>();
                        for (int i = 0; i < GmManager.dice_count_map.Length; i++)
                        {
                            if (dice_num.Count == 0 || GmManager.dice_count_map[i] >= GmManager.dice_count_map[dice_num[0] - 1])
                            {
                                if (dice_num.Count > 0 && GmManager.dice_count_map[i] > GmManager.dice_count_map[dice_num[0] - 1])
                                    dice_num.Clear();
                                dice_num.Add(i + 1);
                            }
                        }
                        GUILayout.Label(string.Format("<color=#00ffff>当局极限：\n  [{0}]个[{1}]</color>", GmManager.dice_count_map[dice_num[0] - 1], dice_num.ToStr(",")), GUILayout.Width(120));
                    }
                    // Each match action checks UIManager.IsBattle first and shows a tip instead of
                    // calling GmManager outside a match.
                    if (GUILayout.Button("透视", GUILayout.Height(40), GUILayout.Width(50)))
                    {
                        if (UIManager.IsBattle())
                        {
                            GmManager.gm_toushi();
                        }
                        else
                        {
                            TipsManager.Instance.showTips("没有在比赛中，不能使用");
                        }
                    }
                    if (GUILayout.Button("顺子", GUILayout.Height(40), GUILayout.Width(50)))
                    {
                        if (UIManager.IsBattle())
                        {
                            GmManager.gm_shunzi();
                        }
                        else
                        {
                            TipsManager.Instance.showTips("没有在比赛中，不能使用");
                        }
                    }
                    if (GUILayout.Button("刷新AI等级", GUILayout.Height(40), GUILayout.Width(100)))
                    {
                        if (UIManager.IsBattle())
                        {
                            GmManager.gm_AIData();
                        }
                        else
                        {
                            TipsManager.Instance.showTips("没有在比赛中，不能使用");
                        }
                    }
                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal();
                    m_gm_params_0 = GUILayout.TextArea(m_gm_params_0, GUILayout.Height(40), GUILayout.Width(80));
                    if (GUILayout.Button("增加筹码\ne.g.: [-]999[,0]", GUILayout.Height(40), GUILayout.Width(100)))
                    {
                        if (UIManager.IsBattle())
                        {
                            string[] ms = m_gm_params_0.Split(new char[] { ',' });
                            // Format "[-]amount[,extra]": a negative amount is allowed, and the
                            // second part defaults to 0.
                            GmManager.gm_addChip(int.Parse(ms[0]), ms.Length > 1 ? int.Parse(ms[1]) : 0);
                        }
                        else
                        {
                            TipsManager.Instance.showTips("没有在比赛中，不能使用");
                        }
                    }
                    if (GUILayout.Button("把控全局\ne.g.: 10,6", GUILayout.Height(40), GUILayout.Width(100)))
                    {
                        if (UIManager.IsBattle())
                        {
                            string[] ms = m_gm_params_0.Split(new char[] { ',' });
                            // Both parts are required, as in "10,6". A single value makes ms[1]
                            // out of range.
                            GmManager.gm_control(int.Parse(ms[0]), int.Parse(ms[1]));
                        }
                        else
                        {
                            TipsManager.Instance.showTips("没有在比赛中，不能使用");
                        }
                    }
                    GUILayout.EndHorizontal();
                    GUILayout.BeginHorizontal();
                    m_gm_params_1 = GUILayout.TextField(m_gm_params_1, GUILayout.Height(40), GUILayout.Width(80));
                    if (GUILayout.Button("偷天换骰\ne.g.: 66666[,1]", GUILayout.Height(40), GUILayout.Width(100)))
                    {
                        if (UIManager.IsBattle())
                        {
                            string[] ms = m_gm_params_1.Split(new char[] { ',' });
                            // Format "dice[,extra]", as in "66666" or "66666,1", with the second
                            // number defaulting to 0.
                            GmManager.gm_baozi(int.Parse(ms[0]), ms.Length > 1 ? int.Parse(ms[1]) : 0);
                        }
                        else
                        {
                            TipsManager.Instance.showTips("没有在比赛中，不能使用");
                        }
                    }
                    if (GUILayout.Button("逆天改局\ne.g.: 8", GUILayout.Height(40), GUILayout.Width(100)))
                    {
                        if (UIManager.IsBattle())
                        {
                            GmManager.gm_change_round(int.Parse(m_gm_params_1));
                        }
                        else
                        {
                            TipsManager.Instance.showTips("没有在比赛中，不能使用");
                        }
                    }
                    GUILayout.EndHorizontal();
                    GUILayout.EndVertical();
                }
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            {
                GUILayout.Space(120);

                if (ShowRow("设备值"))
                {
                    GUILayout.BeginVertical();
                    
                    // GUIStyle is a reference type, so these edits change the shared skin's label
                    // and slider styles for every later control drawn with them, not only for this
                    // row.
                    var gui_style1 = GUI.skin.label;
                    gui_style1.fontSize = 16;
                    var gui_style2 = GUI.skin.horizontalSlider;
                    gui_style2.fixedHeight = 30f;
                    var gui_style3 = GUI.skin.horizontalSliderThumb;
                    gui_style3.fixedWidth = 30f;
                    gui_style3.fixedHeight = 30f;
                    
                    GUILayout.BeginHorizontal();
                    {
                        GUILayout.BeginVertical();
                        {
                            GUILayout.BeginHorizontal();
                            {
                                if (GUILayout.Button("打印设备参数", GUILayout.Height(40), GUILayout.Width(100)))
                                {
                                    Logger.Log("orientation={0}, deviceOrientation={1}, acceleration={2}", Screen.orientation, Input.deviceOrientation, Input.acceleration);
                                }
                                // Draws one toggle per orientation, lit for the current one. The
                                // extra inequality check means only a clicked, not already active
                                // orientation is assigned; a toggle returns true every frame while
                                // its orientation is active.
                                foreach (var orientation in new ScreenOrientation[] { ScreenOrientation.AutoRotation, ScreenOrientation.LandscapeLeft, ScreenOrientation.LandscapeRight, ScreenOrientation.Portrait, ScreenOrientation.PortraitUpsideDown, ScreenOrientation.Unknown })
                                {
                                    bool value = Screen.orientation == orientation;
                                    if (ToggleButton(value, orientation.ToString(), GUILayout.Height(30), GUILayout.Width(60)) && Screen.orientation != orientation)
                                    {
                                        Logger.Log("set Screen.orientation={0}", orientation.ToString());
                                        Screen.orientation = orientation;
                                    }
                                }
                            }
                            GUILayout.EndHorizontal();
                            GUILayout.BeginHorizontal();
                            {
                                // Each autorotation flag is bound directly to its toggle, so a
                                // click writes the new value to Screen right away.
                                bool value = Screen.autorotateToLandscapeLeft;
                                Screen.autorotateToLandscapeLeft = ToggleButton(value, "LandScapeLeft", GUILayout.Height(30), GUILayout.Width(100));
                                value = Screen.autorotateToLandscapeRight;
                                Screen.autorotateToLandscapeRight = ToggleButton(value, "LandScapeRight", GUILayout.Height(30), GUILayout.Width(100));
                                value = Screen.autorotateToPortrait;
                                Screen.autorotateToPortrait = ToggleButton(value, "Portrait", GUILayout.Height(30), GUILayout.Width(100));
                                value = Screen.autorotateToPortraitUpsideDown;
                                Screen.autorotateToPortraitUpsideDown = ToggleButton(value, "PortraitUD", GUILayout.Height(30), GUILayout.Width(100));
                            }
                            GUILayout.EndHorizontal();
                        }
                        GUILayout.EndVertical();
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    {
                        DeviceInductor.IsShowACL = GUILayout.Toggle(DeviceInductor.IsShowACL, "显示重力向量", GUILayout.Height(40), GUILayout.Width(100));

                        GUILayout.Label(string.Format("摇动重力幅度: \n{0}", DeviceInductor.ShakeAclSpan), gui_style1, GUILayout.Width(120));
                        // Shake sensitivity sliders: acceleration span from 0 to 2, time and count
                        // spans from 0 to 4. The current value is printed beside each.
                        DeviceInductor.ShakeAclSpan = GUILayout.HorizontalSlider(DeviceInductor.ShakeAclSpan, 0, 2f, gui_style2, gui_style3, GUILayout.Width(120), GUILayout.Height(40));
                    }
                    GUILayout.EndHorizontal();

                    GUILayout.BeginHorizontal();
                    GUILayout.Label(string.Format("摇动时长幅度: \n{0}", DeviceInductor.ShakeTimeSpan), gui_style1, GUILayout.Width(120));
                    DeviceInductor.ShakeTimeSpan = GUILayout.HorizontalSlider(DeviceInductor.ShakeTimeSpan, 0, 4, gui_style2, gui_style3, GUILayout.Width(120), GUILayout.Height(40));
                    GUILayout.Label(string.Format("缓动次数统计: \n{0}", DeviceInductor.ShakeCountSpan), gui_style1, GUILayout.Width(120));
                    DeviceInductor.ShakeCountSpan = GUILayout.HorizontalSlider(DeviceInductor.ShakeCountSpan, 0, 4, gui_style2, gui_style3, GUILayout.Width(120), GUILayout.Height(40));
                    GUILayout.EndHorizontal();

                    GUILayout.EndVertical();
                }
            }
            GUILayout.EndHorizontal();

            GUILayout.BeginHorizontal();
            {
                GUILayout.Space(120);
                // Collapses any expanded row by returning to the open-but-empty state, since
                // clicking an expanded row's own toggle does not close it.
                if (GUILayout.Button("...", GUILayout.Height(40), GUILayout.Width(60)))
                {
                    mShowTab = "";
                }
                if (GUILayout.Button("关注|拉黑\nuid,1[,1]", GUILayout.Height(40), GUILayout.Width(80)))
                {//关注|拉黑
                    // Format "uid,value[,1]": a third part of exactly "1" blocks the uid, and
                    // anything else follows it. At least two parts are required, and the second
                    // must be an integer.
                    string[] args = m_gm_params_2.Split(new char[] { ',' });
                    if (args.Length > 2 && args[2] == "1")
                    {
                        Singleton<SocialModel>.Instance.Req_black(args[0], int.Parse(args[1]));
                    }
                    else
                    {
                        Singleton<SocialModel>.Instance.Req_follow(args[0], int.Parse(args[1]));
                    }
                }
                if (GUILayout.Button("登录奖励\ne.g: day,sta", GUILayout.Height(40), GUILayout.Width(80)))
                {
                    // An empty field only re-requests sign-in data. Otherwise "day,state" sends
                    // both integers to gm_login.
                    if (string.IsNullOrEmpty(m_gm_params_2))
                    {
                        Singleton<TaskModel>.Instance.ReqSignData();
                    }
                    else
                    {
                        string[] args = m_gm_params_2.Split(new char[] { ',' });
                        GmManager.gm_login(int.Parse(args[0]), int.Parse(args[1]));
                    }
                }
                if (GUILayout.Button("获取\n地理位置", GUILayout.Height(40), GUILayout.Width(80)))
                {
                    // Runs the location request as a coroutine on Driver.singleton, so it
                    // continues beyond this GUI pass.
                    Driver.singleton.StartCoroutine(PlayerSystem.ReqLocation());
                }
                if (GUILayout.Button("清除照片\n审核记录", GUILayout.Height(40), GUILayout.Width(80)))
                {
                    // Logs the review flag before and after clearing it, which confirms the clear
                    // took effect.
                    bool before = Singleton<ShareCacheData>.Instance.GetObjStr("social_photo_review_0") == "true";
                    Singleton<ShareCacheData>.Instance.Clear("social_photo_review_0");
                    bool after = Singleton<ShareCacheData>.Instance.GetObjStr("social_photo_review_0") == "true";
                    Logger.Log("[UIGmPanel]: photo review status {0}->{1}", before, after);
                }
                if (GUILayout.Button("播放\n语音文件", GUILayout.Height(40), GUILayout.Width(80)))
                {
                    string[] args = m_gm_params_2.Split(new char[] { ',' });
                    // The first comma part picks which speech URL constant to play. "custom",
                    // "call" and "sign" choose their own; anything else, including empty, plays
                    // the default.
                    switch (args[0])
                    {
                        case "custom":
                            SdkManager.PlaySpeech(null, ChatModel.SPEECH_CUSTOM_DATA_URL);
                            break;
                        case "call":
                            SdkManager.PlaySpeech(null, ChatModel.SPEECH_CALL_DATA_URL);
                            break;
                        case "sign":
                            SdkManager.PlaySpeech(null, ChatModel.SPEECH_SIGN_DATA_URL);
                            break;
                        default:
                            SdkManager.PlaySpeech(null, ChatModel.SPEECH_DATA_URL);
                            break;
                    }
                }
            }
            GUILayout.EndHorizontal();
            GUILayout.BeginHorizontal();
            {
                GUILayout.Space(120);

                // The extra space shifts this row right of the 120-unit margin used by the other
                // rows.
                GUILayout.Space(65);
                if (GUILayout.Button("关闭指定\n层级UI", GUILayout.Height(40), GUILayout.Width(80)))
                {
                    if (!string.IsNullOrEmpty(m_gm_params_2))
                    {
                        // Enum.Parse needs an exact, case-sensitive LayerType member name or a
                        // number, and throws on anything else. An empty field closes the POP
                        // layer.
                        LayerType layer = (LayerType)Enum.Parse(typeof(LayerType), m_gm_params_2);
                        UIManager.HideAllPanel(layer);
                    }
                    else
                    {
                        UIManager.HideAllPanel(LayerType.POP);
                    }
                }
                if (GUILayout.Button("妹子审核", GUILayout.Height(40), GUILayout.Width(80)))
                {
                    UIManager.PopPanel<PanelGirlVerify>(null, false);
                }
            }
            GUILayout.EndHorizontal();
        }
        GUILayout.EndVertical();
    }

    /// <summary>
    /// Draws a labelled 400-unit slider with a two-decimal readout. It writes the new value through
    /// the ref and returns true when it differs from the value passed in.
    /// </summary>
    private bool ShowSlider(string name, ref float value, int min, int max)
    {
        GUILayout.BeginHorizontal();
        {
            GUILayout.Space(140);
            GUILayout.Label(name);

            float last = value;

            value = GUILayout.HorizontalSlider(value, min, max, GUILayout.Width(400));

            GUILayout.Label(value.ToString("f2"));

            GUILayout.EndHorizontal();

            return value != last;
        }
    }

    /// <summary>
    /// Draws a button-styled toggle tinted green when on and red when off, then restores GUI.color
    /// so later controls keep their own tint. Returns the toggle's new state.
    /// </summary>
    private bool ToggleButton(bool value, string text, params GUILayoutOption[] options)
    {
        var color = GUI.color;
        GUI.color = value ? Color.green : Color.red;
        var ret = GUILayout.Toggle(value, text, GUI.skin.button, options);
        GUI.color = color;
        return ret;
    }

    private bool ShowRow(string name)
    {
        // Lights the toggle when this row is the stored one and records its name once clicked on.
        // Clicking a lit row gives false for this pass only, since mShowTab keeps the name; the
        // "..." button clears it.
        bool show = ToggleButton(mShowTab == name, name, GUILayout.Height(40), GUILayout.Width(60));
        if (show)
        {
            mShowTab = name;
        }

        return show;
    }
    private void ShowObfuscate()
    {
        // Shows whether BasePlayer's runtime type name differs from the literal "BasePlayer", and
        // on request logs the current stack trace from StackTraceUtility.
        GUILayout.Label("是否混淆:" + (typeof(BasePlayer).Name != "BasePlayer"), GUILayout.Height(40), GUILayout.Width(60));
        if (GUILayout.Button("打印当前堆栈", GUILayout.Height(40), GUILayout.Width(120)))
        {
            Logger.Log("打印当前堆栈:\n" + StackTraceUtility.ExtractStackTrace());
        }
    }
}
