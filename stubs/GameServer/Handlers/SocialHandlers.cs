// Stands in for the game's server: friends and personal pages (SocialModel, PanelSocial, PanelSearchPlayer,
// PanelPersonalHomePage, PanelPersonalCenter, PanelPersonalEdit). A player's UID is its account. Each player keeps the
// accounts it follows (in the order followed), the accounts it blocks, its sign and who liked it; its fans are the
// players whose follow list holds it. Lists come by pages of PageSize; ESocialType 1 follow, 2 fans, 3 enemy (those who
// stole from or destroyed one's bank on the wheel, WheelHandlers), blacks by req_get_blacks. Searching by name finds
// the roles whose name holds the key, by ID the player number (the client decodes the ID shown to players). Editing
// name/sex is free the first time (and gives the reward of Configtb_system_param 124), then costs the beans of
// Configtb_system_param 76.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using protobuf;
using UnityEngine;

public class SocialHandlers : Handlers
{
	const int PageSize = 10;
	const int CodeNoPlayer = 300;       //玩家不存在（Configtb_ncode_tips）
	const int CodeSelf = 301;           //不能对自己操作（Configtb_ncode_tips）
	const int CodeNoBeans = 302;        //金豆不足（Configtb_ncode_tips）
	const int CodeEmptyName = 303;      //昵称不能为空（Configtb_ncode_tips）
	const int CodeBlacked = 304;        //对方已把你屏蔽（Configtb_ncode_tips）
	const int CodeNoDiamond = 305;      //钻石不足（Configtb_ncode_tips）
	const int CodeNoIcon = 306;         //头像未获得或过期（Configtb_ncode_tips）
	const int CodePhotoLimit = 307;     //上传图片已达到上限（Configtb_ncode_tips）
	const int CodeNoPhoto = 308;        //照片不存在（Configtb_ncode_tips）
	const int CodeNoVoice = 309;        //请录制一段新的语音（Configtb_ncode_tips）
	const int CodeGirlVerifying = 310;  //妹子认证审核中（Configtb_ncode_tips）
	const int PhotoLimit = 10;          //相册最多的照片（PanelPersonalCenter、PanelGirlAuthentication 也这样检查）
	static long s_nextPicture = 1000;   //照片ID（CDRoleHead：>=1000 是照片头像）

	static readonly Lazy<Configtb_item> s_items = new Lazy<Configtb_item>(Table<Configtb_item>);
	static readonly Lazy<Configtb_system_param> s_param = new Lazy<Configtb_system_param>(Table<Configtb_system_param>);

	/// <summary>玩家的相册；nIsModifyed 是否换过头像</summary>
	public rec_get_picture_inf Req_get_picture_inf(Session session, req_get_picture_inf req)
	{
		Player x = Find(req.nUID, req.nPlayerID > 0 ? req.nPlayerID : session.Player.PlayerID);
		if (x == null)
			return new rec_get_picture_inf { nCode = CodeNoPlayer };
		rec_get_picture_inf rec = new rec_get_picture_inf { nIsModifyed = x.Icon != 0 };
		rec.nPictures.AddRange(x.Pictures.Select(p => new CPictureInf { nURL = p.ID, nRealUrl = p.Url, nPass = p.Pass, nWatch = p.Watch,
			nLikes = p.Likers.Count, nMyLike = p.Likers.Contains(session.Player.Account) }));
		return rec;
	}

	/// <summary>上传照片：客户端传的是照片的网址（内网服时客户端自己给出网址，外网要平台 SDK 选图，这里没有），照片先是审核中</summary>
	public rec_upload_picture Req_upload_picture(Session session, req_upload_picture req)
	{
		Player me = session.Player;
		if (string.IsNullOrEmpty(req.nURL))
			return new rec_upload_picture { nCode = CodeNoPhoto };
		if (me.Pictures.Count >= PhotoLimit)
			return new rec_upload_picture { nCode = CodePhotoLimit };
		Player.Picture pic = new Player.Picture { ID = (ulong)System.Threading.Interlocked.Increment(ref s_nextPicture), Url = req.nURL };
		me.Pictures.Add(pic);
		return new rec_upload_picture { nPicID = pic.ID };
	}

