/*
 * Lets the player type or record one custom quick chat message and save it, moving between an edit
 * frame and a confirm frame. OnShow copies the passed entry, if any, into a working TDChat (_data)
 * and keeps the original in _old_data. Ending text input, or a finished speech recording, fills
 * _data and switches to the confirm frame. From there, closing rolls _data back and returns to
 * editing, replay plays the voice, and confirm checks the message, saves it through ChatModel and
 * dispatches chat_custom_updated.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelCustomChat : BasePanel
{
    /// <summary>
    /// Used both as the input's character limit and in the save check, so both stop at 20
    /// characters.
    /// </summary>
    private const int _LIMIT_CHAT = 20;
    
    private GameObject _eidt_frame;
    private GameObject _confirm_frame;

    private Button _edit_close_btn;
    private InputField _input_txt;
    private Button _audio_btn;

    private Button _confirm_close_btn;
    private Button _confirm_btn;
    private Button _replay_btn;
    private Text _tips_txt;
    
    private TDChat _old_data;
    private TDChat _data;

    public PanelCustomChat()
    {
        SetPanelPrefabPath("UI/Chat/PanelCustomChat");
        SetTextureMask(true);

        AddPreLoadRes("UI/Chat/PanelCustomChat", EResType.UI);
    }
    public override void Init()
    {
        _eidt_frame = transform.Find("EditFrame").gameObject;
        _confirm_frame = transform.Find("ConfirmFrame").gameObject;
        
        _edit_close_btn = transform.Find("EditFrame/close_btn").GetComponent<Button>();
        _input_txt = transform.Find("EditFrame/InputField").GetComponent<InputField>();
        _input_txt.characterLimit = _LIMIT_CHAT;

        GameObjectHelper.GetComponent<InputFieldFix>(_input_txt.gameObject);

        _audio_btn = transform.Find("EditFrame/Button").GetComponent<Button>();
        
        _confirm_close_btn = transform.Find("ConfirmFrame/btnClose").GetComponent<Button>();
        _confirm_btn = transform.Find("ConfirmFrame/btnOk").GetComponent<Button>();
        _replay_btn = transform.Find("ConfirmFrame/btnCancel").GetComponent<Button>();
        _tips_txt = transform.Find("ConfirmFrame/Text").GetComponent<Text>();
    }

    public override void InitEvent()
    {
        // Tapping the panel background commits the typed text the same way ending the edit does.
        // It is ignored while the confirm frame is up, so it cannot overwrite the message being
        // shown.
        UGUIClickHandler.Get(transform.gameObject).onPointerClick += (target, eventData) =>
        {
            if (_confirm_frame.activeSelf)
            {
                return;
            }
            OnCustomChatEditEnd(_input_txt.text);
        };

        UGUIClickHandler.Get(_edit_close_btn.gameObject).onPointerClick += (target, eventData) =>
        {
            HidePanel();
        };

        _input_txt.GetComponent<InputFieldFix>().onEndEdit += OnCustomChatEditEnd;

        UGUIUpDownHandler.Get(_audio_btn.gameObject).onPointerDown += OnAudioBtnDown;
        UGUIUpDownHandler.Get(_audio_btn.gameObject).onPointerUp += OnAudioBtnUp;

        UGUIClickHandler.Get(_confirm_close_btn.gameObject).onPointerClick += (target, eventData) =>
        {
            // Only duration, audio and content are rolled back; the id stays as OnShow set it.
            // With no passed entry, the edits remain in _data.
            if (_old_data != null)
            {
                _data.duration = _old_data.duration;
                _data.audio = _old_data.audio;
                _data.content = _old_data.content;
            }
            ShowEditFrame();
        };

        UGUIClickHandler.Get(_replay_btn.gameObject).onPointerClick += OnReplayBtnClick;
        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += OnConfirmBtnClick;
        
        AddEventListener<KeyValue<int, string>>("speech_custom_completed", OnSpeechCustomHandler);
    }

    public override void OnShow()
    {
        // Closes any open speaker before a fresh session; OnHide does the same when the panel
        // leaves.
        PanelSpeechSpeaker.closeSpeaker();
        _data = new TDChat();
        _old_data = null;
        
        if (HasParams())
        {
            // The optional first parameter is the entry being edited. Its id is carried into _data
            // and later passed to SaveCustomChat.
            _old_data = m_params.Length > 0 ? (TDChat) m_params[0] : null;
            if (_old_data != null)
            {
                _data.id = _old_data.id;
                _data.duration = _old_data.duration;
                _data.audio = _old_data.audio;
                _data.content = _old_data.content;
            }
        }
        
        ShowEditFrame();
    }

    public override void OnHide()
    {
        PanelSpeechSpeaker.closeSpeaker();
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
    }

    public override void Update()
    {
    }

    private void ShowConfirmFrame()
    {
        _eidt_frame.gameObject.TrySetActive(false);
        _confirm_frame.gameObject.TrySetActive(true);
        // Replay is offered only when the message has a voice duration above zero.
        _replay_btn.gameObject.TrySetActive(_data.duration > 0);
        _confirm_frame.gameObject.TrySetActive(true);

        _tips_txt.text = string.Format("你录入的快捷消息是: \n<color=#00ff00>{0}</color>\n确认无误，请点击保存按钮！", _data.content);
    }

    private void ShowEditFrame()
    {
        _confirm_frame.gameObject.TrySetActive(false);
        _eidt_frame.gameObject.TrySetActive(true);

        // Null content shows as an empty field.
        _input_txt.text = _data.content ?? "";
    }

    private void OnConfirmBtnClick(GameObject target, PointerEventData evt)
    {
        OnConfirmSaveData(_data.content, _data.duration);
    }

    private void OnReplayBtnClick(GameObject target, PointerEventData evt)
    {
        // With no recorded duration there is nothing to play, so only a tip is shown.
        if (_data.duration == 0)
        {
            TipsManager.Instance.showTips("无语音内容");
            return;
        }
        Singleton<ChatModel>.Instance.StopSpeech();
        // A stored audio path is used first. A fresh recording sets audio to null, so it replays
        // from ChatModel.SPEECH_CUSTOM_DATA_URL, the same URL the recording was started with.
        SdkManager.PlaySpeech(null, !string.IsNullOrEmpty(_data.audio) ? _data.audio : ChatModel.SPEECH_CUSTOM_DATA_URL);
    }

    private void OnSpeechCustomHandler(KeyValue<int, string> data)
    {
        // A positive key is the recorded duration and value is the recognized text. Zero or less
        // means failure, and value is the message to show.
        if (data.key > 0)
        {
            _data.duration = data.key;
            _data.audio = null;
            _data.content = data.value;
            
            ShowConfirmFrame();
        }
        else
        {
            TipsManager.Instance.showTips(data.value);
        }
    }

    private void OnAudioBtnDown(GameObject target, PointerEventData evt)
    {
        if (PanelSpeechSpeaker.IsShow())
        {
            return;
        }
        // The flag is set before the speaker opens in mode 0 with the custom URL; releasing the
        // button calls mode 1. A press while the speaker is already showing does nothing.
        PanelSpeechSpeaker.CUSTOM_RECORDING = true;
        PanelSpeechSpeaker.showSpeaker(0, ChatModel.SPEECH_CUSTOM_DATA_URL, false);
    }

    private void OnAudioBtnUp(GameObject target, PointerEventData evt)
    {
        PanelSpeechSpeaker.showSpeaker(1, null, false);
    }

    private void OnCustomChatEditEnd(string value)
    {
        // Empty text only shows a tip and keeps the edit frame open.
        if (string.IsNullOrEmpty(value))
        {
            TipsManager.Instance.showTips("未有输入任何内容");
        }
        else
        {
            _data.content = value;
            ShowConfirmFrame();
        }
    }

    private void OnConfirmSaveData(string content, int duration = 0)
    {
        // Rejects empty content, more than 20 characters or a duration above 8. For example, 21
        // characters or a duration of 9 shows the limit tip and returns to editing with _data kept
        // as it is.
        if (string.IsNullOrEmpty(content) || content.Length > _LIMIT_CHAT || duration > 8)
        {
            TipsManager.Instance.showTips("自定义快捷消息最多20字，语音不可超过8秒");
            ShowEditFrame();
            return;
        }

        // On success the panel hides first, then the entry is saved with _data's id, and listeners
        // are told through chat_custom_updated.
        HidePanel();
        TipsManager.Instance.showTips("保存成功！");
        Singleton<ChatModel>.Instance.SaveCustomChat(content, duration, _data != null ? _data.id : 0);
        GameDispatcher.Dispatch("chat_custom_updated");
    }
}
