/*
 * Keeps the client's chat state: per-channel message lists, the recent private-conversation list,
 * pending outgoing text and voice messages, a queue of voice clips to play, and a small set of
 * saved custom phrases. Server packets come in through the Rec_* handlers and are turned into
 * CDChatMsg values by HandleChatMsgProto. That method stores each message newest-first in
 * _chat_map, may queue its audio for auto-play, and updates the recent list for private chat.
 * Outgoing messages go from SendChatMsg or SendPrivateChatMsg to Req_send_chat, which either sends
 * at once or waits for a voice upload before SendToServer stamps the local player's profile onto
 * the message. Two bit masks per channel control whether pushed world data is handled and whether
 * change events are dispatched. Private messages and the recent list are saved to ShareCacheData
 * as JSON and loaded back by LoadData.
 */
using System;
using System.IO;
using System.Collections.Generic;
using protobuf;
using UnityEngine;
using DG.Tweening;




/// <summary>
/// Reached through Singleton&lt;ChatModel&gt;.Instance; the static handlers and SetupPersonalMsg
/// write into that instance's private fields directly, so they all share one set of lists and
/// masks.
/// </summary>
public class ChatModel : Singleton<ChatModel>
{
	/// <summary>
	/// Remembers the vcode of the last voice-sign clip started through PlaySpeech(string, string),
	/// so PlayNextSpeech can replay SPEECH_SIGN_PLAY_URL without downloading it again.
	/// </summary>
	private String _last_sign_vcode = "";
	/// <summary>
	/// Same as _last_sign_vcode, but for ordinary voice messages played from SPEECH_PLAY_URL.
	/// </summary>
	private String _last_vcode = "";

	/// <summary>
	/// 音频文件存储路径
	/// </summary>
	public static string SPEECH_PCM_URL = UpdateWorker.SdRootPath + "speech_audio.pcm";
	/// <summary>
	/// Default recorded file that Req_send_chat uploads when no other path is given.
	/// </summary>
	public static string SPEECH_DATA_URL = UpdateWorker.SdRootPath + "speech_r_audio.amr";
	/// <summary>
	/// Recording that SaveCustomChat copies to a per-phrase file named from this path, the phrase
	/// id and ".amr".
	/// </summary>
	public static string SPEECH_CUSTOM_DATA_URL = UpdateWorker.SdRootPath + "speech_custom_r_audio.amr";
	/// <summary>
	/// Recording sent by SendCallData.
	/// </summary>
	public static string SPEECH_CALL_DATA_URL = UpdateWorker.SdRootPath + "speech_call_r_audio.amr";
	public static string SPEECH_SIGN_DATA_URL = UpdateWorker.SdRootPath + "speech_r_sign_audio.amr";
	public static string SPEECH_PLAY_URL = UpdateWorker.SdRootPath + "speech_p_audio.amr";
	public static string SPEECH_SIGN_PLAY_URL = UpdateWorker.SdRootPath + "speech_p_sign_audio.amr";

	/// <summary>
	/// Number of distinct conversation partners SaveLocalData and SaveLocalDataRecent use as their
	/// cut-off when writing the cache.
	/// </summary>
	public const int MAX_PRIVATE_CACHE_SESSION		= 10;
	/// <summary>
	/// Per-partner cap on messages SaveLocalData writes.
	/// </summary>
	public const int MAX_PRIVATE_CACHE_SESSION_DATA	= 30;
	/// <summary>
	/// Upper bound on _recent_data; AddRecentData drops the last entry whenever an insert pushes
	/// the count above it.
	/// </summary>
	private const int _MAX_RECENT 		= 30;

	/// <summary>
	/// Dirty flag for private data. It is set by InvalidPrivate, HandleChatMsgProto on PRIVATE
	/// messages and Rec_read_personal_msg, and cleared by SaveData.
	/// </summary>
	private bool _private_invalid = false;
	/// <summary>
	/// Conversation currently open; AddRecentData does not raise the unread count for this uid.
	/// </summary>
	public CDRecentChat current_session = null;

	/// <summary>
	/// 当前屏蔽的聊天频道
	/// </summary>
	private int _ignore_channel_mask = 0;

	/// <summary>
	/// 当前需要中断数据初始化的聊天频道
	/// </summary>
	private int _initializing_channel_mask = 0;

	public static int voice_bg_width
	{
		get{ return 100; }
	}

	public static int voice_bg_offset
	{
		get{ return 30; }
	}

	/// <summary>
	/// These playback and sending fields are static, but the constructor resets them, so a new
	/// instance starts with an empty send slot and an empty play queue.
	/// </summary>
	private static CDChatMsg m_sending_data			= null;
	/// <summary>
	/// Call message stored by InvalidCallData and consumed once by SendCallData.
	/// </summary>
	private static CDCallData m_waiting_call_data	= null;
	/// <summary>
	/// Holds whatever CacheSpeechData stored; this class only hands it back through LoadSpeechData.
	/// </summary>
	private static byte[] m_sending_audio_data		= null;

	/// <summary>
	/// msg_uid of the clip now playing, or 0 when nothing plays; it is reset together with
	/// m_playing_audio.
	/// </summary>
	public static ulong playing_msg_uid		= 0;
	private static CDChatMsg m_playing_audio;
	/// <summary>
	/// Clips waiting to play; PlayNextSpeech starts the head only when m_playing_audio is null.
	/// </summary>
	private static Queue<CDChatMsg> m_playing_list	= null;
	/// <summary>
	/// Stays null until custom_data or SaveCustomChat first calls InitCustomData.
	/// </summary>
	private static Queue<TDChat> m_custom_data		= null;
	
	/// <summary>
	/// Maps the integer channel value to its messages, newest first, because HandleChatMsgProto
	/// inserts at index 0.
	/// </summary>
	private Dictionary<int, List<CDChatMsg>> _chat_map;
	/// <summary>
	/// Most recent conversation first, kept in order by AddRecentData.
	/// </summary>
	private List<CDRecentChat> _recent_data;

	private bool _autoplay_world_audio;
	private bool _autoplay_club_audio;
	public ChatModel()
    {
		_recent_data = new List<CDRecentChat>();
		_chat_map = new Dictionary<int, List<CDChatMsg>>();

		m_sending_data = null;
		m_sending_audio_data = null;

		m_playing_audio = null;
		playing_msg_uid = 0;
		m_playing_list = new Queue<CDChatMsg>();

		// A stored value of 1 means on; anything else, including a missing key, means off.
		_autoplay_world_audio = (Singleton<ShareCacheData>.Instance.GetInt("chat_autoplay_world_audio") == 1);
		_autoplay_club_audio = (Singleton<ShareCacheData>.Instance.GetInt("chat_autoplay_club_audio") == 1);

    }

	public void InvalidPrivate()
	{
		_private_invalid	= true;
	}

    /// <summary>
    /// Writes only when private data has changed or force is set; the flag is cleared before
    /// writing, so a failed save is not retried until new data arrives.
    /// </summary>
    public void SaveData(bool force = false)
    {
		if (_private_invalid == false && force == false)
			return;

		_private_invalid = false;

		SaveLocalData();
		SaveLocalDataRecent();
    }

    public void LoadData()
    {
		LoadLocalData();
		LoadLocalDataRecent();
	}