	/// <summary>照片操作（EPhotoOpt）：1 看，2 点赞，5 取消点赞（别人的照片）；3 审核通过（客户端查过照片后报告），4 删除（自己的照片）</summary>
	public rec_do_picture Req_do_picture(Session session, req_do_picture req)
	{
		Player me = session.Player;
		Player owner = req.nPlayerID > 0 ? Find(null, req.nPlayerID) : me;
		Player.Picture pic = owner == null ? null : owner.Pictures.Find(p => p.ID == req.nURL);
		if (pic == null)
			return new rec_do_picture { nCode = CodeNoPhoto, nOpt = req.nOpt };
		if (req.nOpt == 1 && owner != me)
			pic.Watch++;
		else if (req.nOpt == 2 && !pic.Likers.Contains(me.Account))
			pic.Likers.Add(me.Account);
		else if (req.nOpt == 5)
			pic.Likers.Remove(me.Account);
		else if (req.nOpt == 3 && owner == me)
			pic.Pass = 1;
		else if (req.nOpt == 4 && owner == me)
			me.Pictures.Remove(pic);
		return new rec_do_picture { nOpt = req.nOpt };
	}

	/// <summary>妹子认证：可选的照片（相册里的）与已提交的语音</summary>
	public rec_girlauth_inf Req_girlauth_inf(Session session, req_girlauth_inf req)
	{
		Player me = session.Player;
		rec_girlauth_inf rec = new rec_girlauth_inf { nVoice = me.GirlVoice };
		rec.nPictures.AddRange(me.Pictures.Select(p => new CGirlPictureInf { nURL = p.ID, nPass = p.Pass, nRealUrl = p.Url }));
		return rec;
	}

	/// <summary>提交妹子认证（相册里的一张照片和一段语音），之后审核中（nGirlPrivil -1）；审核由 GM 做</summary>
	public rec_girlauth_upload Req_girlauth_upload(Session session, req_girlauth_upload req)
	{
		Player me = session.Player;
		if (me.GirlPrivil == -1)
			return new rec_girlauth_upload { nCode = CodeGirlVerifying };
		if (!me.Pictures.Exists(p => p.ID == req.nPic))
			return new rec_girlauth_upload { nCode = CodeNoPhoto };
		if (string.IsNullOrEmpty(VoiceCode(req.nVoice)))
			return new rec_girlauth_upload { nCode = CodeNoVoice };
		me.GirlVoice = req.nVoice;
		me.GirlPic = req.nPic;
		me.GirlPrivil = -1;
		me.GirlSubmitTick = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
		return new rec_girlauth_upload();
	}

	/// <summary>GM 的妹子审核（PanelGirlVerify）：nType 1 待审核的，2 已审核的；nPlayerID 只看这个玩家；统计按提交、审核的时间</summary>
	public rec_girlauth_gmget Req_girlauth_gmget(Session session, req_girlauth_gmget req)
	{
		List<Player> submitted = State.Players.Values.Where(x => x.GirlSubmitTick > 0).OrderBy(x => x.GirlSubmitTick).ToList();
		List<Player> list = submitted.Where(x => (x.GirlPrivil == -1) == (req.nType != 2) && (req.nPlayerID == 0 || x.PlayerID == req.nPlayerID)).ToList();
		long today = new DateTimeOffset(DateTime.UtcNow.Date).ToUnixTimeSeconds();
		int total = Math.Max(1, (list.Count + PageSize - 1) / PageSize);
		int page = Math.Min(Math.Max(req.nPage, 1), total);
		rec_girlauth_gmget rec = new rec_girlauth_gmget
		{
			nType = req.nType,
			nCurPage = (uint)page,
			nTotalPage = (uint)total,
			nTotalCnt = (uint)submitted.Count(x => x.GirlPrivil == -1),
			nTodaySubmitCnt = (uint)submitted.Count(x => x.GirlSubmitTick >= today),
			nTotalSubmitCnt = (uint)submitted.Count,
			nTodayPassCnt = (uint)submitted.Count(x => x.GirlPrivil > 0 && x.GirlVerifyTick >= today),
			nTotalPassCnt = (uint)submitted.Count(x => x.GirlPrivil > 0),
		};
		rec.nGirls.AddRange(list.Skip((page - 1) * PageSize).Take(PageSize).Select(x => new CGirlAuthInf
			{ nPlayerID = x.PlayerID, nPic = x.GirlPic, nVoice = x.GirlVoice, nTime = (uint)x.GirlSubmitTick }));
		return rec;
	}

