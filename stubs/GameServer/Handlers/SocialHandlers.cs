// Stands in for the game's server: friends and personal pages (SocialModel, PanelSocial, PanelSearchPlayer,
// PanelPersonalHomePage, PanelPersonalCenter, PanelPersonalEdit). A player's UID is its account. Each player keeps the
// accounts it follows (in the order followed), the accounts it blocks, its sign and who liked it; its fans are the
// players whose follow list holds it. Lists come by pages of PageSize; ESocialType 1 follow, 2 fans, 3 enemy (no enemies
// are kept), blacks by req_get_blacks. Searching by name finds the roles whose name holds the key, by ID the player
// number (the client decodes the ID shown to players). Editing name/sex is free the first time (and gives the reward
// of Configtb_system_param 124), then costs the beans of Configtb_system_param 76.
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

	static readonly Lazy<Configtb_item> s_items = new Lazy<Configtb_item>(() =>
	{
		Configtb_item table = ScriptableObject.CreateInstance<Configtb_item>();
		table.Load(File.ReadAllText(Path.Combine(Application.dataPath, "Config", "Configtb_item.txt")));
		return table;
	});
	static readonly Lazy<Configtb_system_param> s_param = new Lazy<Configtb_system_param>(() =>
	{
		Configtb_system_param table = ScriptableObject.CreateInstance<Configtb_system_param>();
		table.Load(File.ReadAllText(Path.Combine(Application.dataPath, "Config", "Configtb_system_param.txt")));
		return table;
	});

	/// <summary>玩家的照片：照片上传没有服务，相册是空的；nIsModifyed 是否换过头像</summary>
	public rec_get_picture_inf Req_get_picture_inf(Session session, req_get_picture_inf req)
	{
		Player x = Find(req.nUID, req.nPlayerID > 0 ? req.nPlayerID : session.Player.PlayerID);
		if (x == null)
			return new rec_get_picture_inf { nCode = CodeNoPlayer };
		return new rec_get_picture_inf { nIsModifyed = x.Icon != 0 };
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
				me.Blacks.Add(x.Account);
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
			return new rec_get_other_player_inf { nCode = CodeNoPlayer };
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
				//默认头像（<100）随便换；道具头像要背包里有（客户端发的是道具ID）；照片头像（>=1000）这里没有照片
				if (opt.nParam2 > 0 && opt.nParam2 < 100)
					me.Icon = opt.nParam2;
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