	/// <summary>
	/// Clears the "chat_local_private_data" key and then reads the "_0" key. A non-empty cache is
	/// fed through SetupPersonalMsg, and a cache that fails to parse is deleted.
	/// </summary>
	private void LoadLocalData()
	{
		Singleton<ShareCacheData>.Instance.Clear("chat_local_private_data");
		var objStr = Singleton<ShareCacheData>.Instance.GetObjStr("chat_local_private_data_0");
		Logger.Log("[ChatModel]: LoadLocalData, obj_str={0}", objStr);
		if (string.IsNullOrEmpty(objStr))
			return;

		try
		{
			var data = JsonUtility.FromJson<CDChatLocalData>(objStr);
			if (data != null && data.data != null && data.data.Length > 0)
			{
				var rmo = new rec_read_personal_msg();
				rmo.nMsg.AddRange(data.data);
				// GetMsgData returns newest first, so the stored array is newest first. Reversing
				// it gives SetupPersonalMsg oldest-first input, and that method reverses again
				// before prepending, which restores the in-memory order.
				rmo.nMsg.Reverse();
				SetupPersonalMsg(rmo, false);
			}
		}
		catch (Exception ex)
		{
			Logger.Log("[ChatModel]: LoadLocalData Error, msg={0}", ex.Message);
			Singleton<ShareCacheData>.Instance.Clear("chat_local_private_data_0");
		}
	}

	/// <summary>
	/// Walks the private list newest first, so the newest messages of each partner are the ones
	/// kept. The partner is whichever of from_uid or to_uid is not the local player.
	/// </summary>
	private void SaveLocalData()
	{
		var chat_data = GetMsgData(EChatChannel.PRIVATE);
		if (chat_data == null)
			return;

		try
		{
			var data = new List<string>();
			var uid_map = new Dictionary<string,int>();

			for(int i = 0; i < chat_data.Length; ++i)
			{
				var msg = chat_data[i];
				var uid = msg.from_uid == PlayerSystem.PlayerUID ? msg.to_uid : msg.from_uid;
				if(!uid_map.ContainsKey(uid))
				{
					// New partners are skipped once the map already holds more than
					// MAX_PRIVATE_CACHE_SESSION entries, but messages of partners already admitted
					// are still counted.
					if(uid_map.Count > MAX_PRIVATE_CACHE_SESSION)
						continue;

					uid_map[uid] = 0;
				}

				// With the cap of 30, a partner's 31st and later messages in this newest-first
				// walk are dropped.
				if(uid_map[uid] < MAX_PRIVATE_CACHE_SESSION_DATA)
				{
					uid_map[uid]++;
					data.Add(JsonUtility.ToJson(msg));
				}
			}

			// Each message is stored as its own JSON string inside CDChatLocalData.data, so JSON
			// is nested inside JSON.
			var rmo = new CDChatLocalData{data = data.ToArray()};
			var objStr = JsonUtility.ToJson(rmo);
			Logger.Log("[ChatModel]: SaveLocalData, save={0}", objStr);
			Singleton<ShareCacheData>.Instance.SetObjStr("chat_local_private_data_0", objStr);
		}
		catch(Exception ex)
		{
			Logger.Log("[ChatModel]: SaveLocalData Error,msg={0}", ex.Message);
		}
	}


	/// <summary>
	/// Mirrors LoadLocalData for the recent list. Each stored string is parsed back into a
	/// CDRecentChat and added without resorting and without raising unread counts.
	/// </summary>
	private void LoadLocalDataRecent()
	{
		Singleton<ShareCacheData>.Instance.Clear("chat_local_private_data_recent");
		var objStr = Singleton<ShareCacheData>.Instance.GetObjStr("chat_local_private_data_recent_0");

		Logger.Log("[ChatModel]: LoadLocalDataRecent, obj_str={0}", objStr);
		if(string.IsNullOrEmpty(objStr))
			return;

		try
		{
			var data = JsonUtility.FromJson<CDChatLocalData>(objStr);
			if(data != null && data.data != null && data.data.Length > 0)
			{
				var data_array = new List<string>();
				data_array.AddRange(data.data);

				var array = new CDRecentChat[data_array.Count];
				for(int i = 0; i < array.Length; ++i)
				{
					array[i] = JsonUtility.FromJson<CDRecentChat>(data_array[i]);
				}

				// With resort false, AddRecentData appends each new uid in turn, so the saved
				// order is kept as long as no uid repeats.
				Singleton<ChatModel>.Instance.ResetRecentData(array, false, false);
			}
		}
		catch (Exception ex)
		{
			Logger.Log("[ChatModel]: LoadLocalDataRecent Error, msg={0}", ex.Message);
			Singleton<ShareCacheData>.Instance.Clear("chat_local_private_data_recent_0");
		}
	}

	/// <summary>
	/// Keeps only the first entry per uid, skips entries with empty content, and stops adding uids
	/// once the map holds more than MAX_PRIVATE_CACHE_SESSION.
	/// </summary>
	private void SaveLocalDataRecent()
	{
		var chat_data = recent_data.ToArray();
		if (chat_data == null)
			return;

		try
		{
			var data = new List<string>();
			var uid_map = new Dictionary<string,int>();

			for(int i = 0; i < chat_data.Length; ++i)
			{
				var recent = chat_data[i];
				var uid = recent.uid;
				if(!uid_map.ContainsKey(uid) && uid_map.Count <= MAX_PRIVATE_CACHE_SESSION && !string.IsNullOrEmpty(recent.content))
				{
					uid_map[uid] = 1;
					data.Add(JsonUtility.ToJson(recent));
				}
			}

			var rmo = new CDChatLocalData{data = data.ToArray()};
			var objStr = JsonUtility.ToJson(rmo);
			Logger.Log("[ChatModel]: SaveLocalDataRecent, save={0}", objStr);
			Singleton<ShareCacheData>.Instance.SetObjStr("chat_local_private_data_recent_0", objStr);
		}
		catch (Exception ex)
		{
			Logger.Log("[ChatModel]: SaveLocalDataRecent Error,msg={0}", ex.Message);
		}
	}


	/// <summary>
	/// The channel's enum value is used as a bit index. Setting ORs the bit in; with clear, the XOR
	/// right after the OR always leaves the bit at 0. For example, with WORLD at 3 and the mask at
	/// 0b1000, the OR keeps 0b1000 and the XOR gives 0.
	/// </summary>
	public void SetIgnoreChannel(EChatChannel value, bool clear=false )
	{
		int v = 1 << (int)value;
		_ignore_channel_mask |= v;


		if(clear)
			_ignore_channel_mask ^= v;
	}
	/// <summary>
	/// Same bit rule as SetIgnoreChannel. A set bit holds back change events in HandleChatMsgProto
	/// and world or club auto-play; Rec_push_world_msg clears the WORLD and CLUB bits once its
	/// batch is done.
	/// </summary>
	public void SetInitializingChannel(EChatChannel value, bool clear = false)
	{
		int v = 1 << (int)value;
		_initializing_channel_mask |= v;


		if (clear)
			_initializing_channel_mask ^= v;
	}

	public bool IsIgnoreChannel(EChatChannel value)
	{
		return (_ignore_channel_mask & 1 << (int)value) != 0;
	}

	public bool IsInitializingChannel(EChatChannel value)
	{
		return (_initializing_channel_mask & 1 << (int)value) != 0;
	}

