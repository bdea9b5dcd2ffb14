/*
 * Renders one verification request row with a timestamp, avatar, voice length and a
 * state-dependent approve button. Approving a pending request sends req_girlauth_gmverify for that
 * player. The reject and large-image buttons broadcast the row data for other listeners. Clicking
 * the voice plays it and broadcasts GIRL_VERIFY_VOICE; every row hears it, so only the matching
 * row animates its voice icon and the others stop.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;
using DG.Tweening;

public class GirlVerifyItem : ItemRender
{
    private Text _time_txt;
    private Button _yes_btn;
    private Text _yes_txt;
    private Button _no_btn;
    private Button _big_btn;
    private RoleHeadItem _avatar;
    private RectTransform _voice_trans;
    private Text _voice_txt;
    private Image _voiceImg;

    private MyCGirlAuthInf _data;
    /// <summary>
    /// Decoded from nVoice. The key is the voice code passed to PlayVoiceSign, and the value is the
    /// length shown with the 秒 suffix.
    /// </summary>
    private KeyValue<string, int> _voice_info;

    public override void Awake()
    {
        _big_btn = transform.Find("big").GetComponent<Button>();
        _time_txt = transform.Find("time").GetComponent<Text>();
        _yes_btn = transform.Find("yes").GetComponent<Button>();
        _yes_txt = transform.Find("yes/Text").GetComponent<Text>();
        _no_btn = transform.Find("no").GetComponent<Button>();
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
        _voice_trans = transform.Find("voice") as RectTransform;
        _voice_txt = transform.Find("voice/Text").GetComponent<Text>();
        _voiceImg = transform.Find("voice/Image").GetComponent<Image>();

        UGUIClickHandler.Get(_big_btn.gameObject).onPointerClick += OnFunBtnClick;
        UGUIClickHandler.Get(_yes_btn.gameObject).onPointerClick += OnFunBtnClick;
        UGUIClickHandler.Get(_no_btn.gameObject).onPointerClick += OnFunBtnClick;
        UGUIClickHandler.Get(_voice_trans.gameObject).onPointerClick += OnVoiceClick;
        UGUIClickHandler.Get(_avatar.gameObject).onPointerClick += OnCenter;

        // Registered in Awake, so each row instance receives every GIRL_VERIFY_VOICE broadcast,
        // including those sent by other rows.
        GameDispatcher.AddEventListener<KeyValue<string, int>>("GIRL_VERIFY_VOICE", OnPlayVoice);
    }

    protected override void OnSetData(object data)
    {
        _data = data as MyCGirlAuthInf;
        if (_data == null) return;

        _voice_info = Singleton<SocialModel>.Instance.DecodeVoiceSign(_data.nCGirlAuthInf.nVoice);

        // 0 is pending, 1 passed and 2 rejected. Only pending keeps the reject button, and any
        // other state leaves the texts from the previous data.
        if(_data.nState == 0) //未审核
        {
            _yes_txt.text = "通过";
            _no_btn.gameObject.TrySetActive(true);
        }
        else if(_data.nState == 1)//已通过
        {
            _yes_txt.text = "已通过";
            _no_btn.gameObject.TrySetActive(false);
        }
        else if(_data.nState == 2)//未通过
        {
            _yes_txt.text = "未通过";
            _no_btn.gameObject.TrySetActive(false);
        }
        _time_txt.text = TimeUtil.GetTime(_data.nCGirlAuthInf.nTime).ToString("yyyy/M/d HH:mm");
        _avatar.data = new CDRoleHead(_data.nCGirlAuthInf.nPic, 0,0);
        _voice_txt.text = $"{_voice_info.value}秒";
    }

    private void OnPlayVoice(KeyValue<string, int> value)
    {
        if (_voiceImg == null) return;

        // The row whose own voice info was broadcast animates. Every other row kills its tween and
        // resets the fill to full.
        if (value == _voice_info)
        {
            // The value is multiplied by 0.1 and divided by the 0.6 s tween length, then
            // truncated. For example, a value of 3 gives 0.5, which truncates to 0.
            int loop = (int)(_voice_info.value * 0.1f / 0.6f);
            _voiceImg.DOFillAmount(1, 0.6f).SetEase(Ease.Linear).SetLoops(loop, LoopType.Restart);
        }
        else
        {
            _voiceImg.DOKill();
            _voiceImg.fillAmount = 1;
        }
    }

    private void OnCenter(GameObject target, PointerEventData evt)
    {
        // Opens the requester's home page with the player id and an empty string.
        UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(_data.nCGirlAuthInf.nPlayerID, "") }, true);
    }

    private void OnVoiceClick(GameObject target, PointerEventData evt)
    {
        // Does nothing when there is no decoded voice, its length is 0, or its code is empty.
        if (_voice_info == null || _voice_info.value == 0 || string.IsNullOrEmpty(_voice_info.key))
        {
            return;
        }
        Logger.Log("[GirlVerifyItem]: OnVoiceClick, SdkManager.PlaySpeech(vcode={0},duration={1})", _voice_info.key, _voice_info.value);

        Singleton<ChatModel>.Instance.PlayVoiceSign(_voice_info.key, _voice_info.value);
        GameDispatcher.Dispatch<KeyValue<string, int>>("GIRL_VERIFY_VOICE", _voice_info);
    }

    private void OnFunBtnClick(GameObject target, PointerEventData evt)
    {
        if(_data == null) return;

        // Acts only while the button reads "通过", which OnSetData sets for state 0 only. The
        // request carries a one-entry list holding just the player id.
        if(target.name == _yes_btn.name && _yes_txt.text == "通过")
        {
            List<CGirlAuthRet> lst = new List<CGirlAuthRet>();
            CGirlAuthRet girl = new CGirlAuthRet();
            girl.nPlayerID = _data.nCGirlAuthInf.nPlayerID;
            lst.Add(girl);

            req_girlauth_gmverify req = new req_girlauth_gmverify();
            req.nRets.AddRange(lst);
            NetLayer.Send(req);
            return;
        }

        // Buttons are told apart by GameObject name, so the three buttons need distinct names.
        if(target.name == _no_btn.name)
        {
            GameDispatcher.Dispatch<MyCGirlAuthInf>("GIRL_VERIFY_SELECT", _data);
        }
        else if(target.name == _big_btn.name)
        {
            GameDispatcher.Dispatch<MyCGirlAuthInf>("GIRL_VERIFY_BIG_IMG", _data);
        }
    }
}
