/*
 * Renders one compact chat line as a single rich-text string: a channel label and the sender name,
 * an optional invisible placeholder for a voice icon, then the message, all tinted by who sent it.
 * OnSetData builds the string, sizes the row to the wrapped text and moves the voice icon onto the
 * placeholder glyph. Update animates that icon while ChatModel.playing_msg_uid names this message,
 * and a click on the row plays the speech.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.EventSystems;
public class ChatRoomSMsgItem: ChatViewRender
{
    static int CONTENT_MIN_H = 30;

    private Button _click_area;

    private Text _chat_txt;

    private MotionText _chat_mo;

    private Image _audio_icon;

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
        _click_area = transform.GetComponent<Button>();

        _chat_txt = this.transform.Find("Text").GetComponent<Text>();
        _chat_mo = transform.Find("Text").gameObject.AddComponent<MotionText>();
        _audio_icon = transform.Find("Image").GetComponent<Image>();
        UGUIClickHandler.Get(_click_area.gameObject).onPointerClick += OnItemClick;
    }

    protected override void OnSetData(object data)
    {
        if (_rect_trans == null)
        {
            _rect_trans = GetComponent<RectTransform>();
            _item_height = CONTENT_MIN_H;
        }

        // With no message bound, the text and MotionText are cleared and the voice icon is hidden,
        // so a recycled row shows nothing.
        CDChatMsg info = this.data;
        if (info == null)
        {
            _chat_txt.text = "";
            _chat_mo.Create(null, default(Vector2));
            ExtendFuncHelper.TrySetActive(_audio_icon.gameObject, false);
            return;
        }

        string content = "";
        if (info.player_id == 0)
        {
            content = string.Format("【{0}】：", info.nick);
        }
        else
        {
            string name;
            if (info.vip > 0)
            {
                name = MyUtil.FomatStringColor(info.nick, "'#FF0000'");
            }
            else
            {
                name = info.nick;
            }
            // Player messages start with a channel label, one for channel 2 and another for every
            // other channel, then the bracketed name, shown in red when vip is above zero.
            content = string.Format("{1}【{0}】：", name, info.channel == 2 ? "【队伍】" : "【房间】");
        }

        bool bAudio = info.IsPlayerAudio();
        if (bAudio)
        {
            content = content + "<color=#FFFFFF00>＠</color>";
        }
        content= content + info.content;

        // The whole line is tinted: gold for player id 0, one tone for the local player and
        // another for everyone else.
        if (info.player_id == 0)
        {
            content = string.Format("<color=#eec563>{0}</color>", content);
        }
        else if (info.player_id == PlayerSystem.PlayerID)
        {
            content = string.Format("<color=#c9a87f>{0}</color>", content);
        }
        else
        {
            content = string.Format("<color=#f5ebd3>{0}</color>", content);
        }

        _chat_txt.text = content;
        _chat_mo.Create(ChatModel.HandleMiniLink, new Vector2(60f, 60f));
        // Height follows the wrapped text plus 5, with a floor of 30. For example, preferredHeight
        // 22 gives 30, and 50 gives 55.
        _item_height = Mathf.Max(_chat_txt.preferredHeight+5, CONTENT_MIN_H);
        rect_trans.sizeDelta = new Vector2(rect_trans.sizeDelta.x, item_height);
        _chat_txt.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x, item_height);

        _click_area.interactable = bAudio;
        ExtendFuncHelper.TrySetActive(_audio_icon.gameObject, bAudio);
        if (_audio_icon.gameObject.activeSelf)
        {
            // The icon moves to the laid-out position of the placeholder. Its cursor position is
            // converted from pixels to units, lowered by half the font size, and mapped to world
            // space through the text transform.
            int idx = content.IndexOf("<color=#FFFFFF00>＠</color>");
            if (idx != -1)
            {
                Vector2 pos = _chat_txt.cachedTextGeneratorForLayout.characters[idx].cursorPos / _chat_txt.pixelsPerUnit;
                _audio_icon.transform.position = _chat_txt.transform.TransformPoint(pos.x, pos.y - _chat_txt.fontSize / 2, 0);
            }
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
            // The loop count is rounded up. For example, 2 seconds of audio gives 3.33, so 4 loops
            // of 0.6 s.
            int iloop = Mathf.CeilToInt(data.duration / 0.6f);
            _audio_icon.fillAmount = 0.30f;

            _audio_icon.DOFillAmount(1, 0.6f).SetEase(Ease.Linear).SetLoops(iloop, LoopType.Restart);
        }

    }

    void OnItemClick(GameObject target, PointerEventData evt)
    {
        // interactable is true only for voice messages, as set in OnSetData.
        if (!_click_area.interactable)
        {
            return;
        }
        
        Singleton<ChatModel>.Instance.PlaySpeech(data);
    }

}
