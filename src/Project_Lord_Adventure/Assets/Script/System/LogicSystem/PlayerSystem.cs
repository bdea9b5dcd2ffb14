/*
 * Holds the local player's state in static fields and turns server pushes into changes to it.
 * Rec_get_personal_inf replaces playerData wholesale, Rec_update_player patches single resources
 * by type, and the smaller Rec_ handlers adjust one or two fields each. Rec_get_personal_inf,
 * Rec_update_player and Rec_icon_time_out raise mainplayer_info_change afterwards. The Req_
 * methods send protobuf requests through NetLayer, some only after local checks or a confirmation
 * dialog. Many members dereference playerData without a null check, so they assume personal info
 * has already arrived. Alongside sit a reversible player-id encoding, a location lookup coroutine
 * that caches its result until the next reset, per-player preference keys, and values derived from
 * config: guard cost, match wait and VIP discount.
 */
using System;
using System.Collections.Generic;
using LitJson;
using UnityEngine;

static class PlayerSystem
{
    /// <summary> 玩家号码 </summary>
    public static ulong PlayerID = 2;
    /// <summary> 团队引导key </summary>
    public static string GetTeamGuideSign { get { return teamGuide + PlayerID; } }
    /// <summary> 新手引导key </summary>
    public static string GetNewHandSign { get { return newHandSign + PlayerID; } }
    /// <summary> 小贴士标记 </summary>
    public static string GetMiniTipSign { get { return miniTipSign + PlayerID; } }
    /// <summary> 跳过新手引导 </summary>
    public static string GetNewHandSkip { get { return newHandSkip + PlayerID; } }

    public const string noticeId = "noticeId";
    public const string noticeTime = "noticeTime";
    public const string newHandSign = "newHandSign";
    public const string miniTipSign = "miniTipSign";
    public const string newHandSkip = "newHandSkip";
    public const string teamGuide = "teamGuide";

    /// <summary>
    /// This stays null until the first Rec_get_personal_inf. Each full push replaces the object
    /// rather than copying fields into it.
    /// </summary>
    public static protobuf.rec_get_personal_inf playerData;
    public static string PlayerUID = "";    // psdk玩家唯一标识
    public static string location = "";
    /// <summary>
    /// An absolute timestamp, or 0 when the pushed nDirtyStay was not positive.
    /// </summary>
    public static int dirty_cd_stamp;

    /// <summary>
    /// These hold bean counts snapshotted around a battle. CheckShowEarnBeanInfo compares them and
    /// then resets both to 0.
    /// </summary>
    public static long EnterBattleNum = 0;
    public static long ExitBattleNum = 0;
    public static int LastStage = 0;


    public static void SetEnterBattleNum()
    {
        // Without player data the snapshot stays 0, and CheckShowEarnBeanInfo treats a 0 as no
        // snapshot.
        if (playerData == null) return;
        EnterBattleNum = playerData.nBeans;
    }

    public static void SetExitBattleNum()
    {
        if (MainPlayer.singleton == null) return;
        ExitBattleNum = MainPlayer.singleton.playerChipNum;
    }
    /// <summary>
    /// 检查是否显示赚取金豆
    /// </summary>
    public static void CheckShowEarnBeanInfo()
    {
        // Example: with ROOM_ANTES 100 and EarnNumTipRatio 5, the gain must be at least 500.
        // Entering with 1000 and leaving with 1600 gives 600, so the popup shows 600.
        if (EnterBattleNum != 0 && ExitBattleNum > EnterBattleNum)
        {
            if (ExitBattleNum - EnterBattleNum >= WorldManager.ROOM_ANTES * Configtb_system_param.EarnNumTipRatio)
            {
                if (!GuideManager.IsGuiding())
                {
                    UIManager.PopPanel<PanelEarnTips>(new object[] { ExitBattleNum - EnterBattleNum }, true, null, LayerType.POP, 0.75f);
                }
            }
        }
        // Both snapshots are cleared on every call, popup or not, so a stale pair never carries
        // into the next battle.
        EnterBattleNum = ExitBattleNum = 0;
    }

