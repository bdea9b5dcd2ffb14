/*
 * Drives the main player's HUD voice-call and role-icon controls. Pressing the voice button opens
 * the speech speaker and releasing it closes it. Dispatcher events then deliver live recognized
 * text and a final result, which is turned into an open, raise or call command on the player.
 * Every outcome writes a coloured tip into _voice_call_txt, and Update clears that tip once
 * _deadline passes. InitComp must run before any speech event arrives, because the handlers write
 * to the text without a null check.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;
using KeyValueList = KeyValue<int, string>;

/// <summary>
/// 玩家控制器
/// </summary>
public class MainPlayerController : BasePlayerController
{
    #region field
    private GameObject m_role_info;
    private Button _voice_call_btn;
    private Text _voice_call_txt;
    #endregion

    protected MainPlayer player { get { return m_kPlayer as MainPlayer; } }

    #region interface
    /// <summary>
    /// 释放
    /// </summary>
    public override void Release()
    {
    }

    /// <summary>
    /// 重置
    /// </summary>
    public void Reset()
    {
    }

    /// <summary>
    /// Game time at which the tip text is cleared; 0 means no clear is pending, so rebinding a
    /// player cancels any pending clear.
    /// </summary>
    private float _deadline = 0;
    public override void BindPlayer(BasePlayer kBP)
    {
        base.BindPlayer(kBP);
        _deadline = 0f;
    }

    #endregion

    #region override
    protected override void InitComp()
    {
        base.InitComp();
        m_role_info = transform.Find("RoleInfo/RoleIcon").gameObject;
        _voice_call_btn = transform.Find("PlayerControl/BtnVoiceCall").GetComponent<Button>();
        // The voice button stays hidden while a guide is running, which matches the guide check in
        // OnSpeechCompletedHandler.
        _voice_call_btn.gameObject.TrySetActive(!GuideManager.IsGuiding());
        _voice_call_txt = transform.Find("PlayerControl/TxtTipsVoiceCall").GetComponent<Text>();
        _voice_call_txt.text = "";
        UGUIUpDownHandler.Get(_voice_call_btn.gameObject).onPointerDown += OnVoiceCallBtnDown;
        UGUIUpDownHandler.Get(_voice_call_btn.gameObject).onPointerUp += OnVoiceCallBtnUp;

        UGUIClickHandler.Get(m_role_info.gameObject).onPointerClick += OnRoleClick;
    }

    private void OnVoiceCallBtnDown(GameObject target, PointerEventData evt)
    {
        // Unity's overloaded equality makes a destroyed component compare equal to null, so
        // callbacks arriving after destruction stop here.
        if (this == null) return;

        if (PanelSpeechSpeaker.IsShow()) return;

        // A press gives the tip up to 15 seconds; a completed-speech result later shortens this to
        // 1.5 or 3 seconds.
        _deadline = Time.time + 15;
        _voice_call_txt.text = "";

        Driver.SendLogServer(3410, "点击语音叫点");
        PanelSpeechSpeaker.VOICE_CALLING = true;
        PanelSpeechSpeaker.showSpeaker(0, ChatModel.SPEECH_CALL_DATA_URL, true);
    }

    private void OnVoiceCallBtnUp(GameObject target, PointerEventData evt)
    {
        // Release only closes the speaker when it is showing, so a second release does nothing.
        if (PanelSpeechSpeaker.IsShow() == false) return;

        PanelSpeechSpeaker.showSpeaker(1, null, false);
    }

    private void OnRoleClick(GameObject target, PointerEventData evt)
    {
        if (GuideManager.IsGuiding()) return;
        if (this.player == null || this.player.data == null) return;

        UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(this.player.data.nPlayerID, this.player.data.nUID) }, true, null, LayerType.POP, 0.75f);
    }

    protected override void InitEevent()
    {
        base.InitEevent();
        // Each listener added here is removed in RemoveEvent with the same handler reference; if
        // the two lists drift apart, a handler stays subscribed.
        GameDispatcher.AddEventListener<KeyValueList>("speech_call_point_completed", OnSpeechCompletedHandler);
        GameDispatcher.AddEventListener<string>("sdk_speech_sync_updated", OnSpeechSyncHandler);
    }

    protected override void RemoveEvent()
    {
        base.RemoveEvent();
        GameDispatcher.RemoveEventListener<KeyValueList>("speech_call_point_completed", OnSpeechCompletedHandler);
        GameDispatcher.RemoveEventListener<string>("sdk_speech_sync_updated", OnSpeechSyncHandler);
    }

    /// <summary>
    /// 是否可以控制该玩家
    /// </summary>
    public bool canControl { get { return false; } }

    protected override void Update()
    {
        // Update only clears the tip; a deadline of 0 is skipped, so the text stays until the next
        // event sets a deadline.
        if (_deadline > 0 && Time.time >= _deadline)
        {
            _deadline = 0;
            if (_voice_call_txt != null)
                _voice_call_txt.text = "";
        }
    }

    #endregion

    private void OnSpeechSyncHandler(string value)
    {
        if (this == null) return;

        // Shows the partial recognized text as it streams in, after passing it through
        // ReplaceBigNums.
        _voice_call_txt.text = MyUtil.ReplaceBigNums(value);
    }

    private void OnSpeechCompletedHandler(KeyValueList data)
    {
        if (this == null) return;

        var gameCmd = EGameOptCmd.NONE;
        var msg = string.Empty;

        // Successful results show for 1.5 seconds, and each rejection branch below extends this to
        // 3 seconds.
        _deadline = Time.time + 1.5f;

        if (!this.player.isActive || GuideManager.IsGuiding())
        {
            _deadline = Time.time + 3;
            msg = "<color=#ff000086>等你开始比赛了再试吧！</color>";
        }
        else if (data.key != 0)
        {
            // A result with key 0 skips recognition and falls through to the random hint below.
            string speech = MyUtil.ReplaceBigNums(data.value);
            int diceNum = 0;
            int dicePoint = 0;
            gameCmd = WorldManager.singleton.RecogCallCmd(speech, out msg, out diceNum, out dicePoint);
            if (gameCmd == EGameOptCmd.OPEN)
            {
                Driver.SendLogServer(3704, "语音命令-开: {0}-->{1}", speech, msg);
                msg = string.Format("<color=#00ff0086>{0}</color>", msg);
                this.player.OpenCrapsHandler();
            }
            else if (gameCmd == EGameOptCmd.UP || gameCmd == EGameOptCmd.CALL)
            {
                if (this.player.isForbid || this.player.status != EnumPlayerStatus.calling)
                {
                    _deadline = Time.time + 3;
                    msg = "<color=#ff000086>等等，现在还不是叫点的时候呢！</color>";
                    _voice_call_txt.text = msg;
                    return;
                }
                // The current bid comes from the room and falls back to the player's own values
                // when the room value is 0.
                int curDiceNum = WorldManager.singleton.RoomCurDiceNum > 0 ? WorldManager.singleton.RoomCurDiceNum : MainPlayer.singleton.PlayerDiceNum;
                int curDicePoint = WorldManager.singleton.RoomCurDicePoint > 0 ? WorldManager.singleton.RoomCurDicePoint : MainPlayer.singleton.PlayerDicePoint;
                if (gameCmd == EGameOptCmd.UP)
                {
                    Driver.SendLogServer(3705, "语音命令-加: {0}-->{1}", speech, msg);
                    // A raise adds one die at the same point, for example a current bid of 3 fives
                    // becomes 4 fives.
                    diceNum = curDiceNum + 1;
                    dicePoint = curDicePoint;
                }
                else
                {
                    // A partial call fills in the missing half from the current bid, for example
                    // saying only "5 dice" against 3 fours gives 5 fours; if neither part was
                    // heard, both stay 0 and the legality check decides.
                    if (diceNum > 0)
                    {
                        dicePoint = dicePoint > 0 ? dicePoint : curDicePoint;
                    }
                    else if (dicePoint > 0)
                    {
                        diceNum = curDiceNum;
                    }
                }
                if (WorldManager.IsCallPointWithLawful(diceNum, dicePoint, true))
                {
                    msg = string.Format("<color=#00ff0086>{0}</color>", msg);
                    //这里提前设置命令，会在叫点完成后发给服务器的时候使用
                    Singleton<ChatModel>.Instance.InvalidCallData(speech, data.key, gameCmd);
                    // The speech data set just above is cleared right after CallHandler, so it is
                    // attached only to this one call.
                    this.player.dragCallPoint(diceNum, dicePoint, false);
                    this.player.CallHandler();
                    Singleton<ChatModel>.Instance.InvalidCallData(null, 0, EGameOptCmd.NONE);
                }
                else
                {
                    _deadline = Time.time + 3;
                    msg = string.Format("<color=#ff000086>{0}\n（语音叫点无效）</color>", msg);
                }
            }
            else
            {
                // Any other recognized command is treated as unrecognized so that the hint branch
                // below runs.
                gameCmd = EGameOptCmd.NONE;
                msg = string.Empty;
            }
        }
        if (gameCmd == EGameOptCmd.NONE && string.IsNullOrEmpty(msg))
        {
            // Hint odds: 0–9 gives the first hint (10%), 10–29 the second (20%), and the rest the
            // third (70%).
            int ret = UnityEngine.Random.Range(0, 100);
            if (ret < 10)
            {
                msg = "“顶”一下对手没什么大不了的！";
            }
            else if (ret < 30)
            {
                msg = "会不会有什么奇怪的命令可以“抢开”呢？";
            }
            else
            {
                msg = "或者你应该试试“6个6”这样子的命令！";
            }
            _deadline = Time.time + 3;
            msg = string.Format("<color=#ff000086>{0}</color>", msg);
        }

        // Every path ends here except the early return for calling out of turn, which sets the
        // text itself.
        _voice_call_txt.text = msg;
    }
}
