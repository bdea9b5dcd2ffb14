using System.Collections.Generic;

/// <summary>
/// 游戏常量: 货币名称/图标、资源小提示文本、复仇随机描述等
/// </summary>
public static class GameConst
{
    /// <summary>
    /// 复仇列表中随机对象的描述
    /// </summary>
    public static readonly string[] REVENGE_RANDOM_DEC =
    {
        "神秘路人，砸一下试试手气？",
        "看起来银行里的金豆不少哦",
        "随机挑选一位幸运儿",
        "他还不知道自己被盯上了",
        "出手要快，警卫还没上班",
    };

    /// <summary>
    /// 货币名称和图标(图标与 ResourceManager.LoadMoneyIcon 一致)
    /// </summary>
    private static readonly Dictionary<EnumMoney, MoneyName> m_money_names = new Dictionary<EnumMoney, MoneyName>
    {
        { EnumMoney.coin,       NewMoneyName(EnumMoney.coin,       "点券",     "icon_coin") },
        { EnumMoney.bean,       NewMoneyName(EnumMoney.bean,       "金豆",     "icon_bean") },
        { EnumMoney.cup,        NewMoneyName(EnumMoney.cup,        "奖杯",     "icon_cup") },
        { EnumMoney.energy,     NewMoneyName(EnumMoney.energy,     "体力",     "icon_energy_S") },
        { EnumMoney.guard,      NewMoneyName(EnumMoney.guard,      "警卫",     "icon_bodyguard_S") },
        { EnumMoney.flower,     NewMoneyName(EnumMoney.flower,     "鲜花",     "icon_flower") },
        { EnumMoney.dirty,      NewMoneyName(EnumMoney.dirty,      "粑粑",     "icon_dirty") },
        { EnumMoney.medal,      NewMoneyName(EnumMoney.medal,      "勋章",     "icon_medal") },
        { EnumMoney.teamScore,  NewMoneyName(EnumMoney.teamScore,  "团队积分", "icon_teamScore") },
        { EnumMoney.diamond,    NewMoneyName(EnumMoney.diamond,    "钻石",     "icon_diamond") },
        { EnumMoney.clubActive, NewMoneyName(EnumMoney.clubActive, "俱乐部活跃", "icon_power") },
        { EnumMoney.clubFund,   NewMoneyName(EnumMoney.clubFund,   "俱乐部基金", "icon_coin") },
        { EnumMoney.charm,      NewMoneyName(EnumMoney.charm,      "魅力",     "icon_resources_charm1") },
        { EnumMoney.stagePoint, NewMoneyName(EnumMoney.stagePoint, "赛季积分", "icon_chip") },
    };

    /// <summary>
    /// 资源小提示的说明文本
    /// </summary>
    private static readonly Dictionary<EnumMoney, string> m_money_decs = new Dictionary<EnumMoney, string>
    {
        { EnumMoney.coin,      "以下两种途径可获得点券：\n1、银行投资，获得点券。\n2、团队模式，排名奖励。" },
        { EnumMoney.bean,      "对局使用的货币，对局胜利可赢得金豆，\n也可以用钻石兑换。" },
        { EnumMoney.flower,    "分享游戏可获得\n好友可以互赠鲜花哟！\n快叫身边的朋友加入游戏吧！" },
        { EnumMoney.medal,     "参加团队模式，团队积分可兑换" },
        { EnumMoney.teamScore, "参加团队模式获得，可兑换勋章" },
        { EnumMoney.diamond,   "充值获得，可兑换金豆、购买商城道具" },
        { EnumMoney.charm,     "收到其他玩家赠送的鲜花可增加魅力" },
    };

    private static MoneyName NewMoneyName(EnumMoney type, string name, string icon)
    {
        MoneyName money = new MoneyName();
        money.type = type;
        money.name = name;
        money.icon = icon;
        return money;
    }

    /// <summary>
    /// 货币类型(EnumMoney 的值)对应的名称和图标, 不是货币时返回 null
    /// </summary>
    public static MoneyName GetMoneyName(int type)
    {
        MoneyName money;
        m_money_names.TryGetValue((EnumMoney)type, out money);
        return money;
    }

    /// <summary>
    /// 资源图标的小提示数据
    /// </summary>
    public static MiniTipsData GetResMiniTipsData(EnumMoney type)
    {
        MiniTipsData data = new MiniTipsData();
        MoneyName money;
        data.name = m_money_names.TryGetValue(type, out money) ? money.name : "";
        string dec;
        data.dec = m_money_decs.TryGetValue(type, out dec) ? dec : "";
        return data;
    }
}
