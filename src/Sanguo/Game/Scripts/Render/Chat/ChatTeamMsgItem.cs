/*
 * Renders one team chat message row: a ChatViewRender that fills an avatar, a sex icon, a name and
 * a text bubble from the CDChatMsg held in m_renderData. It then sizes the row, placing it on the
 * right for the local player's own messages and mirroring it to the left for everyone else. Awake
 * caches the child widgets by name, and OnSetData writes _item_height, which the list reads to
 * stack rows. Clicking the avatar opens the sender's home page, and clicking the bubble plays a
 * voice message. Update animates the audio icon's fill while ChatModel reports this message as the
 * one playing.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ChatTeamMsgItem : ChatViewRender
{
    /// <summary>
    /// Typed view of m_renderData; it is null when no data is set or the data is not a CDChatMsg.
    /// </summary>
    public CDChatMsg data
    {
        get { return m_renderData as CDChatMsg; }
    }
    
    /// <summary>
    /// Text width is clamped between TEXT_MIN_W and TEXT_MAX_W, and CONTENT_MIN_H is the floor for
    /// the bubble-plus-padding height.
    /// </summary>
    static int TEXT_MIN_W  = 60;
    static int TEXT_MAX_W  = 430;
    static int CONTENT_MIN_H = 80;
    
    private RectTransform _avatar_trans;
    
    private RoleHeadItem _avatar;//头像
    
    private Image _sex;//性别图标
    
    private Text _name_txt;//玩家名称
    
    private Image _chat_bg;//聊天文本框
    private RectTransform _girlImgRect;
    private Text _chat_txt;//聊天文本
    private MotionText _chat_mo;

    private Image _audio_icon;
    private Button _audio_btn;
    /// <summary>
    /// True while the fill tween for this row runs, so Update starts the tween once and resets it
    /// once.
    /// </summary>
    private bool _playing;
    
    public override void Awake()
    {
        _rect_trans = GetComponent<RectTransform>();
        _item_height = CONTENT_MIN_H;
        
        _avatar_trans= transform.Find("avatar") as RectTransform;
        
        _avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
        _sex = transform.Find("sex").GetComponent<Image>();
        _name_txt = transform.Find("Text").GetComponent<Text>();
        _chat_bg = transform.Find("chat_bg").GetComponent<Image>();
        _girlImgRect = transform.Find("girlImg").GetComponent<RectTransform>();
        // The bubble image doubles as the audio button; OnSetData makes it interactable only for
        // voice messages.
        _audio_btn = _chat_bg.GetComponent<Button>();
        _audio_icon = transform.Find("audio_icon").GetComponent<Image>();
        
        _chat_txt = transform.Find("msg_txt").GetComponent<Text>();
        // MotionText is added at runtime, and OnSetData calls Create on it after every text
        // change.
        _chat_mo = transform.Find("msg_txt").gameObject.AddComponent<MotionText>();
        
        UGUIClickHandler.Get(_avatar.gameObject).onPointerClick += OnAvatarClick;
        UGUIClickHandler.Get(_chat_bg.gameObject).onPointerClick += OnMsgClick;
    }
    //语音控制
    private void OnMsgClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        // Empty rows and non-audio messages ignore bubble clicks.
        if(data == null || !data.IsPlayerAudio())
        {
            return;
        } 
        Singleton<ChatModel>.Instance.PlaySpeech(data);
    }


    //点击头像 打开玩家个人信息
    void OnAvatarClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        CDChatMsg cdm = m_renderData as CDChatMsg;
        if (cdm == null)
        {
            return;
        }

        // A player_id of 0 is a message with no player, the system-styled branch in OnSetData, so
        // there is no page to open.
        if (cdm.player_id == 0)
        {
            return;
        }

        UIManager.PopPanel<PanelPersonalHomePage>(new object[] {new KeyValue<ulong, string>(cdm.player_id, "")}, true);
    }

    protected override void OnSetData(object data)
    {
        // Sets up the rect and the default height if data arrives before Awake has run.
        if(_rect_trans == null)
        {
            _rect_trans = GetComponent<RectTransform>();
            _item_height = CONTENT_MIN_H;
        }

        // Reads m_renderData rather than the data parameter.
        CDChatMsg cdm = m_renderData as CDChatMsg;
        if (cdm == null)
        {
            return;
        }
        //系统消息

        if (cdm.player_id > 0)
        {
            _avatar.data = new CDRoleHead(cdm.icon, (int)cdm.sex, cdm.stage);
            // The sex icon and the name are hidden on the local player's own messages.
            _sex.gameObject.TrySetActive(cdm.player_id != PlayerSystem.PlayerID);
            if (_sex.gameObject.activeSelf)
            {
                _sex.SetSprite(ResourceManager.LoadSexIcon(cdm.sex,cdm.girlVIP));
                _sex.SetNativeSize();
            }

            _name_txt.gameObject.TrySetActive(cdm.player_id != PlayerSystem.PlayerID);
            // VIP senders' names are coloured red.
            if (cdm.vip > 0)
            {
                _name_txt.text = MyUtil.FomatStringColor(cdm.nick, "'#FF0000'");
            }
            else
            {
                _name_txt.text = cdm.nick;
            }
            
            _chat_bg.color = Color.white;
        }
        else
        {
            // System style: a blank head, a golden name and a mostly transparent dark bubble.
            _avatar.data = new CDRoleHead(0, -1, 0);
            _sex.gameObject.TrySetActive(false);
            _name_txt.gameObject.TrySetActive(true);
            _name_txt.text = string.Format("<color=#eec563>{0}</color>", cdm.nick);
            _chat_bg.color = new Color(0, 0, 0, 0.1254902f);
        }

        String msg = "";
        bool audioFlag = cdm.IsPlayerAudio();
        if(audioFlag)
        {
            // Voice messages start with a fully transparent "＠", which reserves space in the text
            // where the audio icon is placed.
            msg = "<color=#FFFFFF00>＠</color>";
        }
        msg += cdm.content;
        // The width is set to the maximum before the text is assigned, so preferredWidth and
        // preferredHeight are measured for a wrap at 430.
        _chat_txt.rectTransform.sizeDelta = new Vector2(TEXT_MAX_W, 30);
        _chat_txt.text = msg;
        
        _chat_mo.Create(ChatModel.HandleMiniLink, new Vector2(60,60));

        _chat_txt.rectTransform.sizeDelta = new Vector2(Mathf.Clamp(_chat_txt.preferredWidth + 4, TEXT_MIN_W, TEXT_MAX_W), 30);
        // Example: preferredHeight 30 gives height max(86, 80) = 86, item height 106, bubble
        // height 51 and text height 31. A preferredHeight of 20 gives 76, raised to 80, so item
        // 100, bubble 45, text 25. The bubble is always 40 wider than the text.
        float height = Mathf.Max(_chat_txt.preferredHeight + 56, CONTENT_MIN_H); //padding(28) + topSpace(28)
        _item_height = height + 20;
        rect_trans.sizeDelta = new Vector2(rect_trans.sizeDelta.x, _item_height);
        _chat_bg.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x + 40, height - 35);
        _chat_txt.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x, height - 55);

        // Own messages put the avatar at x 250, and subtracting widths pins the bubble's right
        // edge at 210 and the text's right edge at 195.
        if (cdm.player_id == PlayerSystem.PlayerID)
        {
            _avatar_trans.anchoredPosition = new Vector2(250, _avatar_trans.anchoredPosition.y);
            _name_txt.rectTransform.anchoredPosition = new Vector2(120, _name_txt.rectTransform.anchoredPosition.y);
            _chat_bg.rectTransform.anchoredPosition = new Vector2(210 - _chat_bg.rectTransform.sizeDelta.x, _chat_bg.rectTransform.anchoredPosition.y);
            // A sender with sex 0 and girlVIP gets the girl bubble sprite, and girlImg is placed
            // 15 left of the bubble's left edge at the bubble's bottom.
            if (cdm.sex == 0 && cdm.girlVIP > 0)
            {
                _chat_bg.SetSprite(ResourceManager.LoadSprite("Chat", "chat_bg_S_R_girl"));
                _girlImgRect.gameObject.TrySetActive(true);
                _girlImgRect.anchoredPosition = new Vector2(_chat_bg.rectTransform.anchoredPosition.x - 15, -_chat_bg.rectTransform.sizeDelta.y);
            }
            else
            {
                _girlImgRect.gameObject.TrySetActive(false);
                _chat_bg.SetSprite(ResourceManager.LoadSprite("Chat", "chat_bg_S_R"));
            }
            _chat_txt.rectTransform.anchoredPosition = new Vector2(195 - _chat_txt.rectTransform.sizeDelta.x, _chat_txt.rectTransform.anchoredPosition.y);
            // The audio icon takes the text's world position, which puts it over the transparent
            // "＠".
            _audio_icon.rectTransform.position = _chat_txt.rectTransform.position;
        }
        else
        {
            // Other senders get the mirrored layout, with fixed left edges for the bubble and
            // text.
            _avatar_trans.anchoredPosition = new Vector2(-250, _avatar_trans.anchoredPosition.y);
            _sex.rectTransform.anchoredPosition = new Vector2(-210, _sex.rectTransform.anchoredPosition.y);
            _name_txt.rectTransform.anchoredPosition = new Vector2(-120, _name_txt.rectTransform.anchoredPosition.y);
            _chat_bg.rectTransform.anchoredPosition = new Vector2(-210, _chat_bg.rectTransform.anchoredPosition.y);
            if (cdm.sex == 0 && cdm.girlVIP > 0)
            {
                _chat_bg.SetSprite(ResourceManager.LoadSprite("Chat", "chat_bg_S_L_girl"));
                _girlImgRect.gameObject.TrySetActive(true);
                // Here girlImg sits 15 in from the bubble's right edge.
                _girlImgRect.anchoredPosition = new Vector2(_chat_bg.rectTransform.sizeDelta.x + _chat_bg.rectTransform.anchoredPosition.x - 15, -_chat_bg.rectTransform.sizeDelta.y);
            }
            else
            {
                _girlImgRect.gameObject.TrySetActive(false);
                _chat_bg.SetSprite(ResourceManager.LoadSprite("Chat", "chat_bg_S_L"));
            }                
            _chat_txt.rectTransform.anchoredPosition = new Vector2(-195, _chat_txt.rectTransform.anchoredPosition.y);
            _audio_icon.rectTransform.position = _chat_txt.rectTransform.position;
        }
        _audio_btn.interactable = audioFlag;
        _audio_icon.gameObject.TrySetActive(audioFlag);
    }

    private void Update()
    {
        // Stops and resets the icon once this row is no longer the playing voice message.
        if(data == null || data.msg_uid != ChatModel.playing_msg_uid || !data.IsPlayerAudio())
        {
            if(_playing)
            {
                _playing = false;
                _audio_icon.DOKill();
                _audio_icon.fillAmount = 1;
            } 
            return;
        }
        if(!_playing && data.msg_uid == ChatModel.playing_msg_uid)
        {
            _playing = true;

            // One loop per 0.6 s, truncated; a duration of 3.0 gives 5 loops, each filling
            // linearly from 0.3 to 1.
            int loopNum = (int)(data.duration / 0.6f);
             
            _audio_icon.fillAmount = 0.3f;
            _audio_icon.DOFillAmount(1, 0.6f).SetEase(Ease.Linear).SetLoops(loopNum);
        }
    }
}