	/// <summary>GM 审核妹子认证：nRet 0 通过（nGirlPrivil 1），否则不通过（原因 1~5，可重新提交）；在线的本人收到 rec_girlauth_notice</summary>
	public rec_girlauth_gmverify Req_girlauth_gmverify(Session session, req_girlauth_gmverify req)
	{
		rec_girlauth_gmverify rec = new rec_girlauth_gmverify();
		foreach (CGirlAuthRet ret in req.nRets)
		{
			Player x = Find(null, ret.nPlayerID);
			if (x == null || x.GirlPrivil != -1)
				continue;
			x.GirlPrivil = ret.nRet == 0 ? 1 : 0;
			x.GirlVerifyTick = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			if (x.Session != null)
				x.Session.Send(new rec_girlauth_notice { nRet = ret.nRet == 0 });
			rec.nRets.Add(ret);
		}
		return rec;
	}

	/// <summary>语音签名的语音码（SocialModel.EncodeVoiceSign：两位时长 + 语音码）</summary>
	static string VoiceCode(string value)
	{
		return value != null && value.Length > 2 ? value.Substring(2) : "";
	}

	/// <summary>分享得到的玫瑰（今日、本周）：别人点分享链接才有，这里没有分享链接的服务，所以是 0</summary>
	public rec_get_share_inf Req_get_share_inf(Session session, req_get_share_inf req)
	{
		return new rec_get_share_inf();
	}

	/// <summary>有角色的玩家（按账号或玩家号码）</summary>
	Player Find(string uid, ulong id)
	{
		Player p;
		if (!string.IsNullOrEmpty(uid))
			return State.Players.TryGetValue(uid, out p) && p.HasRole ? p : null;
		return State.Players.Values.FirstOrDefault(x => x.HasRole && x.PlayerID == id);
	}

	IEnumerable<Player> FansOf(Player p)
	{
		return State.Players.Values.Where(x => x.HasRole && x.Follows.Contains(p.Account));
	}

	CRelationsListInf Relation(Player me, Player x)
	{
		CRelationsListInf rec = new CRelationsListInf
		{
			nUID = x.Account,
			nName = x.Name,
			nMarks = me.Marks.TryGetValue(x.Account, out string mark) ? mark : "",
			nLevel = (int)x.Level,
			nSex = (int)x.Sex,
			nCups = (int)x.Cup,
			nSta = x.Online ? 3 : (int)x.OfflineTick,     //3 在线，否则下线的时间
			nRetInf = "",
			nIcon = x.Icon,
			nFollows = x.Follows.Count,
			nFans = FansOf(x).Count(),
			nFriend = me.Follows.Contains(x.Account) && x.Follows.Contains(me.Account),
			nFollow = me.Follows.Contains(x.Account),
		};
		if (me.Subscribes.TryGetValue(x.Account, out List<int> subscribe))
			rec.nSubscribe.AddRange(subscribe);
		return rec;
	}

	public rec_get_follow Req_get_follow(Session session, req_get_follow req)
	{
		Player me = session.Player;
		List<Player> list;
		if (req.nType == 1)
			list = me.Follows.Select(a => Find(a, 0)).Where(x => x != null).ToList();
		else if (req.nType == 2)
			list = FansOf(me).ToList();
		else if (req.nType == 3)
			list = me.Enemies.Select(e => Find(e.Account, 0)).Where(x => x != null).ToList();
		else
			list = new List<Player>();
		if (req.nfollow)
			list = list.Where(x => me.Follows.Contains(x.Account) && x.Follows.Contains(me.Account)).ToList();
		if (!string.IsNullOrEmpty(req.nSearch))
			list = list.Where(x => x.Name.Contains(req.nSearch)).ToList();
		if (req.nSort == 1)
			list = list.OrderByDescending(x => x.Online).ToList();
		else if (req.nSort == 2 && req.nType == 1)
			list.Reverse();     //最近关注的在前
		else if (req.nSort == 3)
			list = list.OrderByDescending(x => x.Level).ToList();
		else if (req.nSort == 4)
			list = list.OrderByDescending(x => x.Cup).ToList();

		int total = Math.Max(1, (list.Count + PageSize - 1) / PageSize);
		int page = Math.Min(Math.Max(req.nPage, 1), total);
		rec_get_follow rec = new rec_get_follow { nCurPage = page, nTotalPage = total };
		rec.nRelationList.AddRange(list.Skip((page - 1) * PageSize).Take(PageSize).Select(x => Relation(me, x)));
		return rec;
	}

