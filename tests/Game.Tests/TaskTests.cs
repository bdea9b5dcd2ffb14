using System;
using System.Threading.Tasks;
using protobuf;
using Xunit;

// Tasks and the daily sign-in, as a player meets them: the hall offers the day's sign-in to a player who has played
// before, the hall's task button lists the task table's tasks with their progress, and a finished task's reward is
// taken.
public class TaskTests
{
	const string Hall = "UGUIRootCanvas/popLayer/PanelHall/bFrame/bottom";
	const string Sign = "UGUIRootCanvas/popLayer/PanelSignReward";
	const string TaskPanel = "UGUIRootCanvas/popLayer/PanelTask";

	static Player NewRole(string account)
	{
		Player p = Play.State.GetPlayer(account);
		p.HasRole = true;
		p.Name = "签到人";
		p.Exp = 10;     //玩过的玩家（新手指引已过），大厅会弹出签到
		return p;
	}

	[Fact]
	public void SigningInAndTakingAFinishedTaskAddTheirRewards()
	{
		Player p = NewRole("task-signer");
		TaskHandlers.GiveTasks(p);
		CTaskInf team = p.Tasks.Find(t => t.nTaskID == 2);     //完成1局团队模式：已完成，奖励20金币
		team.nProce1 = 1;
		team.nSta = 2;
		long beans = p.Beans;
		uint gold = p.Gold;

		string output = Play.Run(Play.NewDataDir("task-signer"), "wait 8\nscreen\nclick " + Sign + "/frame/confirm_btn\nwait 1\nscreen\n" +
			"click " + Hall + "/btnTask\nwait 2\nscreen\nclick " + TaskPanel + "/frame/task_list/content/Render[0]/action_btn\nwait 1.5\nscreen\nquit\n");

		Assert.Contains("desc_txt \"第7天\"", output);
		Assert.Equal(1, p.SignDays);
		Assert.Equal(beans + 1000, p.Beans);        //第1天：1000金豆
		Assert.Contains("desc_txt \"完成3局自由模式\"", output);
		Assert.Contains("progress_txt \"0/3\"", output);
		Assert.Contains("desc_txt \"在商城购买1次道具\"", output);
		Assert.Contains("progress_txt \"1/1\"\n              mark", output);      //领过的任务排在最后，打上已领取
		Assert.Equal(3, team.nSta);
		Assert.Equal(gold + 20, p.Gold);
	}

	// The day's sign-in open on two phones: the one that signs second is refused with the game's message, and the
	// reward comes once.
	[Fact]
	public async Task ASecondSignInTheSameDayIsRefused()
	{
		Player p = NewRole("task-twice");
		long beans = p.Beans;
		Task<string> late = Task.Run(() => Play.Run(Play.NewDataDir("task-twice"), "wait 8\nscreen\nwait 10\nclick " + Sign + "/frame/confirm_btn\nwait 1\nscreen\nquit\n"));
		await Task.Delay(8000);     //一个登录完了另一个再登录
		string first = Play.Run(Play.NewDataDir("task-twice"), "wait 8\nclick " + Sign + "/frame/confirm_btn\nwait 1\nscreen\nquit\n");
		string second = await late;

		Assert.Contains("PanelGetItemTips", first);
		Assert.Contains("Text \"今天已经签到过了，明天再来吧\"", second);
		Assert.DoesNotContain("PanelGetItemTips", second);
		Assert.Equal(1, p.SignDays);
		Assert.Equal(beans + 1000, p.Beans);
	}

	// A task's progress comes from what the player does: the mall task's 去完成 leads to the mall, an item bought there
	// finishes it, and back in the task list its reward is taken.
	[Fact]
	public void BuyingInTheMallFinishesTheMallTask()
	{
		Player p = NewRole("task-buyer");
		p.SignDays = 1;
		p.SignDate = DateTime.Now.Date;     //今天已签到，大厅不弹签到
		const string Mall = "UGUIRootCanvas/contentLayer/PanelMall/frame/";
		string output = Play.Run(Play.NewDataDir("task-buyer"), "wait 8\nclick " + Hall + "/btnTask\nwait 2\nscreen\n" +
			"click " + TaskPanel + "/frame/task_list/content/Render[2]/action_btn\nwait 2\nclick " + Mall + "btn_list/item_btn\nwait 1\n" +
			"click " + Mall + "Contents/item/item_item/DataGrid/Item[0]/Button1\nwait 1\nclick UGUIRootCanvas/tipLayer/PanelTip/frame/btnOk\nwait 1\n" +
			"click " + Mall + "back\nwait 1\nclick UGUIRootCanvas/contentPopLayer/PanelHall/bFrame/bottom/btnTask\nwait 2\nscreen\n" +
			"click " + TaskPanel + "/frame/task_list/content/Render[0]/action_btn\nwait 1.5\nscreen\nquit\n");

		string before = output.Substring(0, output.IndexOf("> click " + TaskPanel, StringComparison.Ordinal));
		Assert.Contains("desc_txt \"在商城购买1次道具\"\n              reward_txt \"x300\"\n              pb\n                value [fill 0.00]\n                progress_txt \"0/1\"", before);
		Assert.Contains("desc_txt \"在商城购买1次道具\"\n              reward_txt \"x300\"\n              pb\n                value [fill 1.00]\n                progress_txt \"1/1\"\n              action_btn [Button_G_s] [button]\n                Text \"领取\"", output);
		Assert.Contains("PanelGetItemTips", output);
		CTaskInf mall = p.Tasks.Find(t => t.nTaskID == 3);
		Assert.Equal(3, mall.nSta);
		Assert.Equal(10000 - 500 + 300, p.Beans);      //小喇叭500金豆，任务奖励300金豆
	}
}
