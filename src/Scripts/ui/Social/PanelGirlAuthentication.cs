/*
 * Runs the girl-verification form, where the user picks one approved photo and records a voice
 * clip before submitting. OnShow checks the server switch and asks SocialModel for current data;
 * Rec_girlauth_inf fills the photo grid and the stored voice, and Rec_upload_picture adds newly
 * uploaded photos. A fresh recording arrives through "speech_custom_completed" and is kept in
 * _chatdata.content. Confirming either submits the existing voice code directly or uploads the
 * recording first, and then sends the selected photo id plus the encoded voice through
 * ReqCommitGirlVerify.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using protobuf;

/// <summary>
/// 妹子认证
/// </summary>
public class PanelGirlAuthentication : BasePanel
{
    private Button _close_btn;
    private Button _confirm_btn;
    private Button _add_photo;
    private Button _info_btn;

    //多图
    private DataGrid _photo_dg;
    /// <summary>
    /// Grid entries in server order; at most one has state true, and that entry mirrors _curHead.
    /// </summary>
    private List<SelectHead> _photoData = new List<SelectHead>();
    /// <summary>
    /// The picked photo; it must be non-null before submitting, because OnVoiceUploadCompleted
    /// reads its head id.
    /// </summary>
    private SelectHead _curHead;

    /// <summary>
    /// The latest server reply; it stays null until Rec_girlauth_inf runs, and while it is null
    /// voice playback is ignored and the photo limit is not checked.
    /// </summary>
    private rec_girlauth_inf _data;

    //语音
    private Button _voice_btn;  //语音留言按钮
    private RectTransform _voice_trans;
    private Text _voice_txt;
    private Text _voice_desc_txt;
    /// <summary>
    /// Same layout as the voice signature data: audio is an uploaded code, content marks a fresh
    /// recording, duration is in seconds.
    /// </summary>
    private TDChat _chatdata = new TDChat();

    public PanelGirlAuthentication()
    {
        SetPanelPrefabPath("UI/Social/PanelGirlAuthentication");

        AddPreLoadRes("UI/Social/PanelGirlAuthentication", EResType.UI);
    }


    public override void Init()
    {
        Transform _bg = transform.Find("frame");

        _close_btn = _bg.Find("close_btn").GetComponent<Button>();

        _confirm_btn = _bg.Find("confirm_btn").GetComponent<Button>();

        _add_photo = _bg.Find("two/add_photo").GetComponent<Button>();

        _info_btn = _bg.Find("one/info_btn").GetComponent<Button>();

        GameObject mItemPrefab = _bg.Find("two/photo_list/content/Render").gameObject;
        ExtendFuncHelper.TrySetActive(mItemPrefab.gameObject, false);
        _photo_dg = GameObjectHelper.GetComponent<DataGrid>(_bg.Find("two/photo_list/content").gameObject);
        _photo_dg.autoSelectFirst = false;
        _photo_dg.SetItemRender(mItemPrefab, typeof(GirlItem));
        _photo_dg.onItemSelected = OnAvatarSelected;
        // Loop items let the grid reuse renderers instead of creating one per photo.
        _photo_dg.useLoopItems = true;

        _voice_btn = _bg.Find("three/voice_btn").GetComponent<Button>();
        _voice_trans = _bg.Find("three/voice") as RectTransform;
        _voice_txt = _bg.Find("three/voice/Text").GetComponent<Text>();
        _voice_desc_txt = _bg.Find("three/desc_txt").GetComponent<Text>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += OnClickHandler;
        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += OnClickHandler;
        UGUIClickHandler.Get(_add_photo.gameObject).onPointerClick += OnClickHandler;
        UGUIClickHandler.Get(_info_btn.gameObject).onPointerClick += OnClickHandler;

        UGUIUpDownHandler.Get(_voice_btn.gameObject).onPointerDown += OnAudioBtnDown;
        UGUIUpDownHandler.Get(_voice_btn.gameObject).onPointerUp += OnAudioBtnUp;

        // The bubble handler uses a second argument of 1, unlike the panel's other click handlers.
        UGUIClickHandler.Get(_voice_trans.gameObject, 1).onPointerClick += OnVoiceItemClick;

        AddEventListener<KeyValue<int, string>>("speech_custom_completed", OnSpeechCustomHandler);
        AddEventListener<string>("SPEECH_GIRLVERIFY_UPLOAD_COMPLETED", OnVoiceUploadCompleted);
    }
    private void UpdateVoiceView(TDChat value)
    {
        // Hidden when there is neither a stored code nor a fresh recording.
        if (string.IsNullOrEmpty(value.audio) && string.IsNullOrEmpty(value.content))
        {
            ExtendFuncHelper.TrySetActive(_voice_trans.gameObject, false);
            return;
        }

        ExtendFuncHelper.TrySetActive(_voice_trans.gameObject, true);
        _voice_txt.text = value.duration + "秒";
        // For example, 3 s gives 80 + 0.3 * 40 = 92 width, and anything from 10 s up gives 120.
        _voice_trans.sizeDelta = new Vector2(80 + (Mathf.Min(value.duration / 10f, 1f) * 40), _voice_trans.sizeDelta.y);
    }

    private void OnSpeechCustomHandler(KeyValue<int, string> data)
    {
        // A positive key is the recorded length in seconds; otherwise value is the error text.
        if (data.key > 0)
        {
            _chatdata.content = ChatModel.SPEECH_SIGN_DATA_URL;
            _chatdata.duration = data.key;
            UpdateVoiceView(_chatdata);
        }
        else
        {
            TipsManager.Instance.showTips(data.value);
        }
    }

    private void OnVoiceUploadCompleted(string vcode)
    {
        Logger.Log("[girlverify]: OnVoiceUploadCompleted, vcode={0}", vcode);
        if (string.IsNullOrEmpty(vcode))
        {
            TipsManager.Instance.showTips("语音上传失败！");
            return;
        }

        // The returned code replaces any recording, so a later playback uses the code.
        _chatdata.audio = vcode;
        _chatdata.content = null;

        // Submits the chosen photo id together with the code and duration, encoded by
        // SocialModel.EncodeVoiceSign.
        Singleton<SocialModel>.Instance.ReqCommitGirlVerify(_curHead.head.id, Singleton<SocialModel>.Instance.EncodeVoiceSign(_chatdata.audio, _chatdata.duration));
        HidePanel();
    }

    private void OnVoiceItemClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        if (_data == null)
            return;

        //播放音频
        KeyValue<string, int> _cache_data = Singleton<SocialModel>.Instance.DecodeVoiceSign(_data.nVoice);
        // Without a fresh recording the server's stored voice is played, even if an upload has
        // since changed _chatdata.audio locally.
        if (string.IsNullOrEmpty(_chatdata.content) && !string.IsNullOrEmpty(_cache_data.key))
        {
            Singleton<ChatModel>.Instance.PlayVoiceSign(_cache_data.key, _cache_data.value);
            return; 
        }

        if (!string.IsNullOrEmpty(_chatdata.content))
        {
            SdkManager.PlaySpeech(null, _chatdata.content);
            return;
        }

        TipsManager.Instance.showTips("您未录制语音留言！");
    }

    private void OnAudioBtnDown(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        //录音中
        if (PanelSpeechSpeaker.IsShow()) return;

        // Routes the finished recording to "speech_custom_completed", which OnSpeechCustomHandler
        // consumes.
        PanelSpeechSpeaker.CUSTOM_RECORDING = true;

        PanelSpeechSpeaker.showSpeaker(0, ChatModel.SPEECH_SIGN_DATA_URL);
    }

    private void OnAudioBtnUp(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        PanelSpeechSpeaker.showSpeaker(1, null);
    }

    private void OnAvatarSelected(System.Object render_data)
    {
        if (_photoData.Count == 0)
            return;

        _curHead = render_data as SelectHead;

        // A status of -1 cannot be chosen; the selection is cleared and the grid keeps its
        // previous highlight.
        if (_curHead.status == -1)
        {
            _curHead = null;
            TipsManager.Instance.showTips("头像未通过");
            return;
        }

        for (int i = 0; i < _photoData.Count; i++)
        {
            SelectHead _head = _photoData[i];
            // Highlights only the entry whose id matches the pick; reassigning Data redraws the
            // grid.
            _head.state = _curHead.head.id == _head.head.id;
        }
        _photo_dg.Data = _photoData.ToArray();
    }

    private void OnClickHandler(GameObject target, PointerEventData eventData)
    {
        if (target == _close_btn.gameObject)
        {
            HidePanel();
        }
        else if (target == _confirm_btn.gameObject)      //点击确认按钮
        {
            if (_curHead == null)
            {
                TipsManager.Instance.showTips("没有选择头像！");
                return;
            }

            // Either a fresh recording or a stored code is enough to go on to the confirmation
            // dialog.
            if (!string.IsNullOrEmpty(_chatdata.content) || !string.IsNullOrEmpty(_chatdata.audio))
            {
                string msg = "是否确认上传以上照片和语音进行妹子认证？我们将于1个工作日内回馈审核结果";

                Action action = null;
                if(action == null)
                {
                    action = () =>
                    {
                        // With only a stored code and no new recording, the code is resubmitted
                        // without any upload.
                        if (string.IsNullOrEmpty(_chatdata.content) && !string.IsNullOrEmpty(_chatdata.audio))
                        {
                            OnVoiceUploadCompleted(_chatdata.audio);
                            return;
                        }

                        // In inner mode the upload is skipped and completion runs with a generated
                        // timestamp code.
                        if (Singleton<LoginModel>.Instance.is_inner)
                        {
                            Singleton<SocialModel>.Instance.voice_uploading = 0;
                            OnVoiceUploadCompleted("mock_vcode" + System.DateTime.Now.ToString("yyMMddhhmmss"));
                            return;
                        }

                        // Marks a girl-verification upload as in progress; the voice signature
                        // panel uses 1.
                        Singleton<SocialModel>.Instance.voice_uploading = 2;
                        SdkManager.UploadVoice(_chatdata.content, true);
                    };
                }
                UIManager.ShowTipPanel(msg, action, null, true, true, "提交认证", "我再想想");
            }
            else
            {
                TipsManager.Instance.showTips("请录制一段新的语音！");
            }
        }
        else if (target == _add_photo.gameObject)
        {
            if (UIManager.IsBattle())
            {
                TipsManager.Instance.showTips("比赛中不能进行此操作！");
                return;
            }

            // The cap counts every picture in the server reply, including rejected ones that the
            // grid leaves out.
            if (_data != null && _data.nPictures.Count >= 10)
            {
                TipsManager.Instance.showTips("上传图片已达到上限！");
                return;
            }
            UIManager.PopPanel<PanelUploadPhoto>(null, true, this, LayerType.POP, 0.5f);
        }
        else if (target == _info_btn.gameObject)
        {
            UIManager.PopPanel<PanelGirlAuthenShow>(null, false, null, LayerType.POP, 0.75f);
        }
    }

    public override void OnShow()
    {
        // When the server switch is off, the panel shows a notice and closes before any request is
        // made.
        if (!GlobalConfig.serverValue.girl_auth_open)
        {
            UIManager.ShowTipPanel("妹子认证功能暂未开放，敬请期待！", null, null, true);
            HidePanel();
            return;
        }

        // The selection is cleared so Rec_girlauth_inf rebuilds the grid with nothing highlighted.
        _curHead = null;
        Singleton<SocialModel>.Instance.ReqGirlVerifyData();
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

    /// <summary>
    /// Rebuilds the photo list and the voice state from a rec_girlauth_inf message; a null message
    /// leaves everything unchanged.
    /// </summary>
    private void Rec_girlauth_inf(protobuf.rec_girlauth_inf rmo)
    {
        if (rmo == null)
            return;

        _data = rmo;

        _photoData.Clear();

        SelectHead _head;
        for (int i = 0; i < _data.nPictures.Count; i++)
        {
            CGirlPictureInf _cpro = _data.nPictures[i];
            // Rejected pictures are left out of the grid.
            if (_cpro.nPass == -1)
                continue;

            // The picture URL doubles as the head id; an entry starts selected only if it matches
            // the current pick.
            _head = new SelectHead(_cpro.nURL, 0, _cpro.nPass, _curHead != null ? _curHead.head.id == _cpro.nURL : false);
            _photoData.Add(_head);
        }

        _photo_dg.Data = _photoData.ToArray();

        KeyValue<string, int> _cache_data = Singleton<SocialModel>.Instance.DecodeVoiceSign(_data.nVoice);
        // Server data replaces any unsent recording, and the bubble shows the stored voice.
        _chatdata.content = null;
        _chatdata.audio = _cache_data.key;
        _chatdata.duration = _cache_data.value;
        UpdateVoiceView(_chatdata);
    }

    private void Rec_upload_picture(rec_upload_picture rmo)
    {
        // A failing result code is ignored, so no entry is added.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode))
            return;

        // A new upload enters as status 0 (pending) and unselected.
        SelectHead _head = new SelectHead(rmo.nPicID, 0, 0, false);
        _photoData.Add(_head);

        if(_photoData.Count > 0)
        {
            _photo_dg.Data = _photoData.ToArray();
        }
    }
}

/// <summary>
/// Grid renderer for one photo: it shows the avatar, the selection frame and a status label.
/// </summary>
public class GirlItem : ItemRender
{
    private RoleHeadItem _avatar;
    private Text _status_txt;
    private GameObject _select;

    public SelectHead data { get { return m_renderData as SelectHead; } }

    public override void Awake()
    {
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);

        _status_txt = transform.Find("status_txt").GetComponent<Text>();

        _select = transform.Find("select").gameObject;
    }

    protected override void OnSetData(object data)
    {
        SelectHead _data = this.data;
        if (_data == null)
            return;

        ExtendFuncHelper.TrySetActive(_select, _data.state);
        _avatar.data = _data.head;

        // Status 1 shows no label, -1 shows the rejection text, and any other value shows the
        // pending text.
        _status_txt.text = _data.status == 1 ? "" : _data.status == -1 ? "不通过" : "审核中";
    }
}

/// <summary>
/// Grid data for one photo: head wraps the id with a sex value, which this panel always passes as
/// 0. status is the pass state and state is the selection flag.
/// </summary>
public class SelectHead
{
    public CDRoleHead head;
    public int status;
    public bool state;

    public SelectHead(ulong id, int sex, int status, bool state)
    {
        head = new CDRoleHead(id, sex);
        this.status = status;
        this.state = state;
    }
}
