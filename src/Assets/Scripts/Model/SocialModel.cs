/*
 * Client side of social features: head-icon id ranges with a static id-to-URL map, text helpers
 * for location, offline time and voice signatures, and SocialModel. Its request methods send
 * protobuf messages through NetLayer, and static Rec_ handlers react to replies. Several requests
 * first store what they asked for, such as photo id and operation or target uid and follow/black
 * operation, and the matching handler reads that back through the singleton. The player's own
 * photo list is cached in _my_photo_data, which uploads add to, deletes remove from, and each
 * fetch may check over HTTP photo by photo.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using protobuf;
using UnityEngine;

public class CDRoleHead
{
	public ulong id;
	public int sex;
	public int stage;
	/// <summary>
	/// Shared by every instance and keyed by head id; entries are only added or overwritten, never
	/// removed.
	/// </summary>
	static Dictionary<ulong, string> _head_map = new Dictionary<ulong, string>();

	public CDRoleHead(ulong id, int sex = 0, int stage = 0)
	{
		this.id = id;
		this.sex = sex;
		this.stage = stage;
	}

	/// <summary>
	/// Ids split into three ranges: 1–99 default, 100–999 item icons, 1000 and up custom. Id 0
	/// falls in none of them.
	/// </summary>
	public bool IsDefault()
	{
		return id > 0 && id < 100;
	}

	/// <summary>
	/// 是否 icon表中的图标
	/// </summary>
	/// <returns></returns>
	public bool IsItem()
	{
		return id >= 100 && id < 1000;
	}

	/// <summary>
	/// 是否自定义头像
	/// </summary>
	/// <returns></returns>
	public bool IsCustom()
	{
		return id >= 1000 ;
	}

	/// <summary>
	/// 对比 URL
	/// </summary>
	/// <param name="url"></param>
	/// <returns></returns>
	public bool CompareUrl(string url)
	{
		// Both URLs lose everything from their last '?' before comparing, so "a/b.png?v=2" matches
		// "a/b.png?v=3". The result is false when either side is null or empty, including any
		// non-custom head.
		var success = false;
		if (!string.IsNullOrEmpty(url))
		{
			var self = GetUrl();
			if (!string.IsNullOrEmpty(self))
			{
				var idx = url.LastIndexOf("?");
				if (idx != -1) url = url.Substring(0, idx);
				idx = self.LastIndexOf("?");
				if (idx != -1) self = self.Substring(0, idx);
				success = self == url;
			}
		}

		return success;
	}

	public string GetUrl()
	{
		// Only custom heads have URLs, and the lookup still returns null if AddUrl was never
		// called for this id.
		if (!IsCustom()) return null;
		return GetUrl(id);
	}

	public static string GetUrl(ulong id)
	{
		string url = null;
		if (_head_map.ContainsKey(id)) url = _head_map[id];

		return url;
	}

	public static void AddUrl(ulong id, string url)
	{
		if (_head_map.ContainsKey(id)) _head_map[id] = url;
		else _head_map.Add(id, url);
	}
}

public class CDUser
{
	public string uid;
	public string name;
	public int sex;
	public ulong icon;
	public int stage;
	public int girl_privil;
	public int vip;
};

public class CDShareData
{
	public string url;
	public string qrdata;
	public string fullurl;
	public string title;
	public string desc;
}

public class SocialModel : Singleton<SocialModel>
{
	public static rec_get_picture_inf _my_photo_data = new rec_get_picture_inf();

	/// <summary>
	/// Generic key/object store for SetCache, GetCache and ClearCache.
	/// </summary>
	Dictionary<string, object> m_cacheDic = new Dictionary<string, object>();

	/// <summary>
	/// Holds a voice upload state from 0 to 3, as its comment lists.
	/// </summary>
	public int voice_uploading = 0;	// 0:未上传，1：上传中，2：上传完成,3:语音上传失败			

	/// <summary>opt_mask 的位</summary>
	public enum OperationType : uint
	{
		suggest_friend = 1,	// 有待弹出的好友推荐
	}

	/// <summary>
	/// Bit flags from OperationType; bit 1 means a friend suggestion is waiting in suggest_cache.
	/// </summary>
	public uint opt_mask = 0;
	public rec_push_friends_list suggest_cache = null;
	public CModifyOpt cache_edit = null;

	/// <summary>
	/// These fields record the last request so the reply handlers know what it was about; a newer
	/// request overwrites them before the older reply arrives.
	/// </summary>
	private ulong _cache_id = 0;
	private string _cache_uid = null;
	private ulong _cache_photo_uid = 0;
	private string _cache_photo_url = null;
	private EPhotoOpt _cache_photo_opt = EPhotoOpt.ADD;
	private ESocialOPT _cache_opt = ESocialOPT.UNDEFINE;

	public ulong cache_photo_uid { get { return _cache_photo_uid; } }

	public EPhotoOpt cache_photo_opt { get { return _cache_photo_opt; } }

	public string cache_uid { get { return _cache_uid; } }

	public ESocialOPT cache_opt { get { return _cache_opt; } }

	public static string GetLocationAb(string location, string def = null)
	{
		if (string.IsNullOrEmpty(def))
			def = "中国";
		// A null or one-character location falls back to def, and anything longer is cut to two
		// characters, so "广东省" becomes "广东".
		location = (!string.IsNullOrEmpty(location) && location.Length >= 2) ? location : def;
		if (location.Length > 2) location = location.Substring(0, 2);
		return location;
	}

	public static string GetOfflineDesc(int stamp)
	{
		var desc = "离线";
		// A stamp at or after now gives plain "离线". Otherwise the gap is shown in whole units with
		// a minimum of 1: 30 s gives 1 minute, 7200 s gives 2 hours, and anything from 30 days on
		// gives a fixed one month.
		var dis = TimeUtil.GetNowTimeStamp() - stamp;
		if (dis > 0)
		{
			if (dis < 3600) desc = string.Format("离线{0}分钟", (dis / 60 > 0 ? dis / 60 : 1));
			else if (dis < 24 * 3600) desc = string.Format("离线{0}小时", (dis / 3600 > 0 ? dis / 3600 : 1));
			else if (dis < 30 * 24 * 3600) desc = string.Format("离线{0}天", (dis / 86400 > 0 ? dis / 86400 : 1));
			else desc = "离线1个月";
		}
		return desc;
	}

	public KeyValue<string, int> DecodeVoiceSign(string value)
	{
		KeyValue<string, int> ret = new KeyValue<string, int>();
		// The first two characters are the duration and the rest is the voice code. A value of two
		// characters or fewer returns an empty pair, and a non-numeric prefix leaves the duration
		// at 0.
		if (!string.IsNullOrEmpty(value) && value.Length > 2)
		{
			ret.key = value.Substring(2);
			int.TryParse(value.Substring(0, 2), out ret.value);
		}
		return ret;
	}

	public string EncodeVoiceSign(string vcode, int duration)
	{
		// Duration is raised to at least 1 and padded to two digits, so (code "x", 5) gives "05x";
		// DecodeVoiceSign reads this back only for durations up to 99.
		return (Mathf.Max(duration, 1).ToString("00") + (vcode ?? ""));
	}

	/// <summary>
	/// 图片操作 : 入口
	/// </summary>
	public void ReqPhotoOpt(int opt, ulong url_id, ulong player_id = 0)
	{
		// The photo id and operation are stored before sending because Rec_do_picture uses them to
		// decide whether to remove a cached photo.
		_cache_photo_uid = url_id;
		_cache_photo_opt = (EPhotoOpt)opt;
		NetLayer.Send(new req_do_picture() { nOpt = opt, nURL = url_id, nPlayerID = player_id });

		if (_cache_photo_opt == EPhotoOpt.REVIEW)
		{
			Driver.SendLogServer(3922, "审核通过");
		}
	}

	/// <summary>
	/// 上传照片
	/// </summary>
	public void ReqUploadPhoto(string url)
	{
		_cache_photo_url = url;
		NetLayer.Send(new req_upload_picture() { nURL = url });
		Driver.SendLogServer(3921, "上传照片");
	}

	/// <summary>
	/// 个人照片数据
	/// </summary>
	/// <param name="id"></param>
	public void ReqPersonalPhotoData(ulong id)
	{
		_cache_id = id;
		NetLayer.Send(new req_get_picture_inf() { nPlayerID = id });
	}

	/// <summary>
	/// 妹纸认证数据
	/// </summary>
	public void ReqGirlVerifyData()
	{
		NetLayer.Send(new req_girlauth_inf());
	}

	/// <summary>
	/// 妹纸认证提交
	/// </summary>
	public void ReqCommitGirlVerify(ulong picId, string voice)
	{
		NetLayer.Send(new req_girlauth_upload() { nPic = picId, nVoice = voice });
		Driver.SendLogServer(3948, "提交妹纸认证");
	}

	/// <summary>
	/// 个人战绩
	/// </summary>
	/// <param name="id"></param>
	public void ReqPersonalGameData(ulong id)
	{
		NetLayer.Send(new req_get_personal_game_inf() { nPlayerID = id });
	}

	public void Req_relation_likerecord(string uid, uint page)
	{
		NetLayer.Send(new req_relation_likerecord() { nUID = uid, nPage = page });
	}

	/// <summary>
	/// 个人中心
	/// </summary>
	/// <param name="id"></param>
	public void ReqPersonalData(ulong id, string uid = null)
	{
		NetLayer.Send(new req_get_personal_center_inf() { nPlayerID = id, nUID = (uid ?? "") });
	}

	/// <summary>
	/// 个人信息
	/// </summary>
	/// <param name="id"></param>
	public void ReqPersonalInfo(ulong id, string uid = null)
	{
		NetLayer.Send(new req_get_other_player_inf() { nPlayerID = id, nUID = uid ?? "" });
	}


	/// <summary>
	/// 请求编辑
	/// </summary>
	/// <param name="type"></param>
	/// <param name="value"></param>
	/// <param name="ex"></param>
	/// <param name="target_id"></param>
	public void ReqEditInfo(EEditOpt type, ulong value = 0, string ex = null, ulong target_id = 0)
	{
		ulong old = value;
		Configtb_itemLine itemCfg;
		// Head-icon values 101–199 are looked up by role id and replaced by the item config's ID
		// for the server. cache_edit keeps the unmapped value the caller passed.
		if (type == EEditOpt.HEAD_ICON && value > 100 && value < 200)
		{
			itemCfg = ConfigManager.GetConfig<Configtb_item>().getHeadConfigByRoleId((int)value);
			if (itemCfg != null) old = (ulong)itemCfg.ID;
		}
		cache_edit = new CModifyOpt() { nOpt = (int)type, nParam2 = value, nParam1 = ex, nTargetID = target_id };
		var item = new CModifyOpt() { nOpt = (int)type, nParam2 = old, nParam1 = ex, nTargetID = target_id };
		var req = new req_modify_player_other_inf();
		req.nModifyInf.Add(item);
		NetLayer.Send(req);

		if (EEditOpt.TEXT_SIGN == type)
		{
			Driver.SendLogServer(3923, "文字个性签名");
		}
		else if (EEditOpt.VOICE_SIGN == type)
		{
			Driver.SendLogServer(3924, "语音个性签名");
		}
	}

	public void Req_relation_like(ulong id, string uid)
	{
		NetLayer.Send(new req_relation_like() { nPlayerID = id, nUID = uid });
		Driver.SendLogServer(3925, "个人中心点赞");
	}

	/// <summary>
	/// 分享数据
	/// </summary>
	public void ReqShareData()
	{
		NetLayer.Send(new req_get_share_inf());
	}

	public void Req_find_friends(ulong id, string key = null)
	{
		NetLayer.Send(new req_find_friends() { nPlayerID = id, nName = key ?? "" });
	}

	//////////////////////////////
	// 好友相关
	//////////////////////////////

	/// <summary>
	/// 请求互动信息
	/// </summary>
	public void Req_interact_list()
	{
		NetLayer.Send(new req_get_interact_list());
	}

	/// <summary>
	/// 请求关注数据(好友)
	/// </summary>
	/// <param name="type">1好友/2关注/3粉丝</param>
	/// <param name="sort">排序</param>
	/// <param name="page">分批页数/从1开始</param>
	/// <param name="filter_key">过滤关键字/为空表示不过滤</param>
	public void Req_get_follow(int type = 1, int sort = 1, int page = 1, string filter_key = null, bool follow_both = false)
	{
		// Type, sort and page are raised to at least 1, so 0 or negative values ask for the first
		// option and first page.
		type = Mathf.Max(type, 1);
		sort = Mathf.Max(sort, 1);
		page = Mathf.Max(page, 1);
		NetLayer.Send(new req_get_follow() { nType = type, nSort = sort, nPage = page, nSearch = (filter_key ?? ""), nfollow = follow_both });
	}

	/// <summary>
	/// 请求黑名单数据
	/// </summary>
	/// <param name="page"></param>
	public void Req_get_black(int page = 1)
	{
		page = Mathf.Max(page, 1);
		NetLayer.Send(new req_get_blacks() { nPage = page });
	}

	/// <summary>
	/// 关注 或 取消
	/// </summary>
	/// <param name="uid">uid</param>
	/// <param name="opt">0取消1关注</param>
	public void Req_follow(string uid, int opt = 0)
	{
		_cache_uid = uid;
		_cache_opt = opt == 1 ? ESocialOPT.FOLLOW : ESocialOPT.UNFOLLOW;
		var req = new req_follow() { nOpt = opt };
		req.nUID.Add(uid);
		NetLayer.Send(req);
	}

	/// <summary>
	/// 关注 或 取消列表
	/// </summary>
	/// <param name="uids">uid数组</param>
	/// <param name="opt">0取消1关注</param>
	public void Req_follow(string[] uids, int opt = 0)
	{
		// Bulk follow clears the cached uid and keeps only the operation, which is all Rec_follow
		// reads for its tip.
		_cache_uid = null;
		_cache_opt = opt == 1 ? ESocialOPT.FOLLOW : ESocialOPT.UNFOLLOW;
		var req = new req_follow() { nOpt = opt };
		req.nUID.AddRange(uids);
		NetLayer.Send(req);
	}

	/// <summary>
	/// //屏蔽 或 取消
	/// </summary>
	/// <param name="uid">uid</param>
	/// <param name="opt">0取消1屏蔽</param>
	public void Req_black(string uid, int opt = 0)
	{
		_cache_uid = uid;
		_cache_opt = opt == 1 ? ESocialOPT.BLACK : ESocialOPT.UNBLACK;
		NetLayer.Send(new req_make_black() { nUID = uid, nOpt = opt });
	}

	/// <summary>
	/// 订阅
	/// </summary>
	/// <param name="uid"></param>
	public void Req_subscribe(string uid, int[] values = null)
	{
		_cache_uid = uid;
		_cache_opt = ESocialOPT.UNDEFINE;
		var req = new req_subscribe() { nUID = uid };
		if (values != null && values.Length > 0) req.nOpt.AddRange(values);
		NetLayer.Send(req);
	}

	/// <summary>
	/// 完善信息
	/// </summary>
	/// <param name="type">1)备注 2)战队名称</param>
	/// <param name="remark">内容</param>
	public void Req_setup_info(string uid, string remark = null, int type = 0)
	{
		_cache_uid = uid;
		_cache_opt = ESocialOPT.UNDEFINE;
		// A type of 0 or below is sent as 1.
		NetLayer.Send(new req_set_mark() { nUID = uid, nList = Mathf.Max(type, 1), nMark = (remark ?? "") });
	}

	/// <summary>
	/// 送花
	/// </summary>
	public void Req_given_flower(ulong id)
	{
		NetLayer.Send(new req_given_flower() { nPlayerID = id });
	}

	/// <summary>
	/// 丢粑粑
	/// </summary>
	public void Req_throw_dirty(ulong id)
	{
		NetLayer.Send(new req_throw_dirty() { nPlayerID = id });
	}

	/// <summary>
	/// 获取复仇列表
	/// </summary>
	public void Req_get_revenge_list()
	{
		NetLayer.Send(new req_get_revenge_list());
	}

	/// <summary>
	/// 邀人
	/// </summary>
	public void Req_invitate_player(List<string> value)
	{
		Driver.SendLogServer(3419, "个人模式发起邀请");
		var req = new req_invitate_player();
		req.nUID.AddRange(value);
		NetLayer.Send(req);
	}

	/// <summary>
	/// 获取最近联系人通知
	/// </summary>
	public void Req_get_friend_list()
	{
		NetLayer.Send(new req_get_friend_list());
	}

	/// <summary>
	/// 获取邀请列表
	/// </summary>
	public void Req_get_invitation_list(int mode = 0)
	{
		NetLayer.Send(new req_get_invitation_list(){ nMode = mode });
	}

	//////////////////////////////
	// 协议处理
	//////////////////////////////

	static void Rec_do_picture(rec_do_picture rmo)
	{
		// Any successful reply that reports a first verified upload shows the reward tip, whatever
		// operation was requested.
		if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;

		//首次上传通知
		if (rmo.nFirstVerified)
		{
			Singleton<TipsManager>.Instance.showTips("首次上传成功，去邮箱领取奖励吧");
			GameDispatcher.Dispatch<bool>("social_photo_updated", rmo.nFirstVerified);
		}

		//不是删除的请求
		if (Singleton<SocialModel>.Instance._cache_photo_opt != EPhotoOpt.DELETE) return;

		if (_my_photo_data != null)
		{
			if (_my_photo_data.nPictures.Count == 0) return;

			Singleton<TipsManager>.Instance.showTips("删除成功！");

			//检查要删除的
			var value = Singleton<SocialModel>.Instance._cache_photo_uid;
			// The loop keeps the last matching index; if no photo matches, nothing is removed or
			// dispatched.
			if (value == 0) return;

			var idx = -1;
			for (int i = 0; i < _my_photo_data.nPictures.Count; i++)
			{
				if (_my_photo_data.nPictures[i].nURL == value) { idx = i; }
			}

			if (idx == -1) return;
			_my_photo_data.nPictures.RemoveAt(idx);
			GameDispatcher.Dispatch<bool>("social_photo_updated", rmo.nFirstVerified);

			//检查头像
			if (value == PlayerSystem.playerData.nIcon)
			{
				Singleton<SocialModel>.Instance.ReqEditInfo(EEditOpt.HEAD_ICON, 1, PlayerSystem.playerData.nSex.ToString(), 0);
			}
		}
	}

	static void Rec_upload_picture(rec_upload_picture rmo)
	{
		Logger.Log("---url_id={0}, url={1}", rmo.nPicID, Singleton<SocialModel>.Instance._cache_photo_url);
		if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;
		Singleton<TipsManager>.Instance.showTips("上传成功");

		//缓存图片
		if (_my_photo_data != null && rmo.nPicID > 0)
		{
			_my_photo_data.nPictures.Add(new CPictureInf() { nURL = rmo.nPicID,
				nRealUrl = Singleton<SocialModel>.Instance._cache_photo_url,
				nPass = 0, nLikes = 0, nWatch = 0 });
		}
	}

	static void Rec_get_picture_inf(rec_get_picture_inf rmo)
	{
		// Replies are ignored while the last request was for another player; a cached id of 0 is
		// accepted as the player's own.
		if (Singleton<SocialModel>.Instance._cache_id > 0 && Singleton<SocialModel>.Instance._cache_id != PlayerSystem.PlayerID)
		{
			return;
		}
		_my_photo_data = rmo;

		//同步照片
		bool review = (Singleton<ShareCacheData>.Instance.GetObjStr("social_photo_review_0") == "true");
		Logger.Log("[SocialModel]: photo review status={0}", review);
		if (!review)
		{
			Singleton<ShareCacheData>.Instance.SetObjStr("social_photo_review_0", "true", (ulong)(TimeUtil.GetNowTimeStamp() + 3600), true);
			if (_my_photo_data.nPictures.Count > 0)
			{
				Driver.singleton.StartCoroutine(ReqCheckNextPhoto(0));
			}
		}
	}

	/// <summary>
	/// Checks one photo, then starts a new coroutine for the next, so photos are checked one after
	/// another. nPass becomes -1 when a photo has no URL, the request fails or the reply can't be
	/// parsed. A changed result is reported with a REVIEW operation, and the update event fires
	/// once after the last photo.
	/// </summary>
	static IEnumerator ReqCheckNextPhoto(int index = 0)
	{
		if (index < _my_photo_data.nPictures.Count)
		{
			var photo = _my_photo_data.nPictures[index];
			var url = photo.nRealUrl;
			if (string.IsNullOrEmpty(url))
			{
				photo.nPass = -1;
			}
			else
			{
				var api = "http://api.photo-check.example/service/upload/check";
				//内网调试
				if (Singleton<LoginModel>.Instance.is_inner) api = "http://inner.photo-check.example/";
				api = string.Format("{0}?url={1}&client_id={2}", api, Uri.EscapeDataString(url), "YOUR_CLIENT_ID");
				Logger.Log("[SocialModel]: ReqCheckPhoto,api={0}", api);

				//HTTP 请求
				using (var w = new WWW(api))
				{
					yield return w;

					Logger.Log("[SocialModel]: ReqCheckPhoto completed, msg={0}, error={1}", w.text, w.error);
					if (!w.isDone || !string.IsNullOrEmpty(w.error))
					{
						photo.nPass = -1;	// 无法获取, 标记 -1
					}
					else
					{
						//内网调试用, 直接标记通过
						if (Singleton<LoginModel>.Instance.is_inner)
						{
							// On the inner network every photo is marked passed, and each one not
							// already 1 is reported once.
							if (photo.nPass != 1)
							{
								photo.nPass = 1;
								// ReqPhotoOpt also overwrites the cached photo id and operation
								// that Rec_do_picture reads.
								Singleton<SocialModel>.Instance.ReqPhotoOpt((int)EPhotoOpt.REVIEW, photo.nURL);
							}
						}
						else
						{
							//解析返回状态
							var msg = w.text;
							try
							{
								var decode = JsonMapper.ToObject(msg);
								var old = photo.nPass;
								// nPass takes the reply's "code" value, and the server is told
								// only when it differs from the old status.
								photo.nPass = (int)decode["code"];
								if (photo.nPass != old) Singleton<SocialModel>.Instance.ReqPhotoOpt((int)EPhotoOpt.REVIEW, photo.nURL);
							}
							catch (Exception e)
							{
								Logger.Log("[SocialModel]: ReqCheckPhoto error, msg={0}", e.Message);
								photo.nPass = -1;	// 解析报错, 标记 -1
							}
						}
					}
				}
			}

			++index;
			if (index < _my_photo_data.nPictures.Count)
			{
				Driver.singleton.StartCoroutine(ReqCheckNextPhoto(index));
			}
			else
			{
				GameDispatcher.Dispatch<bool>("social_photo_updated", _my_photo_data.nFirstVerified);
			}
		}
	}

	//数据刷新
	static void Rec_push_friends_list(rec_push_friends_list rmo)
	{
		// Setting and then toggling bit 1 clears it, whatever its state was.
		Singleton<SocialModel>.Instance.opt_mask |= (uint)1;
		Singleton<SocialModel>.Instance.opt_mask ^= (uint)1;
		Singleton<SocialModel>.Instance.suggest_cache = null;

		if (rmo.nFriendList.Count == 0) return;
		//组队中不弹推荐面板
		if (UIManager.HasPanel<PanelTeamRoom>() && UIManager.GetPanel<PanelTeamRoom>().IsLogicOpen()) return;

		// With the hall battle panel open the suggestion pops at once; otherwise the bit is set
		// and the reply is kept for later. Empty lists and an open team room leave the bit
		// cleared.
		if (UIManager.IsOpen<PanelHallBattle>())
		{
			UIManager.PopPanel<PanelFriendSuggest>(new object[] { rmo.nFriendList.ToArray() }, true, UIManager.GetPanel<PanelHallBattle>());
		}
		else
		{
			Singleton<SocialModel>.Instance.opt_mask |= (uint)1;
			Singleton<SocialModel>.Instance.suggest_cache = rmo;
		}
	}

	//丢粑粑
	static void Rec_throw_dirty(rec_throw_dirty rmo)
	{
		// Results count only in battle; CheckNcode is called with an extra true here, unlike the
		// other handlers.
		if (!UIManager.IsBattle() || !ProtoBufUtil.CheckNcode(rmo.nCode, true)) return;
		Driver.SendLogServer(3405, "丢粑粑");
		WorldManager.singleton.gameData.nThrowDirtyTotal = rmo.nTotal;
	}

	//送花
	static void Rec_given_flower(rec_given_flower rmo)
	{
		if (!UIManager.IsBattle() || !ProtoBufUtil.CheckNcode(rmo.nCode, true)) return;
		Driver.SendLogServer(3404, "送花");
		WorldManager.singleton.gameData.nLeftFlowerFree = rmo.nLeftFree;
		WorldManager.singleton.gameData.nFlowerTimes = rmo.nTimes;
	}

	//上下线提示
	static void Rec_tips_inf(rec_tips_inf rmo)
	{
		if (rmo.nOpt == 1)
		{
			TipsManager.Instance.showTips(string.Format("[{0}]上线了", rmo.nParam));
		}
		else if (rmo.nOpt == 2)
		{
			TipsManager.Instance.showTips(string.Format("[{0}]开始了游戏", rmo.nParam));
		}
	}

	//关注回复
	static void Rec_follow(rec_follow rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;
		// The tip follows the operation stored at request time; UNDEFINE from subscribe or remark
		// requests shows no tip.
		if (Singleton<SocialModel>.Instance.cache_opt == ESocialOPT.FOLLOW)
		{
			Singleton<TipsManager>.Instance.showTips("关注成功");
		}
		else if (Singleton<SocialModel>.Instance.cache_opt == ESocialOPT.UNFOLLOW)
		{
			Singleton<TipsManager>.Instance.showTips("取消成功");
		}
	}

	//屏蔽回复
	static void Rec_make_black(rec_make_black rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode)) return;
		if (Singleton<SocialModel>.Instance.cache_opt == ESocialOPT.BLACK)
		{
			Singleton<TipsManager>.Instance.showTips("屏蔽成功");
		}
		else if (Singleton<SocialModel>.Instance.cache_opt == ESocialOPT.UNBLACK)
		{
			Singleton<TipsManager>.Instance.showTips("解除成功");
		}
	}

	//丢粑粑状态数据
	static void Rec_get_dirty_inf(rec_get_dirty_inf rmo)
	{
		PlayerSystem.playerData.nDirty = rmo.nDirty;
		PlayerSystem.playerData.nDirtyStay = rmo.nDirtyStay;
		// The cooldown end is now plus the remaining seconds, or 0 when nothing remains.
		PlayerSystem.dirty_cd_stamp = rmo.nDirtyStay > 0 ? TimeUtil.GetNowTimeStamp() + rmo.nDirtyStay : 0;
	}

	static void Rec_invitation_msg(rec_invitation_msg data)
	{
		// Same blocking states as the team invite: the invitation then appears only as a tip.
		if (GuideManager.IsGuiding()
			|| UIManager.IsBattle()
			|| UIManager.IsOpen<PanelTeamRoom>()
			|| UIManager.IsFullScreenChat())
		{
			TipsManager.Instance.showTips("【收到1条邀请信息，可在聊天界面查看】");
			return;
		}

		PanelCornerBox.ShowCornerBox(data.nName, data.nStage, data.nSex, "个人模式邀请", data.nIcon, () =>
			{
				Driver.SendLogServer(3420, "接受个人模式邀请");
				// 加入队伍
				WorldManager.CheckEnterGameMode(EnumGameMode.free, data.nInvitorUID, false, data.nRoomID, "", false, 1, 0);
			});
	}

	public void SetCache(string key, object obj)
	{
		// An existing key is overwritten, so the last value stored wins.
		if (!m_cacheDic.ContainsKey(key)) {
			m_cacheDic.Add(key, obj);
		} else {
			m_cacheDic[key] = obj;
		}
	}

	public object GetCache(string key)
	{
		// Missing keys return null, which can't be told apart from a stored null.
		if (!m_cacheDic.ContainsKey(key)) return null;
		return m_cacheDic[key];
	}

	public void ClearCache()
	{
		m_cacheDic.Clear();
	}
}