	/// <summary>
	/// A load failure is logged and leaves an empty queue, so later callers always get a non-null
	/// m_custom_data.
	/// </summary>
	private void InitCustomData()
	{
		var datalist = new TDChatList();
		try
		{
			datalist.LoadFromJson(Singleton<ShareCacheData>.Instance.GetObjStr("chat_custom_data"));
		}
		catch(Exception ex)
		{
			Logger.Log("[ChatModel]: InitCustomData Error,msg={0}", ex.Message);
		}

		m_custom_data = ((datalist != null) && (datalist.data != null) && (datalist.data.Length > 0)) ? new Queue<TDChat>(datalist.data) : new Queue<TDChat>();
    }
	/// <summary>
	/// 自动播放世界聊天的语音
	/// </summary>
	public bool autoplay_world_audio
	{
		get{ return _autoplay_world_audio; }
		// Every change is written and flushed to the cache right away, so it is read back on the
		// next construction.
		set
		{
			_autoplay_world_audio = value;

			Singleton<ShareCacheData>.Instance.SetInt("chat_autoplay_world_audio", _autoplay_world_audio ? 1 : 0);
			Singleton<ShareCacheData>.Instance.Flush("chat_autoplay_world_audio");
		}
	}

	/// <summary>
	/// 自动播放俱乐部聊天的语音
	/// </summary>
	public bool autoplay_club_audio
    {
        get { return _autoplay_club_audio; }
        set
        {
            _autoplay_club_audio = value;

            Singleton<ShareCacheData>.Instance.SetInt("chat_autoplay_club_audio", _autoplay_club_audio ? 1 : 0);
            Singleton<ShareCacheData>.Instance.Flush("chat_autoplay_club_audio");
        }
    }
    /// <summary>
    /// Returns a copy; changing the returned array does not touch the stored queue.
    /// </summary>
    public TDChat[] custom_data
	{
		get
		{
			if (m_custom_data == null)
				InitCustomData();

			return m_custom_data.ToArray();
		}
	}

	/// <summary>
	/// 清除已保存的聊天信息
	/// </summary>
	public void Clear(uint keep_mask = EChatMask.WORLD | EChatMask.GLOBAL | EChatMask.CLUB)
	{
		StopSpeech();

		/// 保留房间和战斗数据
		if ((keep_mask & EChatMask.TEAM) == 0)
		{
			_chat_map.Remove((int)EChatChannel.TEAM);
		}
		if ((keep_mask & EChatMask.BATTLE) == 0)
		{
			_chat_map.Remove((int)EChatChannel.BATTLE);
		}

		/// 解除 “强制同步聊天数据” 过滤
		if ((keep_mask & EChatMask.WORLD) == 0)
		{
			_chat_map.Remove((int)EChatChannel.WORLD);

			// Passing clear=true turns both bits off, so the next world push is handled normally
			// and its events reach listeners.
			SetIgnoreChannel(EChatChannel.WORLD, true);
			SetInitializingChannel(EChatChannel.WORLD, true);
		}
		if ((keep_mask & EChatMask.GLOBAL) == 0)
		{
			_recent_data.Clear();
			_chat_map.Remove((int)EChatChannel.PRIVATE);

			SetIgnoreChannel(EChatChannel.PRIVATE, true);
			SetInitializingChannel(EChatChannel.PRIVATE, true);
		}
		if ((keep_mask & EChatMask.CLUB) == 0)
		{
			_chat_map.Remove((int)EChatChannel.CLUB);

			SetIgnoreChannel(EChatChannel.CLUB, true);
			SetInitializingChannel(EChatChannel.CLUB, true);
		}

		m_waiting_call_data = null;

		m_sending_data = null;
		m_sending_audio_data = null;

		m_playing_audio = null;
		playing_msg_uid = 0;
		m_playing_list.Clear();
	}

	/// <summary>
	/// Turns the stored call data into a TEAM message whose duration is at least 1. The pending
	/// data is cleared before sending, so each stored call goes out at most once; the audio comes
	/// from SPEECH_CALL_DATA_URL.
	/// </summary>
	public void SendCallData()
	{
		if (m_waiting_call_data == null)
			return;

		Logger.Log("[ChatModel]: SendCallData, type={0}, cmd={1}, duration={2})", m_waiting_call_data.type, m_waiting_call_data.content, m_waiting_call_data.duration);

		/// 生成来电数据
		var vo = new CDChatMsg();
		vo.msg_uid		= (ulong)DateTime.Now.Ticks;
		vo.channel		= (int)EChatChannel.TEAM;
		vo.content		= WordFiterManager.Fiter(m_waiting_call_data.content, "*");
		vo.duration		= Math.Max(m_waiting_call_data.duration, 1);
		vo.id			= 0;
		vo.vcode		= "";

		m_waiting_call_data = null;

		/// 发送来电数据
		Req_send_chat(vo, SPEECH_CALL_DATA_URL);
	}
	/// <summary>
	/// 是否有有效的来电数据需要发送
	/// </summary>
	public bool IsValidCallData()
	{
		return (m_waiting_call_data != null);
	}

	/// <summary>
	/// 预存留电数据
	/// </summary>
	/// <param name="content"></param>
	public void InvalidCallData(string content = null, int duration = 0, EGameOptCmd type = EGameOptCmd.NONE)
	{
		if (string.IsNullOrEmpty(content))
		{
			m_waiting_call_data = null;
			return;
		}

		m_waiting_call_data = new CDCallData();
		m_waiting_call_data.type	= type;
		m_waiting_call_data.content	= WordFiterManager.Fiter(content, "*");
		m_waiting_call_data.duration= Math.Max(duration, 1);
	}
	/// <summary>
	/// 返回房间和战斗的聊天记录
	/// </summary>
	public CDChatMsg[] GetTeamAndRoomMsgData()
	{
		var result = new List<CDChatMsg>();
		foreach (var pair in _chat_map)
		{
			if((int)EChatChannel.BATTLE == pair.Key || (int)EChatChannel.TEAM == pair.Key)
			{
				result.AddRange(pair.Value);
			}
		}

		return result.ToArray();
	}

	/// <summary>
	/// 返回私聊的聊天数据
	/// </summary>
	public CDChatMsg[] GetPrivateMsgData(string uid, bool reverse = false)
	{
		List<CDChatMsg> pm_data = null;
		_chat_map.TryGetValue((int)EChatChannel.PRIVATE, out pm_data);

		var pm_data_array = new List<CDChatMsg>();
		if(pm_data != null)
		{
			for(int i = 0; i < pm_data.Count; ++i)
			{
				if(pm_data[i].from_uid == uid || pm_data[i].to_uid == uid)
				{
					pm_data_array.Add(pm_data[i]);
				}
			}
		}

		var array = pm_data_array.ToArray();
		if(reverse)
		{
			Array.Reverse(array);
		}

		return array;
	}

	/// <summary>
	/// 返回聊天内存缓存
	/// 指定channel时，只返回该channel的内存缓存；
	/// channel为0时，可以返回所有频道的聊天内存缓存。
	/// </summary>
	public CDChatMsg[] GetMsgData(EChatChannel channel, bool reverse = false)
	{
		var result = new List<CDChatMsg>();
		foreach (var pair in _chat_map)
		{
			if ((int)channel == 0 || (int)channel == pair.Key)
			{
				result.AddRange(pair.Value);
				if((int)channel != 0) break;
			}
		}

		var array = result.ToArray();
		if (reverse)
		{
			Array.Reverse(array);
		}

		return array;
	}

	/// <summary> 聊天界面 最近聊天列表（会话列表）数据 </summary>
	public List<CDRecentChat> recent_data
	{
		get { return _recent_data; }
	}

