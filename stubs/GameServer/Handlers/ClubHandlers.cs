// Stands in for the game's server: clubs, 宗族 (ClubModel).
using System;
using protobuf;

public class ClubHandlers : Handlers
{
	//是否有申请加入宗族的消息（宗族红点）
	public rec_have_gang_apply_msg Req_have_gang_apply_msg(Session session, req_have_gang_apply_msg req)
	{
		return new rec_have_gang_apply_msg() { nHaveMsg = session.Player.GangApplies.Count > 0 ? 1 : 0 };
	}
}
