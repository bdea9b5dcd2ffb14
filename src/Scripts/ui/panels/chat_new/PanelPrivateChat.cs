/*
 * Runs the private chat screen, where the left column shows recent conversations or a paged list
 * of followed players, and the right column shows the messages of the selected conversation with
 * text, voice and emoji input. Choosing a recent record or a friend sets _chat_session and
 * ChatModel.current_session, and later sends and message-change events are scoped to that
 * session's uid. Outgoing text and speech both pass through SendChatMsg to
 * ChatModel.Req_send_chat, and incoming changes arrive as events registered in InitEvent. Friend
 * pages are requested from SocialModel with bit 0x1 of _opt_mask raised, and Rec_get_follow
 * accepts a reply only while that bit is set. OnHide clears the session state and saves ChatModel
 * data.
 */
using UnityEngine.EventSystems;
using protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using UnityEngine.UI;

public class PanelPrivateChat : BasePanel
{
    #region 变量
    /// <summary>
    /// 面板框架
    /// </summary>
    private RectTransform _private_frame;
    /// <summary>
    /// 返回按钮
    /// </summary>
    private Button _p_back_btn;
    /// <summary>
    /// 玩家搜索输入框
    /// </summary>
    private InputField _p_search_txt;
    /// <summary>
    /// 创建聊天按钮
    /// </summary>
    private Button _p_create_btn;
    /// <summary>
    /// 聊天记录栏目
    /// </summary>
    private Transform _p_record_canvas;
    /// <summary>
    /// 好友列表栏目
    /// </summary>
    private Transform _p_friend_canvas;
    /// <summary>
    /// 聊天记录
    /// </summary>
    private DataGrid _p_record_dg;
    /// <summary>
    /// 好友列表
    /// </summary>
    private DataGrid _p_friend_dg;
    /// <summary>
    /// 创建聊天对象取消按钮
    /// </summary>
    private Button _p_cancel_btn;
    /// <summary>
    /// 打开聊天对象确定按钮
    /// </summary>
    private Button _p_confirm_btn;
    /// <summary>
    /// 聊天显示器
    /// </summary>
    private ChatView _p_chat_dg;
    /// <summary>
    /// 输入模式转换器
    /// </summary>
    private Toggle _p_switch_btn;
    /// <summary>
    /// 输入框
    /// </summary>
    private InputField _p_chat_txt;
    /// <summary>
    /// 语音输入
    /// </summary>
    private Button _p_audio_btn;
    /// <summary>
    /// 情感按钮
    /// </summary>
    private Button _p_emo_btn;
    /// <summary>
    /// 操作掩码
    /// </summary>
    private uint _opt_mask = 0;
    /// <summary>
    /// 当前选中的聊天记录
    /// </summary>
    private CDRecentChat _chat_session;
    /// <summary>
    /// 好友数据
    /// </summary>
    private rec_get_follow _friend_data;
    #endregion

    #region 接口
    public PanelPrivateChat()
    {
        // The prefab and the chat atlas are preloaded so that Init can find every child path by
        // name.
        SetPanelLoadNoMask(true);
        SetPanelPrefabPath("UI/Chat/PanelPrivateChat");
        AddPreLoadRes("UI/Chat/PanelPrivateChat", EResType.UI);
        AddPreLoadRes("Atlas/Chat", EResType.Atlas);
    }