	/// <summary>
	/// An entry with empty content does not count, matching what SaveLocalDataRecent skips.
	/// </summary>
	public bool IsHasRecentChat(string uid)
	{
		bool hasChat = false;
		for (int i = 0; i < _recent_data.Count; i++)
		{
			if (_recent_data[i].uid == uid && !string.IsNullOrEmpty(_recent_data[i].content))
			{
				hasChat = true;
				break;
			}
		}
		return hasChat;
	}
	/// <summary>
	/// Adds the entries one by one, so with resort=true the last element ends up at the top of the
	/// list.
	/// </summary>
	private void ResetRecentData(CDRecentChat[] value, bool resort = false, bool unread = false)
	{
		for(int i = 0; i < value.Length; ++i)
		{
			AddRecentData(value[i], resort, unread);
		}
	}

	/// <summary>
	/// 向最近聊天列表中插入记录，同时删除最旧记录
	/// </summary>
	public CDRecentChat AddRecentData(CDRecentChat value, bool resort = false, bool unread = false)
	{
		var index = -1;
		for (int i = 0; i < _recent_data.Count; ++i)
		{
			var item = _recent_data[i];
			if (item.uid == value.uid)
			{
				index = i;
				break;
			}
		}

		CDRecentChat data = null;
		if (index != -1)
		{
			data = _recent_data[index];

			if (!string.IsNullOrEmpty(value.content))
			{
				data.content	= value.content;
				data.player_id	= value.player_id;

				//最近聊天记录中 如果是自己 发过去的消息 则不做覆盖  用对方的信息进行覆盖
				if (value.player_id != PlayerSystem.PlayerID)
				{
					data.nick		= value.nick;
					data.icon		= value.icon;
					data.location	= value.location;
					data.sex		= value.sex;
					data.girlVIP	= value.girlVIP;
					data.stage		= value.stage;
					data.vip		= value.vip;
				}
			}

			_recent_data.RemoveAt(index);

		}
		else if (value.uid != PlayerSystem.PlayerUID)
		{
			index = _recent_data.Count;
			data = new CDRecentChat(value.uid, value.nick, value.sex, value.icon, value.location, value.player_id, value.girlVIP, value.stage, value.vip);
			data.content = value.content;
			data.unread = value.unread;
		}

		if (index == -1)
			return null;

		if(resort)
		{
			index = 0;
		}

		if (unread)
		{
			// A new entry starts from value.unread, and one more is added when the conversation is
			// not the one currently open.
			if (current_session == null || current_session.uid != data.uid)
				++data.unread;
		}

		// Mathf.Max guards the insert position; index here is already 0 or more because the -1
		// case returned earlier.
		_recent_data.Insert(Mathf.Max(index, 0), data);

		if (_recent_data.Count > _MAX_RECENT)
		{
			//删除最近聊天记录中最久的那条
			_recent_data.RemoveAt(Singleton<ChatModel>.Instance._recent_data.Count - 1);
		}


		return data;
	}

	/// <summary>
	/// 删除最近聊天列表中的一条数据
	/// </summary>
	public bool DeleteRecentData(string uid)
	{
		for (int i = 0; i < _recent_data.Count; ++i)
		{
			if (_recent_data[i].uid == uid)
			{
				_recent_data.RemoveAt(i);
				return true;
			}
		}

		return false;
	}

	/// <summary>
	/// 录音片段缓存
	/// </summary>
	/// <param name="data"></param>
	public void CacheSpeechData(byte[] data)
	{
		m_sending_audio_data = data;
	}

	public byte[] LoadSpeechData()
	{
		return m_sending_audio_data;
	}
	/// <summary>
	/// 播放语音文件
	/// </summary>
	/// <param name="value"></param>
	public void PlaySpeech(CDChatMsg value)
	{
		StopSpeech();

		m_playing_list.Enqueue(value);
		PlayNextSpeech();
	}

	/// <summary>
	/// 播放语音标识
	/// </summary>
	/// <param name="vcode"></param>
	/// <param name="duration"></param>
	public void PlayVoiceSign(string vcode, int duration = 1)
	{
		duration = Mathf.Max(duration, 1);

		var vo = new CDChatMsg{msg_uid = (ulong)DateTime.Now.Ticks, vcode = vcode, duration = duration};
		vo.channel = 999;

		PlaySpeech(vo);
	}
	/// <summary>
	/// 播放指定路径语音文件
	/// </summary>
	/// <param name="vcode"></param>
	/// <param name="path"></param>
	public void PlaySpeech(string vcode, string path = "")
	{
		if (string.IsNullOrEmpty(vcode) || m_playing_audio == null || (m_playing_audio.vcode != vcode))
		{
			OnSpeechPlayCompleted();
			return;
		}

		if (m_playing_audio.channel == 999)
		{
			_last_sign_vcode = m_playing_audio.vcode;
		}
		else
		{
			_last_vcode = m_playing_audio.vcode;
		}

		SdkManager.PlaySpeech(null, path);
		TimerManager.SetTimeOut(m_playing_audio.duration + 0.5f, OnSpeechPlayCompleted);
	}

	/// <summary>
	/// Starts the queue head only when nothing is playing. A preset clip plays from the chat config
	/// table. A recorded clip is replayed from disk if its vcode matches the last one and the file
	/// exists, and is downloaded otherwise. Anything else ends at once, which moves on to the next
	/// clip.
	/// </summary>
	private void PlayNextSpeech()
	{
		if (m_playing_audio != null || m_playing_list.Count == 0)
			return;

		// Music is muted for the whole queue; OnSpeechPlayCompleted turns it back on only when the
		// queue is empty.
		AudioManager.MusicMute = true;

		m_playing_audio = m_playing_list.Dequeue();
		playing_msg_uid = m_playing_audio.msg_uid;

		/// 播放默认语音
		if (m_playing_audio.IsDefaultAudio())
		{
			var tcfg = ConfigManager.GetConfig<Configtb_chat>().GetLine(m_playing_audio.id);
			if (tcfg != null && !string.IsNullOrEmpty(tcfg.audio))
			{
				AudioManager.PlaySexVoiceSound(tcfg.audio, m_playing_audio.sex, tcfg.language);
				// The config duration is raised to at least 1 second before the half-second
				// margin, so a duration of 0 still waits 1.5 seconds.
				TimerManager.SetTimeOut(Mathf.Max(tcfg.duration, 1) + 0.5f, OnSpeechPlayCompleted);
				return;
			}
		}
		/// 播放玩家录音
		else if (!string.IsNullOrEmpty(m_playing_audio.vcode) && SdkManager.Enable && SdkManager.IsSupportFunction("downloadVoice"))
		{
			var last_vcode = m_playing_audio.channel == 999 ? _last_sign_vcode : _last_vcode;
			var url = m_playing_audio.channel == 999 ? SPEECH_SIGN_PLAY_URL : SPEECH_PLAY_URL;
			//查看是否有相同的语音如果有则直接播放
			if (m_playing_audio.vcode == last_vcode && File.Exists(url))
			{
				Logger.Log("[ChatModel]: 重放语音文件, vcode={0}, path={1}", last_vcode, url);
				PlaySpeech(last_vcode, url);
			}
			else
			{
				SdkManager.DownloadVoice(m_playing_audio.vcode, url, (m_playing_audio.channel == 999));
			}

			// Download returns with no timer set; the clip continues when PlaySpeech(vcode, path)
			// runs with a matching vcode.
			return;
		}
		

		OnSpeechPlayCompleted();
	}

