/*
 * Reads global parameter rows whose value column is text and exposes them as typed static
 * properties. Each row converts its raw value on demand: to an int with int.Parse, to a list from
 * a JSON array, or to a rectangular int grid from a JSON array of arrays. Load must run first,
 * because every static property reads its row by id through configSP. Nothing is cached, so each
 * access looks the row up and parses it again.
 */
using System;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_system_param.Instance.GetLine(value)
/// </summary>
[Serializable]
public class Configtb_system_paramLine
{
    public int id;
    public string name;
    /// <summary>
    /// Raw text of the parameter; the getters below read it as a number, a string or JSON,
    /// depending on which one a caller uses.
    /// </summary>
    public string value;

    public int getInt
    {
        get
        {
            // int.Parse throws on null, empty or non-numeric text such as "[1,2]", so only rows
            // holding a plain integer can be read this way.
            return int.Parse(value);
        }
    }

    public string getString
    {
        get
        {
            // Returns the raw text unchanged, so unlike getInt it cannot fail on format.
            return value;
        }
    }

    public List<int> getListInt
    {
        get
        {
            // Parsed afresh on each read, so the caller gets a new list it can change without
            // touching the table.
            return parseIntList(value);
        }
    }

    public int[,] getArrayTwo
    {
        get
        {
            // Also reparsed on every read; parseArrayTwo sets the rules for the shape of the
            // result.
            return parseArrayTwo(value);
        }
    }

    /// <summary>
    /// Private helper used by getListInt and parseArrayTwo. It expects JSON array text, and nothing
    /// here catches an error LitJson throws on malformed JSON.
    /// </summary>
    List<int> parseIntList(string str)
    {
        List<int> _list = new List<int>();
        // Null or empty text returns an empty list rather than throwing.
        if (!string.IsNullOrEmpty(str))
        {
            var _jd = JsonMapper.ToObject(str);
            if (_jd.Count != 0)
            {
                for (var i = 0; i < _jd.Count; ++i)
                {
                    // Each JSON element is turned into text and parsed, so "[4,7,9]" gives 4, 7,
                    // 9, and a non-integer element makes int.Parse throw.
                    _list.Add(int.Parse(_jd[i] + ""));
                }
            }
        }
        // The returned list is never null.
        return _list;
    }

    /// <summary>
    /// Public, so it can parse any JSON grid text; it assumes an array of integer arrays.
    /// </summary>
    public int[,] parseArrayTwo(string str)
    {
        // A 0 by 0 array is the result for empty text, an empty outer array or an empty first row.
        int[,] _array = new int[0, 0];
        List<int> _list = new List<int>();
        if (!string.IsNullOrEmpty(str))
        {
            var _jd = JsonMapper.ToObject(str);
            if (_jd.Count != 0)
            {
                // The first row's length fixes the column count for every row, so
                // "[[1,2],[3,4],[5,6]]" becomes a 3 by 2 array.
                _list = parseIntList(JsonMapper.ToJson(_jd[0]));
                if (_list.Count != 0)
                {
                    // The row count comes from the outer array and the column count from the first
                    // row, so the grid is allocated once before it is filled.
                    _array = new int[_jd.Count, _list.Count];
                    for (var i = 0; i < _jd.Count; ++i)
                    {
                        // Each row is round-tripped through JSON text before it is read. A row
                        // shorter than the first leaves zeros in its tail, and a longer one runs
                        // past the column count and throws.
                        JsonData _jdd = JsonMapper.ToObject(JsonMapper.ToJson(_jd[i]));
                        if (_jdd.Count != 0)
                        {
                            for (var j = 0; j < _jdd.Count; ++j)
                            {
                                // Cells are parsed the same way as in parseIntList, so a
                                // non-integer cell throws.
                                _array[i, j] = int.Parse(_jdd[j] + "");
                            }
                        }
                    }
                }
            }
        }
        return _array;
    }
}

/// <summary>
/// Table keyed by id; the static properties below read it only through configSP.
/// </summary>
public class Configtb_system_param : ConfigBase<Configtb_system_paramLine>
{
    /// <summary>
    /// Shared instance behind every static property. It stays null until Load runs, so any property
    /// read before Load fails with a null reference.
    /// </summary>
    public static Configtb_system_param configSP;
    Configtb_system_param()
        : base("id")
    {

    }
    public static void Load()
    {
        // Stores the table instance that ConfigManager returns, for use by all the static getters.
        configSP = ConfigManager.GetConfig<Configtb_system_param>();
    }