    public override void Init()
    {
        _private_frame = transform.Find("private_frame") as RectTransform;
        var f = _private_frame;
        _p_record_canvas = f.Find("list_canvas/record_list");
        _p_friend_canvas = f.Find("list_canvas/friend_list");
        _p_back_btn = f.Find("list_canvas/back_btn").GetComponent<Button>();
        _p_cancel_btn = f.Find("list_canvas/friend_list/cancel_btn").GetComponent<Button>();
        _p_confirm_btn = f.Find("list_canvas/friend_list/confirm_btn").GetComponent<Button>();
        _p_create_btn = f.Find("list_canvas/create_btn").GetComponent<Button>();
        _p_search_txt = f.Find("list_canvas/search_txt").GetComponent<InputField>();
        GameObjectHelper.GetComponent<InputFieldFix>(_p_search_txt.gameObject);
        // The record, friend and message lists each hide their Render template and hand it to
        // their grid as the prototype for new rows.
        _p_record_dg = f.Find("list_canvas/record_list/content").gameObject.AddComponent<DataGrid>();
        var record_item = f.Find("list_canvas/record_list/content/Render").gameObject;
        record_item.TrySetActive(false);
        _p_record_dg.SetItemRender(record_item, typeof(ChatRecordItem));
        _p_friend_dg = f.Find("list_canvas/friend_list/content").gameObject.AddComponent<DataGrid>();
        var friend_item = f.Find("list_canvas/friend_list/content/Render").gameObject;
        friend_item.TrySetActive(false);
        _p_friend_dg.SetItemRender(friend_item, typeof(ChatFriendItem));
        // The friend grid does not auto-select its first row, because selecting a friend
        // immediately opens a conversation.
        _p_friend_dg.autoSelectFirst = false;
        _p_chat_dg = f.Find("chat_canvas/msg_canvas/content").gameObject.AddComponent<ChatView>();
        var msg_item = f.Find("chat_canvas/msg_canvas/content/Render").gameObject;
        msg_item.TrySetActive(false);
        _p_chat_dg.SetItemRender(msg_item, typeof(ChatPrivateMsgItem));
        _p_switch_btn = f.Find("chat_canvas/op_canvas/Toggle").GetComponent<Toggle>();
        _p_chat_txt = f.Find("chat_canvas/op_canvas/InputField").GetComponent<InputField>();
        // The chat field's length cap comes from the system parameter table instead of the prefab.
        _p_chat_txt.characterLimit = Configtb_system_param.PrivateChatLimit;
        GameObjectHelper.GetComponent<InputFieldFix>(_p_chat_txt.gameObject);
        _p_audio_btn = f.Find("chat_canvas/op_canvas/audio_btn").GetComponent<Button>();
        _p_emo_btn = f.Find("chat_canvas/op_canvas/emo_btn").GetComponent<Button>();
        _p_record_canvas.gameObject.TrySetActive(true);
        _p_friend_canvas.gameObject.TrySetActive(false);
    }

    public override void InitEvent()
    {
        //好友列表拖拽
        UGUIDragHandler.Get(_p_friend_canvas.gameObject).onEndDrag += OnFriendListDragEnd;
        //聊天记录列表选中
        _p_record_dg.onItemSelected = OnRecordSelected;
        //好友列表选中
        _p_friend_dg.onItemSelected = OnFriendSelected;

        //聊天输入框回掉
        GameObjectHelper.GetComponent<InputFieldFix>(_p_chat_txt.gameObject).onEndEdit += OnEditChatSend;

        UGUIClickHandler.Get(_p_back_btn.gameObject).onPointerClick += (GameObject target, PointerEventData eventData) =>
        {
            HidePanel();
        };
        //创建聊天对象按钮
        UGUIClickHandler.Get(_p_create_btn.gameObject).onPointerClick += OnPrivateCreateBtnClick;
        //创建聊天对象取消按钮
        UGUIClickHandler.Get(_p_cancel_btn.gameObject).onPointerClick += OnPrivateCancelBtnClick;
        //创建聊天对象确定按钮
        UGUIClickHandler.Get(_p_confirm_btn.gameObject).onPointerClick += OnPrivateCancelBtnClick;
        //输入方式转换
        UGUIClickHandler.Get(_p_switch_btn.gameObject).onPointerClick += OnSwitchInputModeHandler;
        //表情按钮
        UGUIClickHandler.Get(_p_emo_btn.gameObject).onPointerClick += OnEMOBtnClick;
        UGUIUpDownHandler.Get(_p_audio_btn.gameObject).onPointerDown += (GameObject gobj, PointerEventData data) =>
        {
            EChatChannel channel = EChatChannel.PRIVATE;
            // The channel is fixed to PRIVATE, so the test reduces to whether a conversation with
            // a uid is selected.
            if ((channel == EChatChannel.PRIVATE && (_chat_session == null || string.IsNullOrEmpty(_chat_session.uid))))
            {
                TipsManager.Instance.showTips("请先选择一个聊天对象！");
                return;
            }
            // A press is ignored while the speaker panel is already showing.
            if (PanelSpeechSpeaker.IsShow())
            {
                return;
            }
            // HOLDER marks this panel as the one recording, and OnSpeechCompletedHandler checks it
            // before sending anything.
            PanelSpeechSpeaker.HOLDER = "PanelPrivateChat";
            PanelSpeechSpeaker.showSpeaker(0);
        };
        UGUIUpDownHandler.Get(_p_audio_btn.gameObject).onPointerUp += (GameObject gobj, PointerEventData data) =>
        {
            // Pressing calls showSpeaker with 0 and releasing calls it with 1.
            PanelSpeechSpeaker.showSpeaker(1);
        };

        AddEventListener<KeyValue<int, string>>("sdk_speech_complete", OnSpeechCompletedHandler);
        AddEventListener<CDChatMsg>("chat_game_msg_changed", OnChatMsgChanged);
        AddEventListener<CDRecentChat, bool>("chat_recent_data_changed", OnChatRecentDataChanged);
    }