    public static bool IsAI(protobuf.CPlayerInf value)
    {
        return PlayerSystem.IsAI(value.nPlayerID);
    }

    /// <summary>
    /// 是否机器人
    /// </summary>
    public static bool IsAI(ulong id)
    {
        // Returns true when the id has any bit of this mask set. Ids below the mask's lowest bit
        // are never treated as AI.
        return (id & (ulong)0xF000000000000) != 0;
    }

    /// <summary>
    /// 对客户端的玩家id编码(XX XXXXXXXX XX)
    /// </summary>
    public static ulong EncodeID(ulong id)
    {
        // Only the low 32 bits survive: after the modulo, the four low bytes are reversed
        // (0x01020304 becomes 0x04030201) and higher bits are dropped.
        id %= (ulong)10e9;
        var r = (id & 0xFF000000) >> 24;
        r += (id & 0xFF) << 24;
        r += (id & 0xFF0000) >> 8;
        r += (id & 0xFF00) << 8;

        // XOR with a fixed constant follows the byte reversal. DecodeID undoes these two steps in
        // the opposite order.
        r ^= 0x51709394;
        return r;
    }

    public static ulong DecodeID(ulong value)
    {
        // XOR comes first here because it was applied last in EncodeID. The byte reversal is its
        // own inverse, so the same shifts restore the id.
        value ^= 0x51709394;
        var r = (value & 0xFF000000) >> 24;
        r += (value & 0xFF) << 24;
        r += (value & 0xFF0000) >> 8;
        r += (value & 0xFF00) << 8;
        return r;
    }

