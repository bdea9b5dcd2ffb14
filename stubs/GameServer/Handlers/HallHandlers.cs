// Stands in for the game's server: the hall's broadcast, which the client shows on its TV (WorldManager.Rec_brocast_msg
// → UIManager.ShowTv). The server's notices are the rows of the game's notice table (src/Assets/Config/Configtb_notice.txt:
// content 广播内容, times 广播次数). After a player enters the game (gateway login) the server broadcasts them to him in
// rounds, as rec_brocast_msg of type EnumTvType.all: the first round a few seconds later (entering the hall clears the
// TV: UIManager.DestroyAllPanel), then one round a minute, each notice in as many rounds as its times.
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using protobuf;
using UnityEngine;

public class HallHandlers : Handlers
{
	const int FirstNoticeDelay = 5000;      //进入游戏后第一轮公告（毫秒）
	const int NoticeInterval = 60000;       //公告轮播间隔（毫秒）

	static readonly Lazy<Configtb_notice> s_notices = new Lazy<Configtb_notice>(Table<Configtb_notice>);

	/// <summary>系统公告广播：进入游戏后按轮播出，每条公告播 times 轮</summary>
	public static void SendNotices(Session session)
	{
		Configtb_noticeLine[] notices = s_notices.Value.m_dataArr;
		int rounds = notices.Length == 0 ? 0 : notices.Max(n => n.times);
		Task.Run(async () =>
		{
			for (int round = 0; round < rounds; round++)
			{
				await Task.Delay(round == 0 ? FirstNoticeDelay : NoticeInterval);
				rec_brocast_msg rec = new rec_brocast_msg { nType = (int)EnumTvType.all };
				rec.nMsg.AddRange(notices.Where(n => n.times > round).Select(n => n.content));
				try
				{
					session.Send(rec);
				}
				catch (Exception e) when (e is IOException || e is ObjectDisposedException || e is InvalidOperationException)
				{
					return;     //玩家已离线
				}
			}
		});
	}
}
