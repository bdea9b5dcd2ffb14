/*
 * Runs the lobby chat panel, which has two layers: a compact frame with small world, club and
 * private message lists plus a channel dropdown, and a full frame that shows one channel with text
 * or voice input. SwtichToFrame decides which layer is visible and sets the current channel, and
 * OnResetFrame then fills that layer from ChatModel. Incoming events keep the lists current:
 * "chat_msg_updated" rebuilds every list, and "chat_game_msg_changed" appends one message.
 * Outgoing text and voice both pass through SendChatMsg, which checks the world cooldown, club
 * membership, content and player level before calling ChatModel.Req_send_chat.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelHallChat : BasePanel
{
	/// <summary>
	/// Dropdown option that also carries the channel it selects, so a dropdown index can be mapped
	/// back to an EChatChannel.
	/// </summary>
	public class ChannelOptionData : Dropdown.OptionData
	{
		public EChatChannel key;
	}

	private RectTransform _multiple_frame;

	private GameObject _multiple_bg;

	private ChatView _world_dg;

	private ChatView _club_dg;

	private ChatView _private_dg;

	private RectTransform _world_list;

	private RectTransform _club_list;

	private RectTransform _club_line_img;

	private Dropdown _channel_btn;

	private Button _audio_btn;

	private Button _audio_btn1;

	private Button _up_down_btn;

	private RectTransform _up_down_btn_rect;

	private RectTransform _full_frame;

	private Text _w_title_txt;

	private ChatView _w_chat_dg;

	private Toggle _w_switch_btn;

	private Button _w_emo_btn;

	private Button _w_audio_btn;

	private InputField _w_chat_txt;

	private Button _w_back_btn;

	private Toggle _w_play_audio_tog;

	/// <summary>
	/// Channel shown in the full frame, or ALL while the compact frame is shown; private selections
	/// are stored as ALL.
	/// </summary>
	private EChatChannel _current_channel;

	/// <summary>
	/// Frame currently in front; null until the first SwtichToFrame call, so that first call hides
	/// nothing.
	/// </summary>
	private RectTransform _current_frame;

	/// <summary>
	/// Option order is PRIVATE, CLUB, WORLD, ALL, and the dropdown value is an index into this
	/// list.
	/// </summary>
	private List<Dropdown.OptionData> _m_channel_data;

	/// <summary>
	/// Static, so the world-channel cooldown is shared by every instance of the panel.
	/// </summary>
	private static int _LAST_WORLD_CHAT_STAMP;

	/// <summary>
	/// Set just before the code assigns the dropdown value itself, so the listener that assignment
	/// triggers skips one call instead of switching frames again.
	/// </summary>
	private static bool _ingore_channel_changed;

	public PanelHallChat()
	{
		// The constructor only sets the prefab path and the resources to preload; widgets are
		// looked up later in Init.
		SetPanelLoadNoMask(true);
		base.SetPanelPrefabPath("UI/Chat/PanelHallChat");
		base.AddPreLoadRes("UI/Chat/PanelHallChat", EResType.UI);
		base.AddPreLoadRes("Atlas/Chat", EResType.Atlas);
	}

	public override void Init()
	{
		// Reset to null so the first switch after Init does not try to hide a frame from an
		// earlier show.
		_current_frame = null;
		_m_channel_data = new List<Dropdown.OptionData>(new ChannelOptionData[4]
		{
			new ChannelOptionData
			{
				key = EChatChannel.PRIVATE,
				text = "私人"
			},
			new ChannelOptionData
			{
				key = EChatChannel.CLUB,
				text = "俱乐部"
			},
			new ChannelOptionData
			{
				key = EChatChannel.WORLD,
				text = "世界"
			},
			new ChannelOptionData
			{
				key = EChatChannel.ALL,
				text = "综合"
			}
		});
		_multiple_frame = this.transform.Find("multiple_frame").transform as RectTransform;
		RectTransform multiple_frame = _multiple_frame;

		_multiple_bg = multiple_frame.Find("BG").gameObject;
		_world_list = multiple_frame.Find("world_list").GetComponent<RectTransform>();
		// ChatView is added at runtime to each list's content object, and the Render child is
		// disabled and kept as the item template.
		_world_dg = multiple_frame.Find("world_list/content").gameObject.AddComponent<ChatView>();
		GameObject gameObject = multiple_frame.Find("world_list/content/Render").gameObject;
		gameObject.TrySetActive(false);
		_world_dg.SetItemRender(gameObject, typeof(ChatHallSMsgItem));
		_club_list = multiple_frame.Find("club_list").GetComponent<RectTransform>();
		_club_line_img = multiple_frame.Find("club_line_img").GetComponent<RectTransform>();
		_club_dg = multiple_frame.Find("club_list/content").gameObject.AddComponent<ChatView>();
		gameObject = multiple_frame.Find("club_list/content/Render").gameObject;

		gameObject.TrySetActive(false);
		_club_dg.SetItemRender(gameObject, typeof(ChatHallSMsgItem));
		// Only the club list gets this show parameter; the world and private lists use the
		// ChatView default.
		_club_dg.SetItemShowParameter(0.8f);
		_private_dg = multiple_frame.Find("private_list/content").gameObject.AddComponent<ChatView>();
		gameObject = multiple_frame.Find("private_list/content/Render").gameObject;
		gameObject.TrySetActive(false);
		_private_dg.SetItemRender(gameObject, typeof(ChatHallSMsgItem));
		_channel_btn = multiple_frame.Find("channel_btn").GetComponent<Dropdown>();
		_channel_btn.options = _m_channel_data;
		_audio_btn = multiple_frame.Find("audio_btn").GetComponent<Button>();
		_audio_btn1 = multiple_frame.Find("audio_btn1").GetComponent<Button>();
		_up_down_btn = multiple_frame.Find("up_down_btn").GetComponent<Button>();
		_up_down_btn_rect = _up_down_btn.GetComponent<RectTransform>();
		_full_frame = this.transform.Find("world_frame").transform as RectTransform;
		RectTransform full_frame = _full_frame;
		_w_title_txt = full_frame.Find("title_txt").GetComponent<Text>();
		_w_chat_dg = full_frame.Find("chat_list/content").gameObject.AddComponent<ChatView>();
		gameObject = full_frame.Find("chat_list/content/Render").gameObject;
		gameObject.TrySetActive(false);
		_w_chat_dg.SetItemRender(gameObject, typeof(ChatHallMsgItem));
		_w_switch_btn = full_frame.Find("Toggle").GetComponent<Toggle>();
		_w_emo_btn = full_frame.Find("emo_btn").GetComponent<Button>();
		_w_audio_btn = full_frame.Find("audio_btn").GetComponent<Button>();

		_w_chat_txt = full_frame.Find("input_field").GetComponent<InputField>();
		// The length limit comes from system config, so input longer than
		// Configtb_system_param.WorldChatLimit is cut by the InputField itself.
		_w_chat_txt.characterLimit = Configtb_system_param.WorldChatLimit;
		GameObjectHelper.GetComponent<InputFieldFix>(_w_chat_txt.gameObject);
		_w_play_audio_tog = full_frame.Find("play_audio_tog").GetComponent<Toggle>();
		_w_back_btn = full_frame.Find("back_btn").GetComponent<Button>();

		// Both frames start hidden, and OnShow activates the right one through SwtichToFrame.
		_multiple_frame.gameObject.TrySetActive(false);
		_full_frame.gameObject.TrySetActive(false);
	}

	public override void InitEvent()
	{
		// A click anywhere on a compact list opens that channel in the full frame; the handler
		// sits on the list's parent, not on the content.
		UGUIClickHandler.Get(_world_dg.transform.parent).onPointerClick += delegate
		{
			SwtichToFrame(EChatChannel.WORLD);
		};
		UGUIClickHandler.Get(_club_dg.transform.parent).onPointerClick += delegate
		{
			SwtichToFrame(EChatChannel.CLUB);
		};
		UGUIClickHandler.Get(_private_dg.transform.parent).onPointerClick += delegate
		{
			SwtichToFrame(EChatChannel.PRIVATE);
		};
		_channel_btn.onValueChanged.AddListener(OnMultipleChannelItemClick);
		// Hold to talk: pressing opens the recorder tagged with HOLDER, and releasing calls
		// showSpeaker(1). OnSpeechCompletedHandler later reads the tag to choose the channel.
		UGUIUpDownHandler.Get(_audio_btn.gameObject).onPointerDown += delegate
		{
			if (!PanelSpeechSpeaker.IsShow())
			{
				PanelSpeechSpeaker.HOLDER = "PanelHallChat_world";
				PanelSpeechSpeaker.showSpeaker(0);
			}
		};
		UGUIUpDownHandler.Get(_audio_btn.gameObject).onPointerUp += delegate
		{
			PanelSpeechSpeaker.showSpeaker(1, null, false);
		};
		UGUIUpDownHandler.Get(_audio_btn1.gameObject).onPointerDown += delegate
		{
			if (!PanelSpeechSpeaker.IsShow())
			{
				PanelSpeechSpeaker.HOLDER = "PanelHallChat_club";
				PanelSpeechSpeaker.showSpeaker(0);
			}
		};
		UGUIUpDownHandler.Get(_audio_btn1.gameObject).onPointerUp += delegate
		{
			PanelSpeechSpeaker.showSpeaker(1, null, false);
		};
		UGUIClickHandler.Get(_w_play_audio_tog.gameObject).onPointerClick += OnChannelPlayAudioSettingChanged;
		// Back returns from the full frame to the compact frame.
		UGUIClickHandler.Get(_w_back_btn.gameObject, 1f).onPointerClick += delegate
		{
			SwtichToFrame(EChatChannel.ALL);
		};
		GameObjectHelper.GetComponent<InputFieldFix>(_w_chat_txt.gameObject).onEndEdit += OnEditChatSend;
		UGUIClickHandler.Get(_w_switch_btn.gameObject).onPointerClick += OnSwitchInputModeHandler;
		UGUIClickHandler.Get(_w_emo_btn.gameObject).onPointerClick += OnEMOBtnClick;
		UGUIUpDownHandler.Get(_w_audio_btn.gameObject).onPointerDown += delegate
		{
			if (!PanelSpeechSpeaker.IsShow())
			{
				PanelSpeechSpeaker.HOLDER = "PanelHallChat";
				PanelSpeechSpeaker.showSpeaker(0);
			}
		};
		UGUIUpDownHandler.Get(_w_audio_btn.gameObject).onPointerUp += delegate
		{
			PanelSpeechSpeaker.showSpeaker(1, null, false);
		};
		UGUIDragHandler.Get(_up_down_btn.gameObject).onDrag += OnDrag;
		// Speech results arrive as a key/value pair, where a positive key is the clip duration and
		// any other key means value holds an error text.
		AddEventListener<KeyValue<int, string>>("sdk_speech_complete", OnSpeechCompletedHandler);
		AddEventListener<CDChatMsg>("chat_game_msg_changed", OnChatMsgChanged);
		AddEventListener("chat_msg_updated", OnChatMsgUpdated);
	}

	private void OnDrag(GameObject target, PointerEventData eventData)
	{
		// Drags that move more than 200 units in one event are ignored.
		if (!(Mathf.Abs(eventData.delta.y) > 200f))
		{
			// The handle, the club divider, the club list height and the world list's lower edge
			// all move by the same delta, each within its own range. For example, with a delta of
			// 30 from the club layout of ChangeChatPanel, the handle goes from 415 to 445, the
			// club list from 150 to 180 and the world offsetMin from 420 to 450.
			float num = _up_down_btn_rect.anchoredPosition.y + eventData.delta.y;
			num = Mathf.Clamp(num, 312f, 570f);
			_up_down_btn_rect.anchoredPosition = new Vector2(_up_down_btn_rect.anchoredPosition.x, num);
			_club_line_img.anchoredPosition = new Vector2(_club_line_img.anchoredPosition.x, num);
			float num2 = _club_list.sizeDelta.y + eventData.delta.y;
			num2 = Mathf.Clamp(num2, 46f, 304f);
			_club_list.sizeDelta = new Vector2(_club_list.sizeDelta.x, num2);
			float num3 = _world_list.offsetMin.y + eventData.delta.y;
			num3 = Mathf.Clamp(num3, 317f, 575f);
			_world_list.offsetMin = new Vector2(_world_list.offsetMin.x, num3);
		}
	}

	public override void OnShow()
	{
		EChatChannel targetFrame = EChatChannel.ALL;
		if (HasParams())
		{
			// A channel passed as the first show parameter, as ShowFrame does, opens that channel;
			// without parameters the compact frame opens.
			targetFrame = ((m_params.Length <= 0) ? EChatChannel.ALL : ((EChatChannel)m_params[0]));
		}
		SwtichToFrame(targetFrame);
		// Runs after the switch and overwrites any layout that earlier drags left behind.
		ChangeChatPanel();
	}

	public void ChangeChatPanel()
	{
		// A player in a club gets a taller club list (150) and a visible drag handle at 415.
		// Without a club, the club list shrinks to 59 and the handle is hidden at 312, its lowest
		// drag limit.
		if (ClubModel.ClubId > 0uL)
		{
			_world_list.offsetMax = new Vector2(_world_list.offsetMax.x, -10f);
			_world_list.offsetMin = new Vector2(_world_list.offsetMin.x, 420f);
			_club_list.sizeDelta = new Vector2(425f, 150f);
			_club_line_img.anchoredPosition = new Vector2(223.2234f, 415f);
			_up_down_btn_rect.anchoredPosition = new Vector2(_up_down_btn_rect.anchoredPosition.x, 415f);
			_up_down_btn_rect.gameObject.TrySetActive(true);
		}
		else
		{
			_world_list.offsetMax = new Vector2(_world_list.offsetMax.x, -10f);
			_world_list.offsetMin = new Vector2(_world_list.offsetMin.x, 330f);
			_club_list.sizeDelta = new Vector2(425f, 59f);
			_club_line_img.anchoredPosition = new Vector2(223.2234f, 325f);
			_up_down_btn_rect.anchoredPosition = new Vector2(_up_down_btn_rect.anchoredPosition.x, 312f);
			_up_down_btn_rect.gameObject.TrySetActive(false);
		}
	}

	public override void OnHide()
	{
		// Clears the chat session in ChatModel when the panel hides; OnDestroy reuses this.
		ChatModel.Instance.current_session = null;
	}

	public override void OnBack()
	{
	}

	public override void OnDestroy()
	{
		OnHide();
	}

	public override void Update()
	{
	}

	/// <summary>
	/// Returns the dropdown index for a channel, or -1 if no option has that key. ALL maps to 3
	/// because of the option order set in Init.
	/// </summary>
	private int GetChannelIndex(EChatChannel value)
	{
		int result = -1;
		for (int i = 0; i < _m_channel_data.Count; i++)
		{
			if ((_m_channel_data[i] as ChannelOptionData).key == value)
			{
				result = i;
				break;
			}
		}
		return result;
	}

	private void OnChannelPlayAudioSettingChanged(GameObject target, PointerEventData evt)
	{
		// The toggle's meaning depends on the channel in the full frame. Any other channel leaves
		// both settings unchanged.
		if (_current_channel == EChatChannel.CLUB)
		{
			ChatModel.Instance.autoplay_club_audio = _w_play_audio_tog.isOn;
		}
		else if (_current_channel == EChatChannel.WORLD)
		{
			ChatModel.Instance.autoplay_world_audio = _w_play_audio_tog.isOn;
		}
	}

	private void OnChatMsgUpdated()
	{
		// The full-frame list is refreshed only while that frame is in front, but the compact
		// lists are always rebuilt so they are current when the player returns.
		if (_full_frame == _current_frame)
		{
			_w_chat_dg.ReShowAllItems(ChatModel.Instance.GetMsgData(_current_channel));
			_w_chat_dg.ResetToTop();
		}
		_world_dg.ReShowAllItems(ChatModel.Instance.GetMsgData(EChatChannel.WORLD));
		_world_dg.ResetToTop();
		_club_dg.ReShowAllItems(ChatModel.Instance.GetMsgData(EChatChannel.CLUB));
		_club_dg.ResetToTop();
		ResetPrivateLittlePanel();
	}

	private void OnChatMsgChanged(CDChatMsg value)
	{
		// The full-frame list gets a message only when it matches the shown channel. The compact
		// lists are chosen by raw channel number: 5 goes to club, 3 to world and 4 to private.
		if (_full_frame == _current_frame && value.channel == (int)_current_channel)
		{
			_w_chat_dg.ResetToTop();
			_w_chat_dg.AddItem(value);
		}
		if (value.channel == 5)
		{
			_club_dg.ResetToTop();
			_club_dg.AddItem(value);
		}
		else if (value.channel == 3)
		{
			_world_dg.ResetToTop();
			_world_dg.AddItem(value);
		}
		else if (value.channel == 4)
		{
			_private_dg.ResetToTop();
			// The private preview is rebuilt from recent conversations instead of having the
			// message appended, because it shows one row per conversation.
			_private_dg.ReShowAllItems(GetShowInPrivate());
		}
	}

	private void OnSpeechCompletedHandler(KeyValue<int, string> data)
	{
		// Only recordings started from this panel are handled; all three holder tags contain
		// "PanelHallChat".
		if (!string.IsNullOrEmpty(PanelSpeechSpeaker.HOLDER) && PanelSpeechSpeaker.HOLDER.IndexOf("PanelHallChat") != -1)
		{
			EChatChannel channel = _current_channel;
			if (channel == EChatChannel.ALL)
			{
				// In the compact frame no channel is selected, so the holder tag tells which
				// button recorded the clip: the club tag sends to club, any other tag to world.
				channel = ((PanelSpeechSpeaker.HOLDER == "PanelHallChat_club") ? EChatChannel.CLUB : EChatChannel.WORLD);
			}
			if (data.key > 0)
			{
				// The recorded audio is read from ChatModel and sent with the clip duration, with
				// no target.
				SendChatMsg(channel, data.value, null, ChatModel.Instance.LoadSpeechData(), data.key);
			}
			else
			{
				TipsManager.Instance.showTips(data.value);
			}
		}
	}

	private void OnSelectedMotion(string key)
	{
		UIManager.HidePanel<PanelChatMotion>();
		// The emoji key is appended to the input only while the full frame is visible, and focus
		// goes back to the field so typing can continue.
		if (_full_frame.gameObject.activeSelf)
		{
			_w_chat_txt.text += key;
			_w_chat_txt.ActivateInputField();
		}
	}

	private void OnEMOBtnClick(GameObject target, PointerEventData evt)
	{
		// Acts as a toggle: a second click closes the emoji panel instead of opening another.
		if (UIManager.IsOpen<PanelChatMotion>())
		{
			UIManager.GetPanel<PanelChatMotion>().HidePanel();
		}
		else
		{
			// The picker pops at the button's world position, and its selection callback goes to
			// OnSelectedMotion.
			UIManager.PopPanel<PanelChatMotion>(new object[3]
			{
				target.transform.position,
				Vector2.zero,
				Vector2.right
			}, addMask: false, this, LayerType.POP, 0.75f).MotionSelected = OnSelectedMotion;
		}
	}

	private void OnSwitchInputModeHandler(GameObject target, PointerEventData evt = null)
	{
		// Returns unless the target is the switch toggle.
		if (!(target != _w_switch_btn.gameObject))
		{
			// Voice mode is refused in the club channel when the player has no club. The tip
			// appears only for real clicks (evt not null), so the programmatic call from
			// OnResetFrame resets the toggle without a tip.
			if (_current_channel == EChatChannel.CLUB && ClubModel.ClubId == 0)
			{
				if (evt != null)
				{
					TipsManager.Instance.showTips("您尚未加入俱乐部！");
				}
				_w_switch_btn.isOn = false;
			}
			// On means voice mode: the background image, the audio button and the text input are
			// all driven from isOn.
			_w_switch_btn.transform.Find("Background").GetComponent<Image>().enabled = !_w_switch_btn.isOn;
			_w_audio_btn.gameObject.TrySetActive(_w_switch_btn.isOn);
			_w_chat_txt.gameObject.TrySetActive(!_w_switch_btn.isOn);
		}
	}

	private void OnEditChatSend(string str)
	{
		string text = str.Trim();
		// Input that is only whitespace is refused, and the field keeps its text.
		if (string.IsNullOrEmpty(text))
		{
			TipsManager.Instance.showTips("输入不能为空");
			return;
		}
		_w_chat_txt.text = "";
		SendChatMsg(_current_channel, text);
	}

	private void OnMultipleChannelItemClick(int value)
	{
		// Consumes the one skip set by OnResetFrame when it changes the dropdown value itself.
		if (_ingore_channel_changed)
		{
			_ingore_channel_changed = false;
			return;
		}
		ChannelOptionData channel = _m_channel_data[value] as ChannelOptionData;
		if (!(channel == null))
		{
			// The switch waits 0.25 s after the dropdown selection.
			TimerManager.SetTimeOut(0.25f, delegate
			{
				SwtichToFrame(channel.key);
			}, false);
		}
	}

	private void SwtichToFrame(EChatChannel channel)
	{
		// Callers can pass any channel. ALL and PRIVATE use the compact frame, and every other
		// channel uses the full frame.
		_current_channel = channel;
		RectTransform current_frame = _current_frame;
		if (channel == EChatChannel.ALL)
		{
			_current_frame = _multiple_frame;
		}
		else if (channel == EChatChannel.PRIVATE)
		{
			// Private chat has no frame in this panel: the channel is stored as ALL, the compact
			// frame stays in front, and PanelPrivateChat pops over it.
			_current_channel = EChatChannel.ALL;
			_current_frame = _multiple_frame;

			UIManager.PopPanel<PanelPrivateChat>(null, false, this);
		}
		else
		{
			_current_frame = _full_frame;
		}
		RectTransform current_frame2 = _current_frame;
		if (current_frame != null && current_frame != current_frame2)
		{
			if (current_frame == _full_frame)
			{
				_multiple_frame.gameObject.TrySetActive(false);
			}
			// Going from the compact frame to the full frame leaves the compact frame active
			// beneath it; any other change hides the previous frame.
			if (current_frame2 != _full_frame || current_frame != _multiple_frame)
			{
				current_frame.gameObject.TrySetActive(false);
			}
		}
		current_frame2.gameObject.TrySetActive(true);
		OnResetFrame(current_frame2);
	}

	private void OnResetFrame(RectTransform frame)
	{
		if (!(frame == null) && frame.gameObject.activeSelf)
		{
			if (frame == _full_frame)
			{
				PanelCornerBox.ClearBox();
				_multiple_bg.gameObject.TrySetActive(true);
				int channelIndex = GetChannelIndex(_current_channel);
				// Keeps the dropdown in step with the frame without triggering
				// OnMultipleChannelItemClick.
				if (_channel_btn.value != channelIndex)
				{
					_ingore_channel_changed = true;
					_channel_btn.value = channelIndex;
				}
				_w_play_audio_tog.gameObject.TrySetActive(true);
				// Every channel except club gets the world title and the world autoplay setting.
				if (_current_channel == EChatChannel.CLUB)
				{
					_w_title_txt.text = "俱乐部聊天频道";
					_w_play_audio_tog.transform.Find("Label").GetComponent<Text>().text = "自动播放俱乐部频道语音";
					_w_play_audio_tog.isOn = ChatModel.Instance.autoplay_club_audio;
				}
				else
				{
					_w_title_txt.text = "世界聊天频道";
					_w_play_audio_tog.transform.Find("Label").GetComponent<Text>().text = "自动播放世界频道语音";
					_w_play_audio_tog.isOn = ChatModel.Instance.autoplay_world_audio;
				}
				_audio_btn.gameObject.TrySetActive(false);
				_audio_btn1.gameObject.TrySetActive(false);
				_w_chat_txt.text = "";
				// Each entry into the full frame starts in text mode with an empty input; the
				// handler call applies the matching widget visibility.
				_w_switch_btn.isOn = false;
				OnSwitchInputModeHandler(_w_switch_btn.gameObject);
				_w_chat_dg.ReShowAllItems(ChatModel.Instance.GetMsgData(_current_channel));
				_w_chat_dg.ResetToTop();
			}
			else
			{
				_multiple_bg.gameObject.TrySetActive(false);
				int channelIndex2 = GetChannelIndex(EChatChannel.ALL);
				if (_channel_btn.value != channelIndex2)
				{
					_ingore_channel_changed = true;
					_channel_btn.value = channelIndex2;
				}
				_audio_btn.gameObject.TrySetActive(true);
				// The club voice button appears only for players in a club.
				_audio_btn1.gameObject.TrySetActive(ClubModel.ClubId != 0);
				_world_dg.ReShowAllItems(ChatModel.Instance.GetMsgData(EChatChannel.WORLD));
				_world_dg.ResetToTop();
				_club_dg.ReShowAllItems(ChatModel.Instance.GetMsgData(EChatChannel.CLUB));
				_club_dg.ResetToTop();
				ResetPrivateLittlePanel();
			}
		}
	}

	public void ResetPrivateLittlePanel()
	{
		_private_dg.ReShowAllItems(GetShowInPrivate());
		_private_dg.ResetToTop();
	}

	public CDChatMsg[] GetShowInPrivate()
	{
		List<CDChatMsg> list = new List<CDChatMsg>();
		// Builds one preview row per recent conversation and skips conversations with empty
		// content.
		for (int i = 0; i < ChatModel.Instance.recent_data.Count; i++)
		{
			CDRecentChat cDRecentChat = ChatModel.Instance.recent_data[i];
			if (!string.IsNullOrEmpty(cDRecentChat.content))
			{
				CDChatMsg cDChatMsg = new CDChatMsg();
				// A player id of 0 is replaced by the local id plus one, so the row never carries
				// the local player's id.
				cDChatMsg.player_id = ((cDRecentChat.player_id != 0) ? cDRecentChat.player_id : (PlayerSystem.PlayerID + 1));
				cDChatMsg.from_uid = cDRecentChat.uid;
				cDChatMsg.nick = cDRecentChat.nick;
				cDChatMsg.sex = cDRecentChat.sex;
				cDChatMsg.girlVIP = cDRecentChat.girlVIP;
				cDChatMsg.icon = cDRecentChat.icon;
				cDChatMsg.vip = cDRecentChat.vip;
				// An empty location is filled in on the recent-chat entry before it is formatted.
				if (string.IsNullOrEmpty(cDRecentChat.location))
				{
					cDRecentChat.location = "中国";
				}
				// Location and unread count are packed into one string, for example "#|X|2" for
				// location X with two unread messages.
				cDChatMsg.location = string.Format("#|{0}|{1}", cDRecentChat.location, cDRecentChat.unread);
				cDChatMsg.content = cDRecentChat.content;
				list.Add(cDChatMsg);
			}
		}
		return list.ToArray();
	}

	private void SendChatMsg(EChatChannel channel, string content, string target = null, byte[] audioData = null, int duration = 0, int local_id = 0, string url = null)
	{
		if (channel == EChatChannel.WORLD)
		{
			// World messages are limited by a cooldown in seconds from the config; with a cooldown
			// of 10 and a last send at 1000, any send before 1010 is refused. The stamp is taken
			// here, before the checks further down.
			if (TimeUtil.GetNowTimeStamp() < _LAST_WORLD_CHAT_STAMP + Configtb_system_param.WorldChatCD)
			{
				TipsManager.Instance.showTips("您发送消息过于频繁，请稍后再试！");
				return;
			}
			_LAST_WORLD_CHAT_STAMP = TimeUtil.GetNowTimeStamp();
		}
		else if (channel == EChatChannel.CLUB && ClubModel.ClubId == 0)
		{
			TipsManager.Instance.showTips("您尚未加入俱乐部！");
			return;
		}
		content = (content ?? "");
		CDChatMsg cDChatMsg = new CDChatMsg();
		// The message id comes from the current DateTime ticks.
		cDChatMsg.msg_uid = (ulong)DateTime.Now.Ticks;
		cDChatMsg.channel = (int)channel;
		// The stored content is passed through the word filter, but the substring checks below use
		// the unfiltered input.
		cDChatMsg.content = WordFiterManager.Fiter(content);
		cDChatMsg.to_uid = ((channel != EChatChannel.PRIVATE) ? null : target);
		cDChatMsg.id = local_id;
		cDChatMsg.duration = duration;
		string text = content.Replace(" ", "");
		text = content.Replace(" ", "");
		// Lower-casing makes the Latin substring checks ignore case. A match on any listed
		// substring drops the message with no tip.
		text = text.ToLowerInvariant();
		if (text.IndexOf("bbs3x7") != -1)
		{
			return;
		}
		if (text.IndexOf("接龙") != -1)
		{
			return;
		}
		if (text.IndexOf("随时截图") != -1)
		{
			return;
		}
		if (text.IndexOf("红包") != -1)
		{
			return;
		}
		if (text.IndexOf("r55t66") != -1)
		{
			return;
		}
		if (text.IndexOf("bn7273") != -1)
		{
			return;
		}
		if (text.IndexOf("100000001") != -1)
		{
			return;
		}
		if (text.IndexOf("y3y6y5") != -1)
		{
			return;
		}
		// Players below level 3 cannot post in world; that tip comes only after the cooldown stamp
		// has been updated.
		if (channel == EChatChannel.WORLD && PlayerSystem.playerData.nLevel < 3)
		{
			TipsManager.Instance.showTips("等级不够3级，不能在世界频道聊天");
		}
		else
		{
			ChatModel.Instance.Req_send_chat(cDChatMsg, url);
		}
	}

	public static void ShowFrame(EChatChannel value, string uid = null, string name = null, int sex = 0, ulong icon = 0uL, string ip = "", int girlVIP = 0, int vip = 0)
	{
		// The static entry point refuses everything while a battle, team room or matching panel is
		// open.
		if (UIManager.IsOpen<PanelBattle>() || UIManager.IsOpen<PanelTeamRoom>() || UIManager.IsOpen<PanelMatching>())
		{
			TipsManager.Instance.showTips("组队房间内或者比赛中不能使用私聊，请先返回到主界面！");
			return;
		}
		if (EChatChannel.PRIVATE == value)
		{
			// A private chat opens PanelPrivateChat directly, with a relation record built from
			// the parameters.
			UIManager.PopPanel<PanelPrivateChat>(
				new object[1]
				{
					new protobuf.CRelationsListInf
					{
						nUID = uid,
						nName = name,
						nSex = sex,
						nGirlPrivil = girlVIP,
						nIcon = icon,
						nIP = ip,
						nVip = vip
					}
				}
			);
		}
		else
		{
			// Other channels first return to the hall, then reuse the open chat panel or pop a new
			// one with the channel as its show parameter.
			if (!UIManager.IsOpen<PanelHall>())
			{
				UIManager.BackToPanelHall();
			}
			if (UIManager.IsOpen<PanelHallChat>())
			{
				UIManager.GetPanel<PanelHallChat>().SwtichToFrame(value);
			}
			else
			{
				UIManager.PopPanel<PanelHallChat>(new object[1]
				{
					value
				}, false, UIManager.GetPanel<PanelHallBattle>(), LayerType.ContentPop, 0.75f);
			}
		}
	}

	public bool IsFullScreenMode()
	{
		// True when the full frame shows world or club.
		return _current_channel == EChatChannel.WORLD || _current_channel == EChatChannel.CLUB;
	}
}