	public rec_get_blacks Req_get_blacks(Session session, req_get_blacks req)
	{
		List<Player> list = session.Player.Blacks.Select(a => Find(a, 0)).Where(x => x != null).ToList();
		int total = Math.Max(1, (list.Count + PageSize - 1) / PageSize);
		int page = Math.Min(Math.Max(req.nPage, 1), total);
		rec_get_blacks rec = new rec_get_blacks { nCurPage = page, nTotalPage = total };
		rec.nBlackList.AddRange(list.Skip((page - 1) * PageSize).Take(PageSize).Select(x => new CBlackListInf
		{
			nUID = x.Account,
			nName = x.Name,
			nLevel = (int)x.Level,
			nSex = (int)x.Sex,
			nIcon = x.Icon,
			nStage = StageHandlers.Stage(x),
			nMarks = session.Player.Marks.TryGetValue(x.Account, out string mark) ? mark : "",
			nTime = (uint)(session.Player.BlackTicks.TryGetValue(x.Account, out long tick) ? tick : 0),
		}));
		return rec;
	}

	public rec_find_friends Req_find_friends(Session session, req_find_friends req)
	{
		IEnumerable<Player> found;
		if (req.nPlayerID > 0)
			found = State.Players.Values.Where(x => x.HasRole && x.PlayerID == req.nPlayerID);
		else if (!string.IsNullOrEmpty(req.nName))
			found = State.Players.Values.Where(x => x.HasRole && x.Name.Contains(req.nName));
		else
			found = Enumerable.Empty<Player>();
		rec_find_friends rec = new rec_find_friends();
		rec.nFriendInf.AddRange(found.Take(PageSize).Select(x => new CFriendInf
		{
			nName = x.Name,
			nUID = x.Account,
			nLevel = (int)x.Level,
			nIcon = x.Icon,
			nSex = (int)x.Sex,
			nCup = (int)x.Cup,
			nStage = StageHandlers.Stage(x),
		}));
		return rec;
	}

	/// <summary>nOpt 1 关注，0 取消；nFuns：对方也关注了我（互相关注）</summary>
	public rec_follow Req_follow(Session session, req_follow req)
	{
		Player me = session.Player;
		bool funs = false;
		foreach (string uid in req.nUID)
		{
			Player x = Find(uid, 0);
			if (x == null)
				return new rec_follow { nCode = CodeNoPlayer };
			if (x == me)
				return new rec_follow { nCode = CodeSelf };
			if (req.nOpt == 1)
			{
				if (x.Blacks.Contains(me.Account))
					return new rec_follow { nCode = CodeBlacked };
				if (!me.Follows.Contains(uid))
					me.Follows.Add(uid);
				me.Blacks.Remove(uid);
			}
			else
				me.Follows.Remove(uid);
			funs = x.Follows.Contains(me.Account);
		}
		return new rec_follow { nFuns = funs && req.nOpt == 1 };
	}

	/// <summary>仇人：actor 对 victim 做了 act（1 丢粑粑，2 偷取（param 偷到的金豆），3 打砸），最近的排在前面</summary>
	public static void AddEnemy(Player victim, Player actor, int act, string param)
	{
		Player.Enemy e = victim.Enemies.Find(x => x.Account == actor.Account) ?? new Player.Enemy { Account = actor.Account };
		victim.Enemies.Remove(e);
		victim.Enemies.Insert(0, e);
		e.Acts[act - 1]++;
		e.LastAct = string.IsNullOrEmpty(param) ? act.ToString() : act + "-" + param;
		e.Tick = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
	}

	/// <summary>好友推荐（rec_push_friends_list，客户端弹出 PanelFriendSuggest，一键关注前 6 个）：还没关注、没有屏蔽的其他角色，在线的在前</summary>
	public static void PushSuggest(GameState state, Player p)
	{
		rec_push_friends_list push = new rec_push_friends_list();
		push.nFriendList.AddRange(state.Players.Values
			.Where(x => x != p && x.HasRole && !p.Follows.Contains(x.Account) && !p.Blacks.Contains(x.Account) && !x.Blacks.Contains(p.Account))
			.OrderByDescending(x => x.Online).Take(6)
			.Select(x => new CFriendsInf { nUID = x.Account, nName = x.Name, nIcon = x.Icon, nSex = (int)x.Sex, nLevel = (int)x.Level }));
		if (push.nFriendList.Count > 0 && p.Session != null)
			p.Session.Send(push);
	}

