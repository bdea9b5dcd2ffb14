/*
 * Edits the player's voice signature. Pressing and releasing the voice button starts and stops a
 * recording through PanelSpeechSpeaker, and the "speech_custom_completed" event reports the
 * result. A fresh recording is kept in _data.content as ChatModel.SPEECH_SIGN_DATA_URL, while an
 * already-uploaded signature is kept in _data.audio. Confirming uploads the recording;
 * "speech_sign_upload_completed" then stores the returned code, sends the encoded code and
 * duration to the server through SocialModel.ReqEditInfo, and closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 编辑语音签名
/// </summary>
public class PanelEditVoiceSign : BasePanel
{
    private Button _close_btn;
    private Button _voice_btn;  //语音留言按钮
    private RectTransform _voice_trans;
    private Image _voice_icon;
    private Text _voice_txt;
    private Button _confirm_btn;
    /// <summary>
    /// Shared by every handler: audio is an uploaded voice code, content marks a fresh local
    /// recording, duration is in seconds; whenever content is set it wins over audio.
    /// </summary>
    private TDChat _data = new TDChat();

    public PanelEditVoiceSign()
    {
        SetPanelPrefabPath("UI/Social/PanelEditVoiceSign");

        AddPreLoadRes("UI/Social/PanelEditVoiceSign", EResType.UI);
    }

    public override void Init()
    {
        Transform _bg = transform.Find("frame");

        _close_btn = _bg.Find("close_btn").GetComponent<Button>();

        _confirm_btn = _bg.Find("confirm_btn").GetComponent<Button>();
        _voice_btn = _bg.Find("voice_btn").GetComponent<Button>();
        _voice_trans = _bg.Find("voice") as RectTransform;
        _voice_icon = _bg.Find("voice/Image").GetComponent<Image>();
        _voice_txt = _bg.Find("voice/Text").GetComponent<Text>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (GameObject target, UnityEngine.EventSystems.PointerEventData eventData) =>
        {
            HidePanel();
        };

        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += OnConfirmBtnClick;
        UGUIClickHandler.Get(_voice_trans.gameObject).onPointerClick += OnVoiceClick;

        UGUIUpDownHandler.Get(_voice_btn.gameObject).onPointerDown += OnAudioBtnDown;
        UGUIUpDownHandler.Get(_voice_btn.gameObject).onPointerUp += OnAudioBtnUp;

        AddEventListener<KeyValue<int, string>>("speech_custom_completed", OnSpeechCustomHandler);
        AddEventListener<string>("speech_sign_upload_completed", OnVoiceSignUploadCompleted);
    }

    public override void OnShow()
    {
        // Reset first so a previous showing's recording or code never survives into this one.
        _data.content = null;
        _data.audio = null;
        _data.duration = 0;

        if (HasParams())
        {
            // Optional parameters: m_params[0] is the existing voice code (string), m_params[1]
            // its duration (int); either may be absent.
            _data.audio = m_params.Length > 0 ? (string)m_params[0] : null;
            _data.duration = m_params.Length > 1 ? (int)m_params[1] : 0;
        }

        UpdateVoiceView(_data);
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

    }

    private void UpdateVoiceView(TDChat value)
    {
        // With neither a code nor a recording there is nothing to play, so the voice bubble is
        // hidden.
        if (string.IsNullOrEmpty(value.audio) && string.IsNullOrEmpty(value.content))
        {
            ExtendFuncHelper.TrySetActive(_voice_trans.gameObject, false);
            return;
        }

        ExtendFuncHelper.TrySetActive(_voice_trans.gameObject, true);
        _voice_txt.text = value.duration + "秒";
        // Bubble width grows 4 units per second from 80, capped at 120: 0 s gives 80, 5 s gives 80
        // + 0.5 * 40 = 100, 10 s or more gives 120.
        _voice_trans.sizeDelta = new Vector2(80 + (Mathf.Min(value.duration / 10f, 1f) * 40), _voice_trans.sizeDelta.y);
    }

    private void OnSpeechCustomHandler(KeyValue<int, string> data)
    {
        // A positive key is the recorded length in seconds; zero or less means recording failed
        // and value carries the message to show.
        if (data.key > 0)
        {
            // Only the duration and the recording marker change; audio keeps the old code until an
            // upload replaces it.
            _data.content = ChatModel.SPEECH_SIGN_DATA_URL;
            _data.duration = data.key;
            UpdateVoiceView(_data);
        }
        else
        {
            TipsManager.Instance.showTips(data.value);
        }
    }

    private void OnVoiceClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        if (string.IsNullOrEmpty(_data.audio) && string.IsNullOrEmpty(_data.content))
        {
            // Shown when neither an uploaded code nor a fresh recording exists.
            TipsManager.Instance.showTips("您还没未上传语音签名！");
            return;
        }

        //录音服务器url优先
        if (!string.IsNullOrEmpty(_data.content))
        {
            Logger.Log("[PanelEditVoiceSign]: OnVoiceClick, SdkManager.PlaySpeech={0}", _data.content);
            SdkManager.PlaySpeech(null, _data.content);
            return;
        }

        Logger.Log("[PanelEditVoiceSign]: OnVoiceClick, ChatModel.Instance.PlayVoiceSign={0}", _data.audio);
        // Reached only when there is no fresh recording, so the previously uploaded code is played
        // with its stored duration.
        Singleton<ChatModel>.Instance.PlayVoiceSign(_data.audio, _data.duration);
    }

    private void OnAudioBtnDown(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        //录音中
        if (PanelSpeechSpeaker.IsShow()) return;

        // Set before showSpeaker so the finished recording is reported through
        // "speech_custom_completed" rather than as a chat message.
        PanelSpeechSpeaker.CUSTOM_RECORDING = true;

        // Mode 0 starts recording into the sign data location; OnAudioBtnUp sends mode 1 to stop
        // it.
        PanelSpeechSpeaker.showSpeaker(0, ChatModel.SPEECH_SIGN_DATA_URL);
    }

    private void OnAudioBtnUp(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        PanelSpeechSpeaker.showSpeaker(1, null);
    }

    private void OnConfirmBtnClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        Logger.Log("[PanelEditVoiceSign]: OnConfirmBtnClick, content={0}", _data.content);
        // Only a fresh recording is uploaded; an unchanged signature just closes the panel with a
        // tip.
        if (!string.IsNullOrEmpty(_data.content))
        {
            // Marks a voice-signature upload as in progress (the girl-verification panel uses 2
            // instead).
            Singleton<SocialModel>.Instance.voice_uploading = 1;

            // In inner mode the SDK upload is skipped and completion runs at once with a generated
            // code built from a timestamp.
            if (Singleton<LoginModel>.Instance.is_inner)
            {
                Singleton<SocialModel>.Instance.voice_uploading = 0;
                OnVoiceSignUploadCompleted("mock_vcode" + System.DateTime.Now.ToString("yyMMddhhmmss"));
                return;
            }

            SdkManager.UploadVoice(_data.content, true);
        }
        else
        {
            TipsManager.Instance.showTips("你没有修改语音签名！");
            HidePanel();
        }
    }

    private void OnVoiceSignUploadCompleted(string vcode)
    {
        Logger.Log("[PanelEditVoiceSign]: OnVoiceSignUploadCompleted, vcode={0}", vcode);
        // An empty code means the upload failed; the panel stays open so the user can try again.
        if (string.IsNullOrEmpty(vcode))
        {
            TipsManager.Instance.showTips("语音签名上传失败！");
            return;
        }

        _data.audio = vcode;
        // Clearing content makes later playback use the uploaded code.
        _data.content = null;

        TipsManager.Instance.showTips("保存成功！");
        Singleton<SocialModel>.Instance.ReqEditInfo(EEditOpt.VOICE_SIGN, 0, Singleton<SocialModel>.Instance.EncodeVoiceSign(_data.audio, _data.duration));
        HidePanel();
    }
} 
