// Stands in for the game's server: its in-memory state, players by account (created on first login, lost on exit).
using System;
using System.Collections.Generic;
using protobuf;

public class Player
{
	public string Account;          //账号（客户端的 SdkManager.m_uid）
	public ulong PlayerID;          //玩家号码
	public ulong Token;             //rec_login_game 发出的令牌，req_login_gateway 用它验证
	public bool HasRole;            //是否已创建角色
	public string Name = "";
	public uint Sex;

	//新角色的初始数值
	public uint Level = 1;
	public uint Exp;
	public uint Gold = 1000;        //金币
	public long Beans = 10000;      //金豆
	public int Diamond;             //钻石
	public uint Flower;             //玫瑰
	public int Medal;               //勋章（兑换勋章宝箱、商城）
	public uint Energy = 20;        //精力
	public uint EnergyLimit = 20;
	public uint Cup;                //奖杯
	public ulong Icon;              //头像（0:按性别的默认头像）

	public ulong GangID;            //宗族（0:没有）
	public string GangName = "";
	public int GangDuty;            //宗族职位（EnumClubDuty: 1会长 2副会长 10成员）
	public int GangActive;          //在宗族中的活跃度
	public int GangRewardSta;       //活跃度奖励（0未结算 1可领取 2已领取）
	public int GangReward;          //结算的奖励金豆
	public int GangChatAct;         //本周活跃度中来自俱乐部聊天的部分（其余来自组队比赛）
	public DateTime GangDay;        //下面三项所属的日期
	public int GangPlayCnt, GangChatCnt, GangTeamRounds;    //今天组队比赛、俱乐部聊天得活跃度的次数，打完的团队模式局数
	public Session Session;         //登录网关后的连接（给在线的本人推送消息）
	public uint GameSta;            //牌局状态（0:不在牌局中）
	public uint GameMode;

	public List<CPackageItemInf> Items = new List<CPackageItemInf>();   //背包
	public List<CMailListInf> Mails = new List<CMailListInf>();         //邮件
	public Dictionary<string, rec_get_mail_detail> MailDetails = new Dictionary<string, rec_get_mail_detail>();  //邮件内容与附件（按邮件ID）
	public List<CTaskInf> Tasks = new List<CTaskInf>();                 //任务进度
	public int SignDays;                //本轮已签到的天数（0~7，签满7天后的第二天重新开始）
	public DateTime SignDate;           //最后一次签到的日期
	public long EnergyTick;             //精力上次恢复的时间（Unix秒）
	public DateTime EnergyDay;          //下面两项所属的日期
	public List<string> EnergyAskedToday = new List<string>();  //今天求助过的好友账号
	public uint EnergySentToday;        //今天回馈好友的次数
	public List<string> EnergyWanted = new List<string>();      //向我求助、我还没回馈的好友账号
	public List<string> EnergyGifts = new List<string>();       //送我能量、我还没领取的好友账号（一次一条）

	//银行（铸币工厂）
	public int FactoryLevel = 1;
	public int FactoryExp;          //本级内的经验
	public int FactoryDamage;       //被破坏程度%
	public int FactoryPollute;      //污染（粑粑坨数）
	public int FactoryCacheGold;    //铸好待收取的点券
	public int FactoryCacheBeans;   //兑换好待收取的金豆
	public List<FactoryMint> FactoryMints = new List<FactoryMint>();           //接待窗口
	public List<CFactoryGuestInf> FactoryGuests = new List<CFactoryGuestInf>(); //银行记录
	public List<string> FactoryCleanRequests = new List<string>();             //请我清理银行的玩家账号
	public DateTime FactoryHelpDay;  //今天求助清理的次数
	public int FactoryHelpAsked;
	public int Protector;           //警卫（转盘转到，最多3个）
	public int WheelEvent;          //转盘转到、还没做的操作（Configtb_wheel 的 id，0:没有）
	public List<Player> WheelTargets = new List<Player>();  //转盘偷取、打砸时给出的目标
	public Player WheelRich;        //转盘偷取给出的目标里的富豪（按列出时的金豆）
	public class Box { public int Type; public int ID; public long ReadyAt; }      //大厅宝箱：类型、Configtb_box 的 id（0:待兑换）、可领取的时刻
	public List<Box> Boxes = new List<Box>();
	public List<CLukyBoxInf> WheelBoxes = new List<CLukyBoxInf>();     //转盘幸运宝箱里已开的箱子
	public List<int> WheelBoxLayout = new List<int>();  //幸运宝箱洗牌后9个位置上的箱子（Configtb_wheel_box 的 id）
	public BattleRoom Room;         //所在的牌局房间（BattleHandlers）
	public DateTime RoundDay;       //下面两项所属的日期（BattleHandlers：对局奖励）
	public int RoundsToday;         //今天打完的局数
	public int RoundAwardsTaken;    //今天已领的对局奖励个数（下一个是 Configtb_game_reward 的第 RoundAwardsTaken+1 行）
	public int Rounds, Wins;        //打完的局数、赢的局数（本局筹码有进账为赢，个人中心的战绩）
	public int WinStreak, TopWins;  //当前连胜、最高连胜（WorldManager 的算法：输了筹码才断，团队模式没赢就断）