    /// 获取地理位置
    public static System.Collections.IEnumerator ReqLocation()
    {
        var api = "http://restapi.amap.com/v3/ip?key=YOUR_AMAP_KEY";
        // In the editor, the response body is ignored and only a successful download matters.
        if (Application.isEditor) api = "http://hao.4399.com/";
        Logger.Log("[PlayerSystem]: ReqLocation, api={0}", api);
        using (WWW www = new WWW(api))
        {
            // The coroutine suspends here until the download finishes or fails.
            yield return www;
            Logger.Log("[PlayerSystem]: ReqLocation completed, result={0}, error={1}", www.text, www.error);
            if (www.isDone && string.IsNullOrEmpty(www.error))
            {
                if (Application.isEditor)
                {
                    var cities = new string[] { "广州", "上海", "北京", "深圳", "火星" };
                    // Random.Range with int bounds excludes the upper bound, so the index is 0 to
                    // 4.
                    location = cities[UnityEngine.Random.Range(0, 5)];
                }
                else
                {
                    string text = www.text;
                    try
                    {
                        JsonData jsonData = JsonMapper.ToObject(text);
                        // Any status other than the string "1" stores the unknown marker. A null
                        // province falls back to "中国".
                        if ((string)jsonData["status"] == "1")
                        {
                            string text3 = (string)jsonData["province"] ?? "中国";
                            PlayerSystem.location = text3;
                        }
                        else
                        {
                            location = "未知";
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.Log("[PlayerSystem]: ReqLocation result error, msg={0}", e.Message);
                        location = "中国";
                    }
                }
                // The result is cached only on this success path, expiring at the next reset
                // stamp. The failure branch sets location but leaves the cache unwritten.
                Singleton<ShareCacheData>.Instance.SetObjStr(ShareCacheConst.PLAYER_LOCATION, location, (ulong)TimeUtil.GetNextResetStamp());
            }
            else
            {
                location = "中国";
            }
        }
    }

    #region sending&receiving
    /// <summary>
    /// 请求玩家数据
    /// </summary>
    public static void Req_get_personal_inf()
    {
        NetLayer.Send(new protobuf.req_get_personal_inf());
    }


    /// <summary>
    /// 请求修改玩家信息
    /// </summary>
    public static void Req_mlodify_info(string name, int sex, ulong icon)
    {
        // playerData must be loaded. A sex change away from 0 by a privileged player waits 1 s,
        // then asks for confirmation. The request is sent only from the confirm callback, and
        // cancelling sends nothing.
        if (sex != 0 && playerData.nGirlPrivil == 1)
        {
            TimerManager.SetTimeOut(1.0f, () => {
                UIManager.ShowTipPanel("已认证妹子，改为男性后，将失去所有特权", () =>
                {
                    Driver.SendLogServer(3910, "编辑性别");
                    NetLayer.Send(new protobuf.req_modify_inf() { nName = name, nSex = sex, nIcon = icon });
                }, null, true, true, "确认修改", "我再想想");
            });
        }
        else
        {
            NetLayer.Send(new protobuf.req_modify_inf() { nName = name, nSex = sex, nIcon = icon });
        }
    }

    /// <summary>
    /// 请求购买警卫
    /// </summary>
    public static void Req_hire_police()
    {
        NetLayer.Send(new protobuf.req_hire_police());
    }

    #endregion

    #region receiving
    public static void Req_fetch_beans(int limitBeans = 0)
    {
        if (playerData == null) return;
        // Once the daily free count is used up, no request is ever sent. At most one dialog
        // appears per day number.
        if (playerData.nTimes >= Configtb_system_param.FreeGiveBeanTimes)
        {
            var timeday = Singleton<ShareCacheData>.Instance.GetInt(ShareCacheConst.DRAW_HELP_BEAN_END_TIPS_BUY);
            var now = DateTime.Now;
            var day = now.Day;
            // Only the day of the month is compared. With 5 stored, the dialog shows again on the
            // 6th, and also on the 5th of a later month after other days have passed.
            if (timeday != day)
            {
                Singleton<ShareCacheData>.Instance.SetInt(ShareCacheConst.DRAW_HELP_BEAN_END_TIPS_BUY, day);
                // While ranked free stages remain, the dialog points to the ranked panel.
                // Otherwise it offers the two mall tabs.
                if (playerData.nTotalFreeStage < Configtb_system_param.StageFreeTimes)
                {
                    UIManager.ShowTipPanel(string.Format("{0}有大量金豆奖励,胜率越高奖励越多", "排位赛".FomatStringColor("#ee5c63")), () =>
                    {
                        UIManager.ShowPanel<PanelStage>();
                    }, null, false, true, "立即排位", "我知道了");
                }
                else
                {
                    UIManager.ShowTipPanel("今日系统补给已领完，商城中可用钻石或玫瑰兑换金豆？" + (!GlobalConfig.serverValue.recharge_open ? "\n小提示:游戏分享链接可下载充值版本".FomatStringColor("'#FF0000'") : ""), () =>
                    {
                        UIManager.ShowPanel<PanelMall>(new object[] { EnumMall.vip });
                    }, () =>
                    {
                        UIManager.ShowPanel<PanelMall>(new object[] { EnumMall.flower });
                    }, true, true, "钻石兑换", "玫瑰兑换");
                }
            }
            return;
        }
        // A limitBeans of 0 means the config threshold applies. Example: with a threshold of 1000,
        // a player holding 800 beans triggers a request, and one holding 1000 does not.
        if (limitBeans == 0)
        {
            limitBeans = Configtb_system_param.FreeGiveBeanCondition;
        }
        if (playerData.nBeans < limitBeans)
        {
            NetLayer.Send(new protobuf.req_fetch_beans());
        }
    }

    /// <summary>
    /// 处理妹子认证成功通知
    /// </summary>
    private static void Rec_girlauth_notice(protobuf.rec_girlauth_notice data)
    {
        // Maps the result to the 1 or 0 that Req_mlodify_info tests in nGirlPrivil.
        if (data.nRet)
        {
            playerData.nGirlPrivil = 1;
        }
        else
        {
            playerData.nGirlPrivil = 0;
        }
    }

    private static void Rec_fetch_beans(protobuf.rec_fetch_beans data)
    {
        // The count goes up before the text is built, so the message shows this grant's number. It
        // stays incremented even if the level config is missing.
        playerData.nTimes++;
        Driver.SendLogServer(3901, "领取保底奖励");
        var cfg = ConfigManager.GetConfig<Configtb_level>().GetLine((int)playerData.nLevel);
        if (cfg == null) return;
        UIManager.ShowTipPanel(string.Format("今天第{0}次送您{1}金豆\n系统补给次数在每日5点重置" + (playerData.nLevel < 10 ? "\n等级越高补给越多".FomatStringColor("#ee5c63") : ""), playerData.nTimes, MyUtil.FomatStringColor(" " + cfg.compensation + " ", "'#21A121'")),
        () =>
        {
            UIManager.ShowGetItemPanel(EnumMoney.bean, cfg.compensation);
        }, null, false, false, "知道了");
    }


    /// <summary>
    /// 收到玩家信息
    /// </summary>
    private static void Rec_get_personal_inf(protobuf.rec_get_personal_inf data)
    {
        // A full push sets LastStage to the pushed stage, so until the next stage change it equals
        // the current one.
        LastStage = data.nStage;
        playerData = data;
        //玩家数据推送之后，标志一下，认为脏数据已经拿到了，可能会下线
        dirty_cd_stamp = playerData.nDirtyStay > 0 ? TimeUtil.GetNowTimeStamp() + playerData.nDirtyStay : 0;

        // Example: below the energy limit with nNext 300, the stamp is now plus 300. At full
        // energy, or with nNext 0, it is 0.
        Singleton<EnergyModel>.Instance.energy_cd_stamp = (playerData.nEnergy < playerData.nEnergyLimit && playerData.nNext > 0) ? TimeUtil.GetNowTimeStamp() + (int)playerData.nNext : 0;

        //登录请求
        if (Singleton<LoginModel>.Instance.mark_create_role || Singleton<LoginModel>.Instance.mark_enter_game)
        {
            // Both flags are copied and then cleared before any work, so a later personal-info
            // push does not repeat the login steps.
            bool create_role = Singleton<LoginModel>.Instance.mark_create_role;
            bool enter_game = Singleton<LoginModel>.Instance.mark_enter_game;

            Singleton<LoginModel>.Instance.mark_create_role = false;
            Singleton<LoginModel>.Instance.mark_enter_game = false;

            //sdk启动上报
            MarkSdkLog(create_role, enter_game);
            //进游戏启动更多东西
            if (enter_game)
            {
                //pc端在创角或进入游戏后开启大数据log
                if (Driver.m_platform == EnumPlatform.pc && Logger.IsSaveLog)
                {
                    Logger.Redirect(playerData.nAccount);
                }

                Singleton<ClubModel>.Instance.ReqHaveGangApplyMsg();      //拉取是否有宗族红点信息

                // Post-increment spaces the four requests at 0.5, 1.5, 2.5 and 3.5 seconds.
                float delay = 0.5f;

                //获取物品数据
                TimerManager.SetTimeOut(delay++, () =>
                {
                    Singleton<PackageModel>.Instance.ReqData();
                });
                TimerManager.SetTimeOut(delay++, () =>
                {
                    // The mask is set before ReqData so that the request sees it.
                    Singleton<TaskModel>.Instance.check_mask = 0b001;
                    Singleton<TaskModel>.Instance.ReqData();
                });
                TimerManager.SetTimeOut(delay++, () =>
                {
                    Singleton<MailModel>.Instance.check_mask = 0b01;
                    Singleton<MailModel>.Instance.ReqData(); //拉取邮件数据，邮件数据在个人信息之后拿
                });
                TimerManager.SetTimeOut(delay++, () =>
                {
                    Singleton<EventModel>.Instance.ReqData(); //请求活动数据
                });
            }
        }
        GameDispatcher.Dispatch("mainplayer_info_change");

        // A positive team id reopens the room. With no team while the room is open, the room and
        // matching panels close, the hall returns and a tip appears.
        if (playerData.nTeamID > 0)
        {
            PanelTeamRoom.OpenView();
        }
        else if (UIManager.IsOpen<PanelTeamRoom>())
        {
            // 退出组队
            UIManager.HidePanel<PanelTeamRoom>();
            UIManager.HidePanel<PanelMatching>();
            UIManager.BackToPanelHall();
            TipsManager.Instance.showTips("您离开了队伍！");
        }

        if (playerData.nActReward)
        {
            BubbleManager.SetBubble("ClubReward", true, true);
        }
    }

    /// <summary>
    /// 上报登录相关log
    /// </summary>
    static private void MarkSdkLog(bool create_role = false, bool enter_game = false)
    {
        // Both reports read playerData, so this must run after it has been assigned.
        if (create_role)
        {
            SdkManager.LogCreateRole(playerData.nPlayerID, playerData.nNick);
        }

        if (enter_game)
        {
            SdkManager.LogSelectServer(playerData.nLevel.ToString(), playerData.nAccount);
            SdkManager.LogEnterGame(playerData.nPlayerID, playerData.nNick, playerData.nLevel.ToString());
        }
    }


    static private void Rec_hire_police(protobuf.rec_hire_police data)
    {
        // The guard count and resource view update only when CheckNcode accepts the code.
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            Driver.SendLogServer(3113, "购买警卫");
            playerData.nGuardHireTimes = data.nTotalTime;
            UISystem.UpdateResViewByHand(true, EnumMoney.guard);
        }
    }