    #region 单机相关
    /// <summary>
    /// 单机房间服务器人数上限
    /// </summary>
    public static int SingleMaxPersons { get { return configSP.GetLine(1).getInt; } }
    /// <summary>
    /// 单机房间回合数限制
    /// </summary>
    public static int SingleMaxRound { get { return configSP.GetLine(2).getInt; } }
    /// <summary>
    /// 单机单人玩家默认财富值
    /// </summary>
    public static int SingleInitChip { get { return configSP.GetLine(3).getInt; } }
    /// <summary>
    /// 单机玩家展示时间
    /// </summary>
    public static int SingleShowTime { get { return configSP.GetLine(4).getInt; } }
    /// <summary>
    /// 单机叫倍时间限制
    /// </summary>
    public static int SingleCallTime { get { return configSP.GetLine(5).getInt; } }
    /// <summary>
    /// 单机猜大小时间限制
    /// </summary>
    public static int SingleGuessTime { get { return configSP.GetLine(6).getInt; } }
    /// <summary>
    /// 单机加注时间限制
    /// </summary>
    public static int SingleAddAntesTime { get { return configSP.GetLine(7).getInt; } }
    /// <summary>
    /// 单机底注默认财富值
    /// </summary>
    public static int SingleInitAntes { get { return configSP.GetLine(8).getInt; } }
    /// <summary>
    /// 单机骰子数量
    /// </summary>
    public static int SingleDiceNum { get { return configSP.GetLine(9).getInt; } }
    #endregion

    /// <summary>
    /// The ungrouped getters below each look up their row by id on every access and convert it with
    /// getInt, getListInt or getString, so each read repeats both the lookup and the parse.
    /// </summary>
    public static int StageLowCup { get { return configSP.GetLine(12).getInt; } }
    public static int StageMiddleCup { get { return configSP.GetLine(13).getInt; } }
    public static int WheelTurnCost { get { return configSP.GetLine(14).getInt; } }
    public static int EnergyRecoverCD { get { return configSP.GetLine(15).getInt; } }
    public static int EnergyRecoverStep { get { return configSP.GetLine(16).getInt; } }
    /// <summary>
    /// List getters return a fresh list on each read, so a row value "[1,2,3]" yields a new
    /// three-element list every time.
    /// </summary>
    public static List<int> FactoryWorkSpaceLevel { get { return configSP.GetLine(28).getListInt; } }
    public static List<int> FactoryWorkSpaceBuy { get { return configSP.GetLine(29).getListInt; } }
    public static int FactoryServerBase { get { return configSP.GetLine(20).getInt; } }
    public static int FactoryServerAdd { get { return configSP.GetLine(21).getInt; } }
    public static int FactoryHelpRequestLimit { get { return configSP.GetLine(23).getInt; } }
    public static int FactoryCleanCost { get { return configSP.GetLine(24).getInt; } }
    public static int GiveFlowerCost { get { return configSP.GetLine(44).getInt; } }
    public static List<int> GiveFlowerCost2 { get { return configSP.GetLine(99).getListInt; } }
    public static int GiveFlowerUpper { get { return configSP.GetLine(45).getInt; } }
    public static List<int> ThrowDirtyCost { get { return configSP.GetLine(46).getListInt; } }
    public static List<int> WheelStealRatio { get { return configSP.GetLine(34).getListInt; } }
    public static int EnergyPerGet { get { return configSP.GetLine(56).getInt; } }
    public static int GameMatchCost { get { return configSP.GetLine(25).getInt; } }
    /// <summary>
    /// String getters return the stored text as is, with no parsing and no format check.
    /// </summary>
    public static string OfficialContract { get { return configSP.GetLine(59).getString; } }
    public static string ResearchURL { get { return configSP.GetLine(77).getString; } }
    public static int WheelStealCalm { get { return configSP.GetLine(55).getInt; } }