	//排位赛（StageHandlers）：胜点与每天的免费局，对局结算时由对局更新
	public int? StagePoint;             //胜点（null: 还没参加过，按段位表第一行的胜点）
	public DateTime StageDay;           //下面两项所属的日期
	public int StageFreePlayed;         //今天已打的免费局数
	public bool StageFreeRewardGot;     //今天的免费奖励已领取
	public List<int> StageRewards = new List<int>();    //已领过达成奖励的段位
	public List<string> PrivateMsgs = new List<string>();               //不在线时收到的私聊（CDChatMsg 的 JSON）
	public int GuideSta;             //新手指引（0:没开始 1:进行中 2:已完成）

	//好友（SocialHandlers）：粉丝由别人的关注列表算出
	public bool Online { get { return Session != null; } }
	public long OfflineTick;            //上次下线的时间（Unix秒）
	public bool FirstModify;            //已修改过角色信息（首次免费）
	public string Sign = "";            //文字签名
	public List<string> Follows = new List<string>();   //我关注的玩家账号（按关注时间）
	public List<string> Blacks = new List<string>();    //我屏蔽的玩家账号
	public List<KeyValuePair<string, DateTime>> Likes = new List<KeyValuePair<string, DateTime>>();   //给我的点赞（点赞者账号，时间）
	public Dictionary<string, string> Marks = new Dictionary<string, string>();   //我给别人的备注（按账号）
	public Dictionary<string, List<int>> Subscribes = new Dictionary<string, List<int>>();   //我订阅的别人的提醒（1 上线，2 开局）

	public ulong TeamID;            //所在的队伍（0:没有）
	public rec_stage_result StageResult;    //还没看到的上赛季结算（StageHandlers）
	public Dictionary<string, long> BlackTicks = new Dictionary<string, long>();   //屏蔽的时间（Unix秒，按账号）
	public List<Enemy> Enemies = new List<Enemy>();     //仇人：在转盘上偷取、打砸过我的玩家（最近的在前）
	public List<Picture> Pictures = new List<Picture>();   //相册（照片ID从1000起，通过审核的可作头像）
	public class Picture { public ulong ID; public string Url = ""; public int Pass; public int Watch; public List<string> Likers = new List<string>(); }   //Pass：0 审核中，1 通过
	public int GirlPrivil;              //妹子认证（-1 审核中）
	public string GirlVoice = "";       //妹子认证提交的语音（时长+语音码）
	public ulong GirlPic;               //妹子认证提交的照片
	public long GirlSubmitTick, GirlVerifyTick;   //妹子认证提交、审核的时间（Unix秒）
	public class Enemy { public string Account; public int[] Acts = new int[3]; public string LastAct = ""; public long Tick; }   //Acts：丢粑粑、偷取、打砸的次数；LastAct "类型-参数"
}

/// <summary>银行的一个接待窗口：nSta 1 办理中 2 等待中 3 空闲；办理中的在 EndTime 完成</summary>
public class FactoryMint
{
	public int Sta = 3;
	public int Level;
	public bool Buy;
	public DateTime EndTime;
}

/// <summary>宗族（俱乐部）</summary>
public class Club
{
	public ulong ID;
	public string Name = "";
	public string Notice = "";
	public int Level = 1;               //俱乐部等级（机密部门 1）
	public int FinanceLevel = 1;        //财政部门（2）
	public int DevelopLevel = 1;        //发展部门（3）
	public int LvlupType;               //升级中的部门（0:没有）
	public long LvlupEnd;               //升级完成的时刻（秒）
	public int Fund;                    //基金
	public int FeeDays;                 //连续赤字天数
	public List<ulong> Members = new List<ulong>();     //成员的玩家号码
	public List<ulong> Applies = new List<ulong>();     //申请入会的玩家号码
	public List<ulong> Invites = new List<ulong>();     //被邀请入会的玩家号码
	public List<GangLog> Logs = new List<GangLog>();    //日志，早的在前
}

public class GameState
{
	public Dictionary<string, Player> Players = new Dictionary<string, Player>();
	public List<CActivityInf> Activities = new List<CActivityInf>();   //开放中的活动
	public List<Club> Clubs = new List<Club>();                         //宗族（俱乐部）
	public DateTime ClubWeek;           //俱乐部活跃度所属的周（周一；换周时结算活跃度奖励）
	public List<string> WorldMsgs = new List<string>();                 //世界聊天记录（旧的在前）
	public ulong StageBeansPool;        //排位赛奖金池（参赛服务费按比例投入）
	public Dictionary<ulong, Team> Teams = new Dictionary<ulong, Team>();   //组队中的队伍（按队伍号）
	public ulong NextTeamID = 1;
	public int StageSeason;             //已结算到的排位赛季（0:服务器刚启动）
	ulong m_nextPlayerID = 10001;

	/// <summary>按账号取玩家，第一次登录时创建（还没有角色）</summary>
	public Player GetPlayer(string account)
	{
		Player player;
		if (!Players.TryGetValue(account, out player))
		{
			player = new Player { Account = account, PlayerID = m_nextPlayerID++ };
			Players[account] = player;
		}
		return player;
	}
}
