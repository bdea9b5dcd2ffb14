/*
 * Holds string constants in an internal class, so only code in the same assembly can use them.
 * They are grouped by feature: chat, energy, factory, mail, task, club and tools. Each value is
 * the same text as its field name.
 */
using UnityEngine;

internal class BubbleConst
{
    public const string ChatNewMsg = "ChatNewMsg";
    public const string EnergyFull = "EnergyFull";
    public const string EnergyGet = "EnergyGet";
    public const string EnergySend = "EnergySend";

    

    //工厂
    public const string FactoryClean = "FactoryClean";
    public const string FactoryCollect = "FactoryCollect";
    //邮箱
    public const string MailNew = "MailNew";

    public const string TaskReward = "TaskReward";

    //君团
    public const string ClubApplyNew = "ClubApplyNew";
    public const string ClubApplyAgree = "ClubApplyAgree";
    public const string ClubReward = "ClubReward" ;



    //小玩意
    public const string ToolsBouns = "ToolsBouns";



}
