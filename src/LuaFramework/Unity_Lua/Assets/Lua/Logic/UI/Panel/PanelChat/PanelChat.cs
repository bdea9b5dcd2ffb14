/*
 * Runs the in-game chat panel, which has two frames: a compact simple frame and a full frame. The
 * simple frame lists room and team messages, shows a one-line preview of the newest world message
 * and blinks a marker when club messages arrive. The full frame lists the world or club channel.
 * Init finds child nodes by path and attaches ChatView lists, and InitEvent wires up clicks,
 * press-and-hold speech, input submission and model events. SwitchFrame slides the frames, and
 * OnResetFrame then refreshes the frame being shown. Every outgoing path ends in SendChatMsg, and
 * incoming messages reach OnChatMsgChanged, which routes them by channel to whichever frames are
 * active.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;

public class PanelChat : BasePanel
{
	/// <summary>
	/// Character cap for both input fields. SendChatMsg also cuts longer text to 45 characters plus
	/// "...", so a 60-character message goes out as exactly 48 characters.
	/// </summary>
	private const int _chat_limit = 48;
	/// <summary>
	/// Labels for the full-frame channel button. Each label names the channel the button switches
	/// to, so the button reads TO_CLUB while the world channel is shown.
	/// </summary>
	public const string TO_WORLD = "切到世界";
	public const string TO_CLUB = "切到俱乐部";
	private List<TDChat> _quick_chat_data = null;
	//frame
	private RectTransform _simple_frame = null;
	private RectTransform _full_frame = null;
	//touch
	private RectTransform _touch_area = null;
	//small_frame
	private Toggle _s_channel_btn = null;
	private Button _s_audio_btn = null;
	private Button _s_emo_btn = null;
	private Button _s_quick_btn = null;
	private Button _s_to_btn = null;
	private ChatView _s_chat_dg = null;
	private InputField _s_chat_txt = null;
	private ChatRoomSMsgItem2 _mini_world = null;
	private GameObject _mini_club;
	private Image _mini_club_img;
	/// <summary>
	/// Resting local position of the world preview, captured at the end of Init. OnChatMsgChanged
	/// drops the preview 60 units below this point and tweens it back up to this y.
	/// </summary>
	private Vector2 _mini_o_pos;
	//full_frame
	private Text _title_txt;
	private Toggle _fun_btn;
	private InputField _chat_txt;
	private Button _audio_btn;
	private Button _emo_btn;
	private Button _channel_btn_new;
	private Text _channel_btn_text;
	/// <summary>
	/// Channel the full frame both displays and sends to. This code only sets it to WORLD or CLUB.
	/// </summary>
	private EChatChannel _full_current_channel = EChatChannel.WORLD;
	private ChatView _chat_dg = null;
	private GameObject _close_btn;

	public PanelChat()
	{
		SetPanelLoadNoMask(true);
		SetPanelPrefabPath("UI/Chat/PanelChat");
		AddPreLoadRes("Atlas/RoleIcon", EResType.Atlas);
		AddPreLoadRes("Atlas/Chat", EResType.Atlas);
		AddPreLoadRes("UI/Chat/PanelChat", EResType.UI);
	}

	/// <summary>
	/// Every lookup uses a fixed child path, so renaming a prefab node makes Find return null and
	/// the calls after it throw. Each Render template is hidden and handed to its ChatView to clone
	/// as items, and the button label starts as TO_CLUB to match the WORLD start channel.
	/// </summary>
	public override void Init()
	{
		_touch_area = this.transform.Find("touch_area") as RectTransform;
		ExtendFuncHelper.TrySetActive(_touch_area.gameObject, false);
		//small_frame
		_simple_frame = this.transform.Find("simple_frame") as RectTransform;
		_full_frame = this.transform.Find("full_frame") as RectTransform;
		_s_channel_btn = this.transform.Find("simple_frame/channel_btn").GetComponent<Toggle>();
		_s_audio_btn = this.transform.Find("simple_frame/audio_btn").GetComponent<Button>();
		_s_emo_btn = this.transform.Find("simple_frame/emo_btn").GetComponent<Button>();
		_s_quick_btn = this.transform.Find("simple_frame/quick_btn").GetComponent<Button>();
		_s_to_btn = this.transform.Find("simple_frame/to_btn").GetComponent<Button>();
		_s_chat_txt = this.transform.Find("simple_frame/input_field").GetComponent<InputField>();
		_s_chat_txt.characterLimit = _chat_limit;//48
		// The InputFieldFix added here is the component whose onEndEdit InitEvent subscribes to.
		_s_chat_txt.gameObject.AddComponent<InputFieldFix>();
		_s_chat_dg = this.transform.Find("simple_frame/msg_canvas/content").gameObject.AddComponent<ChatView>();
		var go = this.transform.Find("simple_frame/msg_canvas/Render").gameObject;
		ExtendFuncHelper.TrySetActive(go, false);
		_s_chat_dg.SetItemRender(go, typeof(ChatRoomSMsgItem));
		_mini_world = GameObjectHelper.GetComponent<ChatRoomSMsgItem2>(this.transform.Find("simple_frame/mini_world").gameObject);
		_mini_world.SetData(null);
		_mini_club = this.transform.Find("simple_frame/mini_club").gameObject;
		_mini_club_img = this.transform.Find("simple_frame/mini_club/Image").GetComponent<Image>();
		ExtendFuncHelper.TrySetActive(_mini_club.gameObject, false);
		//full_frame
		_title_txt = this.transform.Find("full_frame/Text").GetComponent<Text>();
		_close_btn = this.transform.Find("full_frame/close_btn").gameObject;
		_fun_btn = this.transform.Find("full_frame/op_canvas/Toggle").GetComponent<Toggle>();
		_chat_txt = this.transform.Find("full_frame/op_canvas/InputField").GetComponent<InputField>();
		_chat_txt.characterLimit = _chat_limit;//48
		_chat_txt.gameObject.AddComponent<InputFieldFix>();
		_audio_btn = this.transform.Find("full_frame/op_canvas/audio_btn").GetComponent<Button>();
		_emo_btn = this.transform.Find("full_frame/op_canvas/emo_btn").GetComponent<Button>();
		_chat_dg = this.transform.Find("full_frame/msg_canvas/content").gameObject.AddComponent<ChatView>();
		go = this.transform.Find("full_frame/msg_canvas/Render").gameObject;
		ExtendFuncHelper.TrySetActive(go, false);
		_chat_dg.SetItemRender(go, typeof(ChatRoomMsgItem));
		_channel_btn_new = this.transform.Find("full_frame/op_canvas/channel_btn_new").GetComponent<Button>();
		_channel_btn_text = this.transform.Find("full_frame/op_canvas/channel_btn_new/Label").GetComponent<Text>();
		_channel_btn_text.text = PanelChat.TO_CLUB;
		_full_current_channel = EChatChannel.WORLD;
		_mini_o_pos = _mini_world.transform.localPosition;
	}

	/// <summary>
	/// The audio buttons work press-and-hold: pointer down opens the speaker in mode 0 unless it is
	/// already showing, and pointer up calls mode 1. The mini input sends its raw text on end-edit,
	/// while the full input goes through OnSendBtnClick, which checks the mode toggle and trims the
	/// text.
	/// </summary>
	public override void InitEvent()
	{
		UGUIClickHandler.Get(_touch_area.gameObject).onPointerClick += OnSwitchHandler;
		UGUIClickHandler.Get(_s_channel_btn.gameObject).onPointerClick += OnTabBtnClick;
		UGUIUpDownHandler.Get(_s_audio_btn.gameObject).onPointerDown += delegate (GameObject param0, PointerEventData param1)
		{
			if (PanelSpeechSpeaker.IsShow())
			{
				return;
			}
			// Tags this panel as the speech owner so that OnSpeechCompletedHandler ignores results
			// started by other panels.
			PanelSpeechSpeaker.HOLDER = "PanelChat";
			PanelSpeechSpeaker.showSpeaker(0, null, false);
		};
		UGUIUpDownHandler.Get(_s_audio_btn.gameObject).onPointerUp += delegate (GameObject param0, PointerEventData param1)
		{
			PanelSpeechSpeaker.showSpeaker(1, null, false);
		};
		UGUIClickHandler.Get(_s_emo_btn.gameObject).onPointerClick += OnEMOBtnClick;
		UGUIClickHandler.Get(_s_quick_btn.gameObject).onPointerClick += OnQuickBtnClick;
		UGUIClickHandler.Get(_s_to_btn.gameObject).onPointerClick += OnToBtnClick;
		_s_chat_txt.GetComponent<InputFieldFix>().onEndEdit += OnMiniSendBtnClick;
		// The preview, the club marker, the touch area and the close button all toggle frames.
		// Only a click on the club marker opens the full frame on the club channel.
		UGUIClickHandler.Get(_mini_world.gameObject).onPointerClick += OnSwitchHandler;
		UGUIClickHandler.Get(_mini_club.gameObject).onPointerClick += OnSwitchHandler;
		UGUIClickHandler.Get(_channel_btn_new.gameObject).onPointerClick += OnClickChannel;
		UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += OnSwitchHandler;
		UGUIClickHandler.Get(_fun_btn.gameObject).onPointerClick += OnFunBtnClick;
		UGUIClickHandler.Get(_emo_btn.gameObject).onPointerClick += OnEMOBtnClick;
		UGUIUpDownHandler.Get(_audio_btn.gameObject).onPointerDown += delegate (GameObject param0, PointerEventData param1)
		{
			if (PanelSpeechSpeaker.IsShow())
			{
				return;
			}
			PanelSpeechSpeaker.HOLDER = "PanelChat";
			PanelSpeechSpeaker.showSpeaker(0, null, false);
		};
		UGUIUpDownHandler.Get(_audio_btn.gameObject).onPointerUp += delegate (GameObject param0, PointerEventData param1)
		{
			PanelSpeechSpeaker.showSpeaker(1, null, false);
		};
		GameObjectHelper.GetComponent<InputFieldFix>(_chat_txt.gameObject).onEndEdit += (string value) =>
		{
			OnSendBtnClick(null, null);
		};

		this.AddEventListener<KeyValue<int, string>>("sdk_speech_complete", OnSpeechCompletedHandler);
		this.AddEventListener<CDChatMsg>("chat_game_msg_changed", OnChatMsgChanged);
	}

	/// <summary>
	/// Mouse events are turned off while a guide is running. The panel always opens on the simple
	/// frame without a tween and posts a local ROOM tip: fixed text below level 2, otherwise a
	/// random configured tip, falling back to the first config entry.
	/// </summary>
	public override void OnShow()
	{
		if (GuideManager.IsGuiding())
		{
			EnableMouseEvent = false;
		}
		SwitchFrame(0, false, EChatChannel.WORLD);
		if (PlayerSystem.playerData.nLevel < 2)
		{
			var tips = "温馨小提示:\n1点是万能点，可当做任意点数，且为最大点数。";
			Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM, null, 0, 0, null);
		} else
		{
			var tipInfo = Configtb_tips.GetRandomTips();
			if (tipInfo == null)
			{
				tipInfo = ConfigManager.GetConfig<Configtb_tips>().m_dataArr[0];
			}
			if (tipInfo != null)
			{
				var tips = "温馨小提示:" + tipInfo.Content;
				Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM, null, 0, 0, null);
			}
		}

		WorldManager.ShowTeamInviteTips();
	}

	/// <summary>
	/// Clears both lists and the club blink flag, so the next show rebuilds everything from the
	/// model.
	/// </summary>
	public override void OnHide()
	{
		_new_club_msg = false;
		_quick_chat_data = null;
		_s_chat_dg.Clear();
		_chat_dg.Clear();
		PanelSpeechSpeaker.closeSpeaker();
	}

	public override void OnBack()
	{
	}

	public override void OnDestroy()
	{
		PanelSpeechSpeaker.closeSpeaker();
	}

	/// <summary>
	/// Club-message blink state, driven by OnChatMsgChanged and cleared when the full frame opens
	/// or the panel hides.
	/// </summary>
	bool _new_club_msg = false;
	float _delta_time = 0;
	/// <summary>
	/// While the flag is set, time accumulates and the marker image flips once the total reaches
	/// 1.5 s. Because the timer restarts at 0.1, the first flip comes after 1.5 s and each later
	/// one after 1.4 s. When the flag clears, a positive timer triggers a single hide of the marker
	/// and zeroes the timer.
	/// </summary>
	public override void Update()
	{
		if (!_new_club_msg)
		{
			if (_delta_time > 0)
			{
				_delta_time = 0;
				ExtendFuncHelper.TrySetActive(_mini_club.gameObject, false);
			}
			return;
		}
		_delta_time += Time.deltaTime;
		if (_delta_time < 1.5f)
		{
			return;
		}
		_delta_time = 0.1f;
		if (!_mini_club.gameObject.activeSelf)
		{
			ExtendFuncHelper.TrySetActive(_mini_club.gameObject, true);
		}
		// Flips the image based on its current active state, which produces the blink.
		ExtendFuncHelper.TrySetActive(_mini_club_img.gameObject, !_mini_club_img.isActiveAndEnabled);
	}

	private void OnClickChannel(GameObject target, PointerEventData evt)
	{
		if (_full_current_channel == EChatChannel.WORLD)
		{
			_full_current_channel = EChatChannel.CLUB;
		} else
		{
			_full_current_channel = EChatChannel.WORLD;
		}
		OnChannelChanged(_full_current_channel);
	}

	/// <summary>
	/// Sets the title and points the button label at the opposite channel, then reloads that
	/// channel's messages from the model and scrolls the list to the top.
	/// </summary>
	private void OnChannelChanged(EChatChannel channel)
	{
		_full_current_channel = channel;
		if (channel == EChatChannel.CLUB)
		{
			_title_txt.text = "俱乐部频道";
			_channel_btn_text.text = PanelChat.TO_WORLD;
		} else
		{
			_title_txt.text = "世界频道";
			_channel_btn_text.text = PanelChat.TO_CLUB;
		}
		_chat_dg.ReShowAllItems(Singleton<ChatModel>.Instance.GetMsgData(channel, false));
		_chat_dg.ResetToTop();
	}

	/// <summary>
	/// Builds the @ drop list from the players in the current game, excluding the local player.
	/// When the team toggle is on, only teammates are listed. Nonzero teammates get a two-option
	/// subtype joined by '|', and everyone else gets an empty subtype. Nothing happens if there is
	/// no game data or no players.
	/// </summary>
	private void OnToBtnClick(GameObject target, PointerEventData evt)
	{
		if ((WorldManager.singleton.gameData == null) ||
			(WorldManager.singleton.gameData.nPlayerInf.Count == 0))
		{
			return;
    	}

        Driver.SendLogServer(3702, "使用聊天@功能");

        var sources = new List<ItemDropInfo>();
		for (int i = 0; i < WorldManager.singleton.gameData.nPlayerInf.Count; i++)
		{
			var inf = WorldManager.singleton.gameData.nPlayerInf[i];
			if (inf.nPlayerID == PlayerSystem.PlayerID)
				continue;
			if (_s_channel_btn.isOn && inf.nTeamID != MainPlayer.singleton.TeamId)
				continue;
			var item = new ItemDropInfo();
			item.type = inf.nUID;
			item.label = inf.nName;

			if (inf.nTeamID != 0 && inf.nTeamID == MainPlayer.singleton.TeamId)
			{
				item.subtype = "摇点|开牌";
			} else
			{
				item.subtype = "";
			}

			sources.Add(item);
		}
		// Option picks from the drop list arrive through this event and go to OnToItemOptHandler,
		// while a plain pick goes to OnToChatHandler.
		this.AddEventListener<ItemDropInfo, int>("droplist_opt_fire", OnToItemOptHandler);
		UIManager.ShowDropList(sources.ToArray(), OnToChatHandler, this.transform, _s_to_btn.gameObject);
	}

	/// <summary>
	/// Clears the mini input and sends a ready-made @ message at once. Option 1 selects the first
	/// template, and any other value selects the second.
	/// </summary>
	private void OnToItemOptHandler(ItemDropInfo value, int opt)
	{
		if (value == null)
		{
			return;
		}
		_s_chat_txt.text = "";
		var content = "";
		if (opt == 1)
		{
			content = string.Format("＠{0} 摇一摇", value.label);
		} else
		{
			content = string.Format("＠{0} 快开牌", value.label);
		}
		SendChatMsg(content);
	}

	/// <summary>
	/// Prefills the mini input with a full-width @ and the name plus a space, then focuses the
	/// field so the user can finish typing. The message is sent on end-edit.
	/// </summary>
	private void OnToChatHandler(ItemDropInfo value)
	{
		if (value == null || string.IsNullOrEmpty(value.label))
		{
			return;
		}
		_s_chat_txt.text = string.Format("＠{0} ", value.label);
		_s_chat_txt.ActivateInputField();
	}

	/// <summary>
	/// An entry that has audio is sent with its URL and id and a duration of at least 1, so a
	/// duration of 0 becomes 1. No audio bytes are passed.
	/// </summary>
	private void OnQuickChatHandler(TDChat value)
	{
		if (value == null)
		{
			return;
		}
		//check audio
		if (!string.IsNullOrEmpty(value.audio))
		{
			SendChatMsg(value.content, null, Mathf.Max(value.duration, 1), value.id, value.audio);
			return;
		}
		SendChatMsg(value.content);
	}

	/// <summary>
	/// If both frames are active, as happens mid-slide, neither branch runs and the click is
	/// ignored.
	/// </summary>
	private void OnSwitchHandler(GameObject target, PointerEventData evt)
	{
		PanelSpeechSpeaker.closeSpeaker();
		if (!_full_frame.gameObject.activeSelf)
		{
			SwitchFrame(1, true, target == _mini_club.gameObject ? EChatChannel.CLUB : EChatChannel.WORLD);
			return;
		}

		if (!_simple_frame.gameObject.activeSelf)
		{
			SwitchFrame(0, true, EChatChannel.WORLD);
		}
	}

	/// <summary>
	/// Type 1 shows the full frame, and any other value shows the simple frame. DOKill stops
	/// running slides so a quick second switch cannot finish with the wrong frame hidden. With
	/// tween on, the incoming frame starts one width to the left while the outgoing frame starts at
	/// zero. The outgoing frame slides left over 0.25 s and is then deactivated, and the incoming
	/// frame slides in over 0.3 s. Both frames are activated before OnResetFrame, which matters
	/// because OnTabBtnClick reloads only when the simple frame is active.
	/// </summary>
	private void SwitchFrame(int type = 0, bool tween = false, EChatChannel channel = EChatChannel.WORLD)
	{
		var show_frame = type == 1 ? _full_frame : _simple_frame;
		var hide_frame = type == 1 ? _simple_frame : _full_frame;
		show_frame.DOKill();
		hide_frame.DOKill();
		if (tween)
		{
			show_frame.anchoredPosition = new Vector2(-show_frame.sizeDelta.x, show_frame.anchoredPosition.y);
			hide_frame.anchoredPosition = Vector2.zero;
			ExtendFuncHelper.TrySetActive(show_frame.gameObject, true);
			ExtendFuncHelper.TrySetActive(hide_frame.gameObject, true);
			OnResetFrame(show_frame, channel);
			//move
			hide_frame.DOAnchorPos(new Vector2(-hide_frame.sizeDelta.x, hide_frame.anchoredPosition.y), 0.25f).OnComplete(() =>
			{
				ExtendFuncHelper.TrySetActive(hide_frame.gameObject, false);
			});
			show_frame.DOAnchorPos(Vector2.zero, 0.3f);
			return;
		} else
		{
			show_frame.anchoredPosition = Vector2.zero;
			hide_frame.anchoredPosition = Vector2.zero;
			ExtendFuncHelper.TrySetActive(show_frame.gameObject, true);
			ExtendFuncHelper.TrySetActive(hide_frame.gameObject, false);
		}
		OnResetFrame(show_frame, channel);
	}

	/// <summary>
	/// For the simple frame, the team toggle is shown and switched on only in team or stage mode,
	/// the room and team list is reloaded and the preview gets the first world message, or none.
	/// For the full frame, the blink flag clears, the touch area becomes clickable, the mode toggle
	/// is applied and the channel button appears only when ClubId is nonzero.
	/// </summary>
	private void OnResetFrame(RectTransform frame, EChatChannel channel = EChatChannel.WORLD)
	{
		if (frame == _simple_frame)
		{
			ExtendFuncHelper.TrySetActive(_touch_area.gameObject, false);
			ExtendFuncHelper.TrySetActive(_s_channel_btn.gameObject, WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage));
			_s_channel_btn.isOn = WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage);
			OnTabBtnClick(null, null);
			var data = Singleton<ChatModel>.Instance.GetMsgData(EChatChannel.WORLD, false);
			_mini_world.SetData((data != null && data.Length > 0) ? data[0] : null);
			return;
		}
		if (frame == _full_frame)
		{
			_new_club_msg = false;
			ExtendFuncHelper.TrySetActive(_touch_area.gameObject, true);
			OnFunBtnClick(null, null);
			ExtendFuncHelper.TrySetActive(_channel_btn_new.gameObject, ClubModel.ClubId != 0);
			OnChannelChanged(channel);
			return;
		}
	}

	/// <summary>
	/// The two frame checks are independent, so during a slide a message can reach both frames. On
	/// the simple frame, club messages only set the blink flag. World messages update the preview
	/// and replay its rise unless it is already tweening. Room and team messages go into the list.
	/// The full frame accepts only messages on its current channel.
	/// </summary>
	private void OnChatMsgChanged(CDChatMsg value)
	{
		if (_simple_frame.gameObject.activeSelf)
		{
			if (value.channel == (int)EChatChannel.CLUB)
			{
				_new_club_msg = true;
			} else if (value.channel == (int)EChatChannel.WORLD)
			{
				_mini_world.SetData(value);
				if (!DOTween.IsTweening(_mini_world.gameObject))
				{
					_mini_world.transform.localPosition = _mini_o_pos + new Vector2(0, -60);
					_mini_world.transform.DOLocalMoveY(_mini_o_pos.y, 0.3f);
				}
			} else if (value.channel == (int)EChatChannel.ROOM || value.channel == (int)EChatChannel.TEAM)
			{
				_s_chat_dg.ResetToTop();
				_s_chat_dg.AddItem(value);
			}
		}
		if (_full_frame.gameObject.activeSelf)
		{
			var channel = (int)_full_current_channel;
			if (value.channel == channel)
			{
				_chat_dg.ResetToTop();
				_chat_dg.AddItem(value);
			}
		}
	}

	/// <summary>
	/// A positive key counts as success and is used as the clip duration, with the value as the
	/// text. Otherwise the value is shown as a tip.
	/// </summary>
	private void OnSpeechCompletedHandler(KeyValue<int, string> data)
	{
		if (PanelSpeechSpeaker.HOLDER != "PanelChat")
		{
			return;
		}
		if (data.key > 0)
		{
			SendChatMsg(data.value, Singleton<ChatModel>.Instance.LoadSpeechData(), data.key, 0);
		} else
		{
			TipsManager.Instance.showTips(data.value);
		}
	}

	/// <summary>
	/// On the simple frame a motion is sent immediately. On the full frame it is appended to the
	/// input for the user to send.
	/// </summary>
	private void OnSelectedMotion(string key)
	{
		if (_simple_frame.gameObject.activeSelf)
		{
			UIManager.HidePanel<PanelChatMotion>();
			SendChatMsg(key);
		} else if (_full_frame.gameObject.activeSelf)
		{
			UIManager.HidePanel<PanelChatMotion>();
			_chat_txt.text += key;
			_chat_txt.ActivateInputField();
		}
	}

	private void OnQuickBtnClick(GameObject target, PointerEventData evt)
	{
		UIManager.PopPanel<PanelQuickChat>(new object[] { _s_quick_btn.transform.TransformPoint(Vector3.zero) }).ItemSelected = OnQuickChatHandler;
	}

	/// <summary>
	/// Toggles the motion picker, opening it at the clicked button's position.
	/// </summary>
	private void OnEMOBtnClick(GameObject target, PointerEventData evt)
	{
		if (UIManager.IsOpen<PanelChatMotion>())
		{
			UIManager.GetPanel<PanelChatMotion>().HidePanel(false);
			return;
		}
		UIManager.PopPanel<PanelChatMotion>(new object[] { target.transform.position }, false, this).MotionSelected = OnSelectedMotion;
	}

	/// <summary>
	/// Always clears the mini input, and hides the toggle background while the toggle is on. The
	/// list reloads only when both arguments are null, as in the call from OnResetFrame, so a real
	/// click only restyles the toggle.
	/// </summary>
	private void OnTabBtnClick(GameObject target, PointerEventData evt)
	{
		_s_chat_txt.text = "";
		if (_simple_frame.gameObject.activeSelf)
		{
			if (_s_channel_btn.isOn)
			{
				_s_channel_btn.transform.Find("Background").GetComponent<Image>().enabled = false;
			} else
			{
				_s_channel_btn.transform.Find("Background").GetComponent<Image>().enabled = true;
			}
			if (target == null && evt == null)
			{
				_s_chat_dg.ReShowAllItems(Singleton<ChatModel>.Instance.GetTeamAndRoomMsgData());
				_s_chat_dg.ResetToTop();
			}
		}
	}

	/// <summary>
	/// With the toggle on, the panel is in voice mode: the text input is hidden and the audio
	/// button is shown. With it off, the reverse.
	/// </summary>
	private void OnFunBtnClick(GameObject target, PointerEventData evt)
	{
		_fun_btn.transform.Find("Background").GetComponent<Image>().enabled = !_fun_btn.isOn;
		ExtendFuncHelper.TrySetActive(_chat_txt.gameObject, !_fun_btn.isOn);
		ExtendFuncHelper.TrySetActive(_audio_btn.gameObject, _fun_btn.isOn);
	}

	/// <summary>
	/// Refuses to send in voice mode, and rejects input that is empty after trimming.
	/// </summary>
	private void OnSendBtnClick(GameObject target, PointerEventData evt = null)
	{
		if (_fun_btn.isOn)
		{
			TipsManager.Instance.showTips("请先切换至文字输入模式");
			return;
		}
		var content = _chat_txt.text.Trim();
		if (string.IsNullOrEmpty(content))
		{
			TipsManager.Instance.showTips("输入不能为空");
			return;
		}
		_chat_txt.text = "";
		SendChatMsg(content);
	}

	/// <summary>
	/// Checks only for an empty string, without trimming.
	/// </summary>
	private void OnMiniSendBtnClick(string str)
	{
		var content = str;
		if (string.IsNullOrEmpty(content))
		{
			TipsManager.Instance.showTips("输入不能为空");
			return;
		}
		_s_chat_txt.text = "";
		SendChatMsg(content);
	}

	/// <summary>
	/// Outside the full frame, the channel is TEAM when the team toggle is on and ROOM otherwise.
	/// The id comes from the local clock's ticks. Text over 48 characters is cut and then
	/// word-filtered. A world send below level 3 is logged but stops with a tip before the request
	/// goes out.
	/// </summary>
	private void SendChatMsg(string content, byte[] audioData = null, int duration = 0, int local_id = 0, string url = null)
	{
		content = content ?? "";
		CDChatMsg data = new CDChatMsg();
		data.msg_uid = (ulong)System.DateTime.Now.Ticks;
		if (_full_frame.gameObject.activeSelf)
		{
			data.channel = (int)_full_current_channel;
			if (data.channel == (int)EChatChannel.WORLD)
			{
				Driver.SendLogServer(3909, "玩家在比赛中参与世界聊天");
			}
		} else
		{
			data.channel = _s_channel_btn.isOn ? (int)EChatChannel.TEAM : (int)EChatChannel.ROOM;
		}
		data.content = WordFiterManager.Fiter(content.Length > 3 && content.Length > _chat_limit ? content.Substring(0, 45) + "..." : content);
		data.id = local_id;
		data.duration = duration;
		if (data.channel == (int)EChatChannel.WORLD && PlayerSystem.playerData.nLevel < 3)
		{
			TipsManager.Instance.showTips("等级不够3级，不能在世界频道聊天");
			return;
		}
		Singleton<ChatModel>.Instance.Req_send_chat(data, url);
	}
}