    #region 免费场相关
    /// <summary>
    /// 免费场财富值不足低额杯赛发放限制，系统会默认发放底注
    /// </summary>
    public static int FreeEnterBeanLimit { get { return configSP.GetLine(65).getInt; } }
    /// <summary>
    /// 免费场兑换阿甘币冷却
    /// </summary>
    public static int FreeChangeChipLimit { get { return configSP.GetLine(68).getInt; } }
    /// <summary>
    /// 免费场兑换阿甘币取整基数
    /// </summary>
    public static int FreeChangeChipMax { get { return configSP.GetLine(66).getInt; } }
    /// <summary>
    /// 免费场默认底注
    /// </summary>
    public static int FreeInitAntes { get { return configSP.GetLine(69).getInt; } }
    /// <summary>
    /// 免费场默认强开点数
    /// </summary>
    public static int FreeForceOpenTimes { get { return configSP.GetLine(70).getInt; } }
    /// <summary>
    /// 修改角色名消耗
    /// </summary>
    public static int EditInfoCost { get { return configSP.GetLine(76).getInt; } }
    /// <summary>
    /// 免费场开放时间;数据为分钟
    /// </summary>
    public static int[,] FreeModeOpenTime {
        // Read as a grid with one row per inner JSON array and its column count set by the first
        // inner array.
        get { return configSP.GetLine(73).getArrayTwo; }
    }
    public static int FreeLimitLevel {
        get { return configSP.GetLine(72).getInt; }
    }
    #endregion
    #region 多机日常挑战相关
    /// <summary>
    /// 投票押金消耗
    /// </summary>
    public static int VoteCost { get { return configSP.GetLine(78).getInt; } }
    /// <summary>
    /// 日常挑战叫倍花费 倍数2，4，6，8，10（多机人数上限）
    /// </summary>
    public static List<int> GuardAddCost { get { return configSP.GetLine(79).getListInt; } }
    /// <summary>
    /// 日常挑战投票冷却
    /// </summary>
    public static int VoteCD { get { return configSP.GetLine(80).getInt; } }
    /// <summary>
    /// 豹子奖励
    /// </summary>
    public static int LeapardReward { get { return configSP.GetLine(81).getInt; } }
    /// <summary>
    /// 匹配玩家实际消费 = 需要钻石数量*该系数
    /// </summary>
    public static int GameTeamCost { get { return configSP.GetLine(82).getInt; } }
    /// <summary>
    /// 日常挑战叫一倍冷却时间
    /// </summary>
    public static int TeamCallTime { get { return configSP.GetLine(83).getInt; } }
    /// <summary>
    /// 日常挑战匹配房间默认阿甘币
    /// </summary>
    public static int TeamInitAntes { get { return configSP.GetLine(84).getInt; } }
    /// <summary>
    /// 日常挑战匹配房间兑换阿甘币冷却
    /// </summary>
    public static int TeamChangeChipLimit { get { return configSP.GetLine(85).getInt; } }
    /// <summary>
    /// 日常挑战匹配房间兑换阿甘币取整基数
    /// </summary>
    public static int TeamChangeChipMax { get { return configSP.GetLine(86).getInt; } }
    /// <summary>
    /// 日常挑战钻石补充原金额乘以此系数兑换出阿甘币
    /// </summary>
    public static int TeamSupportCondition { get { return configSP.GetLine(88).getInt; } }
    /// <summary>
    /// 日常挑战主动死聊钻石补充 原金额/此系数
    /// </summary>
    public static int TeamSupportChipNum { get { return configSP.GetLine(89).getInt; } }
    /// <summary>
    /// 每次赠送财富值，获得钻石返还
    /// </summary>
    public static int TeamSupportCharge { get { return configSP.GetLine(139).getInt; } }
    /// <summary>
    /// 多机模式开放时间;数据为分钟
    /// </summary>
    public static int[,] TeamModeOpenTime {
        // Uses the same grid parse as FreeModeOpenTime on its own row. An empty value gives a 0 by
        // 0 array, so code that indexes [0,0] needs a length check first.
        get { return configSP.GetLine(90).getArrayTwo; }
    }
    /// <summary>
    /// 多机模式初始等级限制
    /// </summary>
    public static int TeamLimitLevel {
        get { return configSP.GetLine(95).getInt; }
    }
    /// <summary>
    /// 玩家匹配随机增加CD冷却时间
    /// </summary>
    public static int TeamMatchCD {
        get { return configSP.GetLine(96).getInt; }
    }
    /// <summary>
    /// 玩家匹配随机增加非底注税收
    /// </summary>
    public static int TeamAntesAdd {
        get { return configSP.GetLine(97).getInt; }
    }
    /// <summary>
    /// 多机模式回合数上限
    /// </summary>
    public static int TeamRoundLimit {
        get { return configSP.GetLine(93).getInt; }
    }
    /// <summary>
    /// 日常挑战好友推荐回合数
    /// </summary>
    public static int FriendSuggestRound {
        get { return configSP.GetLine(101).getInt; }
    }
    /// <summary>
    /// 日常挑战模式判定超过一定回合数`safeRound_01`可获得百人模式积分
    /// </summary>
    public static int TeamRoundLimitGetPoint {
        get { return configSP.GetLine(100).getInt; }
    }
    /// <summary>
    /// 阿甘币可赠送次数上限
    /// </summary>
    public static int FreeGiveBeanTimes {
        get { return configSP.GetLine(103).getInt; }
    }
    /// <summary>
    /// 阿甘币可赠送时间随机数
    /// </summary>
    public static int FreeGiveBeanNum {
        get { return configSP.GetLine(104).getInt; }
    }
    /// <summary>
    /// 阿甘币赠送条件
    /// </summary>
    public static int FreeGiveBeanCondition {
        get { return configSP.GetLine(105).getInt; }
    }
    /// <summary>
    /// 日常挑战匹配最多看到人数
    /// </summary>
    public static int TeamMaxPersons {
        get { return configSP.GetLine(106).getInt; }
    }
    /// <summary>
    /// 日常挑战玩家获胜财富值基数
    /// </summary>
    public static int TeamWinBaseScore {
        // The win base and the win random range are separate integer rows, each read and parsed on
        // its own access.
        get { return configSP.GetLine(91).getInt; }
    }
    /// <summary>
    /// 日常挑战玩家获胜财富值随机数
    /// </summary>
    public static int TeamWinMaxScore {
        get { return configSP.GetLine(92).getInt; }
    }
    /// <summary>
    /// 日常挑战朋友阿甘币变更系数
    /// </summary>
    public static int EarnNumTipRatio {
        get { return configSP.GetLine(107).getInt; }
    }
    /// <summary>
    /// 世界频道聊天CD
    /// </summary>
    public static int WorldChatCD {
        get { return configSP.GetLine(108).getInt; }
    }
    /// <summary>
    /// 世界房间驻留人数限制
    /// </summary>
    public static int WorldChatLimit {
        get { return configSP.GetLine(109).getInt; }
    }
    /// <summary>
    /// 私聊发送财富值限制
    /// </summary>
    public static int PrivateChatLimit {
        get { return configSP.GetLine(110).getInt; }
    }
    /// <summary>
    /// 日常挑战强退惩罚系数
    /// </summary>
    public static int TeamForceExitCostRatio {
        get { return configSP.GetLine(102).getInt; }
    }
    /// <summary>
    /// 获胜额度广播最低值
    /// </summary>
    public static int GainBroadCastLower {
        get { return configSP.GetLine(111).getInt; }
    }
    /// <summary>
    /// 分享奖励
    /// </summary>
    public static int SharePreReward {
        // The three share getters read independent rows, and nothing here checks the daily limit
        // against the weekly one.
        get { return configSP.GetLine(112).getInt; }
    }
    /// <summary>
    /// 分享每日分享奖励上限次数
    /// </summary>
    public static int ShareDayRewardLimit {
        get { return configSP.GetLine(113).getInt; }
    }
    /// <summary>
    /// 分享每周分享奖励上限次数
    /// </summary>
    public static int ShareWeekRewardLimit {
        get { return configSP.GetLine(114).getInt; }
    }
    #endregion

