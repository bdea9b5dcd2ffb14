using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using protobuf;
using Xunit;

// The lucky wheel, as a player uses it: the hall's 转盘 button, one spin that costs energy and whose drawn row is
// applied to the player; and an exchange that the player cannot pay. Steal and destroy are written in the target's bank record.
public class WheelTests
{
	const string Hall = "UGUIRootCanvas/contentLayer/PanelHallBattle/BtnWheelBonus";
	const string Wheel = "UGUIRootCanvas/contentLayer/PanelWheelBonus/frame";

	static Player NewRole(string account)
	{
		Player p = Play.State.GetPlayer(account);
		p.HasRole = true;
		p.Name = "转盘手";
		return p;
	}

	[Fact]
	public void ASpinCostsEnergyAndGivesItsRow()
	{
		Player p = NewRole("wheel-spin");
		long beans = p.Beans;
		uint gold = p.Gold, energy = p.Energy;
		string output = Play.Run(Play.NewDataDir("wheel-spin"), "wait 8\nclick " + Hall + "\nwait 2\nscreen\n" +
			"click " + Wheel + "/BtnStart\nwait 10\nscreen\nquit\n");

		Assert.Contains("Item6\n              Text \"兑换\"", output);
		Assert.Contains("Text \"20/20\"", output);
		// 转一次花10点能量，抽中的那一行（Configtb_wheel）已加到玩家身上：金豆、点券、能量、警卫，或留下要做的操作
		// （偷取、打砸没有目标时补偿1000金豆）
		bool applied = p.Beans - beans is 500 or 1000 or 2000 || p.Gold - gold is 10 or 20
			|| p.Energy + 10 - energy is 5 or 10 || p.Protector == 1 || p.WheelEvent is 3 or 6 or 7 or 9;
		Assert.True(applied);
		Assert.Equal(1, (p.Beans != beans ? 1 : 0) + (p.Gold != gold ? 1 : 0) + (p.Energy + 10 != energy ? 1 : 0)
			+ (p.Protector != 0 ? 1 : 0) + (p.WheelEvent != 0 ? 1 : 0));
		Assert.Contains("Text \"" + p.Energy + "/20\"", output);
	}

	// A spin left an exchange to do (rows' [3,[2000,20]]: 2000 beans for 20 coupons); the wheel offers it again on
	// opening, and with too few beans the exchange is refused with the game's message.
	[Fact]
	public void AnExchangeWithTooFewBeansIsRefused()
	{
		Player p = NewRole("wheel-exchange");
		p.WheelEvent = 6;
		p.Beans = 1500;
		string output = Play.Run(Play.NewDataDir("wheel-exchange"), "wait 8\nclick " + Hall + "\nwait 2\nscreen\n" +
			"click UGUIRootCanvas/popLayer/PanelWheelExchange/frame/BtnExchange\nwait 0.5\nscreen\nquit\n");

		Assert.Contains("TxtBean \"2000\"\n        TxtCoin \"20\"", output);
		Assert.Contains("金豆不足，是否前往兑换金豆？", output);
		Assert.Equal(1500, p.Beans);
		Assert.Equal(6, p.WheelEvent);
	}

	// A spin left a steal to do: the wheel offers it on opening with (up to three of) the other players as targets;
	// stealing before choosing one gets the game's message, then the chosen target's beans go to the thief, and its bank
	// records it. While the thief chooses, another listed player's beans pass the listed rich one's: guessing the rich one
	// (x2) is still judged from the beans listed, as the panel judges it.
	[Fact]
	public void StealingTakesFromTheChosenTarget()
	{
		Player rich = NewRole("wheel-rich");
		rich.Name = "富豪";
		rich.Beans = 200000;
		NewRole("wheel-mark");
		Player p = NewRole("wheel-thief");
		p.WheelEvent = 3;
		const string Steal = "UGUIRootCanvas/popLayer/PanelWheelSteal/frame";
		Task<string> run = Task.Run(() => Play.Run(Play.NewDataDir("wheel-thief"), "wait 8\nclick " + Hall + "\nwait 2\nscreen\n" +
			"click " + Steal + "/BtnSteal\nwait 0.3\nscreen\n" +
			"click " + Steal + "/List/Person1\nwait 1.2\nclick " + Steal + "/BtnSteal\nwait 2\nscreen\nquit\n"));
		Assert.True(SpinWait.SpinUntil(() => p.WheelTargets.Count >= 2, 30000));
		Thread.Sleep(300);
		Player first = p.WheelTargets[0], listedRich = p.WheelTargets.Find(o => o.Beans == p.WheelTargets.Max(t => t.Beans));
		Player passer = listedRich == first ? p.WheelTargets[1] : first;
		long passerBeans = passer.Beans, firstBeans = first.Beans;
		first.Protector = 0;
		passer.Beans = listedRich.Beans + 1000;
		string output = run.Result;
		passer.Beans = passerBeans;     //the targets may be other tests' players: their beans stay as those tests left them
		first.Beans = firstBeans;

		Assert.Contains("Text \"请选择要偷取的目标\"", output);
		Assert.Contains("        Result\n          BtnSure", output);
		Assert.Equal(0, p.WheelEvent);
		Assert.Contains(listedRich == first ? "TextTip \"恭喜您猜到了富豪！偷取到\"" : "TextTip \"很遗憾！你猜错了富豪，仅偷取到\"", output);
		Assert.Equal(listedRich == first, output.Contains("x2"));
		Assert.Equal((int)EnumFactoryRecordType.steal, first.FactoryGuests.Last().nMsgType);
	}