    public override void OnShow()
    {
        BubbleManager.SetBubble("ChatNewMsg", false);
        _p_search_txt.text = "";
        _p_switch_btn.isOn = false;
        // Passing the toggle with a null event applies the reset isOn=false, so the panel always
        // opens in text mode.
        OnSwitchInputModeHandler(_p_switch_btn.gameObject, null);

        _friend_data = null;
        _p_record_canvas.gameObject.TrySetActive(true);
        _p_friend_canvas.gameObject.TrySetActive(false);
        // The record grid gets a snapshot array of recent_data, so later changes to the model need
        // an explicit refresh (see OnChatRecentDataChanged).
        _p_record_dg.Data = Singleton<ChatModel>.Instance.recent_data.ToArray();
        _p_record_dg.ResetScrollPosition(0);

        if (HasParams())
        {
            // An opener can pass a CRelationsListInf as the first parameter to jump straight into
            // a conversation with that player.
            CRelationsListInf data = m_params.Length > 0 ? (CRelationsListInf)m_params[0] : null;
            if (data != null && !string.IsNullOrEmpty(data.nUID))
            {
                OnFriendSelected(data);
            }
        }
    }

    public override void OnHide()
    {
        // Clearing the mask drops any friend-page request still in flight, so a late reply is
        // ignored by Rec_get_follow.
        _opt_mask = 0;
        _friend_data = null;
        _chat_session = null;
        Singleton<ChatModel>.Instance.current_session = null;
        _p_record_dg.Data = new object[] { };

        // The hall chat panel is told to reset its small private view only if it is currently
        // open.
        PanelHallChat hall_panel = UIManager.GetPanel<PanelHallChat>();
        if (hall_panel != null && hall_panel.IsOpen())
        {
            hall_panel.ResetPrivateLittlePanel();
        }
        Singleton<ChatModel>.Instance.SaveData(false);
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
        // Destruction runs the same cleanup and save as hiding.
        OnHide();
    }

    public override void Update()
    {
    }
    #endregion

    #region 逻辑处理
    private void OnEMOBtnClick(GameObject target, PointerEventData evt)
    {
        // The emoji button works as a toggle, and a second click closes an open motion panel
        // instead of opening another.
        if (UIManager.IsOpen<PanelChatMotion>())
        {
            UIManager.GetPanel<PanelChatMotion>().HidePanel();
            return;
        }
        UIManager.PopChatPanel<PanelChatMotion>(new object[] {
            target.transform.position, Vector2.zero , Vector2.right
        }, false, this).MotionSelected = OnSelectedMotion;
    }

    private void OnSelectedMotion(string key)
    {
        UIManager.HidePanel<PanelChatMotion>();
        // The chosen emoji key is appended at the end of the text, and the field is refocused so
        // typing can continue.
        _p_chat_txt.text += key;
        _p_chat_txt.ActivateInputField();

    }

    private void OnSwitchInputModeHandler(GameObject target, PointerEventData evt = null)
    {

        // When the toggle is on, the voice button replaces the text field and the toggle's
        // background image is hidden, and when it is off the reverse applies.
        _p_switch_btn.transform.Find("Background").GetComponent<Image>().enabled = !_p_switch_btn.isOn;
        _p_audio_btn.gameObject.TrySetActive(_p_switch_btn.isOn);
        _p_chat_txt.gameObject.TrySetActive(!_p_switch_btn.isOn);
    }

    private void OnEditChatSend(string str)
    {
        // Input that is only whitespace is rejected with a tip.
        string text = str.Trim();
        if (string.IsNullOrEmpty(text))
        {
            TipsManager.Instance.showTips("输入不能为空");
            return;
        }
        if (_chat_session != null && !string.IsNullOrEmpty(_chat_session.uid))
        {
            // The field is cleared only when a target exists, so typed text is kept if no
            // conversation is selected.
            _p_chat_txt.text = "";
            SendChatMsg(EChatChannel.PRIVATE, text, _chat_session.uid);
            return;
        }
        TipsManager.Instance.showTips("请先选择聊天对象！");
    }

