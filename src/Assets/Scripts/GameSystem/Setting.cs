/*
 * Holds process-wide feature switches and client values, and routes developer GM commands between
 * the client and the server. GlobalConfig keeps static ServerValue and ClientValue instances that
 * Init creates if they are missing. SetupForChannel later rewrites the server switches from the
 * channel table that UpdateChannelOptions parses. GmManager reads debug flags into a shared
 * dictionary in LoadGMSetting and builds JSON requests in its gm_* methods, sending each through
 * sendGm. Rec_gm_code passes each successful reply to the parse_* method named by its command, and
 * dice replies also refresh dice_count_map, the per-point dice tally across all seated players.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Reflection;

public class GlobalConfig
{
    /// <summary>
    /// Feature switches that keep these defaults until SetupForChannel finds a matching channel
    /// entry and overwrites them.
    /// </summary>
    public class ServerValue
    {
        public bool setting_account_open = true;
        public bool socialcontract_open = true;
        public bool research_open = false;
        public bool recharge_open = true;
        public bool share_open = true;
        public bool force_update_cheat = false;
        public bool girl_auth_open = true;
        public bool stage_mode_open = true;
        public bool comment_open = true;
        public bool notify_open = true;
    }

    /// <summary>
    /// SaveClientValues looks these fields up by name through reflection, so renaming one breaks
    /// every call that passes the old name as a string.
    /// </summary>
    public class ClientValue
    {
        public int last_comment_stamp = 0;
        public string guideChapterName = "";
        public bool isComment_thisVersion;
    }

    public static ConfigGameSettingLine gameSetting;
    public static ServerValue serverValue;
    public static ClientValue clientValue;

    /// <summary>
    /// Keyed by channel name. Each value is a token string whose prefix, "fn" or "sy", decides
    /// which argument of SetupForChannel it applies to. UpdateChannelOptions replaces the whole
    /// table at once.
    /// </summary>
    public static Dictionary<string, string> ChannelOptions = new Dictionary<string, string>();

    /// <summary>
    /// Existing instances are kept, so values set before Init, for example by SetupForChannel,
    /// survive. The game setting config must have at least one row.
    /// </summary>
    public static void Init()
    {
        serverValue = serverValue == null ? new ServerValue() : serverValue;
        clientValue = clientValue == null ? new ClientValue() : clientValue;

        gameSetting = ConfigManager.GetConfig<ConfigGameSetting>().m_dataArr[0];


        // When ServerBigVersion is present, LocalBigVersion must also be present, and both must
        // convert to int. Example: server 3 and local 2 set last_comment_stamp to 1, while equal
        // values leave it alone.
        if (Global.Dic.ContainsKey("ServerBigVersion") && Convert.ToInt32(Global.Dic["ServerBigVersion"]) > Convert.ToInt32(Global.Dic["LocalBigVersion"]))
        {
            clientValue.last_comment_stamp = 1;
            SaveClientValue("last_comment_stamp");
        }
    }


    //全局开关，渠道用，主要屏蔽点审核通不过的功能。
    public static void SetupForChannel(string fnchannel, string sychannel)
    {
        if (serverValue == null)
        {
            serverValue = new ServerValue();
        }
        // With no channel table yet, the switches keep whatever values they already hold.
        if (ChannelOptions.Count == 0)
            return;

        string val = "";
        // TryGetValue leaves val null when the channel is absent, and the IsNullOrEmpty check
        // treats that as no entry. A null channel name makes TryGetValue throw.
        ChannelOptions.TryGetValue(fnchannel, out val);
        if (!string.IsNullOrEmpty(val) && val.StartsWith("fn"))
        {
            // Each switch becomes true only if its token appears anywhere in the string, so a
            // token left out turns its switch off even when the default is on. Example:
            // "fn|share|comment" opens share and comment and closes the other eight switches.
            serverValue.setting_account_open = (val.IndexOf("setting_account") != -1);
            serverValue.socialcontract_open = (val.IndexOf("socialcontract") != -1);
            serverValue.research_open = (val.IndexOf("research") != -1);
            serverValue.recharge_open = (val.IndexOf("recharge") != -1);
            serverValue.share_open = (val.IndexOf("share") != -1);
            serverValue.force_update_cheat = (val.IndexOf("updateCheat") != -1);
            serverValue.girl_auth_open = (val.IndexOf("girl_auth") != -1);
            serverValue.stage_mode_open = (val.IndexOf("stage_mode") != -1);
            serverValue.comment_open = (val.IndexOf("comment") != -1);
            serverValue.notify_open = (val.IndexOf("notify") != -1);
        }

        // The sy entry is applied second, so when both channels have entries, the sy entry decides
        // every switch.
        ChannelOptions.TryGetValue(sychannel, out val);
        if (!string.IsNullOrEmpty(val) && val.StartsWith("sy"))
        {
            serverValue.setting_account_open = (val.IndexOf("setting_account") != -1);
            serverValue.socialcontract_open = (val.IndexOf("socialcontract") != -1);
            serverValue.research_open = (val.IndexOf("research") != -1);
            serverValue.recharge_open = (val.IndexOf("recharge") != -1);
            serverValue.share_open = (val.IndexOf("share") != -1);
            serverValue.force_update_cheat = (val.IndexOf("updateCheat") != -1);
            serverValue.girl_auth_open = (val.IndexOf("girl_auth") != -1);
            serverValue.stage_mode_open = (val.IndexOf("stage_mode") != -1);
            serverValue.comment_open = (val.IndexOf("comment") != -1);
            serverValue.notify_open = (val.IndexOf("notify") != -1);
        }
    }
    public static void SaveClientValue(string key)
    {
        SaveClientValues( new string[]{ key});
    }
    /// <summary>
    /// Reads each named public field of clientValue through reflection into a CDict keyed by field
    /// name. Names without a matching public field are skipped. clientValue must already be set,
    /// for example by Init.
    /// </summary>
    public static void SaveClientValues(string[] keys)
    {
        CDict dic = new CDict();
        System.Type t = clientValue.GetType();
        FieldInfo info;
        foreach (string key in keys)
        {
            info = t.GetField(key);
            if (info != null)
            {
                dic[key] = info.GetValue(clientValue);
            }
        }

    }
    public static void UpdateChannelOptions(string value)
    {
        // Empty input keeps the current table. Any other input replaces it with the parsed result.
        if (string.IsNullOrEmpty(value))
            return;
        ChannelOptions = MyUtil.ReadSimpleConfig(value);
    }
}

public class GmManager
{
    /// <summary>
    /// Holds the show_gm flag, and in the editor it is always set to true.
    /// </summary>
    public static bool enabled = false;
    /// <summary>
    /// Index 0 counts dice showing point 1, up to index 5 for point 6. It is rebuilt by OperMaxDice
    /// after dice replies.
    /// </summary>
    public static int[] dice_count_map;


    public static void LoadGMSetting(Dictionary<string, object> dic, EnumPlatform platform)
    {
        // Web builds, and dictionaries with hacker_override set to true, skip the local file. The
        // flags then come only from what dic already holds.
        if (platform != EnumPlatform.web && (!dic.ContainsKey("hacker_override") || !(bool)dic["hacker_override"]))
        {
            string path = UpdateWorker.SdRootPath + "hacker.txt";
            if (System.IO.File.Exists(path))
            {
                var dic2 = MyUtil.ReadSimpleConfig(System.IO.File.ReadAllText(path));
                string val = "";
                dic2.TryGetValue("code", out val);
                // The flags are written only when the CRC32 of the code entry matches the stored
                // checksum. Otherwise dic is left as it was.
                if (MyUtil.CRC32String(System.Text.Encoding.UTF8.GetBytes(val)) == "87BAD28B")
                {
                    dic2.TryGetValue("debug", out val);
                    // Each flag is true only for the text "true" in any letter case. A missing key
                    // gives false.
                    dic["hacker_debug"] = (val != null && val.ToLower() == "true");
                    dic2.TryGetValue("show_login", out val);
                    dic["hacker_show_login"] = (val != null && val.ToLower() == "true");
                    dic2.TryGetValue("show_gm", out val);
                    dic["hacker_show_gm"] = (val != null && val.ToLower() == "true");
                    dic2.TryGetValue("show_log", out val);
                    dic["hacker_show_log"] = (val != null && val.ToLower() == "true");
                    dic2.TryGetValue("save_log", out val);
                    dic["hacker_save_log"] = (val != null && val.ToLower() == "true");
                    dic2.TryGetValue("show_proto", out val);
                    dic["hacker_show_proto"] = (val != null && val.ToLower() == "true");
                    dic2.TryGetValue("screen", out val);
                    dic["hacker_screen"] = val;
                }
            }
        }

        // hacker_debug serves as the marker that the flag set exists. The casts below expect
        // hacker_show_login, hacker_show_gm, hacker_show_proto and hacker_show_log to be present
        // as bools too.
        if (dic.ContainsKey("hacker_debug"))
        {
            Driver.show_login = (bool)dic["hacker_show_login"];
            // In the editor, GM tools, protocol display and log display are on whatever the flags
            // say.
            enabled = (bool)dic["hacker_show_gm"] || Application.isEditor;
            NetLayer.SHOW_PROTO = (bool)dic["hacker_show_proto"] || Application.isEditor;
            Logger.IsShowLog = (bool)dic["hacker_show_log"] || Application.isEditor;
            Logger.IsSaveLog = dic.ContainsKey("hacker_save_log") && (bool)dic["hacker_save_log"];
            if (!Application.isEditor) LogItem.isOpen = Logger.IsShowLog;
            if (Driver.m_platform == EnumPlatform.pc && dic.ContainsKey("hacker_screen"))
            {
                // The screen value is width*height. For example, "1280*720" sets a 1280 by 720
                // windowed resolution, while fewer than two parts leave the resolution unchanged.
                string[] screen = !string.IsNullOrEmpty((string)dic["hacker_screen"]) ? ((string)dic["hacker_screen"]).Split('*') : null;
                if (screen != null && screen.Length > 1) Screen.SetResolution(int.Parse(screen[0]), int.Parse(screen[1]), false);
            }
        }
    }

    public static void sendGm(string cmd, string jasonParam = "")
    {
        // Every GM request goes out as a req_gm_code carrying the command name and an optional
        // JSON parameter string. Replies come back through Rec_gm_code.
        NetLayer.Send(new protobuf.req_gm_code()
        {
            nCmd = cmd,
            nParam = jasonParam
        });
    }

    static void Rec_gm_code(protobuf.rec_gm_code data)
    {
        // A non-zero result code drops the reply without any feedback.
        if (data.nCode != 0)
            return;

        // Commands without a case here, such as login, event, rank, change_gangfund and the team
        // commands, get no client-side handling of their reply.
        switch (data.nCmd)
        {
            case "toushi":
                parse_gm_toushi(data.nRes);
                break;
            case "bz":
                parse_bz(data.nRes);
                break;
            case "chip":
                parse_addChip(data.nRes);
                break;
            case "round":
                parse_round(data.nRes);
                break;
            case "robotlvl":
                parse_AIData(data.nRes);
                break;
            case "cup":
                parse_cup(data.nRes);
                break;
            case "gold":
                parse_gold(data.nRes);
                break;
            case "level":
                parse_level(data.nRes);
                break;
            case "beans":
                parse_bean(data.nRes);
                break;
            case "flower":
                parse_flower(data.nRes);
                break;
            case "medal":
                parse_medal(data.nRes);
                break;
            case "stage":
                parse_stage(data.nRes);
                break;
            case "recharge":
                parse_recharge(data.nRes);
                break;
        }
    }

    public static void gm_login(int day, int status)
    {
        LitJson.JsonData jd = new LitJson.JsonData();
        // Day and status travel under the short keys day and sta.
        jd["day"] = day;
        jd["sta"] = status;
        sendGm("login", jd.ToJson());
    }
    public static void gm_toushi()
    {
        string cmd = "toushi";
        sendGm(cmd);
    }

    //处理服务器回复骰儿数据
    public static void parse_gm_toushi(string json)
    {
        // Expects an array of objects, each with playerid and a num array of dice points. The
        // local player's own entry is skipped, so only other players' dice are replaced.
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        int Count = jd.Count;
        if (jd.IsArray)
        {
            for (int i = 0; i < Count; i++)
            {
                LitJson.JsonData data = jd[i];
                ulong id = ulong.Parse(data["playerid"].ToString());
                if (PlayerSystem.PlayerID != id && data["num"].IsArray)
                {
                    List<uint> dice = new List<uint>();
                    for (int e = data["num"].Count, k = 0; k < e;k++)
                        dice.Add(uint.Parse(data["num"][k].ToString()));
                    WorldManager.singleton.GetPlayerWithHashId(id).SetDiceInfo(dice, false);
                }
            }
        }

        // Recomputed even when the reply is not an array, so the tally matches the dice the
        // players currently hold.
        GmManager.dice_count_map = OperMaxDice();
    }
    //修改回合数
    public static void gm_change_round(int value)
    {
        string cmd = "round";
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["round"] = value;
        sendGm(cmd, jd.ToJson());
    }

    //点数保存6
    public static void gm_baozi(int value, int index = 0)
    {
        // index is the seat position given to GetPlayerInfoByGameIndex, not a player id.
        protobuf.CPlayerInf info = WorldManager.singleton.GetPlayerInfoByGameIndex((uint)index);
        if (info == null)
        {
            TipsManager.Instance.showTips("找不到该玩家");
            return;
        }
        string cmd = "bz";
        LitJson.JsonData diceList = new LitJson.JsonData();
        // value is read as decimal digits from the lowest, one die per digit, each clamped to
        // 1..6. Example: 23456 gives dice 6,5,4,3,2, and 12 gives 2,1,1,1,1 because missing high
        // digits are 0 and clamp to 1. A digit of 7, 8 or 9 becomes 6.
        for (int i = 0; i < 5; i++)
        {
            diceList.Add(Math.Max(Mathf.Min(value % 10, 6), 1));
            value = value / 10;
        }
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["playerid"] = (long)info.nPlayerID;
        jd["num"] = diceList;
        sendGm(cmd, jd.ToJson());
    }
    public static void gm_shunzi()
    {
        string cmd = "bz";
        LitJson.JsonData diceList = new LitJson.JsonData();
        diceList.Add(1);
        diceList.Add(2);
        diceList.Add(3);
        diceList.Add(4);
        diceList.Add(6);
        LitJson.JsonData jd = new LitJson.JsonData();
        // Always targets the player at seat 0, with the fixed dice 1,2,3,4,6.
        jd["playerid"] = (long)WorldManager.singleton.GetPlayerInfoByGameIndex(0).nPlayerID;
        jd["num"] = diceList;
        sendGm(cmd, jd.ToJson());
    }

    //获取AIData
    public static void gm_AIData()
    {
        string cmd = "robotlvl";
        sendGm(cmd);
    }


    //调整等级
    public static void gm_level(int value)
    {
        string cmd = "level";
        LitJson.JsonData jd = new LitJson.JsonData();
        // A negative change is limited to minus the current level, so the level cannot be pushed
        // below zero. Example: level 5 with value -8 sends -5. Positive values are sent as given.
        jd["level"] = value >0 ? value: Mathf.Max(value, -(int)PlayerSystem.playerData.nLevel);
        sendGm(cmd, jd.ToJson());
    }

    //调整黄金
    public static void gm_gold(int value, int index = 0)
    {
        string cmd = "gold";
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["playerid"] = (long)PlayerSystem.PlayerID; ;
        // Uses the same lower limit as gm_level, here measured against the current diamond count.
        jd["gold"] = value >0 ? value : Mathf.Max(value, -PlayerSystem.playerData.nCurDiamond);
        sendGm(cmd, jd.ToJson());
    }

    //调整奖杯
    public static void gm_cup(int value, int index = 0)
    {
        string cmd = "cup";
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["playerid"] = (long)PlayerSystem.PlayerID;
        // Same lower limit, against the current cup count.
        jd["cup"] = value > 0 ? value : Mathf.Max(value, -(int)PlayerSystem.playerData.nCup);
        sendGm(cmd, jd.ToJson());
    }
    public static void gm_stage(int value)
    {
        string cmd = "stage";
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["winpoint"] = value;
        sendGm(cmd, jd.ToJson());
    }
    //调整俱乐部基金
    public static void gm_clubfund(int value)
    {
        string cmd = "change_gangfund";
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["value"] = value;
        sendGm(cmd, jd.ToJson());
    }

    //调整骰儿
    public static void gm_bean(int value)
    {
        string cmd = "beans";
        LitJson.JsonData jd = new LitJson.JsonData();
        // Same lower limit, against the current bean count.
        jd["beans"] = value > 0 ? value : Mathf.Max(value, -(int)PlayerSystem.playerData.nBeans);
        sendGm(cmd, jd.ToJson());
    }

    public static void gm_recharge(int value, string callback_info)
    {
        string cmd = "recharge";
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["money"] = value;
        // callback_info is wrapped in square brackets, so abc becomes [abc]. Null or empty sends
        // an empty string.
        jd["callback_info"] = !string.IsNullOrEmpty(callback_info) ? string.Format("[{0}]", callback_info) : "";
        sendGm(cmd, jd.ToJson());
    }

    //调整鲜花
    public static void gm_flower(int value, int index = 0)
    {
        string cmd = "flower";
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["playerid"] = (long)PlayerSystem.PlayerID; ;
        // Same lower limit, against the current flower count.
        jd["flower"] = value > 0 ? value : Mathf.Max(value, -(int)PlayerSystem.playerData.nFlower);
        sendGm(cmd, jd.ToJson());
    }

    //调整奖章
    public static void gm_medal(int value, int index = 0)
    {
        string cmd = "medal";
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["playerid"] = (long)PlayerSystem.PlayerID;
        // Same lower limit, against the current medal count.
        jd["medal"] = value > 0 ? value : Mathf.Max(value, -PlayerSystem.playerData.nMedal);
        sendGm(cmd, jd.ToJson());
    }

    //调整事件对应时间
    public static void gm_event(int eventId)
    {
        string cmd = "event";
        LitJson.JsonData jd = new LitJson.JsonData();
        jd["event"] = eventId;
        sendGm(cmd, jd.ToJson());
    }

    public static void gm_open_team(bool open)
    {
        // The command name itself carries the open or close choice, and no parameter is sent.
        string cmd = open ? "open_team_ac" : "close_team_ac";
        sendGm(cmd);
    }

    public static void gm_rank()
    {
        string cmd = "rank";
        sendGm(cmd);
    }

    //筹码
    public static void gm_addChip(int num, int index = 0)
    {
        protobuf.CPlayerInf info = WorldManager.singleton.GetPlayerInfoByGameIndex((uint)index);
        if (info == null)
        {
            TipsManager.Instance.showTips("找不到该玩家");
            return;
        }
        string cmd = "chip";
        LitJson.JsonData jd = new LitJson.JsonData();
        // The reply to this request is applied by parse_addChip, which stores num as the seat's
        // chip count.
        jd["playerid"] = (long)info.nPlayerID;
        jd["chip"] = num;
        string parm = jd.ToJson();
        sendGm(cmd, parm);
    }
    //设置玩家点数，value——1, 2, 3, 4, 5, 6
    public static void gm_control(int num, int value)
    {
        // Requests dice for every seat so that, in total, roughly num dice show value, sending one
        // gm_baozi per seat. Counts below 2 send nothing.
        if(num < 2)
            return;

        // Filler points exclude value and also 1, unless value is 1, so filler dice never show
        // either point.
        List<int> temp = new List<int>(){1, 2, 3, 4, 5, 6};
        if(value != 1)
            temp.Remove(1);
        temp.Remove(value);
        // num is capped at six per seated player. Each loop index is passed to gm_baozi as a seat
        // index.
        num = Math.Min(num, WorldManager.singleton.allPlayer.Count*6);
        for(int i = 0; i < WorldManager.singleton.allPlayer.Count ; i++)
        {
            // Seats reached after num is used up get the default 23456, which gm_baozi turns into
            // dice 6,5,4,3,2.
            int dice = 23456;
            if(num > 0)
            {
                // Each seat takes 6 from num but sets at most 5 dice to value. A remainder of
                // exactly 1 is avoided: that seat takes 4 dice of value and num rises to 3 for the
                // next seat. Example with two seats, num 7, value 3 and fillers 2,4,5,6: seat 0
                // reaches num 1, so it gets four threes (23333, dice 3,3,3,3,2) and num becomes 3.
                // Seat 1 reaches num -3, so it gets three threes (26333, dice 3,3,3,6,2).
                num -= 6;
                int temp_count = 5;
                if(num == 1)
                {
                    temp_count = 4;
                    num += 2;
                }else if(num < 0)
                {
                    temp_count = Math.Min(num+6, 5);
                }
                dice = 0;
                // Digit j, counting from the ones place, is value for the first temp_count
                // positions and otherwise a filler taken in turn from temp.
                for(int j = 0; j < 5 ; j++)
                {
                    if(temp_count-- > 0)
                        dice += (int)(value*Math.Pow(10, j*1));
                    else
                        dice += (int)(temp[j%temp.Count]*Math.Pow(10, j*1));
                }
            }
            gm_baozi(dice, i);
        }
    }


    public static void parse_bz(string json)
    {
        // Applies the dice the server set for one player. A player who has left gets a tip and
        // nothing changes.
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        ulong id = ulong.Parse(jd["playerid"].ToString());
        BasePlayer player = WorldManager.singleton.GetPlayerWithHashId(id);
        if (player == null)
        {
            TipsManager.Instance.showTips("玩家已离开");
            return;
        }
        LitJson.JsonData dice = jd["num"];
        List<uint> diceList = new List<uint>();
        for (int i = 0; i < dice.Count; i++)
        {
            diceList.Add(uint.Parse(dice[i].ToString()));
        }
        //如果是自己，记录骰拟数据
        if (player.playerId == PlayerSystem.PlayerID)
            WorldManager.singleton.PlayerCurDiceInfo = diceList;
        player.SetDiceInfo(diceList, false);
        GmManager.dice_count_map = OperMaxDice();
    }
    public static void parse_addChip(string json)
    {
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        // playerid is read as a JSON number through double, while chip is parsed from its text
        // form.
        ulong pid = (ulong)((double)jd["playerid"]);
        uint num = uint.Parse(jd["chip"].ToString());
        var info = WorldManager.singleton.GetPlayerInfoWithPlayID(pid);
        if (info != null)
        {
            info.nCurChips = num;
        }
        var player = WorldManager.singleton.GetPlayerWithHashId(pid);
        // The chip ranking is refreshed only when the player object exists, even if the info
        // record was already updated.
        if (player != null)
            player.UpdateChipRank();
    }
    public static void parse_round(string json)
    {
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        uint round = uint.Parse(jd["round"].ToString());

        WorldManager.singleton.gameData.nCurRound = round;
    }
    public static void parse_AIData(string json)
    {
        // Expects an array of objects with playerid and lvl. Each matching player's level is
        // overwritten, then every seated player's info display is redrawn, changed or not.
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        for (int i = 0; i < jd.Count; i++)
        {
            var item = jd[i];
            if (item != null)
            {
                var info = WorldManager.singleton.GetPlayerInfoWithPlayID((ulong)(double)item["playerid"]);
                if (info != null)
                {
                    info.nLevel = (uint)(long)item["lvl"];
                }
            }
        }
        foreach (KeyValuePair<uint, BasePlayer> item in WorldManager.singleton.allPlayer)
        {
            if (item.Value != null)
            {
                item.Value.showPlayerInfo();
            }
        }
    }

    public static void parse_level(string json)
    {
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        // Server values replace the local main-player values, and mainplayer_info_change tells
        // listeners to refresh. The other main-player handlers below follow the same pattern.
        PlayerSystem.playerData.nLevel = (uint)(long)jd["level"];
        GameDispatcher.Dispatch("mainplayer_info_change");
    }
    public static void parse_cup(string json)
    {
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        PlayerSystem.playerData.nCup = (uint)(long)jd["cup"];
        GameDispatcher.Dispatch("mainplayer_info_change");
    }

    public static void parse_gold(string json)
    {
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        PlayerSystem.playerData.nCurDiamond = (int)jd["gold"];
        GameDispatcher.Dispatch("mainplayer_info_change");
        UISystem.UpdateResViewByHand(false, EnumMoney.bean);
    }

    public static void parse_bean(string json)
    {
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        PlayerSystem.playerData.nBeans = (long)jd["beans"];
        GameDispatcher.Dispatch("mainplayer_info_change");
        UISystem.UpdateResViewByHand(false, EnumMoney.bean);
    }

    public static void parse_flower(string json)
    {
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        PlayerSystem.playerData.nFlower = (uint)(long)jd["flower"];
        GameDispatcher.Dispatch("mainplayer_info_change");
        UISystem.UpdateResViewByHand(false, EnumMoney.bean);
    }

    public static void parse_medal(string json)
    {
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        PlayerSystem.playerData.nMedal = (int)jd["medal"];
        GameDispatcher.Dispatch("mainplayer_info_change");
        UISystem.UpdateResViewByHand(false, EnumMoney.bean);
    }

    public static void parse_stage(string json)
    {
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        PlayerSystem.playerData.nStage = (int)jd["stage"];
        GameDispatcher.Dispatch("mainplayer_info_change");
    }
    public static void parse_recharge(string json)
    {
        LitJson.JsonData jd = LitJson.JsonMapper.ToObject(json);
        int value = (int)jd["money"];
        // Only shows a success tip with the amount. No player value is changed here.
        TipsManager.Instance.showTips(string.Format("GM充值{0}元成功！", value));
    }

    private static int[] OperMaxDice()
    {
        // Slot i holds the count that countDicePointNum reports for point i+1, summed over all
        // non-null seated players.
        int[] countMap = new int[6];
        foreach (KeyValuePair<uint, BasePlayer> item in WorldManager.singleton.allPlayer)
        {
            if (item.Value != null)
            {
                for (int i = 0; i < countMap.Length; i++)
                {
                    countMap[i] += WorldManager.countDicePointNum(item.Value.dice_data, (uint)(i + 1));
                }
            }
        }
        return countMap;
    }
}
