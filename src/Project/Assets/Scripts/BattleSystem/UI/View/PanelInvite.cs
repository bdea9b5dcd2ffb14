/*
 * Lets the player pick people from a server-supplied list and invite them to a match, a team or a
 * ranked game. OnShow reads the mode, room id, team id and mode level from its parameters and
 * requests the invitation list. Rec_get_invitation_list filters and sorts that list, and
 * UpdateView wraps each entry in a CDInvite for the grid. The invite click stores the selected
 * rows in _opt_cache and sends a RoomModel request for team or stage modes, or a SocialModel
 * request otherwise. The reply handlers take and clear _opt_cache, send each invitee a private
 * chat message carrying an encoded invite link, and close the panel. timer holds the cooldown end
 * time that drives the button's state and label.
 */
using System.Collections.Generic;
using protobuf;
using UnityEngine;
using UnityEngine.UI;

public class PanelInvite : BasePanel
{   
    EnumGameMode _mode;
    int _mode_lvl;
    string _room_uid;
    string _team_id;

    Text _tips_txt;
    Text _desc_txt;
    Button _close_btn;
    Button _confirm_btn;
    DataGrid _list_dg;
    private Text _btn_txt;
    private Text _none_txt;

    /// <summary>
    /// The Time.time value at which the invite cooldown ends. Team mode sets it to 0, which means
    /// no cooldown.
    /// </summary>
    float timer;
    private List<CInvitationInf> _data = new List<CInvitationInf>();
    /// <summary>
    /// The rows selected at the last invite click. The reply handlers read these rows and empty the
    /// list.
    /// </summary>
    List<CDInvite> _opt_cache = new List<CDInvite>();
    /// <summary>
    /// The most people one click may invite. It is checked in OnInviteBtnClick and shown as the
    /// denominator in the count text.
    /// </summary>
    private static int MAX_INVITATION_TIMES = 5;            //单词邀请上限      策划需求

    public PanelInvite()
    {
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelPrefabPath("UI/Battle/PanelInvite");
        AddPreLoadRes("Atlas/RoleIcon", EResType.Atlas);
        AddPreLoadRes("UI/Battle/PanelInvite", EResType.UI);        
    }

    public override void Init()
    {
        _tips_txt = transform.Find("frame/tips_txt").GetComponent<Text>();
        _desc_txt = transform.Find("frame/desc_txt").GetComponent<Text>();
        _close_btn = transform.Find("frame/close_btn").GetComponent<Button>();
        _confirm_btn = transform.Find("frame/confirm_btn").GetComponent<Button>();
        GameObject template_go = transform.Find("frame/list/content/Render").gameObject;
        template_go.TrySetActive(false);
        _list_dg = transform.Find("frame/list/content").gameObject.AddComponent<DataGrid>();
        _list_dg.SetItemRender(template_go, typeof(BattleInviteItem));
        // Loop items are enabled on the DataGrid, which is added at runtime to the list content.
        _list_dg.useLoopItems = true;
        _none_txt = transform.Find("frame/none_txt").GetComponent<Text>();
        _btn_txt = transform.Find("frame/confirm_btn/Text").GetComponent<Text>();
    }

    public override void InitEvent()
    {
        _list_dg.onItemSelected = OnItemClick;

        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += delegate
        {
            HidePanel();
        };

        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += OnInviteBtnClick;
    }

    public override void OnShow()
    {
        // Defaults with no parameters are free mode and level 1. With parameters, any missing
        // position falls back to relax mode, empty ids and level 0.
        _mode = EnumGameMode.free;
        _mode_lvl = 1;
        _room_uid = string.Empty;
        _team_id = string.Empty;
        if (HasParams())
        {
            _mode = m_params.Length > 0 ? (EnumGameMode)m_params[0] : EnumGameMode.relax;
            _room_uid = m_params.Length > 1 ? (string)m_params[1] : string.Empty;
            _team_id = m_params.Length > 2 ? (string)m_params[2] : string.Empty;
            _mode_lvl = m_params.Length > 3 ? (int)m_params[3] : 0;
        }

        if (_mode == EnumGameMode.stage)
            _tips_txt.text = "可邀请在线好友加入排位赛";
        else if (_mode == EnumGameMode.team)
            _tips_txt.text = "可邀请在线好友加入你的队伍";
        else
            _tips_txt.text = "可邀请在线好友加入比赛";

        // The list is requested for this mode, sent as its int value.
        Singleton<SocialModel>.Instance.Req_get_invitation_list((int)_mode);
    }

    public override void OnHide()
    {

    }

    public override void OnBack()
    {

    }

    public override void OnDestroy()
    {

    }

    public override void Update()
    {
        // This runs every frame, so the button's state follows only the cooldown. Any state set by
        // UpdateStyleByData from the selection lasts until the next frame at most.
        ChangeBtnInteractable(Time.time > timer);
    }

    void OnItemClick(object render_data)
    {
        UpdateStyleByData();
    }

