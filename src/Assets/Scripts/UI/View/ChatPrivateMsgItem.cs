/*
 * Renders one entry of a private chat conversation as a speech bubble, sized to its text and
 * mirrored to the right for the local player's own messages and to the left for everyone else's.
 * Awake caches the child widgets and hooks up clicks. OnSetData reads the CDChatMsg and either
 * shows centred plain text for MARK_CHAT entries or builds the full bubble. The full bubble has an
 * avatar, name, sex icon and location, an optional voice bar, and an optional match-invite panel.
 * That panel is decoded from the pipe-separated special field, which sets _special, _content and
 * _valid_stamp before layout. Update runs every frame and animates the voice icon while ChatModel
 * reports this message as the one playing.
 */
using UnityEngine;
using System;
using System.Text;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class ChatPrivateMsgItem : ChatViewRender {
	RoleHeadItem _avatar;
    RectTransform _avatarRect;
	Image _sex;
	Text _name_txt;
	Transform _location_trans;
	Image _chat_bg;
    RectTransform _girlImgRect;
	Text _chat_txt;
	MotionText _chat_mo;

	Image _audio_icon;
	Button _audio_btn;
	Image _audio_bg;
	Text _audio_duration;
	
	/// <summary>
	/// Upper bound in pixels for the text width; longer content wraps at this width.
	/// </summary>
	static int _TEXT_MAX_W = 450;
	
	/// <summary>
	/// Floor for the row height before the extra padding is added, so a short message still gets a
	/// full-height row.
	/// </summary>
	static int _CONTENT_MIN_H = 80;
	
	/// <summary>
	/// True once the looping fill tween has been started for the currently playing message; Update
	/// uses it to start the tween once and to reset the icon once.
	/// </summary>
	bool _playing = false;

    GameObject _pastdue;
    Image _pastdue_img;
    Text _pastdue_txt;
    Button _invite_btn;
    /// <summary>
    /// Invite text built by OnSetData; it replaces the message content only when _special is set.
    /// </summary>
    string _content = "";

    bool _special = false;

    /// <summary>
    /// Time stamp after which the invite counts as expired; it stays at int.MaxValue when the link
    /// carries no expiry.
    /// </summary>
    int _valid_stamp = 0;
	
	public CDChatMsg data
	{
		get { return m_renderData as CDChatMsg; }
	}
	
	public override void Awake()
	{
		_rect_trans = GetComponent<RectTransform>();
		_item_height = _CONTENT_MIN_H;
		_avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
        _avatarRect = transform.Find("avatar").GetComponent<RectTransform>();
        _sex = transform.Find("sex").GetComponent<Image>();
        _name_txt = transform.Find("Text").GetComponent<Text>();
        _location_trans = transform.Find("location");
        _chat_bg = transform.Find("chat_bg").GetComponent<Image>();
        _girlImgRect = transform.Find("girlImg").GetComponent<RectTransform>();
        _audio_btn = _chat_bg.GetComponent<Button>();
        _audio_icon = transform.Find("audio_bg/audio_icon").GetComponent<Image>();
        _chat_txt = transform.Find("chat_txt").GetComponent<Text>();
        // MotionText is added at runtime rather than looked up, so the chat_txt child needs no
        // such component of its own.
        _chat_mo = transform.Find("chat_txt").gameObject.AddComponent<MotionText>();
		_audio_bg = transform.Find("audio_bg").GetComponent<Image>();
		_audio_duration = transform.Find("audio_bg/audio_duration").GetComponent<Text>();
        _pastdue = transform.Find("pastdue").gameObject;
        _pastdue_img = transform.Find("pastdue").GetComponent<Image>();
        _pastdue_txt = transform.Find("pastdue/pastdue_txt").GetComponent<Text>();
        _invite_btn = transform.Find("pastdue/invite_btn").GetComponent<Button>();

		UGUIClickHandler.Get(_avatar.gameObject).onPointerClick += OnAvatarClick;
		// The click handler sits on the bubble background, whose Button is made interactable only
		// for voice messages.
		UGUIClickHandler.Get(_audio_btn.gameObject).onPointerClick += OnMsgClick;
        UGUIClickHandler.Get(_invite_btn.gameObject).onPointerClick += OnInviteClick;
	}

	void OnMsgClick(GameObject target, PointerEventData evt)
	{
		// Only voice messages react to a bubble click; playback is left to ChatModel.PlaySpeech.
		if(data == null || 
            !data.IsPlayerAudio())
		{
			return;
		}

		Singleton<ChatModel>.Instance.PlaySpeech(data);
	}

    void OnAvatarClick(GameObject target, PointerEventData evt)
    {
        CDChatMsg chat_msg = m_renderData as CDChatMsg;
        if (chat_msg == null ||
            chat_msg.player_id == 0) {
            return;
        }
        UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(chat_msg.player_id, "") }, true);
    }

    void OnInviteClick(GameObject target, PointerEventData evt)
    {
        // The raw special string is passed on whole to the same link handler that MotionText
        // receives in OnSetData.
        if (data == null || string.IsNullOrEmpty(data.special)) {
            return;
        }
        ChatModel.HandleMiniLink(data.special);
    }
	
	protected override void OnSetData(object data)
	{
        // These three values are reset at the start of each call so that invite state from
        // previously bound data does not carry over.
        _special = false;
        _valid_stamp = 0;
        _content = "";

        // Covers a call that arrives before Awake has cached the RectTransform.
        if(_rect_trans == null)
        {
            _rect_trans = GetComponent<RectTransform>();
            _item_height = _CONTENT_MIN_H;
        }

		CDChatMsg chat_msg = m_renderData as CDChatMsg;
		if(chat_msg == null)
		{
			return ;
		}
        string[] split = null;
        if (!string.IsNullOrEmpty(chat_msg.special)) {
            // The expected layout is field 0 = link type, field 1 = game mode name, field 2 = area
            // id, field 6 = expiry stamp and optional field 7 = "1" for a match rather than a
            // team-up, so at least seven fields are required.
            split = chat_msg.special.Split(new char[] { '|' });
            EnumGameMode mode;
            if (split.Length > 6 && split[0] == ELinkType.INVITE_MATCH.ToString() && TryParseGameMode(split[1], out mode)) {
                bool area_found = true;
                if (mode == EnumGameMode.stage)
                {
                    // Ranked mode needs no area; the text says the sender invites you to ranked
                    // mode, followed by either "match" or "team up".
                    _content = string.Format("邀请你参加排位赛模式{0}", (split.Length > 7 && split[7] == "1") ? "比赛" : "组队");
                }
                else if (mode == EnumGameMode.team)
                {
                    int area_id;
                    // A missing or unparsable area id, or one that has no area for this mode,
                    // makes area_found false, and the message then renders as plain content.
                    TDGameArea area = int.TryParse(split[2], out area_id) ? ConfigManager.GetConfig<Configtb_game>().GetModeArea(mode, area_id) : null;
                    if (area == null) {
                        area_found = false;
                    }
                    else {
                        _content = string.Format("邀请你参加团队模式{0}{1}", area.name, (split.Length > 7 && split[7] == "1") ? "比赛" : "组队");
                    }
                }
                int valid_stamp = int.MaxValue;
                // An empty expiry field leaves valid_stamp at int.MaxValue, so the invite never
                // expires. A non-numeric field fails TryParse and the whole invite is ignored.
                if (area_found && (string.IsNullOrEmpty(split[6]) || int.TryParse(split[6], out valid_stamp))) {
                    _valid_stamp = valid_stamp;
                    _special = true;
                }
            }
        }

		// A MARK_CHAT entry hides every bubble widget and shows only the text, centred in the row.
		if(chat_msg.special == ELinkType.MARK_CHAT.ToString()){
			ExtendFuncHelper.TrySetActive(_avatar.gameObject,false);
			ExtendFuncHelper.TrySetActive(_location_trans.gameObject,false);
			ExtendFuncHelper.TrySetActive(_sex.gameObject,false);
			ExtendFuncHelper.TrySetActive(_name_txt.gameObject,false);
			ExtendFuncHelper.TrySetActive(_chat_bg.gameObject,false);
			ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject,false);
            ExtendFuncHelper.TrySetActive(_pastdue.gameObject, false);
            ExtendFuncHelper.TrySetActive(_audio_bg.gameObject, false);
			_chat_txt.text = chat_msg.content;

			_chat_txt.rectTransform.sizeDelta = new Vector2(Mathf.Min(_chat_txt.preferredWidth + 4, _TEXT_MAX_W),30);
			// Shifting left by half the width centres the text; for example a preferred width of
			// 196 gives a width of 200 and an x of -100.
			_chat_txt.rectTransform.anchoredPosition = new Vector2 (-_chat_txt.rectTransform.sizeDelta.x/2, _chat_txt.rectTransform.anchoredPosition.y);  
			// For example, a one-line height of 24 gives max(44, 80) + 10 = 90.
			_item_height = Mathf.Max (_chat_txt.preferredHeight + 20, _CONTENT_MIN_H) + 10;
			rect_trans.sizeDelta = new Vector2(rect_trans.sizeDelta.x,_item_height); 

		}
		else{
			ExtendFuncHelper.TrySetActive(_avatar.gameObject,true);
			ExtendFuncHelper.TrySetActive(_location_trans.gameObject,true);
			ExtendFuncHelper.TrySetActive(_sex.gameObject,true);
			ExtendFuncHelper.TrySetActive(_name_txt.gameObject,true);
			ExtendFuncHelper.TrySetActive(_chat_bg.gameObject,true);
            ExtendFuncHelper.TrySetActive(_pastdue.gameObject, true);
			ExtendFuncHelper.TrySetActive(_audio_bg.gameObject,true);

            // Resets the text box to a fixed size and position before the measuring below
            // overrides them.
            _chat_txt.rectTransform.sizeDelta = new Vector2(255f, 130);
            _chat_txt.rectTransform.anchoredPosition = new Vector2(-280, -45);

            if (chat_msg.player_id > 0) {
				ExtendFuncHelper.TrySetActive(_avatar.gameObject,true);
				_avatar.data = new CDRoleHead(chat_msg.icon,(int)chat_msg.sex,chat_msg.stage);
                // The sex icon, location and name are shown only for other players; the local
                // player's own bubbles omit them.
                ExtendFuncHelper.TrySetActive(_sex.gameObject, chat_msg.player_id != PlayerSystem.PlayerID);
				if(_sex.gameObject.activeSelf){
					ExtendFuncHelper.SetSprite (_sex,ResourceManager.LoadSexIcon(chat_msg.sex,chat_msg.girlVIP));
					_sex.SetNativeSize ();
				}

                ExtendFuncHelper.TrySetActive(_location_trans.gameObject, chat_msg.player_id != PlayerSystem.PlayerID);
                _location_trans.Find("Text").GetComponent<Text>().text = SocialModel.GetLocationAb(chat_msg.location);
                ExtendFuncHelper.TrySetActive(_name_txt.gameObject, chat_msg.player_id != PlayerSystem.PlayerID);
                if (chat_msg.vip > 0) {
                    _name_txt.text = MyUtil.FomatStringColor(chat_msg.nick, "'#FF0000'");
                }
                else {
                    _name_txt.text = chat_msg.nick;
                }
            }
            else {
				ExtendFuncHelper.TrySetActive(_avatar.gameObject,true);
				// An entry without a player still shows an avatar built from the icon, with -2 in
				// the sex slot and stage 0.
				_avatar.data = new CDRoleHead(chat_msg.icon,-2,0);
				ExtendFuncHelper.TrySetActive(_sex.gameObject,false);
				ExtendFuncHelper.TrySetActive(_location_trans.gameObject,false);
				ExtendFuncHelper.TrySetActive(_name_txt.gameObject,false);
			}

            StringBuilder builder = new StringBuilder();
			bool is_audio = chat_msg.IsPlayerAudio();
			if(is_audio){
				// The at-sign is wrapped in a colour whose alpha byte is 00, so it takes up room
				// at the start of the text without being visible.
				builder.Append("<color=#FF000000>＠</color>");
			}
            builder.Append(chat_msg.content);
			_chat_txt.rectTransform.sizeDelta = new Vector2(_TEXT_MAX_W,30);   // 避免有英文或数字的时候，富文本出现内容返行，计算出的宽度却不正确
            if (_special) {
                _chat_txt.text = _content;
            }
            else {
                _chat_txt.text = builder.ToString();
            }
			// Called after the text has been assigned, with ChatModel.HandleMiniLink as the
			// callback.
			_chat_mo.Create(ChatModel.HandleMiniLink,new Vector2(60,60));
			// The first pass at full width gives the unwrapped preferredWidth; shrinking to that
			// width plus 4 lets preferredHeight below be measured at the final wrap width.
			_chat_txt.rectTransform.sizeDelta = new Vector2(Mathf.Min(_chat_txt.preferredWidth+4,_TEXT_MAX_W),30);
			float height = _chat_txt.preferredHeight;
			if(is_audio)
			{
				// Voice messages reserve extra height above the text for the voice bar. For
				// example, h = 24 gives max(111, 80) + 10 = 121, and a bubble height of 77.
				_item_height = Mathf.Max (height + 87, _CONTENT_MIN_H) + 10; 
				_chat_bg.rectTransform.sizeDelta = new Vector2 (_chat_txt.rectTransform.sizeDelta.x + 40, height + 53);

				// The bubble is widened to at least the voice bar width plus its offset, so a
				// short caption cannot make it narrower than the bar.
				if(_chat_bg.rectTransform.sizeDelta.x < ChatModel.voice_bg_width+ChatModel.voice_bg_offset){
					_chat_bg.rectTransform.sizeDelta = new Vector2 (ChatModel.voice_bg_width+ChatModel.voice_bg_offset, _chat_bg.rectTransform.sizeDelta.y);
				}
			}
			else
			{
				// For example, h = 24 gives a row height of max(74, 80) + 10 = 90 and a bubble
				// height of 40.
				_item_height = Mathf.Max(height + 50, _CONTENT_MIN_H) + 10;
                _chat_bg.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x + 40, height + 16); 
			}
			rect_trans.sizeDelta = new Vector2(rect_trans.sizeDelta.x,_item_height); 
			// The box shrinks to the measured text height only after all height figures have been
			// derived from it.
			_chat_txt.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x, height);

            if(chat_msg.player_id == PlayerSystem.PlayerID)
			{
                _avatarRect.anchoredPosition = new Vector2(335, _avatarRect.anchoredPosition.y);
				// The bubble's right edge is pinned at x = 295, so its left x is 295 minus its
				// width; a 240-wide bubble starts at 55.
				_chat_bg.rectTransform.anchoredPosition  = new Vector2(295 - _chat_bg.rectTransform.sizeDelta.x,_chat_bg.rectTransform.anchoredPosition.y);
                if (chat_msg.sex == 0 && chat_msg.girlVIP > 0)
                {
                    ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_R_girl"));
                    ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, true);
                    // The decoration sits at the bubble's left edge, 15 px further left, and one
                    // bubble height down.
                    _girlImgRect.anchoredPosition = new Vector2(_chat_bg.rectTransform.anchoredPosition.x - 15, -_chat_bg.rectTransform.sizeDelta.y);
                }
                else
                {
                    ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, false);
                    ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_R"));
                }
                _chat_txt.rectTransform.anchoredPosition = new Vector2(280 - _chat_txt.rectTransform.sizeDelta.x,_chat_txt.rectTransform.anchoredPosition.y);
                ExtendFuncHelper.SetSprite (_audio_bg,ResourceManager.LoadSprite("Chat","chat_bg_S_voice"));
				_audio_bg.rectTransform.anchoredPosition = new Vector2(280, _audio_bg.rectTransform.anchoredPosition.y); 
                // A right-hand pivot makes the voice bar grow leftward from x = 280, matching the
                // right-aligned bubble.
                _audio_bg.rectTransform.pivot = new Vector2(1, 1);
			}
			else{
                _avatarRect.anchoredPosition = new Vector2(-335, _avatarRect.anchoredPosition.y);
                _chat_bg.rectTransform.anchoredPosition = new Vector2(-295, _chat_bg.rectTransform.anchoredPosition.y);
                if (chat_msg.sex == 0 && chat_msg.girlVIP > 0)
                {
                    ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_L_girl"));
                    ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, true);
                    // On the left side the decoration is placed at the bubble's right edge, bubble
                    // x plus width, minus 15.
                    _girlImgRect.anchoredPosition = new Vector2(_chat_bg.rectTransform.sizeDelta.x + _chat_bg.rectTransform.anchoredPosition.x - 15, -_chat_bg.rectTransform.sizeDelta.y);
                }
                else
                {
                    ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, false);
                    ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_L"));
                }
                _chat_txt.rectTransform.anchoredPosition = new Vector2(-280,_chat_txt.rectTransform.anchoredPosition.y);
				ExtendFuncHelper.SetSprite (_audio_bg,ResourceManager.LoadSprite("Chat","chat_bg_S_voice2"));
				_audio_bg.rectTransform.anchoredPosition = new Vector2(-280, _audio_bg.rectTransform.anchoredPosition.y);
				// A left-hand pivot makes the voice bar grow rightward from x = -280.
				_audio_bg.rectTransform.pivot = new Vector2(0, 1);
			}

            _audio_btn.interactable = is_audio;
			ExtendFuncHelper.TrySetActive(_audio_bg.gameObject,is_audio);
			if(is_audio){
				_audio_bg.rectTransform.sizeDelta = new Vector2(ChatModel.voice_bg_width,_audio_bg.rectTransform.sizeDelta.y);
				_audio_duration.text = string.Format ("{0}s", chat_msg.duration);
				// With a voice bar the text drops from y -45 to y -82 so that it sits beneath the
				// bar.
				_chat_txt.rectTransform.anchoredPosition = new Vector2(_chat_txt.rectTransform.anchoredPosition.x, -82);
			}
			else{
				_chat_txt.rectTransform.anchoredPosition = new Vector2(_chat_txt.rectTransform.anchoredPosition.x, -45);
			}

            if (_special) {
                // The invite panel adds 90 px to both the bubble and, further down, the row.
                _chat_bg.rectTransform.sizeDelta = new Vector2(_chat_bg.rectTransform.sizeDelta.x, _chat_bg.rectTransform.sizeDelta.y + 90);
                ExtendFuncHelper.TrySetActive(_pastdue.gameObject, true);
                // The panel is centred horizontally on the text and placed 10 px below its bottom
                // edge.
                ExtendFuncHelper.GetRectTransform(_pastdue.gameObject).anchoredPosition = new Vector2(_chat_txt.rectTransform.anchoredPosition.x + _chat_txt.preferredWidth / 2,
                    _chat_txt.rectTransform.anchoredPosition.y - _chat_txt.preferredHeight - 10);

                // Once the current time reaches the stored stamp, the expired label replaces the
                // invite button; with int.MaxValue the button stays.
                if (TimeUtil.GetNowTimeStamp() >= _valid_stamp) {
                    ExtendFuncHelper.TrySetActive(_pastdue_txt.gameObject, true);
                    ExtendFuncHelper.TrySetActive(_invite_btn.gameObject, false);
                }
                else {
                    ExtendFuncHelper.TrySetActive(_pastdue_txt.gameObject, false);
                    ExtendFuncHelper.TrySetActive(_invite_btn.gameObject, true);
                }
                _item_height += 90;
                rect_trans.sizeDelta = new Vector2(rect_trans.sizeDelta.x, _item_height); 
                if (chat_msg.player_id == PlayerSystem.PlayerID) {
                    ExtendFuncHelper.SetSprite(_pastdue_img, ResourceManager.LoadSprite("Chat", "chat_bg_S_voice"));
                }
                else {
                    ExtendFuncHelper.SetSprite(_pastdue_img, ResourceManager.LoadSprite("Chat", "chat_bg_S_voice2"));
                }
                // The panel background is 30 px narrower than the bubble and capped at 250; for
                // example a 320-wide bubble gives 250, and a 200-wide one gives 170.
                float length = _chat_bg.rectTransform.sizeDelta.x - 30;
                length = length > 250 ? 250 : length;
                _pastdue_img.rectTransform.sizeDelta = new Vector2(length, _pastdue_img.rectTransform.sizeDelta.y);

            }
            else {
                ExtendFuncHelper.TrySetActive(_pastdue.gameObject, false);
            }
		}
        
	}
	
	/// <summary>
	/// Enum.Parse takes a defined name (case-sensitive) or a numeric string. Unknown names and
	/// empty input throw ArgumentException, and out-of-range numbers throw OverflowException; both
	/// are turned into a false result.
	/// </summary>
	static bool TryParseGameMode(string value, out EnumGameMode mode)
	{
		try {
			mode = (EnumGameMode)Enum.Parse(typeof(EnumGameMode), value);
			return true;
		}
		catch (ArgumentException) {
		}
		catch (OverflowException) {
		}
		mode = default(EnumGameMode);
		return false;
	}

	void Update()
	{
		// Any mismatch, whether there is no data, another message is playing, or this is not a
		// voice message, stops the tween and refills the icon, but only if it was animating.
		if(data == null || data.msg_uid != ChatModel.playing_msg_uid || !data.IsPlayerAudio()){
			if(_playing) {
				_playing = false; 
				_audio_icon.DOKill();
                _audio_icon.fillAmount = 1;
			}
			return;
		}
		if(_playing == false && data.msg_uid == ChatModel.playing_msg_uid){
			_playing = true;
			// The loop count is the duration divided by 0.6 and truncated. For example, a 3 s clip
			// gives 5 loops of 0.6 s, each filling the icon from 0.3 to 1.
			int count = (int)(data.duration/0.6f);
            _audio_icon.fillAmount = 0.3f;
            _audio_icon.DOFillAmount(1, 0.6f).SetEase(Ease.Linear).SetLoops(count, LoopType.Restart); 
		}
	}
}
