/*
 * Picks a random loading tip. GetRandomTips reads the loaded tips table through ConfigManager and
 * keeps the rows whose level window holds the player level and whose Type fits the scene. It then
 * returns one of them at random, or null when none fit.
 */
using System;
using System.Collections.Generic;
using LitJson;

public class Configtb_tips : ConfigBase<Configtb_tipsLine>
{
	public Configtb_tips()
        : base("ID")
	{
	}

    public static Configtb_tipsLine GetRandomTips()
    {
        Configtb_tipsLine configTip = null;

        List<Configtb_tipsLine> validTips = new List<Configtb_tipsLine>();

        //根据玩家等级随机Tips
        int curPlayerLevel = 0;

        //判断玩家当前是否是在玩标准场 出现不同的Tips
        string sceneType = "";


        Configtb_tipsLine[] Tips = ConfigManager.GetConfig<Configtb_tips>().m_dataArr;

        foreach (var tip in Tips)
        {
            // Level must have at least two entries. The window is inclusive and an upper bound of
            // -1 means no upper limit, so {3,-1} admits level 3 and above.
            if (curPlayerLevel >= tip.Level[0] && (tip.Level[1] == -1 || curPlayerLevel <= tip.Level[1]))
            {
                // When the helper reports the scene type as empty, rows with Type "0" pass; any
                // row whose Type equals the scene type string also passes through the next branch.
                if ((ExtendFuncHelper.IsNullOrEmpty(sceneType) && tip.Type == "0"))
                {
                    validTips.Add(tip);
                }
                else if (sceneType == tip.Type)
                {
                    validTips.Add(tip);
                }
            }
        }

        if (validTips.Count == 0)
        {
            return null;
        }

        // Next excludes its upper bound, so the index runs from 0 to Count-1 and every kept tip
        // can be chosen.
        System.Random random = new System.Random();
        int index = random.Next(0, validTips.Count);
        configTip = validTips[index];

        return configTip;
    }

    private static bool m_firstBattle = true;

}
#region FIELD EXPLANATION
// FIELD NAME                        DESCRIPTION
//=======================================================================
// id                                ID
// level                             阶段
#endregion
/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_tips.Instance.GetLine(value)
/// </summary>
[Serializable]
public class Configtb_tipsLine
{
    public int ID;	// ID
    public int[] Level;	// 阶段 {a,b} b=-1表示无穷大
    public string[] Icon1;	// 头像1 {图标，0=系统，1=女}
    public string[] Icon2;	// 头像2 {头像地址，话1，话2}如果地址为0则图标取1p的头像
    public string Type;	// 开放的界面 1单机游戏 2多jiPVA游戏 {}游戏时间	//为空则全部开放
    public string Content;	// 内容	
}
