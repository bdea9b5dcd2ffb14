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
	public uint Energy = 20;        //精力
	public uint EnergyLimit = 20;
	public uint Cup;                //奖杯
	public ulong Icon;              //头像（0:按性别的默认头像）

	public ulong GangID;            //宗族（0:没有）
	public string GangName = "";
	public List<ulong> GangApplies = new List<ulong>();     //申请加入本人宗族的玩家
	public uint GameSta;            //牌局状态（0:不在牌局中）
	public uint GameMode;

	public List<CPackageItemInf> Items = new List<CPackageItemInf>();   //背包
	public List<CMailListInf> Mails = new List<CMailListInf>();         //邮件
	public Dictionary<string, rec_get_mail_detail> MailDetails = new Dictionary<string, rec_get_mail_detail>();  //邮件内容与附件（按邮件ID）
	public List<CTaskInf> Tasks = new List<CTaskInf>();                 //任务进度
}

public class GameState
{
	public Dictionary<string, Player> Players = new Dictionary<string, Player>();
	public List<CActivityInf> Activities = new List<CActivityInf>();   //开放中的活动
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
