// Stands in for the game's server: the new player's guide (GuideManager.reqGuide). The client asks with nOpt 1 when a
// new player's guide starts (GuideManager.CheckGuided) and with nOpt 2 when it is done or skipped
// (GuideManager.SetHasGuided); the server keeps that progress with the player.
// The guide's teaching battles are played by the client itself (WorldManager.TeachingStep, and TeachingTeamStep for the
// team guide from row 201: fixed dice, turns, teammates' talk and settlement); its player is in no room here, so a
// req_shaking sent meanwhile gets the silent "not in a room" answer.
using protobuf;

public class GuideHandlers : Handlers
{
	public rec_guide Req_guide(Session session, req_guide req)
	{
		Player p = session.Player;
		//完成后不再退回“进行中”
		if (p.GuideSta != 2)
		{
			if (req.nOpt == 2)
				SocialHandlers.PushSuggest(State, p);      //新手指引完成后推荐好友
			p.GuideSta = req.nOpt;
		}
		return new rec_guide { nCode = 0 };
	}
}