	// A spin left the lucky box: its nine boxes are shown, shuffled, and the first one turned is free; the next costs
	// 2 coupons; the record shows the turned box as step 1.
	[Fact]
	public void TurningLuckyBoxes()
	{
		Player p = NewRole("wheel-box");
		p.WheelEvent = 9;
		p.WheelBoxLayout.AddRange(new[] { 8, 1, 2, 3, 4, 5, 6, 7, 9 });
		long beans = p.Beans;
		const string Box = "UGUIRootCanvas/popLayer/PanelWheelBox/frame";
		uint gold = p.Gold;
		string output = Play.Run(Play.NewDataDir("wheel-box"), "wait 8\nclick " + Hall + "\nwait 2\nscreen\n" +
			"click " + Box + "/BtnAction\nwait 3\nclick " + Box + "/Content/Grid/Item[0]\nwait 1\nscreen\n" +
			"wait 1\nclick " + Box + "/Content/Grid/Item[1]\nwait 0.3\nscreen\nclick " + Box + "/TipFrame/BtnSure\nwait 1\n" +
			"click " + Box + "/BtnRecord\nwait 1\nscreen\nquit\n");
		Assert.Contains("Text \"<color='#FFEC17'>2 </color>翻开？\"", output);
		Assert.Contains("Text \"20000\"\n              LevelBg [level_item_o]\n              Step\n                Text \"第1步\"", output);
		Assert.Contains("Text \"500\"\n              LevelBg [level_item_g]\n              Step\n                Text \"第2步\"", output);
		Assert.Equal(beans + 20000 + 500, p.Beans);
		Assert.Equal(gold - 2, p.Gold);
		Assert.Equal(2, p.WheelBoxes.Count);
	}

	// A spin left a destroy to do: the wheel offers another player's bank, and smashing it pays the smasher.
	[Fact]
	public void DestroyingAnotherPlayersBank()
	{
		NewRole("wheel-victim");
		Player p = NewRole("wheel-smasher");
		p.Name = "砸场子";
		p.WheelEvent = 7;
		long beans = p.Beans;
		const string Destroy = "UGUIRootCanvas/popLayer/PanelWheelDestroy/frame";
		string output = Play.Run(Play.NewDataDir("wheel-smasher"), "wait 8\nclick " + Hall + "\nwait 2\nscreen\n" +
			"click " + Destroy + "/BtnDestroy\nwait 3\nscreen\nquit\n");
		Assert.Contains("TxtDestroy \"破坏程度：", output);
		Assert.Contains("TxtBean \"<color='#FFEC17'>1000金豆</color>\"", output);
		Assert.Equal(beans + 1000, p.Beans);     //打砸成功或被警卫挡住都得1000金豆
		Assert.Equal(0, p.WheelEvent);

		//被打砸的玩家在银行记录里看到
		Player victim = Play.State.Players.Values.Single(o => o.FactoryGuests.Exists(g => g.nName == "砸场子"));
		string record = Play.Run(Play.NewDataDir(victim.Account), "wait 8\nclick UGUIRootCanvas/contentLayer/PanelHallBattle/BtnCastingFactory\nwait 2\n" +
			"click UGUIRootCanvas/contentLayer/PanelFactory/frame/BtnRecord\nwait 2\nscreen\nquit\n");
		Assert.Matches("【砸场子】</color>(打砸了您的银行；抢走{@@@,icon_coin}10,并造成20%破坏|意图打砸您的银行，警卫顽强抵抗，没有造成损失！)", record);
	}
}
