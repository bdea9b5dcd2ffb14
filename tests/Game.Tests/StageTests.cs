using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

// Stages, as a player opens them from the hall's "排位赛" button: below the level limit the game's own refusal; a
// level-5 player who has played the day's free game sees the points and free games, the stage table, takes the free
// reward, resets the points that fell below the first stage for diamonds, reads the rules and the hero rank. After a
// season's end the stage screen shows the season result; its start opens the stage's team room, whose start enters a
// stage game, whose round moves the points.
public class StageTests
{
	const string Battle = "UGUIRootCanvas/contentLayer/PanelHallBattle/MatchFrame/BtnStage";
	const string Stage = "UGUIRootCanvas/contentLayer/PanelStage/frame/";
	const string Pop = "UGUIRootCanvas/popLayer/";
	const string Tip = "UGUIRootCanvas/tipLayer/PanelTip/frame/";
	const string Room = "UGUIRootCanvas/contentLayer/PanelTeamRoom/room_frame/";
	const string Ok = Tip + "btnOk";
	const string BattleUI = "UGUIRootCanvas/contentLayer/PanelBattle";
	const string Dice = BattleUI + "/MainPlayer/Dice";

	//每0.25秒看一眼（输赢的胜点只停留片刻）
	static string Looks(int seconds)
	{
		return string.Concat(Enumerable.Repeat("wait 0.25\nscreen\n", seconds * 4));
	}

	static Player NewPlayer(string name, uint level)
	{
		Player p = Play.State.GetPlayer("stage_" + Guid.NewGuid().ToString("N").Substring(0, 8));
		p.HasRole = true;
		p.Name = name;
		p.Level = level;
		return p;
	}

	[Fact]
	public void StageScreensFreeRewardResetAndHeroes()
	{
		Player low = NewPlayer("新手", 1);
		Assert.Contains("Text \"玩家达到5级后才可参加排位赛\"", Play.Run(Play.NewDataDir(low.Account), "wait 8\nclick " + Battle + "\nwait 0.5\nscreen\nquit\n"));

		NewPlayer("王者甲", 9).StagePoint = 2650;
		NewPlayer("王者乙", 9).StagePoint = 2750;
		Player p = NewPlayer("排位", 5);
		p.StagePoint = 950;
		p.Diamond = 30;
		p.StageDay = DateTime.Today;
		p.StageFreePlayed = 1;
		string dir = Play.NewDataDir(p.Account);
		//这个玩家已经看过团队模式的指引
		File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"" + p.Account + "\",\"teamGuide" + p.PlayerID + "\":\"1\"}");
		string output = Play.Run(dir, "wait 8\nclick " + Battle + "\nwait 1.5\nscreen\n" +
			"click " + Stage + "FrameRight/BtnStage\nwait 1\nscreen\nclick " + Pop + "PanelStageLevel/frame/btnClose\nwait 0.5\n" +
			"click " + Stage + "FrameRight/BtnReward\nwait 1\nscreen\n" +
			"click " + Stage + "FrameRight/BtnReset\nwait 0.5\nscreen\nclick " + Ok + "\nwait 1\nscreen\n" +
			"click " + Stage + "BtnHelp\nwait 1\nscreen\nclick " + Pop + "PanelStageRule/frame/btn_close\nwait 0.5\n" +
			"click " + Stage + "BtnHero\nwait 1\nscreen\nquit\n");

