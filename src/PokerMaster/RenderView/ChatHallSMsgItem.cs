using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Text;
using DG.Tweening;

/// <summary>
/// 大厅世界公聊
/// </summary>
public class ChatHallSMsgItem : ChatViewRender
{
	private Text _chat_txt;
	private MotionText _chat_mo;

	private Image _channel_icon;
	private Image _location_icon;
	private Image _audio_icon;

	private Image _sex_icon;

	private GameObject _red_point;
	private Text _unread_txt ;

	private bool _playing = false;

	private static int _CONTENT_MIN_H = 32;

	public CDChatMsg data { get { return m_renderData as CDChatMsg; } }

	public override void Awake()
	{
		_rect_trans = GetComponent<RectTransform>();
		_item_height = _CONTENT_MIN_H;

		_chat_txt = transform.Find("Text").GetComponent<Text>();
		_chat_mo = transform.Find("Text").gameObject.AddComponent<MotionText>();

		_channel_icon = transform.Find("channel").GetComponent<Image>();
		_location_icon = transform.Find("location").GetComponent<Image>();
		_audio_icon = transform.Find("Image").GetComponent<Image>();
		_sex_icon = transform.Find("sex").GetComponent<Image>();

        if (transform.Find("red_point") != null)
        {
            _red_point = transform.Find("red_point").gameObject;
        }

        if (transform.Find("red_point/unread_txt") != null)
        {
            _unread_txt = transform.Find("red_point/unread_txt").GetComponent<Text>();
        }

		UGUIClickHandler.Get(_chat_txt.gameObject).onPointerClick += OnItemClick;
	}

	protected override void OnSetData(object data)
	{
		if (_rect_trans == null) {
			_rect_trans = GetComponent<RectTransform>();
			_item_height = _CONTENT_MIN_H;
		}

		CDChatMsg chatData = this.data;
		if (chatData ==  null) {
			return;
		}


        bool isHaveRed = false;
        int unRead = 0;

        if (!string.IsNullOrEmpty(chatData.location))
        {
            string[] arr = chatData.location.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
                
            if (arr != null && arr.Length == 3 && arr[0] == "#")
            {
                isHaveRed = true;
                chatData.location = arr[1];
                int.TryParse(arr[2], out unRead);
            }
        }


        if (isHaveRed && _red_point != null && _unread_txt != null)
        {
            if (unRead > 0)
            {
                ExtendFuncHelper.TrySetActive(_red_point, true);

                if (unRead > 99)
                {
                    _unread_txt.text = "" + 99;
                }
                else
                    _unread_txt.text = unRead.ToString();
            }
            else
            {
                ExtendFuncHelper.TrySetActive(_red_point, false);
            }
        }
        else if (_red_point != null)
        {
            ExtendFuncHelper.TrySetActive(_red_point, false);
        }


		StringBuilder content = new StringBuilder();

		string _channel = "";
		if (chatData.channel == (int)EChatChannel.WORLD)
		{
			_channel = "channel_world";
			content.Append("<color=#0000ff00>＠＠＠</color>");
		}
		else {
			_channel = "";
			content.Append("<color=#0000ff00>_</color>");
		}

		if(chatData.player_id > 0) {
			content.Append(string.Format("<color=#0f698a>{0}</color><color=#ffffff00>_</color>", SocialModel.GetLocationAb(chatData.location)));
		}

		bool isAudio = chatData.IsPlayerAudio();
		if(isAudio) {
			content.Append("<color=#00ff0000>__</color>");
		}

		if(chatData.player_id > 0) {
			content.Append("<color=#FF000000>__</color>");
		}

		if (chatData.vip > 0)
		{
			content.Append(string.Format("【{0}】:", MyUtil.FomatStringColor(chatData.nick, "'#FF0000'")));
		}
		else {
			content.Append(string.Format("【{0}】:", chatData.nick));
		}

		// 聊天内容
		content.Append(chatData.content);

		if (!string.IsNullOrEmpty(chatData.special) && chatData.special.StartsWith(ELinkType.INVITE_MATCH.ToString())){
			content.Append(string.Format("<color=#4d9400><a={0}>点击加入</a></color>", chatData.special));
		}

		_chat_txt.text = content.ToString();
		if (chatData.player_id == 0) {
			_chat_txt.color = new Color(0.7921569f, 0.42352942f, 0.42352942f);
		} else if (chatData.player_id == PlayerSystem.PlayerID){
			_chat_txt.color = new Color(0.827451f, 0.47843137f, 0.03137255f);
		} else {
			_chat_txt.color = new Color(0.5921569f, 0.36078432f, 0.0627451f);
		}
		_chat_mo.Create(ChatModel.HandleMiniLink, new Vector2(30, 30));

		_item_height = Mathf.Max(_chat_txt.preferredHeight, _CONTENT_MIN_H) + 5;
		rect_trans.sizeDelta = new Vector2(rect_trans.sizeDelta.x, item_height);
		_chat_txt.rectTransform.sizeDelta = new Vector2(_chat_txt.rectTransform.sizeDelta.x, _item_height);

		ExtendFuncHelper.TrySetActive(_channel_icon.gameObject, !string.IsNullOrEmpty(_channel));
		if (_channel_icon.gameObject.activeSelf) {
			ExtendFuncHelper.SetSprite(_channel_icon, ResourceManager.LoadSprite("Chat", _channel));
			_channel_icon.SetNativeSize();
		}

		int curx = !string.IsNullOrEmpty(_channel) ? 48 : 0;
		if(chatData.player_id > 0) {
			ExtendFuncHelper.TrySetActive(_location_icon.gameObject, true);
			_location_icon.rectTransform.anchoredPosition = new Vector2(curx, -10);
			curx += 57;
		} else {
			ExtendFuncHelper.TrySetActive(_location_icon.gameObject, false);
		}

		ExtendFuncHelper.TrySetActive(_audio_icon.gameObject, isAudio);
		if (_audio_icon.gameObject.activeSelf) {
			_audio_icon.rectTransform.anchoredPosition = new Vector2(curx, -10);
			curx += 26;
		}

		ExtendFuncHelper.TrySetActive(_sex_icon.gameObject, chatData.player_id != 0);
		if (_sex_icon.gameObject.activeSelf) {
			ExtendFuncHelper.SetSprite(_sex_icon, ResourceManager.LoadSexIcon(chatData.sex, chatData.girlVIP));
			_sex_icon.SetNativeSize();
			_sex_icon.rectTransform.anchoredPosition = new Vector2(curx, -10);
		}
	}

	void Update()
	{
		if (data == null || data.msg_uid != ChatModel.playing_msg_uid || !data.IsPlayerAudio())
		{
			if (_playing)
			{
				_playing = false;
				_audio_icon.DOKill(false);
				_audio_icon.fillAmount = 1;
			}
		}
		else
		{
			if(!_playing && data.msg_uid == ChatModel.playing_msg_uid)
			{
				_playing = true;
				int count = Mathf.CeilToInt(data.duration / 0.6f);
				_audio_icon.fillAmount = 0.3f;
				_audio_icon.DOFillAmount(1, 0.6f).SetEase(Ease.Linear).SetLoops(count);
			}
		}
	}

	void OnItemClick(GameObject target, PointerEventData evt)
	{
		if (data == null)
		{
			return;
		}

		if(data.channel == (int)EChatChannel.WORLD)
		{
			PanelHallChat.ShowFrame(EChatChannel.WORLD);
		}
		else if (data.channel == (int)EChatChannel.PRIVATE)
		{
			PanelHallChat.ShowFrame(EChatChannel.PRIVATE);
		}
	}
}