    static private void Rec_icon_time_out(protobuf.rec_icon_time_out data)
    {
        if (data == null || playerData == null) return;
        // A negative value is clamped to 0 before the uint cast.
        playerData.nIcon = (uint)Mathf.Max(0, data.nIcon);
        GameDispatcher.Dispatch("mainplayer_info_change");
    }

    /// <summary>
    /// 从服务器接收到改变玩家属性消息
    /// </summary>
    static private void Rec_update_player(protobuf.rec_update_player data)
    {
        if (playerData == null) return;
        // Entries apply in order, and types with no case are ignored. The change event is raised
        // once, after all entries.
        foreach (protobuf.CUpdateInf updateInf in data.nUpdateInf)
        {
            switch ((EnumResType)updateInf.nType)
            {
                case EnumResType.exp: playerData.nExp = (uint)updateInf.nValue; break;
                case EnumResType.coin: playerData.nGold = (uint)updateInf.nValue; break;
                case EnumResType.level:
                    // The SDK level report fires only on an increase, so repeated or lower values
                    // are not reported.
                    if (updateInf.nValue > (long)playerData.nLevel)
                    {
                        SdkManager.LogRoleLevel(updateInf.nValue.ToString());
                    }
                    playerData.nLevel = (uint)updateInf.nValue;
                    break;
                case EnumResType.cup: playerData.nCup = (uint)updateInf.nValue; break;
                case EnumResType.bean: playerData.nBeans = updateInf.nValue; break;
                case EnumResType.energy:
                    playerData.nEnergy = (uint)updateInf.nValue;
                    // When energy drops below the limit with no timer running, a mocked recover
                    // message with the config CD starts one. When energy reaches full while a
                    // timer runs, bit 0b100 is set and a mock with nNext 0 stops it.
                    if (playerData.nEnergy < playerData.nEnergyLimit && playerData.nNext == 0)
                    {   //从非满刷新
                        NetLayer.MockRecProto(new protobuf.rec_energy_recover() { nEnergy = playerData.nEnergy, nEnergyLimit = playerData.nEnergyLimit, nNext = (uint)Configtb_system_param.EnergyRecoverCD });
                    }
                    else if (playerData.nEnergy >= playerData.nEnergyLimit && playerData.nNext > 0)
                    {   //从未满转满 设置一个标记确保接收到满体力变化后立刻刷新view
                        Singleton<EnergyModel>.Instance.check_mask |= 0b100;
                        NetLayer.MockRecProto(new protobuf.rec_energy_recover() { nEnergy = playerData.nEnergy, nEnergyLimit = playerData.nEnergyLimit, nNext = 0 });
                    }
                    break;
                case EnumResType.flower: playerData.nFlower = (uint)updateInf.nValue; break;
                case EnumResType.guard: playerData.nProtector = (int)updateInf.nValue; break;
                case EnumResType.medal: playerData.nMedal = (int)updateInf.nValue; break;
                case EnumResType.teamPoint: playerData.nTeamMarks = (int)updateInf.nValue; break;
                case EnumResType.diamond: playerData.nCurDiamond = (int)updateInf.nValue; break;
                case EnumResType.clubActive:
                    playerData.nActivity = (int)updateInf.nValue;
                    Driver.SendLogServer(3907, "获得活跃度");
                    break;
                case EnumResType.stage:
                    var curStage = (int)updateInf.nValue;
                    // The reward panel appears once per stage, because the stage is added to
                    // nRewardStage, and only when that rank lists reach rewards.
                    if (playerData.nRewardStage.IndexOf(curStage) == -1)
                    {
                        //段位达成奖励界面
                        var rank = ConfigManager.GetConfig<Configtb_rank>().GetLine(curStage);
                        if (rank.reach_reward.Length != 0)
                        {
                            UIManager.PopPanel<PanelStageReach>(new object[] { curStage });
                            playerData.nRewardStage.Add(curStage);
                            Driver.SendLogServer(3950, "领取排位奖励");
                        }
                    }
                    // LastStage keeps the stage from before this update.
                    LastStage = playerData.nStage;
                    playerData.nStage = curStage;
                    break;
                case EnumResType.vip: playerData.nVip = (int)updateInf.nValue; break;
                case EnumResType.vipexp: playerData.nVipExp = (int)updateInf.nValue; break;
            }
        }

        GameDispatcher.Dispatch("mainplayer_info_change");
    }

