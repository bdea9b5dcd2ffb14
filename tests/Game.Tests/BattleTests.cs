using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Xunit;

// The dice battle, as a player plays it: the hall's battle entry, quick start, matching, the room with two stand-in
// opponents; the player doubles, opening before anyone has called is refused, then a call; the player asks to leave
// (the exit tips: the round is on, so it is "leave when the round ends"), opens when the turn comes back (or the
// opponents open, and the player backs the call in the guessing), and the round ends in the win or loss that the dice
// on the table give; when the table's next round begins the player is back in the hall. The settled round's experience
// takes the player past the level table's threshold: the hall shows the next level, and the personal centre's 游戏 tab
// shows the round in the player's record.
public class BattleTests
{
	const string Battle = "UGUIRootCanvas/contentLayer/PanelBattle";
	const string Dice = Battle + "/MainPlayer/Dice";
	const string Control = Battle + "/MainPlayer/PlayerControl";

	//每0.25秒看一眼（数点和胜负提示只停留片刻）
	static string Looks(int seconds)
	{
		return string.Concat(Enumerable.Repeat("wait 0.25\nscreen\n", seconds * 4));
	}

	/// 开牌结算那一刻牌桌的样子（房间之后会开下一局或散掉）
	internal class Settled
	{
		public Dictionary<ulong, List<uint>> Dice = new Dictionary<ulong, List<uint>>();
		public uint CurNum, CurPoint;
		public bool OnesCalled;
		public ulong Me, OpenerID, CalledID;
		public Dictionary<ulong, ulong> Guesses;
		public HashSet<ulong> Doubled;

		/// 开奖时（Sta 5）的牌桌，在玩家跑着的时候看（下一局开始就变了）
		public static Settled Watch(Player p, Task<string> run)
		{
			Settled settled = null;
				while (!run.IsCompleted)
			{
				lock (Play.State)
				{
					BattleRoom room = p.Room;
					if (settled == null && room != null && room.Sta == 5)
					{
						settled = new Settled { CurNum = room.CurNum, CurPoint = room.CurPoint, OnesCalled = room.OnesCalled, Me = room.Human.PlayerID,
							OpenerID = room.OpenerID, CalledID = room.CalledID, Guesses = new Dictionary<ulong, ulong>(room.Guesses), Doubled = new HashSet<ulong>(room.Doubled) };
						foreach (BattleSeat s in room.Seats)
							settled.Dice[s.PlayerID] = new List<uint>(s.Dice);
					}
				}
				Thread.Sleep(50);
			}
			return settled;
		}
	}

	[Fact]
	public void ARoundEndsAsTheDiceOnTheTableSayAndThePlayerLeavesAfterIt()
	{
		Player p = Play.State.GetPlayer("battler");
		p.HasRole = true;
		p.Name = "骰王";
		p.Exp = 10;     //LV.2 要20点经验（Configtb_level），一局给20点
		string dir = Play.NewDataDir();
		System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"battler\",\"newHandSign" + p.PlayerID + "\":\"1\"}");   //the new-player guide is done
		Task<string> run = Task.Run(() => Play.Run(dir, "wait 8\nscreen\nclick UGUIRootCanvas/contentLayer/PanelHallBattle/MatchFrame/BtnFree\nwait 1\n" +
			"click UGUIRootCanvas/popLayer/PanelSelectAreaMini/quick_btn\nwait 8\n" +
			"click " + Battle + "/MainPlayer/PlayerAdd/BtnYes\nwait 1.5\n" +
			"click " + Dice + "\nclick " + Dice + "\nwait 0.5\nscreen\n" +
			"click " + Control + "/BtnPoint\nclick " + Control + "/BtnPoint\nclick " + Control + "/BtnPoint\nclick " + Control + "/ListMask/ListPoint/ItemPoint[4]\n" +
			"click " + Control + "/BtnNum\nclick " + Control + "/BtnNum\nclick " + Control + "/BtnCall\n" +
			"click " + Battle + "/TopFrame/TopLeft/BtnBack\nwait 0.3\nclick UGUIRootCanvas/popLayer/PanelBattleExitTips/frame/WindowBG/btnExit\nwait 0.3\nscreen\n" +
			"click UGUIRootCanvas/tipLayer/PanelTip/frame/btnOk\n" + Looks(4) +
			"click " + Dice + "\nclick " + Dice + "\nwait 1\nclick UGUIRootCanvas/tipLayer/PanelTip/frame/btnCancel\n" +
			"click UGUIRootCanvas/popLayer/PanelBattleGuess/frame/Content/BtnYes\n" + Looks(6) + "wait 7\nscreen\n" +
			"click UGUIRootCanvas/popLayer/PanelHall/tlFrame/topLeft/PlayerInfo\nwait 2\nclick UGUIRootCanvas/popLayer/PanelPersonalCenter/frame/tab/game\nwait 2\nscreen\nquit\n"));
		Settled settled = Settled.Watch(p, run);
		string output = run.Result;

