using System;
using Xunit;

// Ranks, as a player opens them from the hall: the stage rank first (no stage points in the stand-in's state: the
// game's "暂无数据"), then the beans tab lists the players best first, the player's own row marked.
public class RankTests
{
	const string Rank = "UGUIRootCanvas/popLayer/PanelRank";

	[Fact]
	public void TheBeansRankListsThePlayersBestFirst()
	{
		foreach (var (account, name, beans) in new[] { ("rank-a", "甲等", 900000L), ("rank-b", "乙等", 300000L), ("rank-c", "丙等", 500000L) })
		{
			Player p = Play.State.GetPlayer(account);
			p.HasRole = true;
			p.Name = name;
			p.Beans = beans;
		}
		string output = Play.Run(Play.NewDataDir("rank-b"), "wait 8\nclick UGUIRootCanvas/popLayer/PanelHall/bFrame/bottom/btnRank\nwait 2\nscreen\n" +
			"click " + Rank + "/frame/TabBtn/2\nwait 2\nscreen\nquit\n");

		Assert.Contains("TxtTipsNo \"暂无数据\"", output);
		string beansTab = output.Substring(output.LastIndexOf("> screen", StringComparison.Ordinal));
		Assert.Contains("2 [on]", beansTab);
		int a = beansTab.IndexOf("TxtPlayer \"甲等\"\n              ImgSex [icon_s_girl]\n              TxtLevel \"LV.1 \"\n              ImgCup [icon_bean]\n              TxtCup \"90万\"", StringComparison.Ordinal);
		int c = beansTab.IndexOf("TxtPlayer \"丙等\"", StringComparison.Ordinal);
		int b = beansTab.IndexOf("BgSelect [delect_List_n]\n              ImgRank [rank_ON3]\n              avatar\n                Image [role_1]\n              TxtPlayer \"乙等\"", StringComparison.Ordinal);
		Assert.True(a >= 0 && a < c && c < b, beansTab);
	}
}