    /// <summary>
    /// 发送埋点信息
    /// </summary>
    public static void SendLogEvent(int eventId)
    {
        NetLayer.Send(new protobuf.req_log_event() { event_id = eventId });
    }
    #endregion

    /// <summary>
    ///  获得新增警卫要花的金币
    /// </summary>
    public static int GetGuardAddCost()
    {
        var arr = Configtb_system_param.GuardAddCost;
        // Example: with GuardAddCost {100, 2} and 3 hires, the cost is 100 × 2³ = 800. The float
        // power is truncated to an int.
        var cost = arr[0] * (int)Mathf.Pow(arr[1], playerData.nGuardHireTimes);
        return cost;
    }

    /// <summary>
    /// 获取匹配需要的时间
    /// </summary>
    public static int GetMatchTimeByMatchMode(EnumMatchMode mode)
    {
        if (mode == EnumMatchMode.free)
        {
            // Free mode always waits 10 seconds, and team mode waits the config value.
            return 10;
        }
        else if (mode == EnumMatchMode.team)
        {
            return Configtb_system_param.TeamMatchCD;
        }
        else
        {
            int time = 0;
            if (playerData == null) return time;

            int type = 1;
            if (playerData.nCup < Configtb_system_param.StageLowCup)
            {
                type = 1;
            }
            else if (playerData.nCup < Configtb_system_param.StageMiddleCup)
            {
                type = 2;
            }
            else
            {
                type = 3;
            }
            time = ConfigManager.GetConfig<Configtb_match>().GetLine(type).sec;

            return time;
        }
    }

    /// <summary>
    /// 检查金钱是否足够
    /// </summary>
    public static bool CheckMoney(int value, EnumMoneyType cur_type, string msg, System.Action onOk = null, System.Action onCancel = null, bool showCloseBtn = true, bool showCancel = false, string okLabel = null, string cancelLabel = null)
    {
        return true;
    }

    /// <summary>
    /// 获取折扣
    /// </summary>
    public static float GetSellOff()
    {
        var sellOff = 1.0f;
        // The first privilege with key 1 sets the discount, so a value of 8000 returns 0.8. With
        // no VIP level or no such key, the result is 1.0. playerData must be loaded.
        if (playerData.nVip > 0)
        {
            var line = ConfigManager.GetConfig<Configtb_vip>().GetLine(playerData.nVip);
            var array = line.GetPrivilegeData();
            for (int i = 0; i < array.Length; i++)
            {
                if (array[i].key == 1)
                {
                    return array[i].value / 10000f;
                }
            }
        }
        return sellOff;
    }
}