	/// <summary>复仇名单（转盘打砸时选目标）：仇人，nAct 各种操作的次数，nNice 仇恨值（次数之和，客户端按它从大到小排）</summary>
	public rec_get_revenge_list Req_get_revenge_list(Session session, req_get_revenge_list req)
	{
		rec_get_revenge_list rec = new rec_get_revenge_list();
		foreach (Player.Enemy e in session.Player.Enemies)
		{
			Player x = Find(e.Account, 0);
			if (x == null)
				continue;
			CRevengeObjInf inf = new CRevengeObjInf { nUID = x.Account, nName = x.Name, nIcon = (int)x.Icon, nSex = (int)x.Sex, nNice = e.Acts.Sum(), nLastAct = e.LastAct };
			inf.nAct.AddRange(e.Acts);
			rec.nRevengeList.Add(inf);
		}
		return rec;
	}

	/// <summary>好友（互相关注的玩家），复仇界面的第二页；友好度不保存，为 0</summary>
	public rec_get_friend_list Req_get_friend_list(Session session, req_get_friend_list req)
	{
		Player me = session.Player;
		rec_get_friend_list rec = new rec_get_friend_list();
		foreach (Player x in me.Follows.Select(a => Find(a, 0)).Where(x => x != null && x.Follows.Contains(me.Account)))
			rec.nFriendList.Add(new CFriendObjInf { nUID = x.Account, nName = x.Name, nIcon = x.Icon, nSex = (int)x.Sex });
		return rec;
	}

	/// <summary>备注名（空的备注即删除）</summary>
	public rec_set_mark Req_set_mark(Session session, req_set_mark req)
	{
		Player me = session.Player;
		if (Find(req.nUID, 0) == null)
			return new rec_set_mark { nCode = CodeNoPlayer };
		if (string.IsNullOrEmpty(req.nMark))
			me.Marks.Remove(req.nUID);
		else
			me.Marks[req.nUID] = req.nMark;
		return new rec_set_mark();
	}

	/// <summary>p 上线了：告诉在线的、订阅了 p 上线提醒的玩家（rec_tips_inf nOpt 1）</summary>
	public static void NotifyOnline(GameState state, Player p)
	{
		foreach (Player x in state.Players.Values)
		{
			List<int> subscribe;
			if (x != p && x.Session != null && x.Subscribes.TryGetValue(p.Account, out subscribe) && subscribe.Contains(1))
				x.Session.Send(new rec_tips_inf { nOpt = 1, nParam = p.Name });
		}
	}

	/// <summary>订阅一个玩家的提醒（nOpt：1 上线，2 开局；空即取消）</summary>
	public rec_subscribe Req_subscribe(Session session, req_subscribe req)
	{
		Player me = session.Player;
		if (Find(req.nUID, 0) == null)
			return new rec_subscribe { nCode = CodeNoPlayer };
		me.Subscribes[req.nUID] = new List<int>(req.nOpt);
		return new rec_subscribe();
	}

	/// <summary>nOpt 1 屏蔽（同时取消关注），0 解除</summary>
	public rec_make_black Req_make_black(Session session, req_make_black req)
	{
		Player me = session.Player;
		Player x = Find(req.nUID, 0);
		if (x == null)
			return new rec_make_black { nCode = CodeNoPlayer };
		if (x == me)
			return new rec_make_black { nCode = CodeSelf };
		if (req.nOpt == 1)
		{
			if (!me.Blacks.Contains(x.Account))
			{
				me.Blacks.Add(x.Account);
				me.BlackTicks[x.Account] = DateTimeOffset.UtcNow.ToUnixTimeSeconds();
			}
			me.Follows.Remove(x.Account);
		}
		else
			me.Blacks.Remove(x.Account);
		return new rec_make_black();
	}