    private void OnFriendListDragEnd(GameObject target, PointerEventData evt)
    {
        // Another page is requested only when the grid's verticalPos is at or below 0 and the
        // server reported more pages than are loaded, for example nCurPage 2 of nTotalPage 3 asks
        // for page 3.
        if (_p_friend_dg.verticalPos <= 0f && _friend_data != null && _friend_data.nTotalPage > _friend_data.nCurPage)
        {
            _opt_mask |= (byte)0x1;
            Singleton<SocialModel>.Instance.Req_get_follow(1, 1, _friend_data.nCurPage + 1);
        }
    }
    /// <summary>
    /// 聊天记录创建按钮
    /// </summary>
    /// <param name="target"></param>
    /// <param name="evt"></param>
    private void OnPrivateCreateBtnClick(GameObject target, PointerEventData evt)
    {
        // The handler does nothing if the friend list is already showing.
        if (_p_friend_canvas.gameObject.activeSelf)
        {
            return;
        }

        _p_record_canvas.gameObject.TrySetActive(false);
        _p_friend_canvas.gameObject.TrySetActive(true);

        // On first open the list stays empty until Rec_get_follow stores page 1 and fills the
        // grid, and afterwards the cached pages are shown immediately.
        if (_friend_data == null)
        {
            _opt_mask |= (byte)0x1;
            Singleton<SocialModel>.Instance.Req_get_follow(1, 1, 1);
            return;
        }

        _p_friend_dg.Data = _friend_data.nRelationList.ToArray();
        _p_friend_dg.ResetScrollPosition(0);
    }

    private void OnRecordSelected(object render_data)
    {
        CDRecentChat data = render_data  as CDRecentChat;
        
        if (data == null)
        {
            // A null selection clears the message view and leaves _chat_session unchanged.
            _p_chat_dg.Clear();
            return;
        }

        _chat_session = data;
        
        if(_chat_session.unread > 0)
        {
            // InvalidPrivate is called only when this conversation had unread messages, and the
            // count is then zeroed.
            Singleton<ChatModel>.Instance.InvalidPrivate();
        }
        _chat_session.unread = 0;

        Singleton<ChatModel>.Instance.current_session = _chat_session;

        var items = _p_record_dg.ItemRenders;
        
        // Only the row whose render data is this same session object is redrawn, so its unread
        // display matches the zeroed count.
        if (items != null && items.Count > 0)
        {
            for (int i = 0, count = items.Count; i < count; ++i)
            {
                if (items[i].m_renderData == _chat_session)
                {
                    items[i].SetData(_chat_session);
                    break;
                }
            }
        }

        // The full private history for the uid replaces the view contents.
        _p_chat_dg.ReShowAllItems(Singleton<ChatModel>.Instance.GetPrivateMsgData(_chat_session.uid));
        _p_chat_dg.ResetToTop();
    }

    private void OnFriendSelected(object render_data)
    {
        CRelationsListInf data = render_data as CRelationsListInf;
        if(data == null || string.IsNullOrEmpty(data.nUID))
        {
            return;
        }
        OnPrivateCancelBtnClick(null);
        // AddRecentData returns the session object that the record list will hold, and that
        // object, not a new one, becomes the current session.
        _chat_session = Singleton<ChatModel>.Instance.AddRecentData(new CDRecentChat(data.nUID, data.nName, (uint)data.nSex, data.nIcon, data.nIP, PlayerSystem.PlayerID, data.nGirlPrivil, data.nStage, data.nVip), true, false);

        if (_chat_session.unread > 0)
        {
            Singleton<ChatModel>.Instance.InvalidPrivate();
        }
        _chat_session.unread = 0;
        Singleton<ChatModel>.Instance.current_session = _chat_session;
        // The record grid is rebuilt from the model before SelectItem, so the session just added
        // is present as a row.
        _p_record_dg.Data = Singleton<ChatModel>.Instance.recent_data.ToArray();
        _p_record_dg.SelectItem(_chat_session);

        // A "started a private chat" marker message carrying the friend's profile fields is sent
        // only when IsHasRecentChat reports no earlier chat with that uid.
        if (!Singleton<ChatModel>.Instance.IsHasRecentChat(data.nUID))
        {
            Singleton<ChatModel>.Instance.SendPrivateChatMsg(string.Format("【{0}】发起了私聊", PlayerSystem.playerData.nNick), data.nUID, ELinkType.MARK_CHAT.ToString(), data.nName, data.nIcon, data.nSex, data.nIP, data.nGirlPrivil, data.nStage, data.nVip);
        }
    }
    /// <summary>
    /// 创建聊天对象取消
    /// </summary>
    /// <param name="target"></param>
    private void OnPrivateCancelBtnClick(GameObject target, PointerEventData evt = null)
    {
        _p_record_canvas.gameObject.TrySetActive(true);
        _p_friend_canvas.gameObject.TrySetActive(false);
    }
    #endregion

