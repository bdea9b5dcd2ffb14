/*
 * Renders the rows of three social lists: blocked players, players in the relations list with a
 * track record and a live status, and fans with follow and fan counts. Each row class finds its
 * child widgets by path in Awake. OnSetData then fills them from the record held in m_renderData,
 * cast to the row's data type; a null or wrong-typed record leaves the row as it was. The button
 * handlers send requests to the SocialModel singleton or open a private chat. Each class keeps one
 * static timestamp, so its 0.5 second click throttle is shared by every row of that class, not
 * kept per row.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using protobuf;
using UnityEngine.UI;


public class BlackItem : ItemRender
{
	/// <summary>
	/// Shared by every BlackItem. Holds the Time.time of the last fun-button click, including
	/// clicks that were rejected.
	/// </summary>
	private static float _last_opt_time;

	private RoleHeadItem _avatar;
	private Image _sex;
	private Text _info_txt;
	private Text _track_txt;
	private Button _fun_btn;

	private Text _level_txt;
	private Text _stage_txt;
	private Text _vip_txt;

	/// <summary>
	/// Null when no data has been set or when the render data is not a CBlackListInf.
	/// </summary>
	public CBlackListInf data
	{
		get { return m_renderData as CBlackListInf; }
	}

	public override void Awake()
	{
		// These child paths must exist in the row prefab. A missing child makes Find return null,
		// and the following call then throws.
		_avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
		_sex = transform.Find("sex").GetComponent<Image>();
		_info_txt = transform.Find("info_txt").GetComponent<Text>();
		_track_txt = transform.Find("track_txt").GetComponent<Text>();
		_fun_btn = transform.Find("fun_btn").GetComponent<Button>();

		_level_txt = transform.Find("Level/TxtLevel").GetComponent<Text>();
		_stage_txt = transform.Find("Stage").GetComponent<Text>();
		_vip_txt = transform.Find("vip/Text").GetComponent<Text>();

		UGUIClickHandler.Get(_fun_btn.gameObject).onPointerClick += OnFunBtnClick;
	}

	/// <summary>
	/// The parameter is not read; the record comes from m_renderData through the data property.
	/// </summary>
	protected override void OnSetData(object data)
	{
		var _data = this.data;
		if (_data == null)
		{
			return;
		}

		_avatar.data = new CDRoleHead(_data.nIcon, _data.nSex, _data.nStage);
		_sex.SetSprite(ResourceManager.LoadSexIcon(_data.nSex, _data.nGirlPrivil));
		_sex.SetNativeSize();

		// VIP players get their name colored red. A non-empty remark is appended on a second line,
		// in purple parentheses.
		if (_data.nVip > 0)
		{
			_info_txt.text = MyUtil.FomatStringColor(_data.nName, "'#FF0000'");
		}
		else
		{
			_info_txt.text = _data.nName;
		}
		_info_txt.text += string.IsNullOrEmpty(_data.nMarks) ? "" : "\n<color=#EC95FF>(" + _data.nMarks + ")</color>";

		_level_txt.text = "LV." + _data.nLevel;
		_stage_txt.text = ConfigManager.GetConfig<Configtb_rank>().GetStageName(_data.nStage);
		// The block time is converted by TimeUtil.GetTime and shown as year/month/day without zero
		// padding.
		_track_txt.text = string.Format("屏蔽于{0}", TimeUtil.GetTime(_data.nTime).ToString("yyyy/M/d"));
		if (_data.nVip > 0)
		{
			// The VIP badge is the text's parent object, so hiding the parent hides the whole
			// badge; the text is also cleared.
			_vip_txt.transform.parent.gameObject.TrySetActive(true);
			_vip_txt.text = _data.nVip.ToString();
		}
		else
		{
			_vip_txt.transform.parent.gameObject.TrySetActive(false);
			_vip_txt.text = "";
        }
    }

	private void OnFunBtnClick(UnityEngine.GameObject target, UnityEngine.EventSystems.PointerEventData evt)
	{
		// Throttle: a click within 0.5 s of the previous one is rejected and still moves the
		// timestamp forward. After an accepted click at 10.0 s, clicks at 10.3 and 10.6 s are both
		// rejected, because each comes under 0.5 s after the one before it.
		if (Time.time - _last_opt_time < 0.5f)
		{
			_last_opt_time = Time.time;
			TipsManager.Instance.showTips("操作太快了");
			return;
		}
		_last_opt_time = Time.time;

		if (data != null)
		{
			// Sends the black-list request for this uid with 0 as the second argument; the row
			// itself is not changed here.
			Singleton<SocialModel>.Instance.Req_black(data.nUID, 0);
		}
	}
}

public class EnemyItem : ItemRender
{
	/// <summary>
	/// Shared by every EnemyItem and kept apart from the timestamps of the other row classes.
	/// </summary>
	private static float _LAST_OPT_TIME;

	private RoleHeadItem _avatar;
	private Image _sex;
	private Text _info_txt;
	private Text _cup_txt;
	private Text _track_txt;
	private Text _status_txt;
	private Button _chat_btn;
	private Button _follow_btn;
	private Text _level_txt;
	private Text _stage_txt;
	private Text _location_txt;
	private Text _vip_txt;

	public CRelationsListInf data
	{
		get { return m_renderData as CRelationsListInf; }
	}

	public override void Awake()
	{
		_avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
		_sex = transform.Find("sex").GetComponent<Image>();
		_info_txt = transform.Find("info_txt").GetComponent<Text>();
		_cup_txt = transform.Find("cup_txt").GetComponent<Text>();
		_track_txt = transform.Find("track_txt").GetComponent<Text>();
		_status_txt = transform.Find("status_txt").GetComponent<Text>();
		_chat_btn = transform.Find("chat_btn").GetComponent<Button>();
		_follow_btn = transform.Find("follow_btn").GetComponent<Button>();

        _level_txt = transform.Find("Level/TxtLevel").GetComponent<Text>();
        _stage_txt = transform.Find("Stage").GetComponent<Text>();
        _location_txt = transform.Find("location/Text").GetComponent<Text>();
        _vip_txt = transform.Find("vip/Text").GetComponent<Text>();

		// Both buttons are registered through UGUIClickHandler with an extra 1.0f argument, unlike
		// BlackItem's button.
		UGUIClickHandler.Get(_chat_btn.gameObject, 1.0f).onPointerClick += OnChatBtnClick;
		UGUIClickHandler.Get(_follow_btn.gameObject, 1.0f).onPointerClick += OnFollowBtnClick;
	}

	protected override void OnSetData(object data)
	{
		var _data = this.data;
		if (_data == null)
		{
			return;
		}

        _sex.SetSprite(ResourceManager.LoadSexIcon(_data.nSex, _data.nGirlPrivil));
        _avatar.data = new CDRoleHead(_data.nIcon, _data.nSex, _data.nStage);
        _sex.SetNativeSize();

        if (_data.nVip > 0)
        {
            _info_txt.text = MyUtil.FomatStringColor(_data.nName, "'#FF0000'");
        }
        else
        {
            _info_txt.text = _data.nName;
        }
		_info_txt.text += string.IsNullOrEmpty(_data.nMarks) ? "" : "\n<color=#EC95FF>(" + _data.nMarks + ")</color>";		
		_cup_txt.text = _data.nCups.ToString();

		_level_txt.text = "LV." + _data.nLevel;
		_stage_txt.text = ConfigManager.GetConfig<Configtb_rank>().GetStageName(_data.nStage);

        if (_data.nVip > 0)
        {
            _vip_txt.transform.parent.gameObject.TrySetActive(true);
            _vip_txt.text = _data.nVip.ToString();
        }
        else
        {
            _vip_txt.transform.parent.gameObject.TrySetActive(false);
            _vip_txt.text = "";
        }

        _location_txt.text = SocialModel.GetLocationAb(_data.nIP);

		// nRetInf is read as "<time>-<rank>". The first token goes through int.Parse, which throws
		// if it is not an integer, and the second token is shown as the rank. With no '-' in the
		// string, the text falls back to "-".
		var trackTokens = _data.nRetInf.Split('-');
		if (trackTokens.Length > 1)
		{
            // The elapsed seconds pick the largest unit that fits and round up. For example, 90000
            // s is at least 86400 but under 2592000, so CeilToInt(90000 / 86400 = 1.04) gives 2
            // days. Under 3600 s the default remark stays.
            var seconds = TimeUtil.GetPassTime(int.Parse(trackTokens[0])).TotalSeconds;
            var remark = "刚刚";
            if (seconds >= 30585600)
            {
                remark = Mathf.CeilToInt((float)seconds / 30585600f) + "年前";
            }
            else if (seconds >= 2592000)
            {
                remark = Mathf.CeilToInt((float)seconds / 2592000f) + "个月前";
            }
            else if (seconds >= 86400)
            {
                remark = Mathf.CeilToInt((float)seconds / 86400f) + "天前";
            }
            else if (seconds >= 3600)
            {
                remark = Mathf.CeilToInt((float)seconds / 3600f) + "小时前";
            }
			_track_txt.text = string.Format("{0}获得第{1}名", remark, trackTokens[1]);
        }
		else
		{
			_track_txt.text = "-";
		}

		// nSta selects the status text: -2, -1, 1, 2 and 3 have fixed texts, and the team and
		// individual modes add a room tier chosen by nLv. Any other value, including 0, is passed
		// to SocialModel.GetOfflineDesc.
		if (_data.nSta == -2)
		{
			_status_txt.text = "排位赛";
		}
		else if (_data.nSta == -1)
		{
			// Team mode has two tiers: nLv 2 picks one and any other value picks the other.
			_status_txt.text = "团队模式." + (_data.nLv == 2 ? "高级场": "初级场");
        }
        else if (_data.nSta == 1)
		{
			_status_txt.text = "锦标赛比赛中";
		}
		else if (_data.nSta == 2)
		{
			// Individual mode has three tiers: nLv 3, nLv 2, and any other value.
			_status_txt.text = "个人模式." + ((_data.nLv == 3 ? "高级场" : _data.nLv == 2 ? "初级场" : "小白场"));
		}
		else if (_data.nSta == 3)
		{
			_status_txt.text = "在线";
		}
		else
		{
			_status_txt.text = SocialModel.GetOfflineDesc(_data.nSta);
		}

		_chat_btn.gameObject.TrySetActive(true);
		// The follow button is visible only when nFollow is true.
		_follow_btn.gameObject.TrySetActive(_data.nFollow);
	}

	private void OnFollowBtnClick(GameObject target, PointerEventData evt)
	{
		if (Time.time - _LAST_OPT_TIME < 0.5f)
		{
			_LAST_OPT_TIME = Time.time;
			TipsManager.Instance.showTips("操作太快了");
			return;
		}
		_LAST_OPT_TIME = Time.time;

		// A non-interactable button ignores the click, but the throttle timestamp has already been
		// updated by then.
		if (!_follow_btn.interactable)
		{
			return;
		}

		// A null record, an empty uid or a record already marked as a friend shows the tip and
		// sends nothing.
		if (data == null || string.IsNullOrEmpty(data.nUID) || data.nFriend)
		{
			TipsManager.Instance.showTips("玩家关注人数已达上限");
			return;
		}

		Singleton<SocialModel>.Instance.Req_follow(data.nUID, 1);
		// The button is hidden right after the request is sent, without waiting for a reply.
		_follow_btn.gameObject.TrySetActive(false);
	}

	private void OnChatBtnClick(UnityEngine.GameObject target, UnityEngine.EventSystems.PointerEventData evt)
	{
		if (data != null)
		{
			// Opens the private chat frame with the row's identity fields; nothing happens when
			// there is no record.
			PanelHallChat.ShowFrame(EChatChannel.PRIVATE, data.nUID, data.nName, data.nSex, data.nIcon, data.nIP, data.nGirlPrivil, data.nVip);
		}
	}
}

/// <summary>
/// A fan row with the same layout, throttle and handlers as EnemyItem. Its track line shows follow
/// and fan counts instead of a match record, and its follow button depends on nFriend.
/// </summary>
public class FansItem : ItemRender
{
	private static float _LAST_OPT_TIME;

	private RoleHeadItem _avatar;
	private Image _sex;
	private Text _info_txt;
	private Text _cup_txt;
	private Text _track_txt;
	private Button _chat_btn;
	private Button _follow_btn;

	private Text _level_txt;
	private Text _stage_txt;
	private Text _location_txt;
	private Text _vip_txt;

	public CRelationsListInf data
	{
		get { return m_renderData as CRelationsListInf; }
	}

	public override void Awake()
	{
		_avatar = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("avatar").gameObject);
		_sex = transform.Find("sex").GetComponent<Image>();
		_info_txt = transform.Find("info_txt").GetComponent<Text>();
		_cup_txt = transform.Find("cup_txt").GetComponent<Text>();
		_track_txt = transform.Find("track_txt").GetComponent<Text>();
		_chat_btn = transform.Find("chat_btn").GetComponent<Button>();
		_follow_btn = transform.Find("follow_btn").GetComponent<Button>();

		_level_txt = transform.Find("Level/TxtLevel").GetComponent<Text>();
		_stage_txt = transform.Find("Stage").GetComponent<Text>();
		_location_txt = transform.Find("location/Text").GetComponent<Text>();
		_vip_txt = transform.Find("vip/Text").GetComponent<Text>();

		UGUIClickHandler.Get(_chat_btn.gameObject, 1.0f).onPointerClick += OnChatBtnClick;
		UGUIClickHandler.Get(_follow_btn.gameObject, 1.0f).onPointerClick += OnFollowBtnClick;
	}

	protected override void OnSetData(object data)
	{
		var _data = this.data;
		if (_data == null)
		{
			return;
		}

		_avatar.data = new CDRoleHead(_data.nIcon, _data.nSex, _data.nStage);
		_sex.SetSprite(ResourceManager.LoadSexIcon(_data.nSex, _data.nGirlPrivil));
		_sex.SetNativeSize();

        _location_txt.text = SocialModel.GetLocationAb(_data.nIP);

		if (_data.nVip > 0)
		{
			_info_txt.text = MyUtil.FomatStringColor(_data.nName, "'#FF0000'");
		}
		else
		{
			_info_txt.text = _data.nName;
		}
		_info_txt.text += string.IsNullOrEmpty(_data.nMarks) ? "" : "\n<color=#EC95FF>(" + _data.nMarks + ")</color>";

		_level_txt.text = "LV." + _data.nLevel;
		_stage_txt.text = ConfigManager.GetConfig<Configtb_rank>().GetStageName(_data.nStage);

        if (_data.nVip > 0)
        {
            _vip_txt.transform.parent.gameObject.TrySetActive(true);
            _vip_txt.text = _data.nVip.ToString();
        }
        else
        {
            _vip_txt.transform.parent.gameObject.TrySetActive(false);
            _vip_txt.text = "";
        }

		_cup_txt.text = _data.nCups.ToString();
		// Shows the follow count first and the fan count second, separated by a bar.
		_track_txt.text = string.Format("关注{0} | 粉丝{1}", _data.nFollows, _data.nFans);

		_chat_btn.gameObject.TrySetActive(true);
		// The follow button is shown only when the record is not marked as a friend, which matches
		// the nFriend check in the follow handler.
		_follow_btn.gameObject.TrySetActive(!_data.nFriend);
	}

	private void OnFollowBtnClick(GameObject target, PointerEventData evt)
	{
		if (Time.time - _LAST_OPT_TIME < 0.5f)
		{
			_LAST_OPT_TIME = Time.time;
			TipsManager.Instance.showTips("操作太快了");
			return;
		}
		_LAST_OPT_TIME = Time.time;

		if (!_follow_btn.interactable)
		{
			return;
		}

		if (data == null || string.IsNullOrEmpty(data.nUID) || data.nFriend)
		{
			TipsManager.Instance.showTips("玩家关注人数已达上限");
			return;
		}

		// Hides the button as soon as the request is sent, as EnemyItem does.
		Singleton<SocialModel>.Instance.Req_follow(data.nUID, 1);
		_follow_btn.gameObject.TrySetActive(false);
	}

	private void OnChatBtnClick(UnityEngine.GameObject target, UnityEngine.EventSystems.PointerEventData evt)
	{
		if (data != null)
		{
			PanelHallChat.ShowFrame(EChatChannel.PRIVATE, data.nUID, data.nName, data.nSex, data.nIcon, data.nIP, data.nGirlPrivil, data.nVip);
		}
	}
}
