/// <summary>
/// Values run 1–16 with no gaps. A step added mid-sequence needs the rest renumbered or an
/// out-of-order value.
/// </summary>
public enum EnumTeachingStep
{
    initTeach=1,            // 开始新手引导
    gameStart=2,            // 第一轮从0开始
    gameShakeDice=3,        // 载入游戏
    recShake=4,             // 第一个你的轮次，手机摇一摇
    notifyCalling1=5,       // 第一个你的轮次，点击点数（喊点数）
    notifyCalled1=6,        // 点数已经喊了
    notifyCalling2=7,       // 点数重复了一次,在喊点数环节
    notifyCalled2=8,        // 点数已经喊了
    notifyCalling3=9,       // 允许喊王炸
    notifyCalled3=10,       // 点数已经喊了
    notifyCalling4=11,      // 点亮冲底的按钮
    notifyOpen=12,          // 对方喊牛
    notifyGuess=13,         // 问我方是否齐心

    notifySupport=14,       // 支持我方的判断,5秒内不点支持会自动判定不支持
    notifyFinishRound=15,   // 本轮庄结束
    showGetBeans=16         // 第一次结算，第二次结算，你收到了我方的点数小于对方的豆子
};

/// <summary>
/// Numbered separately from EnumTeachingStep (1–13), so the same number means different steps in
/// the two enums.
/// </summary>
public enum EnumTeachingTeamStep
{
    teamInitTeach       = 1,    //开始新手引导
    teamGameStart       = 2,    //第一输出0开始
    teamGameShakeDice   = 3,    //载入游戏
    teamRecShake        = 4,    //第个你的战队轮次（模拟对战，点击摇一摇）
    teamTipsSake        = 5,    //你的战队轮次手机摇一摇（魔术）
    teamReShake         = 6,    //不摇一摇第一次（摇一摇提示）
    teamNotifyCalled1   = 7,    //第一次对方战斗阵，对方选点（对方选点）
    teamNotifyCalled2   = 8,    //第二次对方战斗阵，对方选点
    teamNotifyCalled3   = 9,    //第三次对方战斗阵，对方选点
    teamTipsOpen        = 10,    //特别提醒打开
    teamNotifyOpen      = 11,   //开自己的骰子（打开自己的判断）
    teamNotifyFinishRound   = 12,//第一局结束轮换庄家（战队之间交换位置）
    teamShowGetBeans    = 13    //第一次结算,索取我方的豆子比比对方的豆子(打开自己的比较提示)
};