	/// <summary>
	/// Runs when a timer ends or a clip is skipped, and moves straight on to the next queued clip.
	/// </summary>
	private void OnSpeechPlayCompleted()
	{
		m_playing_audio = null;
		playing_msg_uid = 0;

		if (m_playing_list.Count != 0)
		{
			PlayNextSpeech();
			return;
		}

		AudioManager.MusicMute = false;
	}

	/// <summary>
	/// Removes the pending completion timer so a stopped clip cannot later end a clip started after
	/// it.
	/// </summary>
	public void StopSpeech()
	{
		if (m_playing_audio != null)
		{
			TimerManager.RemoveTimeOut(OnSpeechPlayCompleted);

			if (m_playing_audio.IsDefaultAudio())
			{
				AudioManager.StopUISound(null);
			}
			else
			{
				SdkManager.StopSpeech();
			}
		}

		m_playing_audio = null;
		playing_msg_uid = 0;
		m_playing_list.Clear();

		AudioManager.MusicMute = false;
	}

	/// <summary>
	/// 编码mini link字符串
	/// </summary>
	/// <returns></returns>
	public static string EncodeMiniLink(ELinkType type, params object[] args)
	{
		var list = new List<string>();
		list.Add(type.ToString());

		if (type == ELinkType.LINK)
		{
			list.Add((args.Length > 0) ? (string)args[0] ?? "" : "");
			list.Add((args.Length > 1) ? (string)args[1] ?? "" : "");
		}
		else if (type == ELinkType.INVITE_MATCH)
		{

			list.Add((args.Length > 0) ? (string)args[0] ?? "" : "");
			list.Add((args.Length > 1) ? args[1].ToString() : "0");
			list.Add((args.Length > 2) ? (string)args[2] ?? "" : "");
			list.Add((args.Length > 3) ? (string)args[3] ?? "" : "");
			list.Add((args.Length > 4) ? (string)args[4] ?? "" : "");
			list.Add((args.Length > 5) ? args[5].ToString() : "0");
			list.Add((args.Length > 6) ? args[6].ToString() : "0");
		}
		else if (type == ELinkType.INVITE)
		{
			list.Add((args.Length > 0) ? args[0].ToString() : "0");
		}
		else if (type == ELinkType.MATCH)
		{
			list.Add((args.Length > 0) ? args[0].ToString() : EnumGameMode.free.ToString());
		}
		else if (type == ELinkType.INVITE_CLUB)
		{
			list.Add((args.Length > 0) ? args[0].ToString() : "0");
			list.Add((args.Length > 1) ? args[1].ToString() : "0");
		}

		return string.Join("|", list.ToArray());
	}

	/// <summary>
	/// 处理mini link请求
	/// </summary>
	/// <returns></returns>
	public static void HandleMiniLink(CDLinkEvt value)
	{
		if (value == null)
			return;

		HandleMiniLink(value.ext);
	}
	/// <summary>
	/// 处理mini link请求
	/// </summary>
	/// <returns></returns>
	public static void HandleMiniLink(string url)
	{
		if (string.IsNullOrEmpty(url))
			return;

		Logger.Log("[ChatModel]: HandleMiniLink=" + url);

		var vArgs = url.Split(new []{'|'});
		if (vArgs.Length == 0)
			return;

        string _authority = vArgs[0];
		if (_authority == (ELinkType.LINK).ToString())
		{
            // Only absolute http or https URLs are opened; anything else shows the expired-link
            // tip.
            if (vArgs.Length < 2 || !IsWebUrl(vArgs[1]))
            {
                TipsManager.Instance.showTips("链接已失效！");
                return;
            }

            if(Driver.m_platform == EnumPlatform.web)
            {
                PlatformAPI.Call("openURL", vArgs[1], "_blank");
            }
            else
            {
                Application.OpenURL(vArgs[1]);
            }
			
        }
		else if (_authority == (ELinkType.INVITE_MATCH).ToString())
		{
			// Field 1 holds the game mode name. Enum.Parse throws if it is not an EnumGameMode
			// name.
			var _mode = (EnumGameMode)Enum.Parse(typeof(EnumGameMode), vArgs[1]);
			if (_mode == EnumGameMode.free)
			{
				WorldManager.CheckEnterGameMode(_mode, vArgs[3],false, vArgs[4]);
				return;
			}
			else if (_mode == EnumGameMode.team || _mode == EnumGameMode.stage)
			{
				// Field 6 is compared with the current timestamp as an expiry time; a link is
				// refused once the current time reaches it.
				var time = int.Parse(vArgs[6]);
				if (TimeUtil.GetNowTimeStamp() >= time)
				{
					TipsManager.Instance.showTips("邀请信息已过期！");
					return;
				}

				WorldManager.CheckEnterGameMode(_mode, vArgs[3], false, "", vArgs[5]);
				return;
			}
		}
		else if (_authority == (ELinkType.INVITE).ToString())
		{
			// The invite panel takes the team id when the player is in team mode and the room id
			// in free mode; in other modes nothing happens.
			if (WorldManager.CheckGameMode(EnumGameMode.team))
			{
				UIManager.PopPanel<PanelInvite>(new object[] { EnumGameMode.team, "", PlayerSystem.playerData.nTeamID.ToString(), int.Parse(vArgs[1]) });
				return;
			}
			else if (WorldManager.CheckGameMode(EnumGameMode.free))
			{
				UIManager.PopPanel<PanelInvite>(new object[] { EnumGameMode.free, WorldManager.RoomID, "", int.Parse(vArgs[1]) });
				return;
			}
		}
		else if (_authority == (ELinkType.MATCH).ToString())
		{
			if (UIManager.IsOpen<PanelBattle>() || UIManager.IsOpen<PanelMatching>() || UIManager.IsOpen<PanelTeamRoom>())
			{
				TipsManager.Instance.showTips("你当前正在比赛当中");
				return;
			}

			if (vArgs[1] == (EnumGameMode.team).ToString())
			{
				UIManager.PopPanel<PanelSelectArea>(new object[] { EnumGameMode.team });
				return;
			}
			else
			{
				UIManager.PopPanel<PanelSelectArea>(new object[] { EnumGameMode.free });
				return;
			}
		}
        else if (_authority == (ELinkType.INVITE_CLUB).ToString())
        {
            if(!ClubModel.CheckOpen())
            {
                return;
            }

            // Being in the linked club shows its own tip; being in any other club asks the player
            // to leave first. A join request is sent only with ClubId at 0 or below.
            if (ClubModel.ClubId > 0)
            {
                if (ClubModel.ClubId.ToString() == vArgs[1])
                {
                    TipsManager.Instance.showTips("您已经是这个俱乐部的成员了！");
                    return;
                }
            }

            if (ClubModel.ClubId > 0)
            {
                TipsManager.Instance.showTips("请先离开你所在的俱乐部！");
                return;
            }

            Singleton<ClubModel>.Instance.ReqJoinGang(ulong.Parse(vArgs[1]), true);
            return;
        }
        else
        {
            TipsManager.Instance.showTips("链接已失效！");
        }
    }
    /// <summary>
    /// Uri.TryCreate with UriKind.Absolute rejects relative paths, and the scheme check accepts
    /// only http and https.
    /// </summary>
    private static bool IsWebUrl(string url)
    {
        Uri uri;
        if (!Uri.TryCreate(url, UriKind.Absolute, out uri))
            return false;

        return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
    }

