using System;
using System.Linq;
using Xunit;

// The dice battle, as a player plays it: the hall's battle entry, quick start, matching, the room with two stand-in
// opponents; opening before anyone has called is refused, then a call, and an open when the turn comes back (or the
// opponents open), and the round ends in the win or loss that the dice on the table give.
public class BattleTests
{
	const string Battle = "UGUIRootCanvas/contentLayer/PanelBattle";
	const string Dice = Battle + "/MainPlayer/Dice";

	//每0.25秒看一眼（数点和胜负提示只停留片刻）
	static string Looks(int seconds)
	{
		return string.Concat(Enumerable.Repeat("wait 0.25\nscreen\n", seconds * 4));
	}

	[Fact]
	public void ARoundEndsAsTheDiceOnTheTableSay()
	{
		Player p = Play.State.GetPlayer("battler");
		p.HasRole = true;
		p.Name = "骰王";
		string dir = Play.NewDataDir();
		System.IO.File.WriteAllText(System.IO.Path.Combine(dir, "PlayerPrefs.json"), "{\"login_account\":\"battler\",\"newHandSign" + p.PlayerID + "\":\"1\"}");   //the new-player guide is done
		string output = Play.Run(dir, "wait 8\nclick UGUIRootCanvas/contentLayer/PanelHallBattle/MatchFrame/BtnFree\nwait 1\n" +
			"click UGUIRootCanvas/popLayer/PanelSelectAreaMini/quick_btn\nwait 8\n" +
			"click " + Dice + "\nclick " + Dice + "\nwait 0.5\nscreen\n" +
			"click " + Battle + "/MainPlayer/PlayerControl/BtnCall\n" + Looks(4) +
			"click " + Dice + "\nclick " + Dice + "\nwait 1\nclick UGUIRootCanvas/tipLayer/PanelTip/frame/btnCancel\n" + Looks(6) + "quit\n");

		Assert.Contains("Text \"还没有人叫点，不能开\"", output);

		BattleRoom room = p.Room;
		Assert.Equal(5u, room.Sta);
		int total = room.Seats.Sum(s => BattleHandlers.CountDice(s.Dice, room.CurPoint, room.OnesCalled));
		Assert.Contains("TxtNum \"总共" + total + "\"", output);     //客户端自己数的桌上个数
		bool callerWins = total >= room.CurNum;
		ulong me = room.Human.PlayerID;
		if (me == room.OpenerID || me == room.CalledID)
		{
			bool win = (me == room.CalledID) == callerWins;
			Assert.Contains(win ? "PanelBattleTipsWin" : "PanelBattleTipsLose", output);
			Assert.DoesNotContain(win ? "PanelBattleTipsLose" : "PanelBattleTipsWin", output);
		}
		else
		{
			//两个对手之间开牌，自己不输不赢
			Assert.DoesNotContain("PanelBattleTips", output);
		}
	}
}
