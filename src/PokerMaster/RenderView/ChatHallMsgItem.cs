/*
 * Renders one chat message row in a vertically stacked hall chat list. OnSetData reads the
 * CDChatMsg render data and fills in the avatar, sex icon, location and name. It then sizes the
 * text, the bubble and the row height from the text's preferred size, and mirrors positions and
 * bubble sprites to the right or left depending on whether the sender is the local player. Awake
 * caches child references by fixed paths and wires two taps: the avatar opens a personal page or a
 * club panel, and the bubble asks ChatModel to play a voice message. Update polls
 * ChatModel.playing_msg_uid every frame and starts or stops a looping fill tween on the audio
 * icon.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text;
using DG.Tweening;

/// <summary>
/// 大厅多人聊天（垂直单行布局）
/// </summary>
public class ChatHallMsgItem : ChatViewRender
{
	/// <summary>
	/// Widest the message text may grow; shorter text shrinks to its preferred width plus 4.
	/// </summary>
	private static int _TEXT_MAX_W = 450;
	/// <summary>
	/// Floor for the row height before the 10-unit margin is added; also the height used before any
	/// data is set.
	/// </summary>
	private static int _CONTENT_MIN_H = 80;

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
	/// True while this row's icon tween runs, so Update starts or kills the tween once per change
	/// rather than every frame.
	/// </summary>
	private bool _playing = false;

	public CDChatMsg data { get { return m_renderData as CDChatMsg; } }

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
		// The bubble background itself carries the button, so a tap anywhere on the bubble reaches
		// OnMsgClick.
		_audio_btn = _chat_bg.GetComponent<Button>();

		_audio_icon = transform.Find("audio_bg/audio_icon").GetComponent<Image>();
		_audio_bg = transform.Find("audio_bg").GetComponent<Image>();
		_audio_duration = transform.Find("audio_bg/audio_duration").GetComponent<Text>();

		_chat_txt = transform.Find("chat_txt").GetComponent<Text>();
		// OnSetData calls Create on this after setting the text, and OnAvatarClick reads its link
		// list.
		_chat_mo = transform.Find("chat_txt").gameObject.AddComponent<MotionText>();

		// 头挂点击事件监听
		UGUIClickHandler.Get(_avatar.gameObject).onPointerClick += OnAvatarClick;
		UGUIClickHandler.Get(_audio_btn.gameObject).onPointerClick += OnMsgClick;
	}

	//点击播放语音
	void OnMsgClick(GameObject target, PointerEventData evt)
	{
		if (data == null)
			return;
		if (!data.IsPlayerAudio())
			return;
		Singleton<ChatModel>.Instance.PlaySpeech(data);
	}

	void OnAvatarClick(GameObject target, PointerEventData evt)
	{
		CDChatMsg chatData = m_renderData as CDChatMsg;
		if (chatData == null)
			return;

		// A zero player_id never opens a personal page; in the club channel the first link whose
		// key starts with INVITE_CLUB opens that club instead.
		if (chatData.player_id == 0){
			if (chatData.channel == (int)EChatChannel.CLUB) {
				var linkList = _chat_mo.GetLinkList();
				for (var i = 0; linkList != null && i < linkList.Count; ++i) {
					// A key such as "INVITE_CLUB|123" splits into two parts and opens club 123; a
					// non-numeric second part makes ulong.Parse throw.
					var str_data = (linkList[i].key ?? "").Split('|');
					if (str_data.Length > 1 && str_data[0] == ELinkType.INVITE_CLUB.ToString()) {
						UIManager.PopPanel<PanelClubInfoMini>(new System.Object[] { ulong.Parse(str_data[1]) });
						break;
					}
				}
			}
			return;
		}

		UIManager.PopPanel<PanelPersonalHomePage>(new System.Object[] { new KeyValue<ulong, string>(chatData.player_id, "") });
	}

	protected override void OnSetData(object data)
	{
		// OnSetData can run before Awake, so the rect and default height are set here too.
		if(_rect_trans == null) {
			_rect_trans = GetComponent<RectTransform>();
			_item_height = _CONTENT_MIN_H;
		}

		CDChatMsg chatData = m_renderData as CDChatMsg;
		if (chatData == null)
		{
			return;
		}

		if (chatData.player_id > 0){
			ExtendFuncHelper.TrySetActive(_avatar.gameObject, true);
			_avatar.data = new CDRoleHead(chatData.icon, (int)chatData.sex, chatData.stage);
			// Sex icon, location and name are hidden on the local player's own messages.
			ExtendFuncHelper.TrySetActive(_sex.gameObject, (chatData.player_id != PlayerSystem.PlayerID));
			if (_sex.gameObject.activeSelf) {
				ExtendFuncHelper.SetSprite(_sex, ResourceManager.LoadSexIcon(chatData.sex, chatData.girlVIP));
				_sex.SetNativeSize();
			}
			ExtendFuncHelper.TrySetActive(_location_trans.gameObject,(chatData.player_id != PlayerSystem.PlayerID));
			_location_trans.Find("Text").GetComponent<Text>().text = SocialModel.GetLocationAb(chatData.location);
			ExtendFuncHelper.TrySetActive(_name_txt.gameObject, (chatData.player_id != PlayerSystem.PlayerID));
			if (chatData.vip > 0)
			{
				_name_txt.text = MyUtil.FomatStringColor(chatData.nick, "'#FF0000'");
			}
			else {
				_name_txt.text = chatData.nick;
			}
		}
		else {
			ExtendFuncHelper.TrySetActive(_avatar.gameObject, true);
			if (chatData.channel == (int)EChatChannel.CLUB) {
				// Messages with no player sender get a placeholder head: sex -1 in the club
				// channel, otherwise sex -2 with the message's icon.
				_avatar.data = new CDRoleHead(0, -1, 0);
			} else {
				_avatar.data = new CDRoleHead(chatData.icon, -2, 0);
			}
			ExtendFuncHelper.TrySetActive(_sex.gameObject, false);
			ExtendFuncHelper.TrySetActive(_location_trans.gameObject, false);
			ExtendFuncHelper.TrySetActive(_name_txt.gameObject, false);
		}

		StringBuilder content = new StringBuilder();

		bool isAudio = chatData.IsPlayerAudio();

		// 聊天内容
		content.Append(chatData.content);

		// Width is set to the maximum before the text is set, then narrowed to the preferred width
		// plus 4. For example, preferred 200 gives 204, and preferred 600 is capped at 450, which
		// wraps the text.
		_chat_txt.rectTransform.sizeDelta = new Vector2(_TEXT_MAX_W, 30);
		_chat_txt.text = content.ToString();
		_chat_mo.Create(ChatModel.HandleMiniLink, new Vector2(60, 60));

		_chat_txt.rectTransform.sizeDelta = new Vector2(Mathf.Min(_chat_txt.preferredWidth + 4, _TEXT_MAX_W), 30);

		// Read after the width is final, so the height counts any wrapping.
		float _txt_h = _chat_txt.preferredHeight;

		if (isAudio){
			// Voice rows add 37 more height than text rows to make room for the audio strip: a
			// 30-high text gives max(117, 80) + 10 = 127 here against 90 for plain text. The
			// bubble is also widened to at least voice_bg_width + voice_bg_offset.
			_item_height = Mathf.Max(_txt_h + 87, _CONTENT_MIN_H) + 10;
			_chat_bg.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x + 40, _txt_h + 53);
			if (_chat_bg.rectTransform.sizeDelta.x < ChatModel.voice_bg_width + ChatModel.voice_bg_offset) {
				_chat_bg.rectTransform.sizeDelta = new Vector2(ChatModel.voice_bg_width + ChatModel.voice_bg_offset, _chat_bg.rectTransform.sizeDelta.y);
			}
		} else {
			_item_height = Mathf.Max(_txt_h + 50, _CONTENT_MIN_H) + 10;
			_chat_bg.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x + 40, _txt_h + 16);
		}

		rect_trans.sizeDelta = new Vector2(rect_trans.sizeDelta.x, _item_height);
		// The 30 used while measuring is replaced with the measured height.
		_chat_txt.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x, _txt_h);

		// Own messages are mirrored to the right. The avatar goes to x 360, the bubble's right
		// edge to 325 by subtracting its width, the text's right edge to 310, and the audio strip
		// to a top-right pivot. Other senders use the negative positions with left-edge anchoring.
		if (chatData.player_id == PlayerSystem.PlayerID) {
			//　处理头像对应的坐标偏移、聊天气泡和文字的按照父物体锚点右对齐对应坐标偏移和图片切换
			_avatarRect.anchoredPosition = new Vector2(360, _avatarRect.anchoredPosition.y);
			_chat_bg.rectTransform.anchoredPosition = new Vector2(325f - _chat_bg.rectTransform.sizeDelta.x, _chat_bg.rectTransform.anchoredPosition.y);
			if (chatData.sex == 0 && chatData.girlVIP > 0) {
				ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_R_girl"));
				ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, true);
				// The decoration sits 15 left of the bubble's left edge, at the bubble's bottom (y
				// equals minus its height).
				_girlImgRect.anchoredPosition = new Vector2(_chat_bg.rectTransform.anchoredPosition.x - 15, -_chat_bg.rectTransform.sizeDelta.y);
			} else {
				ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, false);
				ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_R"));
			}

			_chat_txt.rectTransform.anchoredPosition = new Vector2(310 - _chat_txt.rectTransform.sizeDelta.x, _chat_txt.rectTransform.anchoredPosition.y);

			ExtendFuncHelper.SetSprite(_audio_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_voice"));
			_audio_bg.rectTransform.anchoredPosition = new Vector2(310, _audio_bg.rectTransform.anchoredPosition.y);
			_audio_bg.rectTransform.pivot = new Vector2(1, 1);
		}
		else {
			_avatarRect.anchoredPosition = new Vector2(-360, _avatarRect.anchoredPosition.y);


			_chat_bg.rectTransform.anchoredPosition = new Vector2(-325f, _chat_bg.rectTransform.anchoredPosition.y);
			if(chatData.sex == 0 && chatData.girlVIP > 0) {
				ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_L_girl"));
				ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, true);
				// Here the decoration sits 15 left of the bubble's right edge, at the bubble's
				// bottom.
				_girlImgRect.anchoredPosition = new Vector2(_chat_bg.rectTransform.sizeDelta.x + _chat_bg.rectTransform.anchoredPosition.x - 15, -_chat_bg.rectTransform.sizeDelta.y);
			} else {
				ExtendFuncHelper.TrySetActive(_girlImgRect.gameObject, false);
				ExtendFuncHelper.SetSprite(_chat_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_L"));
			}

			_chat_txt.rectTransform.anchoredPosition = new Vector2(-310, _chat_txt.rectTransform.anchoredPosition.y);

			ExtendFuncHelper.SetSprite(_audio_bg, ResourceManager.LoadSprite("Chat", "chat_bg_S_voice2"));
			_audio_bg.rectTransform.anchoredPosition = new Vector2(-310, _audio_bg.rectTransform.anchoredPosition.y);
			_audio_bg.rectTransform.pivot = new Vector2(0, 1);

		}

		// OnMsgClick also checks IsPlayerAudio itself, independent of this flag.
		_audio_btn.interactable = isAudio;
		ExtendFuncHelper.TrySetActive(_audio_bg.gameObject, isAudio);
		if (isAudio){
			_audio_bg.rectTransform.sizeDelta = new Vector2(ChatModel.voice_bg_width, _audio_bg.rectTransform.sizeDelta.y);
			_audio_duration.text = string.Format("{0}s", chatData.duration);
			
			// Voice text sits lower, at -77, below the audio strip; plain text starts at -40.
			_chat_txt.rectTransform.anchoredPosition = new Vector2(_chat_txt.rectTransform.anchoredPosition.x, -77);
		} else {
			_chat_txt.rectTransform.anchoredPosition = new Vector2(_chat_txt.rectTransform.anchoredPosition.x, -40);
		}
	}

	void Update()
	{
		// No data, another message playing, or a non-voice message each stop this row's animation.
		if (data == null || data.msg_uid != ChatModel.playing_msg_uid || !data.IsPlayerAudio())
		{
			if (_playing)
			{
				_playing = false;
				// DOKill(false) stops without jumping to the end, so the full icon is restored
				// explicitly.
				_audio_icon.DOKill(false);
				_audio_icon.fillAmount = 1;
			}
		}
		else {
			if (!_playing && data.msg_uid == ChatModel.playing_msg_uid)
			{
				_playing = true;
				// The loop count is the duration over the 0.6 s cycle, truncated: a 5 s clip gives
				// 8 fills from 0.3 to 1.
				int count = (int)(data.duration / 0.6f);
				_audio_icon.fillAmount = 0.3f;
				_audio_icon.DOFillAmount(1, 0.6f).SetEase(Ease.Linear).SetLoops(count);
			}
		}
	}
}
