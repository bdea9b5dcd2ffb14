/*
 * Shows and drives the seat widget for a player other than the local one at the card table.
 * Clicking the avatar sends a personal-info request and stores the target id in the static
 * m_op_id. The reply handler accepts it only on the controller whose player matches that id,
 * caches the profile in _data and opens a ring menu. The menu's entries call the handlers built in
 * InitActions, and several of those open cost-confirmation dialogs before sending a request.
 * Separately, table chat messages from this player appear in a bubble that Update hides after five
 * seconds.
 */
using DG.Tweening;
using protobuf;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

public class OtherPlayerController : BasePlayerController
{
    protected new OtherPlayer player { get { return m_kPlayer as OtherPlayer; } }

    /// <summary>
    /// Static, so it is shared by every controller on the table; it holds the id whose profile
    /// reply is awaited, or 0 after a reply or a failed reply.
    /// </summary>
    static ulong m_op_id;

    GameObject m_role_info;

    //聊天
    Image m_chat_bg;
    Text m_chat_txt;
    MotionText m_chat_mo;
    RectTransform m_iconHead;

    /// <summary>
    /// Time.time at which the chat bubble is hidden; 0 means no bubble timeout is pending, which is
    /// the value Update checks first.
    /// </summary>
    float m_deadline;

    /// <summary>
    /// Ring-menu handlers keyed by the same strings that ShowRingList looks up; the keys must match
    /// exactly or GetValue finds no handler.
    /// </summary>
    Dictionary<string, UGUIClickHandler.PointerEvetCallBackFunc> actions;

    /// <summary>
    /// Profile reply for this seat's player; ShowRingList and the follow action need it and do
    /// nothing while it is null.
    /// </summary>
    protobuf.rec_get_other_player_inf _data;

    protected override void InitComp()
    {
        base.InitComp();
        m_role_info = transform.Find("RoleInfo").gameObject;
        m_chat_bg = transform.Find("chat_bg").GetComponent<Image>();
        m_chat_txt = transform.Find("chat_txt").GetComponent<Text>();
        m_chat_mo = transform.Find("chat_txt").gameObject.AddMissingComponent<MotionText>();
        m_chat_bg.gameObject.TrySetActive(false);
        m_chat_txt.gameObject.TrySetActive(false);
        m_iconHead = transform.Find("RoleInfo/avatar").GetComponent<RectTransform>();
        UGUIClickHandler.Get(m_role_info.gameObject, "back").onPointerClick += OnRoleClick;
    }

