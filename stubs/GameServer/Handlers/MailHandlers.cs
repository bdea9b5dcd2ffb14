// Stands in for the game's server: mail (MailModel).
using System;
using protobuf;

public class MailHandlers : Handlers
{
	public rec_get_mail_list Req_get_mail_list(Session session, req_get_mail_list req)
	{
		rec_get_mail_list rec = new rec_get_mail_list();
		rec.nMailList.AddRange(session.Player.Mails);
		return rec;
	}
}