	public rec_get_other_player_inf Req_get_other_player_inf(Session session, req_get_other_player_inf req)
	{
		Player me = session.Player;
		Player x = Find(req.nUID, req.nPlayerID);
		if (x == null)
			return BattleSideHandlers.SeatInf(me, req.nPlayerID) ?? new rec_get_other_player_inf { nCode = CodeNoPlayer };   //同桌的替身对手
		return new rec_get_other_player_inf
		{
			nName = x.Name,
			nUID = x.Account,
			nLevel = (int)x.Level,
			nIcon = x.Icon,
			nSex = (int)x.Sex,
			nPlayerID = x.PlayerID,
			nFollow = me.Follows.Contains(x.Account),
			nBlack = me.Blacks.Contains(x.Account),
			nChat = !x.Blacks.Contains(me.Account),
			nGangID = x.GangID,
			nGangName = x.GangName,
			nLikes = x.Likes.Count,
			nMyLikes = LikesToday(me, x),
			nFollowCnt = x.Follows.Count,
			nFansCnt = FansOf(x).Count(),
			nSign = x.Sign,
			nBeans = x.Beans,
			nSta = x.Online ? 1 : 0,
			nFuns = x.Follows.Contains(me.Account) && me.Follows.Contains(x.Account),
			nGirlPrivil = x.GirlPrivil,
		};
	}

	public rec_get_personal_center_inf Req_get_personal_center_inf(Session session, req_get_personal_center_inf req)
	{
		Player me = session.Player;
		Player x = Find(req.nUID, req.nPlayerID);
		if (x == null)
			return new rec_get_personal_center_inf { nCode = CodeNoPlayer };
		rec_get_personal_center_inf rec = new rec_get_personal_center_inf
		{
			nPlayerID = x.PlayerID,
			nSign = x.Sign,
			nFollowCnt = x.Follows.Count,
			nFansCnt = FansOf(x).Count(),
			nLikes = x.Likes.Count,
			nMyLikes = LikesToday(me, x),
			nFlowers = (int)x.Flower,
			nExp = (int)x.Exp,
			nFollow = me.Follows.Contains(x.Account),
			nBlack = me.Blacks.Contains(x.Account),
			nChat = !x.Blacks.Contains(me.Account),
			nBeans = x.Beans,
		};
		//最近给他点赞的玩家
		foreach (Player p in Enumerable.Reverse(x.Likes).Select(l => l.Key).Distinct().Select(a => Find(a, 0)).Where(p => p != null).Take(5))
			rec.nLikeRecode.Add(new CCenerIcon { nPlayerID = (long)p.PlayerID, nUID = p.Account, nIconID = p.Icon, nSex = (int)p.Sex });
		return rec;
	}

	/// <summary>个人中心的游戏页：对局结算时记下的局数、胜率（千分比，客户端除以10显示%）和最高连胜</summary>
	public rec_get_personal_game_inf Req_get_personal_game_inf(Session session, req_get_personal_game_inf req)
	{
		Player x = Find(req.nUID, req.nPlayerID);
		if (x == null)
			return new rec_get_personal_game_inf { nCode = CodeNoPlayer };
		return new rec_get_personal_game_inf { nPlayTotal = x.Rounds, nWRate = x.Rounds == 0 ? 0 : x.Wins * 1000 / x.Rounds, nTopWins = x.TopWins };
	}

	/// <summary>今天我给 x 点的赞</summary>
	static int LikesToday(Player me, Player x)
	{
		return x.Likes.Count(l => l.Key == me.Account && l.Value.Date == DateTime.Now.Date);
	}

