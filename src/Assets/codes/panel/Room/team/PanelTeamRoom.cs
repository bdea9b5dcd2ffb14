/*
 * Runs the team matchmaking room: four member slots, a start button for the leader, a remind
 * button for other members, and a team chat area with text, voice, emoji and quick-chat input.
 * Showing the panel clears chat state and asks RoomModel for team info. Rec_get_team_inf handles
 * the reply, finds the local player's entry and redraws the slots. Outgoing chat goes through
 * SendChatMsg on channel 2. Incoming channel-2 messages arrive through OnChatMsgChanged, which
 * also turns the remind marker into a ready notice. Rec_quit_team hides the panel and opens the
 * stage or hall panel.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

using DG.Tweening.Plugins.Options;

using protobuf;

/// <summary>
/// 组队匹配室
/// </summary>
public class PanelTeamRoom : BasePanel
{
    /// <summary>
    /// Latest team info reply; null until the first reply after OnShow.
    /// </summary>
    private rec_get_team_inf _data;
    /// <summary>
    /// The local player's entry in _data, or null when the player is not listed.
    /// </summary>
    private CTeamerInf _self_data;
    /// <summary>
    /// 队伍仪表
    /// </summary>
    private List<TeamPlayerItem> _player_list;
    private Text _info_txt;
    private Button _start_btn;
    private Button _remind_btn;
    /// <summary>
    /// 下次可以提醒的时间 15秒
    /// </summary>
    private float _next_remind_time;
    /// <summary>
    /// Sent as an ordinary chat message to signal readiness; receivers replace it with a readable
    /// notice.
    /// </summary>
    private static string _REMIND_MARK = "[!]";
    #region Chat
    private Toggle _fun_btn;
    private InputField _chat_txt;
    private Button _audio_btn;
    private Button _emo_btn;
    private Button _quick_btn;
    private Button _send_btn;
    private ChatView _chat_dg;
    private List<ItemDropInfo> _quick_chat_data;
    #endregion
    public PanelTeamRoom()
    {
        SetPanelPrefabPath("UI/Room/PanelTeamRoom");

        AddPreLoadRes("UI/Room/PanelTeamRoom", EResType.UI);
        AddPreLoadRes("Atlas/Chat", EResType.Atlas);

        // Quick-chat options are built once per panel instance from the chat config, with the line
        // id stored as a string subtype and the content as the label; a null config array leaves
        // the list empty.
        _quick_chat_data = new List<ItemDropInfo>();
        TDChat[] lines = ConfigManager.GetConfig<Configtb_chat>().m_dataArr;
        if (lines != null)
        {
            for (int i = 0; i < lines.Length; i++)
            {
                ItemDropInfo info = new ItemDropInfo()
                {
                    subtype = lines[i].id.ToString(),
                    label = lines[i].content
                };
                _quick_chat_data.Add(info);
            }
        }
    }

    public override void Init()
    {
        _player_list = new List<TeamPlayerItem>();
        // Slots player_0 to player_3 map by index to team entries 0 to 3, and each starts empty.
        for (int i = 0; i < 4; ++i)
        {
            _player_list.Add(transform.Find("room_frame/player_" + i).gameObject.AddComponent<TeamPlayerItem>());
            _player_list[i].SetData(null);
        }
        _start_btn = transform.Find("room_frame/start_btn").GetComponent<Button>();
        _remind_btn = transform.Find("room_frame/remind_btn").GetComponent<Button>();
        _info_txt = transform.Find("room_frame/info_txt").GetComponent<Text>();

        #region Chat
        _fun_btn = transform.Find("chat_frame/op_canvas/Toggle").GetComponent<Toggle>();
        _chat_txt = transform.Find("chat_frame/op_canvas/InputField").GetComponent<InputField>();
        _chat_txt.gameObject.AddComponent<InputFieldFix>();
        _audio_btn = transform.Find("chat_frame/op_canvas/audio_btn").GetComponent<Button>();
        _emo_btn = transform.Find("chat_frame/op_canvas/emo_btn").GetComponent<Button>();
        _quick_btn = transform.Find("chat_frame/op_canvas/quick_btn").GetComponent<Button>();
        _send_btn = transform.Find("chat_frame/op_canvas/Button").GetComponent<Button>();

        _chat_dg = transform.Find("chat_frame/msg_canvas/content").gameObject.AddComponent<ChatView>();
        GameObject item_render = transform.Find("chat_frame/msg_canvas/Render").gameObject;
        // The template row is hidden; ChatView clones it as a ChatTeamMsgItem for each message.
        item_render.TrySetActive(false);
        _chat_dg.SetItemRender(item_render, typeof(ChatTeamMsgItem));
        #endregion
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(transform.Find("close_btn")).onPointerClick += (obj, evt) =>
        {
            // Runs the local quit handling before sending the request, so the panel can close
            // without waiting for the server; whether it closes depends on CheckNcode accepting
            // the new message's default code.
            Rec_quit_team(new rec_quit_team());
            Singleton<RoomModel>.Instance.ReqQuitTeam();
        };

        UGUIClickHandler.Get(_remind_btn.gameObject, 1).onPointerClick += OnRemindBtnClick;
        UGUIClickHandler.Get(_start_btn.gameObject, 1).onPointerClick += OnStartBtnClick;
        for (int i = 0; i < _player_list.Count; i++)
        {
            UGUIClickHandler.Get(_player_list[i].gameObject).onPointerClick += OnTeamItemClick;
        }
        UGUIClickHandler.Get(_fun_btn.gameObject).onPointerClick += OnFunBtnClick;
        UGUIClickHandler.Get(_send_btn.gameObject).onPointerClick += OnSendBtnClick;
        UGUIClickHandler.Get(_emo_btn.gameObject).onPointerClick += OnEMOBtnClick;
        UGUIUpDownHandler.Get(_audio_btn.gameObject).onPointerDown += (target, eventData) =>
        {
            // A press while the speaker panel is already showing is ignored.
            if (PanelSpeechSpeaker.IsShow())
            {
                return;
            }
            // Marks this panel as the recording owner, so only this panel handles the matching
            // sdk_speech_complete event.
            PanelSpeechSpeaker.HOLDER = "PanelTeamRoom";
            PanelSpeechSpeaker.showSpeaker(0);
        };
        UGUIUpDownHandler.Get(_audio_btn.gameObject).onPointerUp += (target, eventData) =>
        {
            // Pressing and releasing the audio button bracket one recording.
            PanelSpeechSpeaker.showSpeaker(1);
        };
        UGUIClickHandler.Get(_quick_btn.gameObject).onPointerClick += OnQuickBtnClick;

        AddEventListener<KeyValue<int, string>>("sdk_speech_complete", OnSpeechCompletedHandler);
        AddEventListener<CDChatMsg>("chat_game_msg_changed", OnChatMsgChanged);//监听聊天数据
    }

    public override void OnShow()
    {
        UIManager.HidePanelHall();
        PanelCornerBox.ClearBox();
        Singleton<ChatModel>.Instance.Clear(56u);
        // Data from the previous session is dropped so stale team info cannot drive the buttons
        // before the new reply arrives.
        _next_remind_time = 0;
        _data = null;
        _self_data = null;

        ResetView();
        // The member slots stay empty until the reply reaches Rec_get_team_inf.
        Singleton<RoomModel>.Instance.ReqTeamInfo();
    }

    public override void OnHide()
    {
        _chat_dg.Clear();//清除视图
        //流请求清理
        Singleton<ChatModel>.Instance.Clear(56u);
        // Closing the speaker ends any recording still open when the panel hides.
        PanelSpeechSpeaker.closeSpeaker();
    }

    public override void OnBack()
    {

    }

    public override void OnDestroy()
    {
        //流请求清理
        Singleton<ChatModel>.Instance.Clear(56u);
        PanelSpeechSpeaker.closeSpeaker();
    }

    public override void Update()
    {

    }


    public static bool OpenView()
    {
        Singleton<SocialModel>.Instance.opt_mask |= 1u;//这部分操作码实际无意义，为了触发监听
        // Setting and then toggling bit 0 always leaves it cleared: from 0 it goes to 1 and back
        // to 0, and from 1 it stays 1 and then becomes 0.
        Singleton<SocialModel>.Instance.opt_mask ^= 1u;

        //条件判断
        if (UIManager.HasPanel<PanelBattle>() && UIManager.GetPanel<PanelBattle>().IsLogicOpen())
        {
            // Refused while a battle panel exists and reports its logic as open.
            return false;
        }
        if (UIManager.IsOpen<PanelTeamRoom>())
        {
            // Already open, so success is reported without showing the panel again.
            return true;
        }

        UIManager.ShowPanel<PanelTeamRoom>();
        return true;
    }

    #region ChatHandler

    private void OnQuickBtnClick(GameObject target, PointerEventData evt)
    {
        // The quick-chat popup is placed at the quick button's world position, and its selection
        // is sent through OnQuickChatHandler.
        UIManager.PopPanel<PanelQuickChat>(new object[] { _quick_btn.transform.TransformPoint(Vector3.zero) }).ItemSelected = OnQuickChatHandler;
    }

    /// <summary>
    /// 队伍仪表点击事件
    /// </summary>
    private void OnTeamItemClick(GameObject target, PointerEventData evt)
    {
        TeamPlayerItem item = target.GetComponent<TeamPlayerItem>();
        if (item == null || _data == null) return;
        CTeamerInf subdata = item.data;
        if (subdata == null || subdata.nPlayerID == 0)//离开状态则打开合适的界面
        {
            // Clicking an empty slot opens the invite panel with the team's mode, the team ID as
            // text and the local player's level.
            UIManager.PopPanel<PanelInvite>(new object[] { (EnumGameMode)_data.nMode, "", _data.nTeamID.ToString(), _self_data.nLv }, true);
            return;
        }
        //踢出队伍 逻辑
        if (_self_data != null && _self_data.nLeader && subdata.nPlayerID != PlayerSystem.PlayerID)
        {
            // Only the leader can kick, and never themselves; the kick request is sent only if the
            // confirm button is pressed.
            string message = string.Format("是否将玩家【{0}】踢出队伍？", subdata.nName);
            Action callback = () =>
            {
                Singleton<RoomModel>.Instance.ReqKickOutPlayer(subdata.nPlayerID);
            };
            UIManager.ShowTipPanel(message, callback, null, true, true, "踢出", "算了", 0f, false);
        }
    }

    /// <summary>
    /// 普通成员请求开始
    /// </summary>
    private void OnRemindBtnClick(GameObject target, PointerEventData evt)
    {
        // Example: a press at Time.time 100 sets the next allowed time to 115, so any press before
        // 115 only shows the too-frequent tip.
        if (_next_remind_time > 0 && Time.time < _next_remind_time)
        {
            TipsManager.Instance.showTips("您的操作过于频繁，请稍后再试");
            return;
        }
        _next_remind_time = Time.time + 15;
        // The reminder travels as a chat message carrying the marker, so every member's
        // OnChatMsgChanged sees it.
        SendChatMsg(_REMIND_MARK);
    }

    /// <summary>
    /// 队长开始游戏
    /// </summary>
    private void OnStartBtnClick(GameObject target, PointerEventData evt)
    {
        // Non-leaders, and clicks before the first team reply, do nothing.
        if (_self_data == null || !_self_data.nLeader) return;
        if (_data.nMode == (int)EnumGameMode.stage)
        {
            // Stage mode skips the match logs and enters through the stage path.
            WorldManager.CheckEnterGameMode(EnumGameMode.stage);
            return;
        }
        if (_data.nTeamInf != null && _data.nTeamInf.Count > 0)
        {
            // Logs one server event for 1, 2 or 3 members; any other count sends no log.
            switch (_data.nTeamInf.Count)
            {
                case 1:
                    Driver.SendLogServer(3613, "单人匹配");
                    break;
                case 2:
                    Driver.SendLogServer(3614, "双人匹配");
                    break;
                case 3:
                    Driver.SendLogServer(3615, "三人匹配");
                    break;
            }
        }
        WorldManager.CheckEnterGameMode(EnumGameMode.team);
    }

    private void OnQuickChatHandler(TDChat value)
    {
        if (value == null) return;
        if (!string.IsNullOrEmpty(value.audio))
        {
            // Lines with audio are sent with their id, their audio URL and a duration of at least
            // 1.
            SendChatMsg(value.content, null, Mathf.Max(value.duration, 1), value.id, value.audio);
        }
        else
        {
            SendChatMsg(value.content);
        }
    }

    private void OnFunBtnClick(GameObject target, PointerEventData evt)
    {
        // Toggle on means voice mode: the text box and its background are hidden and the audio
        // button is shown.
        _fun_btn.transform.Find("Background").GetComponent<Image>().enabled = _fun_btn.isOn ? false : true;
        _chat_txt.gameObject.TrySetActive(_fun_btn.isOn ? false : true);
        _audio_btn.gameObject.TrySetActive(_fun_btn.isOn);
    }

    private void OnSendBtnClick(GameObject target, PointerEventData evt)
    {
        // Text can only be sent from text mode.
        if (_fun_btn.isOn)
        {
            TipsManager.Instance.showTips("请先切换至文字输入模式");
            return;
        }
        // Whitespace-only input is rejected, and the box is cleared before sending.
        string msg = _chat_txt.text.Trim();
        if (string.IsNullOrEmpty(msg))
        {
            TipsManager.Instance.showTips("输入不能为空");
            return;
        }
        _chat_txt.text = "";
        SendChatMsg(msg);
    }

    private void OnSelectedMotion(string key)
    {
        // Emoji keys are appended to the current input text rather than sent directly.
        _chat_txt.text += key;
    }

    private void OnEMOBtnClick(GameObject target, PointerEventData evt)
    {
        // The emoji button opens the emoji panel, or closes it if it is already open.
        if (UIManager.IsOpen<PanelChatMotion>())
        {
            UIManager.GetPanel<PanelChatMotion>().HidePanel();
        }
        else
        {
            UIManager.PopPanel<PanelChatMotion>(new object[] { target.transform.position }, false, this).MotionSelected = OnSelectedMotion;
        }
    }

    private void OnChatMsgChanged(CDChatMsg value)
    {
        // Only team channel 2, the same channel SendChatMsg uses, is shown here.
        if (value.channel != 2) return;
        _chat_dg.ResetToTop();
        //处理数据
        if (value.channel == 2)
        {
            if (value.content == _REMIND_MARK)//处理数据
            {
                // The marker text is replaced on the received message object itself before it is
                // added to the view.
                value.content = "我已准备就绪，快快匹配吧！";
                // Only the leader's device vibrates when a member signals ready.
                if (_self_data != null && _self_data.nLeader) DeviceInductor.instance.Vibrate();
                for (int k = 0; k < _player_list.Count; k++)
                {
                    TeamPlayerItem subItem = _player_list[k];
                    // The sender's slot shows its ready mark, which stays until that slot gets a
                    // different player or empties.
                    if (subItem.data != null && subItem.data.nPlayerID == value.player_id)
                    {
                        subItem.ShowReady();
                    }
                }
            }
            _chat_dg.AddItem(value);
        }
    }

    private void OnSpeechCompletedHandler(KeyValue<int, string> data)
    {
        // Completions from recordings started by another panel are ignored.
        if (PanelSpeechSpeaker.HOLDER != "PanelTeamRoom") return;
        // A positive key is passed on as the duration, with value as the text; otherwise value is
        // shown as a tip.
        if (data.key > 0)
        {
            SendChatMsg(data.value, Singleton<ChatModel>.Instance.LoadSpeechData(), data.key);
        }
        else
        {
            TipsManager.Instance.showTips(data.value);
        }
    }

    private void SendChatMsg(string content, byte[] audioData = null, int duration = 0, int local_id = 0, string url = null)
    {
        content = content ?? "";
        //打包请求消息
        CDChatMsg data = new CDChatMsg();
        // The local clock's ticks are used as the message uid.
        data.msg_uid = (ulong)DateTime.Now.Ticks;
        data.channel = 2;
        // Over-long text is cut to fit the input field's limit. With a limit of 30 and 40
        // characters, the first 27 are kept and "..." is added, giving 30. The result is then
        // passed through WordFiterManager.Fiter.
        data.content = WordFiterManager.Fiter((content.Length > 3 && content.Length > _chat_txt.characterLimit) ? content.Substring(0, _chat_txt.characterLimit - 3) + "..." : content);
        data.id = local_id;
        data.duration = duration;
        // The quick-chat audio URL is passed to ChatModel alongside the message.
        Singleton<ChatModel>.Instance.Req_send_chat(data, url);
    }

    #endregion

    private void ResetView()
    {
        //切换到文字模式
        _fun_btn.isOn = false;
        // Applies the same layout rule as OnFunBtnClick, forced into text mode.
        _fun_btn.transform.Find("Background").GetComponent<Image>().enabled = _fun_btn.isOn ? false : true;
        _chat_txt.gameObject.TrySetActive(_fun_btn.isOn ? false : true);
        _audio_btn.gameObject.TrySetActive(_fun_btn.isOn);
        //清理视图
        _chat_dg.ReShowAllItems(Singleton<ChatModel>.Instance.GetMsgData(EChatChannel.TEAM, false));
        _chat_dg.ResetToTop();

        for (int i = 0; i < _player_list.Count; i++)
        {
            _player_list[i].SetData(null);
        }
        // The start button stays hidden until UpdateTeamView finds that the local player is
        // leader.
        _start_btn.gameObject.TrySetActive(false);
    }

    private void UpdateTeamView()
    {
        // Nothing is drawn until the local player has been found in a team reply.
        if (_data == null || _self_data == null) return;
        if ((EnumGameMode)_data.nMode == EnumGameMode.stage)
        {
            _info_txt.text = "排位赛";
        }
        else
        {
            // The team-mode label adds the name of the game area for the local player's level, or
            // nothing if no area matches.
            TDGameArea area = ConfigManager.GetConfig<Configtb_game>().GetModeArea(EnumGameMode.team, _self_data.nLv);
            _info_txt.text = "团队模式" + (area != null ? area.name : "");
        }
        for (int i = 0; i < _player_list.Count; i++)
        {
            // Example: with 2 members, slots 0 and 1 show them and slots 2 and 3 show the empty
            // placeholder.
            _player_list[i].SetData(i < _data.nTeamInf.Count ? _data.nTeamInf[i] : null);
        }
        // Only one of start and remind is shown: start for the leader, remind for everyone else.
        _start_btn.gameObject.TrySetActive(_self_data != null && _self_data.nLeader);
        _remind_btn.gameObject.TrySetActive(_self_data != null && !_self_data.nLeader);//提醒队长准备
    }

    //接收队伍消息
    void Rec_get_team_inf(rec_get_team_inf rmo)
    {
        PlayerSystem.playerData.nTeamID = rmo.nTeamID;//修改TeamID

        bool _is_leader = _self_data != null && _self_data.nLeader;//上次数据
        // The local entry is found by matching PlayerSystem.PlayerID; if it is absent, _self_data
        // stays null and UpdateTeamView draws nothing.
        _self_data = null;
        for (int i = 0; i < rmo.nTeamInf.Count; i++)
        {
            if (rmo.nTeamInf[i].nPlayerID == PlayerSystem.PlayerID)
            {
                _self_data = rmo.nTeamInf[i];
                break;
            }
        }

        _data = rmo;
        // A change in leader status clears the remind cooldown.
        if (_self_data != null && _is_leader != _self_data.nLeader) _next_remind_time = 0;
        UpdateTeamView();
    }

    void Rec_quit_team(rec_quit_team rmo)
    {
        // Replies that fail CheckNcode are ignored, and the panel stays open.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;
        // nOpt 1 is shown to the player as being kicked out.
        if (rmo.nOpt == 1) TipsManager.Instance.showTips("你被踢出了队伍");
        HidePanel();
        // The last known team mode picks the destination: stage mode returns to PanelStage, and
        // every other mode returns to the hall.
        if (_data != null && _data.nMode == (int)EnumGameMode.stage)
        {
            UIManager.ShowPanel<PanelStage>();
        }
        else
        {
            UIManager.BackToPanelHall();
        }
    }
}