    protected override void InitEevent()
    {
        base.InitEevent();
        GameDispatcher.AddEventListener<CDChatMsg>(EventName.chat_game_msg_changed, OnGameMsgChanged);
        NetLayer.AddHandler(this);
    }
    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        GameDispatcher.RemoveEventListener<CDChatMsg>(EventName.chat_game_msg_changed, OnGameMsgChanged);
        NetLayer.RemoveHandler(this);
    }

    /// <summary>
    /// Clears any pending chat timeout for the new player; the action table is built only once, on
    /// the first bind, and reused after that.
    /// </summary>
    public override void BindPlayer(BasePlayer kBP)
    {
        base.BindPlayer(kBP);
        m_deadline = 0;
        if (actions == null)
        {
            InitActions();
        }
    }

    /// <summary>
    /// The lambdas read player and _data when they are clicked, not when they are built, so they
    /// always act on whichever player is bound at that moment.
    /// </summary>
    void InitActions()
    {
        actions = new Dictionary<string, UGUIClickHandler.PointerEvetCallBackFunc>();
        //个人信息
        actions.Add("个人信息", (go, data) =>
        {
            UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(player.data.nPlayerID, player.data.nUID), _data });
        });
        //玫瑰
        actions.Add("玫瑰", (go, evt) =>
        {
            // Past the daily limit, the price grows geometrically: cost[0] * cost[1]^(nFlowerTimes
            // - GiveFlowerUpper). For example, cost [10,2] with 5 sends against an upper limit of
            // 3 gives 10*2^2 = 40. Under the limit, a free flower is sent without asking, and
            // otherwise the flat GiveFlowerCost is confirmed.
            if (WorldManager.singleton.gameData.nFlowerTimes >= Configtb_system_param.GiveFlowerUpper)
            {
                List<int> cost = Configtb_system_param.ThrowDirtyCost;
                UIManager.ShowTipPanel(string.Format("确定要花费<color='#21A121'>{0}金豆</color>来赠送鲜花吗？", cost[0] * Mathf.Pow(cost[1], WorldManager.singleton.gameData.nFlowerTimes - Configtb_system_param.GiveFlowerUpper)), () =>
                {
                    ConfirmGiveFlower(player.playerId);
                });
            }
            else if (WorldManager.singleton.gameData.nLeftFlowerFree > 0)
            {
                ConfirmGiveFlower(player.playerId);
            }
            else
            {
                UIManager.ShowTipPanel(string.Format("确定要花费<color='#21A121'>{0}金豆</color>来赠送鲜花吗？", Configtb_system_param.GiveFlowerCost), () =>
                {
                    ConfirmGiveFlower(player.playerId);
                });
            }
        });
        //丢粑粑
        actions.Add("丢粑粑", (go, evt) =>
        {
            List<int> cost = Configtb_system_param.ThrowDirtyCost;
            // The price doubles or scales with every throw so far: cost[0] *
            // cost[1]^nThrowDirtyTotal. For example, [10,2] after 3 throws gives 80.
            UIManager.ShowTipPanel(string.Format("是否花费<color='#21A121'>{0}金豆</color>扔粑粑？", cost[0] * Mathf.Pow(cost[1], WorldManager.singleton.gameData.nThrowDirtyTotal)), () =>
            {
                ConfirmThrowDirty(player.playerId);
            });
        });
        //关注 1
        actions.Add("关注", (go, evt) =>
        {
            // The usage log is sent only once a profile is cached, and it is sent before the
            // blacklist check. A blacklisted target does nothing, and an AI target or one with no
            // UID only shows a tip. The second argument to Req_follow is 0 when the cached state
            // is already following and 1 otherwise.
            if (_data == null)
                return;
            Driver.SendLogServer(3417, "比赛点击关注");

            if (_data.nBlack)
                return;
            if (m_kPlayer.data == null || string.IsNullOrEmpty(m_kPlayer.data.nUID) || PlayerSystem.IsAI(m_kPlayer.data))
            {
                TipsManager.Instance.showTips("玩家关注人数已达上限");
                return;
            }
            if (_data != null)
            {
                Singleton<SocialModel>.Instance.Req_follow(m_kPlayer.data.nUID, _data.nFollow ? 0 : 1);
            }
        });
        //投票
        actions.Add("投票", (go, evt) =>
        {
            // The dialog's confirm button leads to a forced kick and its cancel button leads to a
            // vote kick, as the two trailing labels show. Each follow-up dialog opens from a 0.4 s
            // timer instead of directly inside the first dialog's callback.
            UIManager.ShowTipPanel(string.Format("是否确定对{0}发起驱逐", player.data.nName), () =>
            {
                // A forced kick is refused outright when the target's VIP level is higher than the
                // local player's.
                if (player.data.nVip > PlayerSystem.playerData.nVip)
                {
                    TipsManager.Instance.showTips("对方贵族等级更高，无法强制驱逐，可发起投票驱逐");
                    return;
                }
                TimerManager.SetTimeOut(0.4f, () =>
                {
                    //贵族可强制驱逐次数
                    Configtb_vipLine comfvip = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
                    //未达到贵族驱逐上限
                    if (comfvip != null && PlayerSystem.playerData.nVipKick < comfvip.countForce)
                    {
                        UIManager.ShowTipPanel($"是否对{player.data.nName}进行强制驱逐？\n (今日已免费强制驱逐{PlayerSystem.playerData.nVipKick}/{comfvip.countForce}次)", () =>
                        {
                            // Mode 1 is sent from both forced-kick branches and mode 0 from the
                            // vote branch.
                            WorldManager.singleton.reqVoteKickOut(player.data.nPlayerID, 1);
                        }, null, false, true, "确定驱逐", "我再想想");
                    }
                    else//花钱
                    {
                        List<int> GiveFoolWechar = Configtb_system_param.forceQuit;
                        uint diamond = (uint)Mathf.Pow(GiveFoolWechar[1], PlayerSystem.playerData.nToayVoteForce);//需要花费钻石
                        UIManager.ShowTipPanel($"是否花费{GiveFoolWechar[0] * diamond}{{@@,icon_diamond}}对{player.data.nName}进行强制驱逐？", () =>
                        {
                            WorldManager.singleton.reqVoteKickOut(player.data.nPlayerID, 1);
                        }, null, false, true, "确定驱逐", "我再想想");
                    }
                });
            }, () =>
            {
                TimerManager.SetTimeOut(0.4f, () =>
                {
                    // A vote needs at least VoteCost beans. Otherwise the dialog offers the bean
                    // shop, which opens only when the server flag recharge_open is set.
                    if (PlayerSystem.playerData.nBeans < Configtb_system_param.VoteCost)
                    {
                        UIManager.ShowTipPanel(string.Format("金豆不足{0}，无法发起驱逐投票。是否前往兑换金豆？", Configtb_system_param.VoteCost), () =>
                        {
                            if (!GlobalConfig.serverValue.recharge_open)
                            {
                                TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                                return;
                            }
                            UIManager.PopPanel<PanelBuyBean>();
                        }, null, false, true, "兑换金豆", "知道了");
                    }
                    else
                    {
                        UIManager.ShowTipPanel(string.Format("是否花费{1}金豆发起驱逐【{0}】的投票？票数超过一半将驱逐成功。", player.data.nName, Configtb_system_param.VoteCost), () =>
                        {
                            WorldManager.singleton.reqVoteKickOut(player.data.nPlayerID, 0);
                        }, null, true, false, null, null);
                    }
                });
            }, true, true, "{@@,icon_diamond}强制驱逐", "{@@,icon_bean}投票驱逐");
        });
        //举报
        actions.Add("举报", (go, evt) =>
        {
            UIManager.ShowTipPanel(string.Format("是否举报{0}玩家存在恶意叫点/开牌行为\n系统将查证最近两局行为，核实后将驱逐该玩家", player.data.nName.FomatStringColor("#ee5c63")), () =>
            {
                Driver.SendLogServer(3958, "点击举报");
                Singleton<BattleRecordPointModel>.Instance.ReqGamereport(player.data.nPlayerID);
            }, null, false, true, "我要举报", "我再想想");
        });
    }

    /// <summary>
    /// Does nothing during the guide, when no player data is bound, or when the player has already
    /// quit. Otherwise it records the target in m_op_id so that only this seat reacts to the
    /// profile reply.
    /// </summary>
    void OnRoleClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        if (GuideManager.IsGuiding())
            return;
        if (player == null || player.data == null)
            return;
        if (WorldManager.singleton.isPlayerQuitStatus(player.playerId))
        {
            TipsManager.Instance.showTips("玩家已退出房间,无法进行交互！");
            return;
        }
        m_op_id = m_kPlayer.data.nPlayerID;
        Singleton<SocialModel>.Instance.ReqPersonalInfo(m_kPlayer.data.nPlayerID);
    }

    /// <summary>
    /// Builds two parallel lists, the menu entries and their icon names, that must stay the same
    /// length and in the same order.
    /// </summary>
    void ShowRingList()
    {
        if (actions == null)
            return;
        if (_data == null)
            return;
        List<RingList.RingListItemInfo> list = new List<RingList.RingListItemInfo>();
        List<string> iamges = new List<string>();
        //个人信息
        list.Add(new RingList.RingListItemInfo(true, "个人信息", actions.GetValue("个人信息")));
        iamges.Add("btn_usermessage");
        //send flower
        list.Add(new RingList.RingListItemInfo(true, "玫瑰", actions.GetValue("玫瑰")));
        iamges.Add("btn_rose");
        //关注
        list.Add(new RingList.RingListItemInfo(!_data.nBlack, _data.nFollow ? "取消关注" : "关注", actions.GetValue("关注")));
        iamges.Add(_data.nFollow ? "btn_attention_1" : "btn_attention");
        //throw dirty
        list.Add(new RingList.RingListItemInfo(true, "丢粑粑", actions.GetValue("丢粑粑")));
        iamges.Add("btn_throw");


        // Vote and report are offered only when both players are active, and either the mode is
        // free or the mode is team/stage and both players share a team.
        if ((player.isActive && MainPlayer.singleton.isActive) && (WorldManager.CheckGameMode(EnumGameMode.free) || ((WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage)) && MainPlayer.singleton.TeamId == player.data.nTeamID)))
        {
            list.Add(new RingList.RingListItemInfo(true, "投票", actions.GetValue("投票")));
            iamges.Add("btn_evict");
            //举报
            list.Add(new RingList.RingListItemInfo(true, "举报", actions.GetValue("举报")));
            iamges.Add("btn_report");
        }

        // The seat index turns the ring: each seat adds 15 degrees, so seat 2 gives a
        // RotationAngle of 210-30 = 180. Seat 1 in team/stage uses -30 instead, which gives 240.
        float angleOffset = WorldManager.singleton.getGameIndexByPlayerID(m_kPlayer.playerId);
        if (angleOffset == 1 && (WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage)))
        {
            angleOffset = -30;
        }
        else
        {
            angleOffset = angleOffset * 15;
        }

        RingList.RingListOptions options = new RingList.RingListOptions
        {
            Distribution = RingList.RingListOptions.DistributionType.NearStart,
            AngleInterval = 210f,
            AngleBetween = 42,
            Radius = 110f,
            RotationAngle = 210f - angleOffset,
        };

        PanelRingList.ShowRingList(m_iconHead.position
            , list
            , RingListConverter.RingListType.Image
            , iamges.ToArray()
            , options);
    }

    /// <summary>
    /// Refuses when the target has left the room. The affordability check compares beans against
    /// cost[1]^(nThrowDirtyTotal+1); when the check passes, the actual charge is decided by the
    /// throw request.
    /// </summary>
    void ConfirmThrowDirty(ulong id)
    {
        if (!WorldManager.IsPlayerExist(id))
        {
            TipsManager.Instance.showTips("该玩家已退出房间！");
            return;
        }
        List<int> cost = Configtb_system_param.ThrowDirtyCost;
        if (PlayerSystem.playerData.nBeans < Mathf.Pow(cost[1], WorldManager.singleton.gameData.nThrowDirtyTotal + 1))
        {
            UIManager.ShowTipPanel("您的金豆不足，无法扔粑粑。是否前往兑换金豆？", () =>
            {
                if (!GlobalConfig.serverValue.recharge_open)
                {
                    TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                    return;
                }
                UIManager.PopPanel<PanelBuyBean>();
            }, null, true, true, "兑换金豆", "知道了");
        }
        else
        {
            Debug.Log(cost[1]);
            Singleton<SocialModel>.Instance.Req_throw_dirty(id);
        }
    }

    /// <summary>
    /// Beans are checked only when no free flowers remain; a free send goes straight to the
    /// request.
    /// </summary>
    void ConfirmGiveFlower(ulong id)
    {
        if (WorldManager.singleton.gameData.nLeftFlowerFree == 0 &&
            PlayerSystem.playerData.nBeans < Configtb_system_param.GiveFlowerCost)
        {
            UIManager.ShowTipPanel("您的金豆不足，无法赠送。是否前往兑换金豆？", () =>
            {
                if (!GlobalConfig.serverValue.recharge_open)
                {
                    TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                    return;
                }
                UIManager.PopPanel<PanelBuyBean>();
            }, null, true, true, "兑换金豆", "知道了");
        }
        else
        {
            Singleton<SocialModel>.Instance.Req_given_flower(id);
        }
    }

    /// <summary>
    /// Only chat channels 1 and 2 are shown, and only for this seat's player, never for the local
    /// player's own messages. Each new message pushes the hide time 5 s ahead.
    /// </summary>
    void OnGameMsgChanged(CDChatMsg data)
    {
        if (data.channel != 1 && data.channel != 2) return;
        if (gameObject == null)
        {
            Logger.Error("[OtherPlayerController]: GameObject has been destory");
            return;
        }
        if (data == null || player == null || player.playerId != data.player_id || player.playerId == PlayerSystem.PlayerID) return;

        m_deadline = Time.time + 5f;
        m_chat_txt.gameObject.TrySetActive(true);
        m_chat_bg.gameObject.TrySetActive(true);

        // The width is reset to the 140 maximum before the text is assigned, so the preferred size
        // is measured against a known width.
        m_chat_txt.rectTransform.sizeDelta = new Vector2(140f, 30f);

        string content = data.content ?? "";
        // The pattern matches "#" plus two digits not preceded by "=". The loop moves on to the
        // third such token, and if one exists, the text is cut there. For example, "a#01b#02c#03d"
        // becomes "a#01b#02c…", so at most two tokens survive.
        Match match = Regex.Match(content, "(?<![=])#(\\d\\d)");
        for (int count = 1; match.Success && count < 3; count++)
        {
            match = match.NextMatch();
        }
        int cutIndex = match.Success ? match.Index : -1;
        if (cutIndex != -1)
        {
            content = content.Substring(0, cutIndex) + "…";
        }
        // The result is then passed through MyUtil.CutString with limit 25 and an ellipsis suffix.
        content = MyUtil.CutString(content, 25, true, "…");
        m_chat_txt.text = content;
        m_chat_mo.Create(null, new Vector2(60f, 60f));
        // The width is clamped to 60–140 from the preferred width plus 4 (a preferred width of 200
        // gives 140). The height is then read again at that width, and the background adds 45
        // horizontally and 50 vertically around the text.
        m_chat_txt.rectTransform.sizeDelta = new Vector2(Mathf.Clamp(m_chat_txt.preferredWidth + 4f, 60f, 140f), 30f);
        m_chat_txt.rectTransform.sizeDelta = new Vector2(m_chat_txt.rectTransform.sizeDelta.x, m_chat_txt.preferredHeight);
        m_chat_bg.rectTransform.sizeDelta = new Vector2(m_chat_txt.rectTransform.sizeDelta.x + 45f, m_chat_txt.preferredHeight + 50f);


        uint gameIndex = WorldManager.singleton.getGameIndexByPlayerID(player.playerId);
        // Seats past the midpoint (above 6 in team/stage, above 3 otherwise) mirror the background
        // horizontally and place the text to the left of the avatar. Other seats place it to the
        // right.
        if (WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage))
        {
            if (gameIndex > 6)
            {
                m_chat_bg.rectTransform.localScale = new Vector3(-1, 1, 1);
                m_chat_bg.rectTransform.pivot = Vector2.zero;

                m_chat_txt.rectTransform.localPosition = new Vector3(-45f - m_chat_txt.rectTransform.sizeDelta.x, -27);
                m_chat_bg.rectTransform.localPosition = new Vector3(-28.0f, -52);
            }
            else
            {
                m_chat_bg.rectTransform.localScale = new Vector3(1, 1, 1);
                m_chat_txt.rectTransform.pivot = Vector2.zero;

                m_chat_txt.rectTransform.localPosition = new Vector3(56f, -27);
                m_chat_bg.rectTransform.localPosition = new Vector3(28.0f, -52);
            }
        }
        else
        {
            if (gameIndex > 3)
            {
                m_chat_bg.rectTransform.localScale = new Vector3(-1, 1, 1);
                m_chat_bg.rectTransform.pivot = Vector2.zero;

                m_chat_txt.rectTransform.localPosition = new Vector3(-45f - m_chat_txt.rectTransform.sizeDelta.x, -27);
                m_chat_bg.rectTransform.localPosition = new Vector3(-28.0f, -52);
            }
            else
            {
                m_chat_bg.rectTransform.localScale = new Vector3(1, 1, 1);
                m_chat_txt.rectTransform.pivot = Vector2.zero;

                m_chat_txt.rectTransform.localPosition = new Vector3(56f, -27);
                m_chat_bg.rectTransform.localPosition = new Vector3(28.0f, -52);
            }
        }
    }

    /// <summary>
    /// Replaces the base Update without calling it. A value of 0 skips the timer check entirely.
    /// </summary>
    protected override void Update()
    {
        if (m_deadline == 0) return;
        if (Time.time >= m_deadline)
        {
            m_deadline = 0;
            m_chat_txt.gameObject.TrySetActive(false);
            m_chat_bg.gameObject.TrySetActive(false);
        }
    }

    /// <summary>
    /// A failed reply clears the pending id for every seat. A good reply is taken only by the seat
    /// whose player matches m_op_id, which then clears the id, caches the profile and opens the
    /// menu.
    /// </summary>
    private void Rec_get_other_player_inf(rec_get_other_player_inf rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode))
        {
            m_op_id = 0;
            return;
        }
        if (player == null || player.playerId != m_op_id)
            return;
        m_op_id = 0;
        _data = rmo;
        ShowRingList();
    }

    /// <summary>
    /// Updates the cached follow flag from SocialModel's last operation, so the next menu shows the
    /// right label without another profile request.
    /// </summary>
    private void Rec_follow(protobuf.rec_follow rmo)
    {
        if (!ProtoBufUtil.CheckNcode(rmo.nCode, false))
            return;
        if (_data == null || m_kPlayer.data == null || m_kPlayer.data.nPlayerID == PlayerSystem.PlayerID)
            return;
        _data.nFollow = Singleton<SocialModel>.Instance.cache_opt != ESocialOPT.UNFOLLOW;
    }
}