    /// <summary>
    /// 模拟房间和战斗中的聊天消息
    /// </summary>
    public void MockRecMsg(string msg,  ulong from_id  = 0, EChatChannel channel = EChatChannel.ROOM,string nick = null, uint sex = 0, ulong icon = 0, string location = null, int girlVIP = -1, int stage = 0, int vip = 0)
    {
        if (channel == EChatChannel.PRIVATE)
            return;

        if (channel == EChatChannel.ROOM && from_id > 0)
        {
            var target = WorldManager.singleton.GetPlayerWithHashId(from_id);
            if(target == null || target.data == null)
            {
                Logger.Log("[ChatModel]: MockRecMsg error, 找不到玩家数据，无法虚拟房间内聊天");
                return;
            }

            nick        = target.data.nName;
            sex         = target.data.nSex;
            icon        = target.data.nIcon;
            girlVIP     = target.data.nGirlPrivil;
            stage       = target.data.nStage;
            vip         = target.data.nVip;
        }
        var vo = new CDChatMsg
        {
            msg_uid                 = (ulong)DateTime.Now.Ticks,
            channel                 = (int)channel,
            content                 = (msg ?? ""),
        };
        if (from_id == 0)
        {
            vo.nick  = "系统";
            vo.sex   = 0;
            vo.icon  = 0;
        }
        else
        {
            vo.nick = nick;
            vo.sex = sex;
            vo.icon = icon;
            vo.girlVIP = girlVIP;
            vo.location = location;
            vo.stage = stage;
            vo.vip = vip;
        }
        
        HandleChatMsgProto(vo);
    }

	/// <summary>
	/// Empty content, zero duration and a positive id delete that phrase. Otherwise the phrase with
	/// that id is updated, or a new one is added. The whole queue is written back to the cache
	/// every time.
	/// </summary>
	public void SaveCustomChat(string content, int duration = 0, int id = 0)
	{
		Logger.Log("[ChatModel]: SaveCustomChat({0},{1},{2})", content, duration, id);

		if (m_custom_data == null)
			InitCustomData();
		
		if (string.IsNullOrEmpty(content) && duration == 0 && id > 0)
		{
			var list = new TDChat[m_custom_data.Count];
			m_custom_data.CopyTo(list, 0);
			m_custom_data.Clear();

			for (int i = 0; i < list.Length; ++i)
			{
				if (list[i].id != id)
				{
					m_custom_data.Enqueue(list[i]);
				}
			}
		}
		else
		{
			TDChat item = null;
			if (id > 0)
			{
				foreach(var current in m_custom_data)
				{
					if (current.id == id)
					{
						item = current;
						break;
					}
				}
			}

			if (item == null)
			{
				item = new TDChat();
				// Holds at most 5 phrases: when full, the oldest is dropped and the new phrase
				// takes over its id.
				if (m_custom_data.Count >= 5)
				{
					item.id = m_custom_data.Dequeue().id;
				}
				else
				{
					item.id = NextCustomChatId();
				}

				m_custom_data.Enqueue(item);
			}

			item.content = content;
			item.duration = duration;
			// The recording is copied to a file named from the phrase id, so each phrase keeps its
			// own audio even after SPEECH_CUSTOM_DATA_URL is overwritten.
			if (item.duration > 0 && File.Exists(SPEECH_CUSTOM_DATA_URL))
			{
				item.audio = SPEECH_CUSTOM_DATA_URL + "." + item.id + ".amr";
				File.Copy(SPEECH_CUSTOM_DATA_URL, item.audio, true);
			}
		}

		var datalist = new TDChatList{ data = m_custom_data.ToArray() };
		Singleton<ShareCacheData>.Instance.SetObjStr("chat_custom_data", datalist.ToJsonStr());
	}

	/// <summary>
	/// Returns the smallest unused id from 100 upward, scanning again after each hit; with ids
	/// {100, 101, 103} it returns 102.
	/// </summary>
	private int NextCustomChatId()
	{
		int next = 100;
		bool used = true;
		while (used)
		{
			used = false;
			foreach (var current in m_custom_data)
			{
				if (current.id == next)
				{
					used = true;
					++next;
					break;
				}
			}
		}
		return next;
	}

	/// <summary>
	/// Expects oldest-first JSON strings and gives them rising msg_uid values from the current
	/// ticks. Unparsable entries are skipped silently. The list is then reversed so the newest
	/// comes first and placed in front of any existing private messages.
	/// </summary>
	private static void SetupPersonalMsg(rec_read_personal_msg rmo, bool unread = false)
	{
		//处理记录数据
		var uid_offset = (ulong)DateTime.Now.Ticks;

		var list = new List<CDChatMsg>();
		for (int i = 0; i < rmo.nMsg.Count; i++)
		{
			try
			{
				var vo = JsonUtility.FromJson<CDChatMsg>(rmo.nMsg[i]);
				vo.msg_uid = uid_offset + (ulong)i;
				vo.channel = (int)EChatChannel.PRIVATE;
				list.Add(vo);
			}
			catch (Exception)
			{

			}
		}



		if (!Singleton<ChatModel>.Instance._chat_map.ContainsKey((int)EChatChannel.PRIVATE))
		{
			Singleton<ChatModel>.Instance._chat_map.Add((int)EChatChannel.PRIVATE, new List<CDChatMsg>());
		}

		list.Reverse();
		Singleton<ChatModel>.Instance._chat_map[(int)EChatChannel.PRIVATE].InsertRange(0, list);
	}

	/// <summary>
	/// Groups messages by sender and orders the senders so that the sender of the newest message is
	/// handled last. Each sender's messages are added with resort on, so that sender ends at the
	/// top. Each message goes through AddRecentData, so with unread set every message can raise the
	/// count.
	/// </summary>
	private static void SetupPersonalMsgRecent(rec_read_personal_msg rmo, bool unread = false)
	{
		//处理记录数据
		var list = new List<CDChatMsg>();
		for (int i = 0; i < rmo.nMsg.Count; i++)
		{
			try
			{
				var vo = JsonUtility.FromJson<CDChatMsg>(rmo.nMsg[i]);
				list.Add(vo);
			}
			catch (Exception)
			{

			}
		}

		var currentMsgDict = new Dictionary<string, List<CDChatMsg>>();
		for (int i = 0; i < list.Count; i++)
		{
			if (!currentMsgDict.ContainsKey(list[i].from_uid)) 
            {
				currentMsgDict[list[i].from_uid] = new List<CDChatMsg>();
            }
			currentMsgDict[list[i].from_uid].Add(list[i]);
		}

		var recentMsgList = new List<string>();

		// After the reverse, the first time each sender appears gives newest-first order; the
		// second reverse below turns it into oldest-first.
		list.Reverse();
		for (int i = 0; i < list.Count; i++)
		{
			if (!recentMsgList.Contains(list[i].from_uid))
			{
				recentMsgList.Add(list[i].from_uid);
			}
		}

		recentMsgList.Reverse();
		for (int i = 0; i < recentMsgList.Count; i++)
		{
			if (!currentMsgDict.ContainsKey(recentMsgList[i]))
				continue;
			var chats = currentMsgDict[recentMsgList[i]];

			var array = new CDRecentChat[chats.Count];
			for (int j = 0; j < array.Length; j++)
			{
				array[j] = new CDRecentChat(chats[j].from_uid, chats[j].nick, chats[j].sex, chats[j].icon, chats[j].location, chats[j].player_id, chats[j].girlVIP, chats[j].stage, chats[j].vip);
				array[j].content = chats[j].content;
				array[j].unread = 0;
			}
			Singleton<ChatModel>.Instance.ResetRecentData(array, true, unread);
		}
		
	}

