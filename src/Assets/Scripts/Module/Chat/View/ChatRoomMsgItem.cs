/*
 * Renders one chat message as a bubble row with an avatar, name, sex and location badges, and an
 * optional voice strip. The local player's own messages are laid out on the right and everyone
 * else's on the left. Awake caches the child widgets by name and hooks the clicks. OnSetData fills
 * the widgets from the bound CDChatMsg, sizes the text, bubble and row, and picks mirrored
 * positions and sprites. Update polls ChatModel.playing_msg_uid each frame and loops a fill
 * animation on the voice icon while this message's audio is the one playing.
 */
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class ChatRoomMsgItem : ChatViewRender
{
    private RoleHeadItem _avatar;

    private RectTransform _avatarRect;

    private Image _sex;

    private Text _name_txt;

    private Transform _location_trans;

    private Image _chat_bg;

    private RectTransform _girlImgRect;

    private Text _chat_txt;

    private MotionText _chat_mo;

    private Image _audio_icon;

    private Button _audio_btn;

    private Image _audio_bg;

    private Text _audio_duration;

    /// <summary>
    /// True while the voice-icon tween is running, so Update starts the tween once and stops it
    /// once instead of every frame.
    /// </summary>
    private bool _playing;

    public CDChatMsg data
    {
        get
        {
            return m_renderData as CDChatMsg;
        }
    }

    /// <summary>
    /// Bounds in pixels for the message text width; the measured width is clamped into this range.
    /// </summary>
    static int TEXT_MIN_W = 60;

    static int TEXT_MAX_W = 320;

    /// <summary>
    /// Smallest content height for the bubble, and also the starting row height before any data is
    /// bound.
    /// </summary>
    static int CONTENT_MIN_H = 80;

    public override void Awake()
    {
        // The prefab must hold children named avatar, sex, Text, location, chat_bg, girlImg,
        // audio_bg (with audio_icon and audio_duration) and msg_txt; if one is missing, the
        // chained GetComponent call throws.
        _rect_trans = GetComponent<RectTransform>();
        _item_height  = CONTENT_MIN_H;
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
        _avatarRect = transform.Find("avatar").GetComponent<RectTransform>();
        _sex = transform.Find("sex").GetComponent<Image>();
        _name_txt = transform.Find("Text").GetComponent<Text>();
        _location_trans = this.transform.Find("location");
        _chat_bg = transform.Find("chat_bg").GetComponent<Image>();
        _girlImgRect = transform.Find("girlImg").GetComponent<RectTransform>();
        _audio_btn = _chat_bg.GetComponent<Button>();
        _audio_icon = transform.Find("audio_bg/audio_icon").GetComponent<Image>();
        _audio_bg = transform.Find("audio_bg").GetComponent<Image>();
        _audio_duration = transform.Find("audio_bg/audio_duration").GetComponent<Text>();
        _chat_txt = transform.Find("msg_txt").GetComponent<Text>();
        // MotionText is added at runtime rather than looked up, so each item instance gets its own
        // when Awake runs.
        _chat_mo = transform.Find("msg_txt").gameObject.AddComponent<MotionText>();
        UGUIClickHandler.Get(_avatar.gameObject).onPointerClick += OnAvatarClick;
        UGUIClickHandler.Get(_chat_bg.gameObject).onPointerClick += OnMsgClick;
    }

    private void OnMsgClick(GameObject target, PointerEventData evt)
    {
        // Only voice messages react; OnSetData also sets the button's interactable flag from this
        // same test.
        if (data == null || !data.IsPlayerAudio())
        {
            return;
        }
        Singleton<ChatModel>.Instance.PlaySpeech(data);
    }

    void OnAvatarClick(GameObject target, PointerEventData evt)
    {
        CDChatMsg info = m_renderData as CDChatMsg;
        // A message with player id 0 has no home page to open.
        if (info == null || info.player_id == 0)
        {
            return;
        }

        UIManager.PopPanel<PanelPersonalHomePage>(new object[]{new KeyValue<ulong, string>(info.player_id, "")}, true);
    }

	protected override void OnSetData(object data)
	{
        // Covers an OnSetData call that arrives before Awake has cached the rect transform.
        if (_rect_trans == null)
        {
            _rect_trans = GetComponent<RectTransform>();
            _item_height = CONTENT_MIN_H;
        }

        CDChatMsg info = m_renderData as CDChatMsg;
        if (info == null)
        {
            return;
        }

        // A message from a real player shows the avatar; sex, location and name are shown only
        // when the sender is not the local player.
        if (info.player_id > 0)
        {
            ExtendFuncHelper.TrySetActive(_avatar.gameObject, true);
            _avatar.data = new CDRoleHead(info.icon, (int)info.sex, info.stage);
            ExtendFuncHelper.TrySetActive(_sex.gameObject, info.player_id != PlayerSystem.PlayerID);
            if (_sex.gameObject.activeSelf)
            {
                ExtendFuncHelper.SetSprite(_sex, ResourceManager.LoadSexIcon(info.sex, info.girlVIP), "");
                _sex.SetNativeSize();
            }

            ExtendFuncHelper.TrySetActive(_location_trans.gameObject, info.player_id != PlayerSystem.PlayerID);
            _location_trans.Find("Text").GetComponent<Text>().text = SocialModel.GetLocationAb(info.location);

            ExtendFuncHelper.TrySetActive(_name_txt.gameObject, info.player_id != PlayerSystem.PlayerID);
            // A vip value above zero shows the nickname in red through FomatStringColor.
            if (info.vip > 0)
            {
                _name_txt.text = MyUtil.FomatStringColor(info.nick, "'#FF0000'");
            }
            else
            {
                _name_txt.text = info.nick;
            }
        }
        else
        {
            // With no positive player id, the avatar gets a fixed head whose arguments depend on
            // whether the channel is 5, and all player badges are hidden.
            ExtendFuncHelper.TrySetActive(_avatar.gameObject, true);
            if (info.channel == 5)
            {
                _avatar.data = new CDRoleHead(0, -1, 0);
            }
            else
            {
                _avatar.data = new CDRoleHead(info.icon, -2, 0);
            }
            
            ExtendFuncHelper.TrySetActive(_sex.gameObject, false);
            ExtendFuncHelper.TrySetActive(_location_trans.gameObject, false);
            ExtendFuncHelper.TrySetActive(_name_txt.gameObject, false);
        }

        StringBuilder sb = new StringBuilder();
        bool bAudio = info.IsPlayerAudio();
        if (bAudio)
        {
            // A voice message starts with a glyph whose colour has zero alpha, so it takes up
            // space in the text without being visible.
            sb.Append("<color=#FFFFFF00>＠</color>");
        }
        sb.Append(info.content);

        string content = sb.ToString();
        if (info.player_id == 0)
        {
            content = string.Format("<color=#eec563>{0}</color>", content);
        }
        // The width is reset to TEXT_MAX_W before the new text goes in, so the previous message's
        // narrower width does not carry into the measurement.
        _chat_txt.rectTransform.sizeDelta = new Vector2(TEXT_MAX_W, 30);
        _chat_txt.text = content;
        _chat_mo.Create(ChatModel.HandleMiniLink, new Vector2(60f, 60f));
        // The measured width plus 4 is clamped to 60..320. For example, a preferredWidth of 100
        // gives 104, and 400 gives 320.
        _chat_txt.rectTransform.sizeDelta = new Vector2(Mathf.Clamp(_chat_txt.preferredWidth+4,TEXT_MIN_W, TEXT_MAX_W), 30);

        // preferredHeight is read after the width clamp, so it reflects wrapping at that width.
        // For example, 24 gives max(80, 80) = 80, and 60 gives 116.
        float fHeight = Mathf.Max(_chat_txt.preferredHeight + 56, CONTENT_MIN_H);

        // Row height is the content height plus 20, plus 37 more for a voice strip. For example,
        // fHeight 80 gives 100, or 137 with audio.
        _item_height = fHeight + 20;
        if (bAudio)
        {
            _item_height = _item_height + 37;
        }
        rect_trans.sizeDelta = new Vector2(rect_trans.sizeDelta.x, _item_height);
        // The bubble is 40 wider than the text and 35 shorter than fHeight, and the text box is 55
        // shorter. With text width 104 and fHeight 80, the bubble is 144 by 45 and the text box is
        // 104 by 25.
        _chat_bg.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x + 40, fHeight-35);
        _chat_txt.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x, fHeight - 55);
        if (bAudio)
        {
            // Voice messages grow the bubble by the same 37 added to the row. The bubble is also
            // widened to at least voice_bg_width + voice_bg_offset so the strip fits.
            _chat_bg.rectTransform.sizeDelta = new Vector2(_chat_bg.rectTransform.sizeDelta.x, _chat_bg.rectTransform.sizeDelta.y + 37);
            if (_chat_bg.rectTransform.sizeDelta.x < (ChatModel.voice_bg_width + ChatModel.voice_bg_offset))
            {
                _chat_bg.rectTransform.sizeDelta = new Vector2(ChatModel.voice_bg_width + ChatModel.voice_bg_offset, _chat_bg.rectTransform.sizeDelta.y);
            }
            
        }

        // Own messages mirror to the right: the avatar sits at x 185, and the bubble is offset by
        // its width so its right edge stays at x 150. For example, a 144-wide bubble lands at x 6,
        // and 104-wide text at x 31.
        if (info.player_id == PlayerSystem.PlayerID)
        {
            _avatarRect.anchoredPosition = new Vector2(185, _avatarRect.anchoredPosition.y);
            _chat_bg.rectTransform.anchoredPosition = new Vector2(150 - _chat_bg.rectTransform.sizeDelta.x, _chat_bg.rectTransform.anchoredPosition.y);

            // When sex is 0 and girlVIP is above zero, the girl bubble sprite is used and girlImg
            // is shown 15 left of the bubble's x, lowered by the bubble's height.
            if (info.sex == 0 && info.girlVIP > 0)
            {
                ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_R_girl"), "");
                ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, true);

                _girlImgRect.anchoredPosition = new Vector2(_chat_bg.rectTransform.anchoredPosition.x - 15, -_chat_bg.rectTransform.sizeDelta.y);
            }
            else
            {
                ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, false);
                ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_R"), "");
            }
            
            _chat_txt.rectTransform.anchoredPosition = new Vector2(135 - _chat_txt.rectTransform.sizeDelta.x, _chat_txt.rectTransform.anchoredPosition.y);

            ExtendFuncHelper.SetSprite(_audio_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_voice"), "");
            _audio_bg.rectTransform.anchoredPosition = new Vector2(135, _audio_bg.rectTransform.anchoredPosition.y);
            // Pivot (1,1) makes the voice strip extend leftward from x 135; the other side uses
            // (0,1) so it extends rightward from -135.
            _audio_bg.rectTransform.pivot = new Vector2(1, 1);
        }
        else
        {
            // For other senders, the left edges are fixed: the bubble at -150 and the text at
            // -135.
            _avatarRect.anchoredPosition = new Vector2(-185, _avatarRect.anchoredPosition.y);
            _chat_bg.rectTransform.anchoredPosition = new Vector2(-150, _chat_bg.rectTransform.anchoredPosition.y);
            if (info.sex == 0 && info.girlVIP > 0)
            {
                ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_L_girl"), "");
                ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, true);

                // Here the bubble starts at its anchored x, so girlImg goes at the bubble's right
                // edge minus 15.
                _girlImgRect.anchoredPosition = new Vector2(_chat_bg.rectTransform.sizeDelta.x + _chat_bg.rectTransform.anchoredPosition.x - 15, -_chat_bg.rectTransform.sizeDelta.y);
            }
            else
            {
                ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, false);
                ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_L"), "");
            }
            
            _chat_txt.rectTransform.anchoredPosition = new Vector2(-135, _chat_txt.rectTransform.anchoredPosition.y);

            ExtendFuncHelper.SetSprite(_audio_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_voice2"), "");
            _audio_bg.rectTransform.anchoredPosition = new Vector2(-135, _audio_bg.rectTransform.anchoredPosition.y);
            _audio_bg.rectTransform.pivot = new Vector2(0, 1);
        }
        // The bubble button is clickable only for voice messages, and the duration label reads as
        // whole text such as "3s".
        _audio_btn.interactable = bAudio;
        ExtendFuncHelper.TrySetActive(_audio_bg.gameObject, bAudio);
        if (bAudio)
        {
            _audio_bg.rectTransform.sizeDelta = new Vector2(ChatModel.voice_bg_width, _audio_bg.rectTransform.sizeDelta.y);
            _audio_duration.text = string.Format("{0}s",info.duration);

            // The text drops to y -77 under the voice strip, against -40 without one; the 37
            // difference matches the height added for audio.
            _chat_txt.rectTransform.anchoredPosition = new Vector2(_chat_txt.rectTransform.anchoredPosition.x, -77);
        }
        else
        {

            _chat_txt.rectTransform.anchoredPosition = new Vector2(_chat_txt.rectTransform.anchoredPosition.x, -40);
        }
    }
    private void Update()
    {
        // A null message, a uid mismatch or a non-voice message stops any running animation and
        // restores a full icon, which also clears it when the item is rebound to another message.
        if (data == null || data.msg_uid != ChatModel.playing_msg_uid || !data.IsPlayerAudio())
        {
            if (_playing)
            {
                _playing = false;
                _audio_icon.DOKill();
                _audio_icon.fillAmount = 1;
            }
            return;
        }
        
        if (!_playing && data.msg_uid == ChatModel.playing_msg_uid)
        {
            _playing = true;
            // Gives one loop per 0.6 s of audio, truncated. For example, 2 seconds gives 3.33, so
            // 3 loops.
            int iloop = (int)(data.duration/0.6f);
            // Each loop fills linearly from 0.3 to 1 and then restarts.
            _audio_icon.fillAmount = 0.30f;
            _audio_icon.DOFillAmount(1, 0.6f).SetEase(Ease.Linear).SetLoops(iloop, LoopType.Restart);
        }
        
    }
}