		Assert.Contains("Text \"还没有人叫点，不能开\"", output);
		Assert.Contains("游戏正在进行中，暂时无法退出", output);     //the exit tips while the round is on
		Assert.Contains("DiceIcon [point_s_6]", output);     //the face pressed and picked (6) is the one called

		Assert.NotNull(settled);
		int total = settled.Dice.Values.Sum(d => BattleHandlers.CountDice(d, settled.CurPoint, settled.OnesCalled));
		Assert.Contains("TxtNum \"总共" + total + "\"", output);     //客户端自己数的桌上个数
		bool callerWins = total >= settled.CurNum;
		ulong me = settled.Me, winner = callerWins ? settled.CalledID : settled.OpenerID;
		bool won = false;
		if (me == settled.OpenerID || me == settled.CalledID || settled.Guesses.ContainsKey(me))
		{
			//开牌的一方，或竞猜时支持了一方
			bool win = (me == settled.OpenerID || me == settled.CalledID ? me : settled.Guesses[me]) == winner;
			Assert.Contains(win ? "PanelBattleTipsWin" : "PanelBattleTipsLose", output);
			Assert.DoesNotContain(win ? "PanelBattleTipsLose" : "PanelBattleTipsWin", output);
			won = win;
		}
		else
			Assert.DoesNotContain("PanelBattleTips", output);

		//本局结束后自动退出：回到大厅
		string last = output.Substring(output.LastIndexOf("> wait 7"));
		Assert.Matches(new Regex("^ +PanelHallBattle$", RegexOptions.Multiline), last);
		Assert.DoesNotMatch(new Regex("^ +PanelBattle$", RegexOptions.Multiline), last);
		Assert.Null(p.Room);
		Assert.Contains("TxtLevel \"LV.1\"", output);
		Assert.Contains("TxtLevel \"LV.2\"", last);
		Assert.Equal(10u, p.Exp);       //超过的10点留在新的等级里
		//个人中心的游戏页：这一局的战绩（筹码有进账为赢）
		Assert.Contains("Text \"局        数: 1\"", last);
		Assert.Contains("Text \"胜        率: " + (won ? 100 : 0) + "%\"", last);
		Assert.Contains("Text \"最高连胜: " + (won ? 1 : 0) + "\"", last);
	}

	[Fact]
	public void ThePersonModeRulesConfirmSeatsThePlayerInATournament()
	{
		Player p = Play.NewRole("person-mode", "独行侠");
		string dir = Play.NewDataDir();
		System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"person-mode\",\"newHandSign" + p.PlayerID + "\":\"1\"}");
		string output = Play.Run(dir, "wait 8\nclick UGUIRootCanvas/contentLayer/PanelHallBattle/MatchFrame/BtnPerson\nwait 1\n" +
			"click UGUIRootCanvas/popLayer/PanelModeRules/frame/Button\nwait 3\nscreen\nquit\n");

		Assert.Contains("Text \"锦标赛模式 当前局数", output);     //PanelBattle in the person mode (EnumGameMode.single)
		Assert.Equal((uint)EnumGameMode.single, p.GameMode);     //seated by the server stand-in in a person-mode room
	}
}
