// Stands in for the game's server: the login path of LoginModel. req_login_game (login connection) gives a token and
// the gateway address, and says whether the account still has to create its role (nCreateRole); req_create_role
// creates it; req_login_gateway (game connection) checks the client's Hmac of the token and binds the session.
using System;
using protobuf;

public class LoginHandlers : Handlers
{
	const uint CodeVerifyFailed = 1;        //网关验证失败

	public rec_login_game Req_login_game(Session session, req_login_game req)
	{
		Player p = State.GetPlayer(req.nUID);
		//Hamc.checkEncode 取令牌十进制文字的前8个字节，令牌至少8位
		p.Token = (ulong)Random.Shared.NextInt64(10000000L, 10000000000000L);
		return new rec_login_game()
		{
			nToken = p.Token,
			nGatewayAddr = session.LocalAddress,
			nCreateRole = !p.HasRole,
			nUID = p.Account,
			nAccount = p.Account,
		};
	}

	public rec_create_role Req_create_role(Session session, req_create_role req)
	{
		Player p = State.GetPlayer(req.nUID);
		p.Name = req.nName;
		p.Sex = req.nSex;
		p.HasRole = true;
		PackageHandlers.GiveNewRoleItems(p);      //新角色送的道具
		MailHandlers.SendNewRoleMails(p);
		return new rec_create_role();
	}

	public rec_login_gateway Req_login_gateway(Session session, req_login_gateway req)
	{
		Player p;
		if (!State.Players.TryGetValue(req.nUID, out p) || p.Token == 0 || Hamc.checkEncode(p.Token, req.nCToken) != req.nHmac)
			return new rec_login_gateway() { nCode = CodeVerifyFailed };
		session.Player = p;
		p.Session = session;
		SocialHandlers.NotifyOnline(State, p);     //订阅了上线提醒的玩家
		HallHandlers.SendNotices(session);      //系统公告广播
		session.Send(new rec_login_gateway()
		{
			nPlayerID = p.PlayerID,
			nGameSta = p.GameSta,
			nMode = p.GameMode,
		});
		ChatHandlers.OnLogin(State, session);     //登录后推送的聊天
		return null;
	}
}