    #region 公会相关
    /// <summary>
    /// 玩家等级到达后开放入会权限
    /// </summary>
    public static int ClubOpenLevelLimit {
        get { return configSP.GetLine(115).getInt; }
    }
    /// <summary>
    /// 玩家等级到达后开放建会权限
    /// </summary>
    public static int ClubCreateLevelLimit {
        get { return configSP.GetLine(116).getInt; }
    }
    /// <summary>
    /// 建会消耗 const param1=财富值，const param2=钻石
    /// </summary>
	public static int[,] ClubCreateCost {
		// Returned as a 2D grid, so a value written as one inner array, for example [[100,5]],
		// gives a 1 by 2 array read at [0,0] and [0,1].
		get { return configSP.GetLine(117).getArrayTwo; }
    }
    /// <summary>
    /// 玩家体中计算活跃时间
    /// </summary>
    public static int ClubFightActiveTime {
        get { return configSP.GetLine(120).getInt; }
    }
    /// <summary>
    /// 阿甘聊天活跃增加时间
    /// </summary>
    public static int WorldChatActiveTime {
        get { return configSP.GetLine(121).getInt; }
    }
    /// <summary>
    /// 阿甘聊天活跃增加时间
    /// </summary>
    public static int WorldChatActiveAdd {
        get { return configSP.GetLine(122).getInt; }
    }
    /// <summary>
    /// 公会聊天活跃增加时间
    /// </summary>
    public static int ClubChatActiveTime {
        get { return configSP.GetLine(121).getInt; }
    }
    /// <summary>
    /// 公会聊天活跃增加时间
    /// </summary>
    public static int ClubChatActiveAdd {
        get { return configSP.GetLine(137).getInt; }
    }

