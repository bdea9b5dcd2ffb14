/*
 * Renders one compact chat line in a fixed-height row, with separate images for the channel, voice
 * and sex icons laid over transparent spacer glyphs in the text. OnSetData builds the rich-text
 * string from a channel label or spacer, spacers for the voice and sex icons, the name and the
 * message. It then shows the icons and steps each one right by a running x offset. Update runs the
 * same voice-icon fill loop as the other chat rows while ChatModel.playing_msg_uid matches this
 * message.
 */
using System.Text;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChatRoomSMsgItem2 : ChatViewRender
{
    static int CONTENT_MIN_H = 27;

    private Text _chat_txt;

    private MotionText _chat_mo;

    private Image _audio_icon;

    private Image _channel_icon;

    private Image _sex_icon;

    private bool _playing;

    public CDChatMsg data
    {
        get
        {
            return m_renderData as CDChatMsg;
        }
    }

    public override void Awake()
    {
        _rect_trans = GetComponent<RectTransform>();
        _item_height = CONTENT_MIN_H;

        _chat_txt = this.transform.Find("Text").GetComponent<Text>();
        _chat_mo = transform.Find("Text").gameObject.AddComponent<MotionText>();
        _channel_icon = this.transform.Find("channel").GetComponent<Image>();
        _audio_icon = transform.Find("Image").GetComponent<Image>();
        _sex_icon = transform.Find("sex").GetComponent<Image>();
    }

    protected override void OnSetData(object data)
    {
        if (_rect_trans == null)
        {
            _rect_trans = GetComponent<RectTransform>();
            _item_height = CONTENT_MIN_H;
        }

        CDChatMsg info = this.data;
        if (info == null)
        {
            _chat_txt.text = "";
            _chat_mo.Create(null, default(Vector2));
            ExtendFuncHelper.TrySetActive(_channel_icon.gameObject, false);
            ExtendFuncHelper.TrySetActive(_audio_icon.gameObject, false);
            ExtendFuncHelper.TrySetActive(_sex_icon.gameObject, false);
            return;
        }

        StringBuilder sb = new StringBuilder();
        string channelIcon = "";
        // Channels 1 and 2 get a bracketed text label and no icon. Channels 3, 4 and 5 get an icon
        // sprite plus three transparent glyphs reserving its width, and any other channel gets
        // neither.
        if (info.channel == 1)
        {
            channelIcon = "";
            sb.Append("[房间]");
        }
        else if (info.channel == 2)
        {
            channelIcon = "";
            sb.Append("[队伍]");
        }
        else if (info.channel == 4)
        {
            channelIcon = "channel_m";
            sb.Append("<color=#ff000000>＠＠＠</color>");
        }
        else if (info.channel == 3)
        {
            channelIcon = "channel_world";
            sb.Append("<color=#ff000000>＠＠＠</color>");
        }
        else if (info.channel == 5)
        {
            channelIcon = "channel_club";
            sb.Append("<color=#ff000000>＠＠＠</color>");
        }

        bool bAudio = info.IsPlayerAudio();
        if (bAudio)
        {
            // Each two-character transparent spacer leaves room for one icon image: one for the
            // voice icon, and one for the sex icon when the player id is positive.
            sb.Append("<color=#FF000000>__</color>");
        }

        if (info.player_id > 0)
        {
            sb.Append("<color=#FF000000>__</color>");
        }
        if (info.vip > 0)
        {
            sb.Append(string.Format("【{0}】:", MyUtil.FomatStringColor(info.nick, "'#FF0000'")));
        }
        else
        {
            sb.Append(string.Format("【{0}】:", info.nick));
        }

        sb.Append(info.content);

        // The whole line is tinted by sender: player id 0, the local player, or anyone else.
        string content = "";
        if (info.player_id == 0)
        {
            content = string.Format("<color=#eec563>{0}</color>", sb.ToString());
        }
        else if (info.player_id == PlayerSystem.PlayerID)
        {
            content = string.Format("<color=#c9a87f>{0}</color>", sb.ToString());
        }
        else
        {
            content = string.Format("<color=#f5ebd3>{0}</color>", sb.ToString());
        }
        _chat_txt.text = content;
        _chat_mo.Create(ChatModel.HandleMiniLink, new Vector2(30f, 30f));
        // Height is always 2 × 27 = 54 whatever the text length, unlike the other rows, which
        // measure preferredHeight.
        _item_height = CONTENT_MIN_H * 2;
        rect_trans.sizeDelta = new Vector2(rect_trans.sizeDelta.x, item_height);
        _chat_txt.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x, item_height);

        ExtendFuncHelper.TrySetActive(_channel_icon.gameObject, !string.IsNullOrEmpty(channelIcon));
        if (_channel_icon.gameObject.activeSelf)
        {
            ExtendFuncHelper.SetSprite(_channel_icon, ResourceManager.LoadSprite("Chat", channelIcon), "");
            _channel_icon.SetNativeSize();
        }
        // Icons are placed left to right, with the channel icon taking 48 and the voice icon 26.
        // For example, channel 3 with audio from a player puts the voice icon at 48 and sex at 74;
        // channel 1 with no audio puts sex at 0.
        int xOffset = !string.IsNullOrEmpty(channelIcon) ? 48 : 0;

        ExtendFuncHelper.TrySetActive(_audio_icon.gameObject, bAudio);
        if (_audio_icon.gameObject.activeSelf)
        {
            _audio_icon.rectTransform.anchoredPosition = new Vector2(xOffset, -10);
            xOffset = xOffset + 26;
        }

        // The sex icon shows for any non-zero player id, with sex and girlVIP choosing the sprite.
        ExtendFuncHelper.TrySetActive(_sex_icon.gameObject, info.player_id != 0);
        if (_sex_icon.gameObject.activeSelf)
        {
            ExtendFuncHelper.SetSprite(_sex_icon, ResourceManager.LoadSexIcon(info.sex, info.girlVIP), "");
            _sex_icon.SetNativeSize();
            _sex_icon.rectTransform.anchoredPosition = new Vector2(xOffset, -10);
        }
    }

    void Update()
    {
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
            // The loop count is rounded up, one loop per 0.6 s of audio, and each loop refills
            // from 0.3 to 1.
            int iloop = Mathf.CeilToInt(data.duration / 0.6f);
            _audio_icon.fillAmount = 0.30f;
            _audio_icon.DOFillAmount(1, 0.6f).SetEase(Ease.Linear).SetLoops(iloop, LoopType.Restart);
        }

    }
}
