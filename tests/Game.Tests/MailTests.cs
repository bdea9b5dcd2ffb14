using System;
using System.Linq;
using System.Threading.Tasks;
using protobuf;
using Xunit;

// Mail, as a player uses it: the hall's mail button, the list of the mails the server holds, a mail's sender and
// content, and taking its attachment.
public class MailTests
{
	const string Hall = "UGUIRootCanvas/popLayer/PanelHall/bFrame/bottom/btnMail";
	const string Mail = "UGUIRootCanvas/popLayer/PanelMail";

	static Player NewRole(string account)
	{
		Player p = Play.State.GetPlayer(account);
		p.HasRole = true;
		p.Name = "邮差";
		return p;
	}

	[Fact]
	public void TakingTheWelcomeAttachmentGivesItsBeans()
	{
		Player p = NewRole("mail-reader");
		MailHandlers.SendNewRoleMails(p);
		long beans = p.Beans;
		string output = Play.Run(Play.NewDataDir("mail-reader"), "wait 8\nclick " + Hall + "\nwait 2\nscreen\n" +
			"click " + Mail + "/mail_list/content/Render[0]\nwait 1\nscreen\n" +
			"click " + Mail + "/mail_content/content/get_btn\nwait 0.5\nscreen\nquit\n");

		Assert.Contains("title_txt \"欢迎新玩家\"\n            desc_txt \"系统\"", output);
		Assert.Contains("title_txt \"新手礼包\"", output);
		Assert.Contains("Text \"欢迎来到游戏！送你5000金豆，快去牌局里试试手气吧。\"", output);
		Assert.Contains("Text \"X5000\"\n          get_btn [button]", output);
		Assert.Contains("Text \"领取成功\"", output);
		Assert.Equal(beans + 5000, p.Beans);
		Assert.Equal(1, p.MailDetails[p.Mails[0].nMailID].nSta);
	}

	// The same mail open on two phones: the one that takes the attachment second is refused with the game's message,
	// and the beans come once.
	[Fact]
	public async Task AnAttachmentIsTakenOnlyOnce()
	{
		Player p = NewRole("mail-twice");
		MailHandlers.SendMail(p, "系统", "补偿", "服务器维护补偿", new CMailItems { nType = 2, nCount = 5000 });
		long beans = p.Beans;
		string open = "wait 8\nclick " + Hall + "\nwait 2\nclick " + Mail + "/mail_list/content/Render[0]\nwait 1\nscreen\n";
		Task<string> late = Task.Run(() => Play.Run(Play.NewDataDir("mail-twice"), open + "wait 16\nclick " + Mail + "/mail_content/content/get_btn\nwait 0.5\nscreen\nquit\n"));
		await Task.Delay(8000);     //一个登录完了另一个再登录
		string first = Play.Run(Play.NewDataDir("mail-twice"), open + "wait 1\nclick " + Mail + "/mail_content/content/get_btn\nwait 0.5\nscreen\nquit\n");
		string second = await late;

		Assert.Contains("Text \"领取成功\"", first);

		Assert.Contains("get_btn [button]", second);
		Assert.Contains("Text \"邮件已经领取过了！\"", second);
		Assert.DoesNotContain("领取成功", second);
		Assert.Equal(beans + 5000, p.Beans);
	}

	// A rented item taken from a mail while one is held: its time is extended, as the mall's re-rent does.
	[Fact]
	public void ARentedItemFromAMailExtendsItsTime()
	{
		Player p = NewRole("mail-rent");
		p.Items.Add(new CPackageItemInf { nItemID = 20001, nCount = 1, nTick = 3600 });
		MailHandlers.SendMail(p, "系统", "补偿", "青铜骰盅（7天）", new CMailItems { nType = -1, nID = 20001, nCount = 1, nExpire = 604800 });
		string output = Play.Run(Play.NewDataDir("mail-rent"), "wait 8\nclick " + Hall + "\nwait 2\nclick " + Mail + "/mail_list/content/Render[0]\nwait 1\n" +
			"click " + Mail + "/mail_content/content/get_btn\nwait 0.5\nscreen\nquit\n");

		Assert.Contains("Text \"领取成功\"", output);
		CPackageItemInf item = p.Items.Single();
		Assert.Equal(1, item.nCount);
		Assert.Equal(3600 + 604800, item.nTick);
	}

	// The gift-pack mail's two attachments: each tap on the tips shows the next one, and after the last the tips close.
	[Fact]
	public void TheTipsOfTwoAttachmentsCloseAfterTheLast()
	{
		Player p = NewRole("mail-pack");
		MailHandlers.SendNewRoleMails(p);
		const string Tips = "UGUIRootCanvas/tipLayer/PanelGetItemTips";
		string[] screens = Play.Run(Play.NewDataDir("mail-pack"), "wait 8\nclick " + Hall + "\nwait 2\n" +
			"click " + Mail + "/mail_list/content/Render[1]\nwait 1\nclick " + Mail + "/mail_content/content/get_btn\nwait 1.5\nscreen\n" +
			"click " + Tips + "\nwait 2\nscreen\nclick " + Tips + "\nwait 2\nscreen\nquit\n").Split("> screen");

		Assert.Contains("name \"青铜骰盅 (7天)\"", screens[1]);
		Assert.Contains("ItemIcon0 [icon_flower]", screens[2]);
		Assert.DoesNotContain("PanelGetItemTips", screens[3]);
	}
}