		Assert.Contains("TxtPoint \"950\"\n          TxtFreeTime \"1/1\"\n          TxtCost \"500\"\n          BtnReset", output);
		Assert.Contains("TxtPage \"1/6\"", output);
		Assert.Contains("TxtPoint \"1100\"\n            TxtBean \"3000\"", output);
		Assert.Contains("PanelGetItemTips", output);
		Assert.Equal(10500, p.Beans);
		Assert.True(p.StageFreeRewardGot);
		Assert.Contains("Text \"是否花费20钻石，将当前胜点重置为1000\"", output);
		Assert.Contains("Text \"胜点重置成功\"", output);
		Assert.Contains("TxtPoint \"1000\"\n          TxtFreeTime", output);
		Assert.Equal(1000, p.StagePoint);
		Assert.Equal(10, p.Diamond);
		Assert.Contains("5.每天可免费参与1", output);
		string heroes = output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal));
		int a = heroes.IndexOf("TxtPlayer \"王者乙\"\n          TxtBean \"0\"\n          TxtRank \"1\"", StringComparison.Ordinal);
		int b = heroes.IndexOf("TxtPlayer \"王者甲\"\n          TxtBean \"0\"\n          TxtRank \"2\"", StringComparison.Ordinal);
		Assert.True(a >= 0 && a < b, heroes);
	}

	//星的列表（ListStar 在第 depth 层）
	static string Stars(int n, int grade, int depth = 4)
	{
		string pad = new string(' ', depth * 2);
		return "ListStar\n" + string.Concat(Enumerable.Repeat(pad + "  Item\n" + pad + "    ImgStar [grade_star_" + grade + "]\n", n));
	}

	//上赛季王者3的玩家打开排位赛：先看到赛季结算（胜点、巅峰榜名次、奖金池的一份、星），再看到新旧赛季的段位；
	//胜点退回一半后是铂金1，开始排位打开排位赛的队伍房间，房间的开始进入一局：开牌后按桌上的骰子输赢胜点，升到新段位时看到段位达成和它的星
	[Fact]
	public void SeasonResultThenALevelPlayedToItsStars()
	{
		Player p = NewPlayer("段位", 6);
		p.StagePoint = 2800;
		p.StageRewards.AddRange(new[] { 102, 103, 201, 202, 203, 301, 302, 303, 401 });
		int season = StageHandlers.Season(DateTime.Now);
		int heroes;
		lock (Play.State)
		{
			Play.State.StageSeason = season - 1;
			Play.State.StageBeansPool = 9000;
			heroes = Play.State.Players.Values.Count(o => o.HasRole && StageHandlers.Stage(o) / 100 == 6);
		}
		int share = 9000 / heroes;
		string dir = Play.NewDataDir(p.Account);
		//这个玩家已经看过团队模式和新手的指引
		File.WriteAllText(Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"" + p.Account + "\",\"teamGuide" + p.PlayerID + "\":\"1\",\"newHandSign" + p.PlayerID + "\":\"1\"}");
		Task<string> run = Task.Run(() => Play.Run(dir, "wait 8\nclick " + Battle + "\nwait 2\nscreen\n" +
			"click " + Pop + "PanelStageResult/frame/BtnClose\nwait 1.5\nscreen\nclick " + Pop + "PanelStageResultChange/frame/BtnClose\nwait 1\n" +
			"click " + Stage + "FrameRight/BtnStart\nwait 6\nscreen\nclick " + Room + "start_btn\nwait 8\n" +
			"click " + BattleUI + "/MainPlayer/PlayerAdd/BtnNo\nwait 1.5\n" +
			"click " + Dice + "\nclick " + Dice + "\nwait 0.5\nclick " + BattleUI + "/MainPlayer/PlayerControl/BtnCall\n" + Looks(4) +
			"click " + Dice + "\nclick " + Dice + "\nwait 1\nclick " + Tip + "btnCancel\n" + Looks(6) + "quit\n"));
		BattleTests.Settled settled = BattleTests.Settled.Watch(p, run);
		string output = run.Result;

		Assert.Contains(Stars(3, 6) + "        TxtPoint \"2800\"\n        TxtRank \"1\"\n        TxtBean \"" + share + "\"", output);
		Assert.Contains("TxtSeason \"第" + (season - 1) + "赛季\"\n          " + Stars(3, 6, 5), output);
		Assert.Contains("TxtSeason \"第" + season + "赛季\"\n          " + Stars(1, 4, 5), output);
		Assert.Contains("TxtPoint \"1900\"\n          TxtFreeTime \"0/1\"", output);
		//开始排位只建排位赛的队伍，还没有入座；队伍房间的开始才进入排位赛
		string room = output.Split("> screen")[3].Split("\n> ")[0];
		Assert.Contains("info_txt \"排位赛\"", room);
		Assert.DoesNotContain("PanelBattle", room);

		Assert.NotNull(settled);
		int total = settled.Dice.Values.Sum(d => BattleHandlers.CountDice(d, settled.CurPoint, settled.OnesCalled));
		Assert.Contains("TxtNum \"总共" + total + "\"", output);
		bool callerWins = total >= settled.CurNum;
		ulong me = settled.Me;
		int times = settled.Doubled.Contains(settled.OpenerID) || settled.Doubled.Contains(settled.CalledID) ? 2 : 1;    //开牌或被开的人加倍过
		int change = times * (50 + 125);    //铂金场底注50，段位结算再加注的2.5倍
		if (me == settled.OpenerID || me == settled.CalledID)
		{
			bool win = (me == settled.CalledID) == callerWins;
			Assert.Contains(win ? "PanelBattleTipsWin" : "PanelBattleTipsLose", output);
			Assert.Equal(win ? 1900 + change : 1900 - change, p.StagePoint);
			if (win && times == 1)
			{
				//升到铂金2：段位达成奖励12000金豆，两颗星
				Assert.Contains("PanelStageReach\n      frame\n        Light\n        Effect\n          UI_shanguang\n        ImgGrade [grade_4_s]\n        ImgLv [grade_4_2]\n        ImgText [ART_grade_4]\n        " + Stars(2, 4), output);
				Assert.Equal(10000 + share + 12000, p.Beans);
				Assert.Contains(402, p.StageRewards);
			}
			else if (!win)
			{
				Assert.DoesNotContain("PanelStageReach", output);
				Assert.Equal(10000 + share, p.Beans);
			}
		}
		else
		{
			Assert.Equal(1900, p.StagePoint);
			Assert.DoesNotContain("PanelStageReach", output);
		}
		Assert.Equal(1, p.StageFreePlayed);
	}
}