	public void Req_read_personal_msg()
	{
		NetLayer.Send(new req_read_personal_msg());
	}

	/// <summary>
	/// Completes a voice message held by Req_send_chat(CDChatMsg, string). The slot is cleared
	/// before sending, so a second call with no new pending message does nothing.
	/// </summary>
	public void Req_send_chat(string vcode)
	{
		var vo = m_sending_data;
		m_sending_data = null;
		
		if (vo != null)
		{
			vo.vcode = (vcode ?? "");
			
			SendToServer(vo);
		}
	}

	/// <summary>
	/// Sending to oneself is ignored. The target is moved to the top of the recent list before
	/// sending, and the local player's id is used as player_id so the target's profile fields stay
	/// as they are.
	/// </summary>
	public void SendPrivateChatMsg(string content, string target, string special = null, string name = null, ulong icon = 0, int sex = 0, string location = null, int girlVIP = -1, int stage = 0, int vip = 0)
	{
		if (target == PlayerSystem.playerData.nUID)
			return;

		AddRecentData(new CDRecentChat(target, name, (uint)sex, icon, location, PlayerSystem.PlayerID, girlVIP, stage, vip), true, false);
		SendChatMsg(EChatChannel.PRIVATE, content, target, special);
	}

	public void SendChatMsg(EChatChannel channel, string content, string target = null, string special = null)
	{
		content = (content ?? "");

		var vo = new CDChatMsg();
		vo.msg_uid	= (ulong)DateTime.Now.Ticks;
		vo.channel	= (int)channel;
		vo.content	= WordFiterManager.Fiter(content, "*");

		vo.to_uid	= target;
		vo.id		= 0;
		vo.duration	= 0;
		vo.special	= special;
		Singleton<ChatModel>.Instance.Req_send_chat(vo);
    }

	/// <summary>
	/// Non-private text that isFiterCheat flags is stamped with the local profile and only stored
	/// locally. A player voice message waits in m_sending_data while its file uploads; a missing
	/// file sends it with duration 0 and no vcode. With is_inner set, a mock vcode is used instead
	/// of uploading. Everything else, including voice with neither path, is logged and sent at
	/// once.
	/// </summary>
	public void Req_send_chat(CDChatMsg data, string file_url = null)
	{
		m_sending_data = null;

		if (data.channel != (int)EChatChannel.PRIVATE && WordFiterManager.isFiterCheat(data.content))
		{
			data.player_id  = PlayerSystem.PlayerID;
			data.nick		= PlayerSystem.playerData.nNick;
			data.sex		= PlayerSystem.playerData.nSex;
			data.girlVIP    = PlayerSystem.playerData.nGirlPrivil;
			data.stage      = PlayerSystem.playerData.nStage;
			data.icon       = PlayerSystem.playerData.nIcon;
            data.location   = PlayerSystem.location;
            data.from_uid   = PlayerSystem.playerData.nUID;
            data.vip        = PlayerSystem.playerData.nVip;

			HandleChatMsgProto(data);
			return;
		}
		else if (data.IsPlayerAudio())
		{
			if(SdkManager.Enable && SdkManager.IsSupportFunction("uploadVoice"))
			{
				m_sending_data = data;

				file_url = !string.IsNullOrEmpty(file_url) ? file_url : SPEECH_DATA_URL;
				if(!File.Exists(file_url))
				{
					m_sending_data.duration = 0;
					Req_send_chat("");
				}
				else
				{
					SdkManager.UploadVoice(file_url);
				}

				if(data.channel == (int)EChatChannel.TEAM)
				{
					Driver.SendLogServer(3802, "战斗语音聊天");
				}
				else if (data.channel == (int)EChatChannel.WORLD)
				{
					Driver.SendLogServer(3805, "世界语音聊天");
				}
				else if (data.channel == (int)EChatChannel.PRIVATE)
				{
					Driver.SendLogServer(3807, "私聊语音聊天");
				}
                else if (data.channel == (int)EChatChannel.CLUB)
                {
                    Driver.SendLogServer(3908, "俱乐部聊天");
                }

				return;
			}
			else if (Singleton<LoginModel>.Instance.is_inner)
			{
				m_sending_data = data;

				Req_send_chat("mock_vcode" + DateTime.Now.ToString("ddhhmmss"));
				return;
			}
		}
		else
		{
			if (data.channel == (int)EChatChannel.TEAM)
			{
				if (data.IsDefaultAudio())
				{
					Driver.SendLogServer(3803, "战斗快捷聊天"+data.id);
				}
				else
				{
					Driver.SendLogServer(3801, "战斗文字聊天");
				}
			}
			else if (data.channel == (int)EChatChannel.WORLD)
			{
				Driver.SendLogServer(3804, "世界文字聊天");
			}
			else if (data.channel == (int)EChatChannel.PRIVATE)
			{
				Driver.SendLogServer(3806, "私聊文字聊天");
			}
            else if (data.channel == (int)EChatChannel.CLUB)
            {
                Driver.SendLogServer(3908, "俱乐部聊天");
            }
        }

		SendToServer(data);
	}

	/// <summary>
	/// Preset messages are sent without content; HandleChatMsgProto fills it back from the config
	/// table by id. Sender and target uids are kept only for PRIVATE; other channels send both as
	/// null.
	/// </summary>
	private void SendToServer(CDChatMsg data)
	{
		if (data.IsDefault())
		{
			data.content = "";
		}

		if(data.channel == (int)EChatChannel.PRIVATE)
		{
			data.from_uid	= PlayerSystem.playerData.nUID;
		}
		else
		{
			data.from_uid	= null;
			data.to_uid		= null;
		}

        data.player_id	= PlayerSystem.PlayerID;
		data.nick		= PlayerSystem.playerData.nNick;
		data.sex		= PlayerSystem.playerData.nSex;
		data.girlVIP	= PlayerSystem.playerData.nGirlPrivil;
		data.stage		= PlayerSystem.playerData.nStage;
		data.icon		= PlayerSystem.playerData.nIcon;
        data.location   = PlayerSystem.location;
        data.vip        = PlayerSystem.playerData.nVip;


        NetLayer.Send(new req_send_chat
		{
			nType		= data.channel,
			nChat		= JsonUtility.ToJson(data),
			nTargetUID	= data.to_uid,
		});
	}