    /// <summary>
    /// 首次修改角色信息奖励 财富值x10000；钻石x1000；公会x1
    /// </summary>
    public static List<int> FirstEditInfoReward {
        // A list read, so the reward parts come back in the order the JSON array holds them.
        get { return configSP.GetLine(124).getListInt; }
    }
    /// <summary>
    /// 修改公会名梅 消耗 x万财富值；x财富值；y钻石 超过次数为最大值
    /// </summary>
    public static List<int> ClubChangeNameCost {
        get { return configSP.GetLine(127).getListInt; }
    }
    /// <summary>
    /// 公会长分红结算周期
    /// </summary>
    public static int ClubDivideDay {
        get { return configSP.GetLine(133).getInt; }
    }
    /// <summary>
    /// 公会踢下分成比例
    /// </summary>
    public static int ClubClubKickCost {
        get { return configSP.GetLine(134).getInt; }
    }
    #endregion

    #region 像素骰子相关秘籍代码
    /// <summary>
    /// 角色等级大于等于该值时开放发现页 模拟服务器
    /// </summary>
    public static int AreaNewHandLevelLimit {
        get { return configSP.GetLine(142).getInt; }
    }
    /// <summary>
    /// 炼金坊转换多少像素值获得相米
    /// </summary>
    public static string CheatRegJson {
        // Returned as raw text, and any JSON inside it is left for the caller to parse.
        get { return configSP.GetLine(136).getString; }
    }
    /// <summary>
    /// 增加相册花费
    /// </summary>
    public static List<int> AddPhoto {
        // This getter, SetPhoto and LikeCost yield an empty list for an empty row value instead of
        // throwing.
        get { return configSP.GetLine(143).getListInt; }
    }
    /// <summary>
    /// 设置照片需要像素值
    /// </summary>
    public static List<int> SetPhoto {
        get { return configSP.GetLine(144).getListInt; }
    }
    /// <summary>
    /// 点赞消耗
    /// </summary>
    public static List<int> LikeCost {
        get { return configSP.GetLine(145).getListInt; }
    }

    /// <summary>
    /// 点赞增加魅力值
    /// </summary>
    public static int AddCharm {
        get { return configSP.GetLine(147).getInt; }
    }
    /// <summary>
    /// 相册被点赞增加魅力值
    /// </summary>
    public static int PhotoAddCharm {
        get { return configSP.GetLine(148).getInt; }
    }
    #endregion

    #region 周冠赛
    /// <summary>
    /// 周冠赛解锁等级
    /// </summary>
    public static int StageLimitLevel {
        get { return configSP.GetLine(149).getInt; }
    }
    /// <summary>
    /// 周冠赛每日免费奖励次数
    /// </summary>
    public static int StageFreeTimes {
        get { return configSP.GetLine(150).getInt; }
    }
    /// <summary>
    /// 周冠赛奖池更新时间（秒）
    /// </summary>
    public static int StagePotUpdateSec {
        // A plain integer read, and this getter applies no unit conversion to it.
        get { return configSP.GetLine(151).getInt; }
    }
    #region 周冠赛转盘
    /// <summary>
    /// 周冠赛每日免费刷新次数以外的刷新费用
    /// </summary>
    public static List<int> StageResetCost {
        get { return configSP.GetLine(152).getListInt; }
    }
    /// <summary>
    /// 周冠赛最终财富值计算系数
    /// </summary>
    public static int StageRewardPer {
        get { return configSP.GetLine(153).getInt; }
    }
    #endregion

    #region 周冠赛宝盒

    /// <summary>
    /// 周冠赛宝盒强行离开房间消耗财富值计算 需要完成局数上限
    /// </summary>
    public static List<int> forceQuit {
        get { return configSP.GetLine(155).getListInt; }
    }
    /// <summary>
    /// 宝盒视频跳过需要消耗的钻石
    /// </summary>
    public static List<int> BoxSkipCost {
        get { return configSP.GetLine(156).getListInt; }
    }

#endregion
    #endregion
    /// <summary>
    /// 周冠赛房间最大容纳数量
    /// </summary>
    public static int StageMaxPersons {
        get { return configSP.GetLine(160).getInt; }
    }
    /// <summary>
    /// iOS Url
    /// </summary>
    public static string IOSCommentURL {
		// A raw string read like OfficialContract, with no format check.
		get { return configSP.GetLine(162).getString; }
	}
}