	/// <summary>点赞：每天对同一玩家免费一次，之后每次花 LikeCost[1] 的（今天已点次数）次方钻石</summary>
	public rec_relation_like Req_relation_like(Session session, req_relation_like req)
	{
		Player me = session.Player;
		Player x = Find(req.nUID, req.nPlayerID);
		if (x == null)
			return new rec_relation_like { nCode = CodeNoPlayer };
		if (x == me)
			return new rec_relation_like { nCode = CodeSelf };
		int today = LikesToday(me, x);
		if (today > 0)
		{
			int cost = (int)Math.Pow(s_param.Value.GetLine(145).getListInt[1], today);
			if (me.Diamond < cost)
				return new rec_relation_like { nCode = CodeNoDiamond };
			me.Diamond -= cost;
			rec_update_player update = new rec_update_player();
			update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.diamond, nValue = me.Diamond });
			session.Send(update);
		}
		x.Likes.Add(new KeyValuePair<string, DateTime>(me.Account, DateTime.Now));
		return new rec_relation_like { nUID = x.Account, nPlayerID = x.PlayerID };
	}

	/// <summary>点赞记录：给 nUID 点过赞的玩家（最近的在前），各自的次数；nMyNum 我给他点的次数</summary>
	public rec_relation_likerecord Req_relation_likerecord(Session session, req_relation_likerecord req)
	{
		Player me = session.Player;
		Player x = Find(req.nUID, 0);
		if (x == null)
			return new rec_relation_likerecord { nCode = CodeNoPlayer };
		List<Player> likers = Enumerable.Reverse(x.Likes).Select(l => l.Key).Distinct().Select(a => Find(a, 0)).Where(p => p != null).ToList();
		uint total = (uint)Math.Max(1, (likers.Count + PageSize - 1) / PageSize);
		uint page = Math.Min(Math.Max(req.nPage, 1), total);
		rec_relation_likerecord rec = new rec_relation_likerecord
		{
			nUID = x.Account,
			nPlayerID = x.PlayerID,
			nTotalNum = (uint)x.Likes.Count,
			nMyNum = (uint)x.Likes.Count(l => l.Key == me.Account),
			nMyNumToday = (uint)LikesToday(me, x),
			nPage = page,
			nTotalPage = total,
		};
		rec.nRecords.AddRange(likers.Skip((int)(page - 1) * PageSize).Take(PageSize).Select(p => new CLikeRecord
		{
			nUID = p.Account,
			nPlayerID = p.PlayerID,
			nName = p.Name,
			nIcon = p.Icon,
			nSex = (int)p.Sex,
			nNum = x.Likes.Count(l => l.Key == p.Account),
		}));
		return rec;
	}

	/// <summary>文字签名（EEditOpt.TEXT_SIGN）；播放语音签名（4）只计数，语音签名不保存</summary>
	public rec_modify_player_other_inf Req_modify_player_other_inf(Session session, req_modify_player_other_inf req)
	{
		Player me = session.Player;
		foreach (CModifyOpt opt in req.nModifyInf)
		{
			if (opt.nOpt == 1)
				me.Sign = opt.nParam1 ?? "";
			else if (opt.nOpt == 3)
			{
				//默认头像（<100）随便换；道具头像要背包里有（客户端发的是道具ID）；照片头像（>=1000）要是自己通过审核的照片
				if (opt.nParam2 > 0 && opt.nParam2 < 100)
					me.Icon = opt.nParam2;
				else if (opt.nParam2 >= 1000)
				{
					if (!me.Pictures.Exists(p => p.ID == opt.nParam2 && p.Pass == 1))
						return new rec_modify_player_other_inf { nCode = CodeNoPhoto };
					me.Icon = opt.nParam2;
				}
				else
				{
					Configtb_itemLine line = s_items.Value.GetLine((int)opt.nParam2);
					if (line == null || line.Type != 6 || !me.Items.Exists(i => i.nItemID == line.ID))
						return new rec_modify_player_other_inf { nCode = CodeNoIcon };
					me.Icon = (ulong)line.value;
				}
			}
		}
		return new rec_modify_player_other_inf();
	}

	/// <summary>修改昵称、性别、头像：首次免费并有奖励，之后花金豆</summary>
	public rec_modify_inf Req_modify_inf(Session session, req_modify_inf req)
	{
		Player me = session.Player;
		string name = (req.nName ?? "").Trim();
		if (name.Length == 0)
			return new rec_modify_inf { nCode = CodeEmptyName, nFirstModify = me.FirstModify };
		rec_update_player update = new rec_update_player();
		if (me.FirstModify)
		{
			int cost = s_param.Value.GetLine(76).getInt;
			if (me.Beans < cost)
				return new rec_modify_inf { nCode = CodeNoBeans, nFirstModify = true };
			me.Beans -= cost;
		}
		else
		{
			List<int> reward = s_param.Value.GetLine(124).getListInt;     //[类型, 数量]：3 玫瑰，7 钻石，其余金豆
			if (reward[0] == 3)
				me.Flower += (uint)reward[1];
			else if (reward[0] == 7)
				me.Diamond += reward[1];
			else
				me.Beans += reward[1];
		}
		me.FirstModify = true;
		me.Name = name;
		me.Sex = (uint)req.nSex;
		me.Icon = req.nIcon;
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.bean, nValue = me.Beans });
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.flower, nValue = me.Flower });
		update.nUpdateInf.Add(new CUpdateInf { nType = (uint)EnumResType.diamond, nValue = me.Diamond });
		session.Send(update);
		return new rec_modify_inf { nFirstModify = true };
	}
}