	/// <summary>
	/// Stores every message, fills preset text and duration from config, and may queue audio for
	/// auto-play. Private messages also update the recent list. Events are held back while the
	/// channel's initializing bit is set.
	/// </summary>
	public void HandleChatMsgProto(CDChatMsg vo)
	{
		if (!_chat_map.ContainsKey(vo.channel))
		{
			_chat_map.Add(vo.channel, new List<CDChatMsg>());
		}

		// Inserting at index 0 keeps each channel newest first, which the save and load code
		// depends on.
		_chat_map[vo.channel].Insert(0, vo);

		/// 处理特定表情
		if (vo.IsDefault())
		{
			var tcfg = ConfigManager.GetConfig<Configtb_chat>().GetLine(vo.id);
			if (tcfg != null)
			{
				vo.content = tcfg.content;
				vo.duration = !string.IsNullOrEmpty(tcfg.audio) ? Mathf.Max(tcfg.duration, 1) : 0;
			}
		}

		if (vo.IsDefaultAudio() || vo.IsPlayerAudio())
		{
			// Auto-play needs the speaker panel closed and the Voice setting on. It then depends
			// on the channel and the open screen; world and club also need their auto-play flag
			// and a cleared initializing bit.
			if (!PanelSpeechSpeaker.IsShow() && GlobalSettingParam.singleton.GetSettingParamBool("Voice"))
			{
				if (vo.channel == (int)EChatChannel.TEAM)
				{
					// NOTE: 战斗中 自动播放战斗聊天语音
					if (UIManager.IsBattle())
					{
						m_playing_list.Enqueue(vo);
						PlayNextSpeech();
					}
				}
				else if (vo.channel == (int)EChatChannel.ROOM)
				{
					// NOTE: 战斗或队伍界面内 自动播放队伍聊天语音
					if (UIManager.IsBattle() || UIManager.IsOpen<PanelTeamRoom>())
					{
						m_playing_list.Enqueue(vo);
						PlayNextSpeech();
					}
				}
				else if (vo.channel == (int)EChatChannel.WORLD)
				{
					// NOTE: 设置了 自动播放且主界面已打开 才会 自动播放世界聊天语音
					if (IsInitializingChannel(EChatChannel.WORLD) == false && UIManager.IsOpen<PanelHall>() && autoplay_world_audio)
					{
						m_playing_list.Enqueue(vo);
						PlayNextSpeech();
					}
				}
                else if (vo.channel == (int)EChatChannel.CLUB)
                {
                    // NOTE: 设置了 自动播放且主界面已打开 才会 自动播放俱乐部聊天语音
                    if (IsInitializingChannel(EChatChannel.CLUB) == false && UIManager.IsOpen<PanelHall>() && autoplay_club_audio)
                    {
                        m_playing_list.Enqueue(vo);
                        PlayNextSpeech();
                    }
                }
            }
        }

		/// 更新 私聊最近聊天数据
		if (vo.channel == (int)EChatChannel.PRIVATE)
		{
			_private_invalid = true;

			CDRecentChat raw;
			// The recent entry is keyed on the other party: the sender for incoming messages, the
			// target for the player's own, which carry no profile.
			if (vo.from_uid != PlayerSystem.PlayerUID)
			{
				raw = new CDRecentChat(vo.from_uid, vo.nick, vo.sex, vo.icon, vo.location, vo.player_id, vo.girlVIP, vo.stage, vo.vip);
			}
			else
			{
				raw = new CDRecentChat(vo.to_uid, null, 0, 0, null, vo.player_id, 0, 0, 0);
			}

			raw.content = vo.content;

			var recent = Singleton<ChatModel>.Instance.AddRecentData(raw, true, true);
			if (recent != null && !IsInitializingChannel(EChatChannel.PRIVATE))
			{
				GameDispatcher.Dispatch("chat_recent_data_changed", recent, (vo.player_id == PlayerSystem.PlayerID));
			}
		}

		// 只有完成 强制消息同步任务之后,才会响应数据变更事件
		if (!IsInitializingChannel((EChatChannel)vo.channel))
		{
			GameDispatcher.Dispatch("chat_game_msg_changed", vo);
		}
	}

	/// <summary>
	/// Overwrites a fresh CDChatMsg from the packet JSON and then sets the channel from the packet
	/// type. A given uid keeps batch order; otherwise the current ticks are used. Parse errors are
	/// logged and the message is dropped.
	/// </summary>
	private void HandleChatMsgProto(rec_chat_msg rmo, ulong uid = 0)
	{
		var vo = new CDChatMsg();
		try
		{
			JsonUtility.FromJsonOverwrite(rmo.nMsg, vo);
			vo.msg_uid	= (uid != 0) ? uid : (ulong)DateTime.Now.Ticks;
			vo.channel	= rmo.nType;

			HandleChatMsgProto(vo);
        }
		catch(Exception ex)
		{
			Logger.Log("[ChatModel]: HandleChatMsgProto error, msg={0}", ex.Message);
		}
	}

	private static void Rec_send_chat(rec_send_chat rmo)
	{
		ProtoBufUtil.CheckNcode(rmo.nCode);
	}

	private static void Rec_push_world_msg(rec_push_world_msg rmo)
	{
		// A set WORLD ignore bit clears both ignore bits. Unless the WORLD initializing bit is
		// also set, this push is then dropped.
		var need_clear = (Singleton<ChatModel>.Instance.IsIgnoreChannel(EChatChannel.WORLD));
		if (need_clear)
		{
			Singleton<ChatModel>.Instance.SetIgnoreChannel(EChatChannel.WORLD, true);
			Singleton<ChatModel>.Instance.SetIgnoreChannel(EChatChannel.CLUB, true);
		}
		
		/// 不再处理同步请求时 或 屏蔽了 聊天响应 就终止
		if (need_clear && Singleton<ChatModel>.Instance.IsInitializingChannel(EChatChannel.WORLD) == false)
			return;
		
		/// 使用相同的起始UID保证 世界聊天和俱乐部聊天 排序正常
		var uid_offset = (ulong)DateTime.Now.Ticks;

		var world_array = new rec_chat_msg[rmo.nMsg.Count];
		for(int i = 0; i < world_array.Length; ++i)
		{
			world_array[i] = new rec_chat_msg { nType = 3, nMsg = rmo.nMsg[i] };

			Singleton<ChatModel>.Instance.HandleChatMsgProto(world_array[i], uid_offset + (ulong)i);
        }

		var club_array = new rec_chat_msg[rmo.nGangMsg.Count];
		for(int i = 0; i < club_array.Length; ++i)
        {
			club_array[i] = new rec_chat_msg { nType = 5, nMsg = rmo.nGangMsg[i] };

			Singleton<ChatModel>.Instance.HandleChatMsgProto(club_array[i], uid_offset + (ulong)i);
		}

		// The first completed batch clears both initializing bits, and later pushes dispatch
		// per-message events.
		if (Singleton<ChatModel>.Instance.IsInitializingChannel(EChatChannel.WORLD))
		{
			Singleton<ChatModel>.Instance.SetInitializingChannel(EChatChannel.WORLD, true);
			Singleton<ChatModel>.Instance.SetInitializingChannel(EChatChannel.CLUB, true);
			GameDispatcher.Dispatch("chat_msg_updated");
		}
	}

	/// <summary>
	/// A push only marks a new message and asks the server for the private messages; the data
	/// arrives later in Rec_read_personal_msg.
	/// </summary>
	private static void Rec_push_personal_msg(rec_push_personal_msg rmo)
	{
		BubbleManager.SetBubble("ChatNewMsg", true, true);
		Singleton<ChatModel>.Instance.Req_read_personal_msg();
	}

	private static void Rec_read_personal_msg(rec_read_personal_msg rmo)
	{
		// Marks private data dirty so the next SaveData writes it, then adds the messages and
		// rebuilds the recent list with unread counting on.
		Singleton<ChatModel>.Instance._private_invalid = true;

		SetupPersonalMsg(rmo, true);
		SetupPersonalMsgRecent(rmo, true);
	}

	private static void Rec_chat_msg(rec_chat_msg rmo)
	{
		Singleton<ChatModel>.Instance.HandleChatMsgProto(rmo, 0);
	}
}