    #region 逻辑通知
    private void OnSpeechCompletedHandler(KeyValue<int, string> data)
    {
        // Speech results that another panel started are ignored.
        if (PanelSpeechSpeaker.HOLDER != "PanelPrivateChat")
        {
            return;
        }
        // A positive key is the recording duration and goes with the loaded speech bytes, and
        // otherwise value is an error text shown as a tip.
        if (data.key > 0)
        {
            SendChatMsg(EChatChannel.PRIVATE, data.value, _chat_session != null ? _chat_session.uid : null, Singleton<ChatModel>.Instance.LoadSpeechData(), data.key);
            return;
        }
        TipsManager.Instance.showTips(data.value);
    }

    private void OnChatMsgChanged(CDChatMsg value)
    {
        // Only private-channel messages matter here.
        if(value.channel != (int)EChatChannel.PRIVATE)
        {
            return;
        }

        if(_chat_session != null)
        {
            // A message is added if the current partner is either sender or receiver, so both
            // incoming and echoed outgoing messages appear.
            if(_chat_session.uid == value.from_uid || _chat_session.uid == value.to_uid)
            {
                _p_chat_dg.ResetToTop();
                _p_chat_dg.AddItem(value);
            }
        }
    }

    private void OnChatRecentDataChanged(CDRecentChat value, bool reset)
    {
        // When the event has no session, or the model's count differs from the grid's, the grid is
        // rebuilt and the current session is reselected, since rows were added or removed.
        if(value == null || _p_record_dg.Data == null || _p_record_dg.Data.Length != Singleton<ChatModel>.Instance.recent_data.Count)
        {
            _p_record_dg.Data = Singleton<ChatModel>.Instance.recent_data.ToArray();
            _p_record_dg.SelectItem(_chat_session);
            return;
        }
        var lst = _p_record_dg.ItemRenders;
        // With equal counts, only the render whose uid matches is redrawn in place.
        for(int i = 0; i < lst.Count; ++i)
        {
            ChatRecordItem item = lst[i] as ChatRecordItem;
            if(item.data.uid == value.uid)
            {
                item.SetData(value);
                break;
            }
        }
        if (reset)
        {
            // reset rebuilds the grid afterward as well, to pick up any reordering in recent_data.
            _p_record_dg.Data = Singleton<ChatModel>.Instance.recent_data.ToArray();
        }
    }
    #endregion

    #region 逻辑请求
    //发送聊天信息
    private void SendChatMsg(EChatChannel channel, string content, string target = null, byte[] audioData = null, int duration = 0, int local_id = 0, string url = null)
    {
        content = content ?? "";
        CDChatMsg data = new CDChatMsg();
        // The message id is the current local time in ticks.
        data.msg_uid = (ulong)DateTime.Now.Ticks;
        data.channel = (int)channel;
        // The content is passed through WordFiterManager.Fiter before it is sent.
        data.content = WordFiterManager.Fiter(content);
        data.to_uid = target;
        data.id = local_id;
        data.duration = duration;
        Singleton<ChatModel>.Instance.Req_send_chat(data, url);
    }

    //接受私聊消息读取
    private void Rec_read_personal_msg(rec_read_personal_msg rmo)
    {
        // Rebuilds the record grid from the model and resets its scroll position.
        _p_record_dg.Data = Singleton<ChatModel>.Instance.recent_data.ToArray();
        _p_record_dg.ResetScrollPosition();
    }

    private void Rec_get_follow(rec_get_follow rmo)
    {
        // Replies arriving without a pending request flagged in bit 0x1 are ignored.
        if (0 == (_opt_mask & (byte)0x1))
        {
            return;
        }

        // Setting and then toggling bit 0x1 always leaves it cleared, whatever its prior value.
        _opt_mask |= (byte)0x1;
        _opt_mask ^= (byte)0x1;
        // Only the next expected page is accepted, for example with pages 1 and 2 loaded num is 3,
        // so a page 2 reply is dropped and page 3 is appended.
        int num = _friend_data == null ? 1 : _friend_data.nCurPage + 1;
        if (_friend_data == null)
        {
            if (rmo.nCurPage == num)
            {
                _friend_data = rmo;
            }
        }
        else if (rmo.nCurPage == num)
        {
            _friend_data.nCurPage = rmo.nCurPage;
            _friend_data.nRelationList.AddRange(rmo.nRelationList);
        }

        if (_friend_data != null)
        {
            _p_friend_dg.Data = _friend_data.nRelationList.ToArray();
        }
    }
    #endregion
}