    void OnInviteBtnClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        // The click is ignored during the cooldown, while the button is disabled, or when the list
        // is empty.
        if (Time.time <= timer)
        {
            return;
        }
        if (!_confirm_btn.interactable)
            return;
        if (_list_dg.Data == null || _list_dg.Data.Length == 0)
            return;
        _opt_cache.Clear();
        var list_data = _list_dg.Data;
        List<string> nUIDList = new List<string>();
        bool having_gang = false;
        for (int i = 0; i < list_data.Length; i++)
        {
            CDInvite invite = list_data[i] as CDInvite;
            if (invite != null && invite.selected)
            {
                nUIDList.Add(invite.sdata.nUID);
                _opt_cache.Add(invite);

                if (invite.sdata.nGang)//选择的了俱乐部朋友
                    having_gang = true;
            }
        }

        // The club-member log is sent before the count checks, so it is sent even if the click is
        // then rejected.
        if(having_gang)
            Driver.SendLogServer(3911, "邀请俱乐部在线成员");
        
        //检测数量
        if (nUIDList.Count > MAX_INVITATION_TIMES)
        {
            TipsManager.Instance.showTips("请求人数超过剩余请求次数");
            return;
        }
        if (nUIDList.Count <= 0)
        {
            TipsManager.Instance.showTips("选择您的好友先");
            return;
        }
        // Team and stage invites go through RoomModel, and every other mode goes through
        // SocialModel.
        if (_mode == EnumGameMode.team || _mode == EnumGameMode.stage)
        {
            Singleton<RoomModel>.Instance.ReqInvitePlayer(nUIDList);
        }
        else
        {
            Singleton<SocialModel>.Instance.Req_invitate_player(nUIDList);
        }
    }

    void UpdateStyleByData()
    {
        // Counts the selected rows to update the "n/max" text, and enables the button when at
        // least one row is selected.
        bool btn_enable = false;
        int in_times = 0;
        if (_list_dg.Data != null && _list_dg.Data.Length > 0)
        {
            foreach (CDInvite data in _list_dg.Data)
            {
                if (data == null) continue;
                if (data.selected)
                {
                    btn_enable = true;
                    in_times++;
                }
            }
        }
        UpdateInvitationTimesText(in_times);
        ChangeBtnInteractable(btn_enable);
    }

    void ChangeBtnInteractable(bool interactable)
    {
        _confirm_btn.interactable = interactable;
        _confirm_btn.gameObject.SetGoGrayShader(!interactable);

        // During the cooldown the label shows the remaining seconds rounded up and clamped to
        // 0..999, so 12.3 seconds left gives 13, formatted by TimeUtil.FormatTime. Otherwise it
        // shows the invite label.
        if (timer > Time.time)
        {
            _btn_txt.text = TimeUtil.FormatTime(Mathf.Clamp(Mathf.CeilToInt(timer - Time.time), 0, 999), 1, false, 4);
        }
        else
        {
            _btn_txt.text = "邀请";
        }
    }

    private void UpdateView()
    {
        if (_data == null)
            return;

        // New CDInvite wrappers are built from _data every time the list is reloaded.
        CDInvite[] invites = new CDInvite[_data.Count];
        for(int i = 0; i< invites.Length; i++)
        {
            invites[i] = new CDInvite(_data[i]);
        }
        _none_txt.gameObject.TrySetActive(invites == null || invites.Length == 0);
        _list_dg.Data = invites;
        UpdateStyleByData();
    }
    
    //更新剩余次数的描述文本
    private void UpdateInvitationTimesText(int times)
    {
        string str = "";
        // A count above the limit is shown in red and any other count in brown. For example, 6
        // selected gives "6/5" in red.
        if (times > MAX_INVITATION_TIMES)
        {
            str = "单次邀请上限：<color='#ff0000'>{0}/{1}</color>";
        }
        else
        {
            str = "单次邀请上限：<color='#9B5B23'>{0}/{1}</color>";
        }
        _desc_txt.text = string.Format(str, times, MAX_INVITATION_TIMES);
    }

    void Rec_invite_team(rec_invite_team rmo)
    {
        // The cache is copied and cleared before the result code is checked, so a failed reply
        // also drops the pending selection.
        var opt_invites = _opt_cache.ToArray();
        _opt_cache.Clear();

        if (!rmo.nCode.CheckNcode())
        {
            return;
        }
        if (opt_invites != null && _data != null)
        {
            // The link's expiry is the current timestamp plus 3600.
            int endtime = TimeUtil.GetNowTimeStamp()+3600;

            var area = ConfigManager.GetConfig<Configtb_game>().GetModeArea(_mode, _mode_lvl);
            
            for (int i = 0; i < opt_invites.Length; i++)
            {
                string content = "";

                if (_mode == EnumGameMode.stage)
                {
                    content = "邀请您参加排位赛! ";
                }
                else
                {
                    // For non-stage modes the message names the local player's nickname and the
                    // mode area (empty if no config), and ends with one word in battle and another
                    // outside it.
                    content = string.Format("邀请您加入【{0}】的团队模式{1}{2}! ", PlayerSystem.playerData.nNick, area != null ? area.name : "", (UIManager.IsBattle() ? "比赛" : "组队"));
                }
                // The team link carries an empty room id, the team id, and a flag that is 1 when
                // sent from inside a battle.
                string special = ChatModel.EncodeMiniLink(ELinkType.INVITE_MATCH,
                                _mode.ToString(),
                                _mode_lvl.ToString(),
                                PlayerSystem.playerData.nUID,
                                "",//房间id   对战房模式
                                _team_id,//队伍   组队房邀请
                                endtime,
                                UIManager.IsBattle() ? 1 : 0);

                // Each invitee's message is delayed by 0.4 s times its index. The index is passed
                // as the timer's state and parsed back, so invitees 0, 1 and 2 send at 0, 0.4 and
                // 0.8 s, each with its own entry.
                TimerManager.SetTimeOut(0.4f * i, (object m) =>
                {
                    int j = int.Parse(m.ToString());
                    //发送私聊
                    Singleton<ChatModel>.Instance.SendPrivateChatMsg(
                        content,
                        opt_invites[j].sdata.nUID,
                        special,
                        opt_invites[j].sdata.nName,
                        opt_invites[j].sdata.nIcon,
                        opt_invites[j].sdata.nSex,
                        opt_invites[j].sdata.nIP,
                        opt_invites[j].sdata.nGirlPrivil,
                        opt_invites[j].sdata.nStage,
                        opt_invites[j].sdata.nVip
                        );
                }, i);
            }
        }

        TipsManager.Instance.showTips("【邀请已成功发送】");
        HidePanel();
    }

    /// <summary>
    /// A linear search of the grid data by UID. It returns the first match, or null if none
    /// matches.
    /// </summary>
    private CDInvite GetInviteBynUID(string nUID)
    {
        CDInvite invite = null;
        for (int i = 0; i < _list_dg.Data.Length; i++)
        {
            CDInvite tempinvite = _list_dg.Data[i] as CDInvite;
            if (tempinvite.sdata.nUID == nUID)
            {
                invite = tempinvite;
                break;
            }
        }
        return invite;
    }

    void Rec_invitate_player(rec_invitate_player data)
    {
        // The cooldown is set before the result code check, so it applies even when the reply
        // reports failure. Team mode clears it to 0.
        timer = _mode == EnumGameMode.team ? 0 : Time.time + data.nCD;
        var opt_invites = _opt_cache.ToArray();
        _opt_cache.Clear();

        if (!data.nCode.CheckNcode())
        {
            return;
        }
        if (opt_invites != null)
        {
            int endtime = TimeUtil.GetNowTimeStamp()+3600;
            string special = "";
            for (int i = 0; i < opt_invites.Length; i++)
            {
                // This link carries the room id and an empty team id. Nothing in it depends on i,
                // so every delayed message gets the same link.
                special = ChatModel.EncodeMiniLink(ELinkType.INVITE_MATCH,
                                                                            _mode.ToString(),
                                                                            _mode_lvl.ToString(),
                                                                            PlayerSystem.playerData.nUID,
                                                                            _room_uid,
                                                                            "",
                                                                            endtime);
                TimerManager.SetTimeOut(0.4f * i, (object m) => 
                {
                    int j = int.Parse(m.ToString());
                    //发送私聊
                    Singleton<ChatModel>.Instance.SendPrivateChatMsg(
                        "邀请您加入个人模式比赛! ",
                        opt_invites[j].sdata.nUID,
                        special,
                        opt_invites[j].sdata.nName,
                        opt_invites[j].sdata.nIcon,
                        opt_invites[j].sdata.nSex,
                        opt_invites[j].sdata.nIP,
                        opt_invites[j].sdata.nGirlPrivil,
                        opt_invites[j].sdata.nStage,
                        opt_invites[j].sdata.nVip
                        );
                }, i);
            }
        }

        TipsManager.Instance.showTips("【邀请已成功发送】");
        HidePanel();

    }

    void Rec_get_invitation_list(rec_get_invitation_list data)
    {
        if (!data.nCode.CheckNcode())
        {
            return;
        }
        // Replies whose code fails the check leave the list and cooldown unchanged.
        timer = _mode == EnumGameMode.team ? 0 : Time.time + data.nCD;
        List<CInvitationInf> temp_list = new List<CInvitationInf>();
        for (int i = 0; i < data.nInvitationList.Count; i++)
        {
            // Only entries for which WorldManager.GetPlayerInfoWithUID returns null are kept.
            if (WorldManager.singleton.GetPlayerInfoWithUID(data.nInvitationList[i].nUID) == null)
            {
                temp_list.Add(data.nInvitationList[i]);
            }
        }
        _data = temp_list;
        //降序   俱乐部成员 -》 好友 -》 陌生人排序
        _data.Sort(
            delegate(CInvitationInf a, CInvitationInf b)
            {
                // Scores are club member 3, friend 2, others 1, and the comparator returns bres -
                // ares, which gives a descending order. For example, a friend a against a club
                // member b gives 3 - 2 = 1, so b comes first. List.Sort is not stable, so the
                // order within a group is not fixed.
                int ares = a.nGang ? 3 : a.nFriend ? 2 : 1;
                int bres = b.nGang ? 3 : b.nFriend ? 2 : 1;
                return bres - ares;
            }
            );
        UpdateView();
    }
}
