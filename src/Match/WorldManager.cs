/*
 * Holds the client-side state of one dice-calling match and turns server protobuf messages into
 * that state and into player-view actions. The static Rec_ handlers reach instance data through
 * singleton and update gameData, the seat-keyed m_allPlayer map and the id-keyed m_dicHashIDPlayer
 * map, then call BasePlayer or MainPlayer actions or dispatch GameDispatcher events, while the req
 * methods send requests through NetLayer. A round runs from the shaking status through
 * Rec_shaking, Rec_turn_calling and Rec_notify_cur_point, then Rec_notify_open, Rec_finish_round,
 * showDiceInfoEffect and the pay-chip animations. Room parameters sit in static fields that
 * InitGameParam fills from config, and joins or quits that arrive mid-round are queued until the
 * next shaking status. The teaching routines replay scripted messages through the same handlers
 * without the server, and the constructor must run before any handler that dereferences singleton.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using protobuf;
using Object = UnityEngine.Object;
using System.Linq;
using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 游戏逻辑相关
/// 全局变量
/// </summary>
public class WorldManager
{
    /// <summary>
    /// Assigned by the constructor; the static handlers read and write all per-match instance state
    /// through this reference.
    /// </summary>
    public static WorldManager singleton;
	/// <summary>
	/// Last successful match reply; its nMode, nRoomID and nChose are fed back into InitGameParam
	/// by Rec_get_gamble_inf and Rec_change_stage.
	/// </summary>
	public protobuf.rec_match_game gameMatch;
    /// <summary>
    /// Full room snapshot from the server. Its nPlayerInf list holds the same CPlayerInf objects
    /// that m_dicHashIDPlayer indexes by id, and most handlers return early while it is null.
    /// </summary>
    public protobuf.rec_get_gamble_inf gameData;
    /// <summary>
    /// When true and the battle UI is already up, Rec_get_gamble_inf takes the quiet reconnect path
    /// instead of entering the battle scene again.
    /// </summary>
    public static bool isBattleReconnectAuto = true;

	/// <summary>
	/// When true, Init builds a local room of fake players instead of waiting for server data.
	/// </summary>
	public static bool isClientTest = false;
	public static bool isTeamPerspective = true;
    /// <summary>
    /// Gate for BadActionDeal: with it false, a flagged bad call or open never triggers the forced
    /// quit.
    /// </summary>
    public static bool isBadActionDeal = true;
	public static string[] CAMP_COLOR = new string[]{"#00d2ff", "#ff8a00", "#00d2ff", "#00d2ff", "#00d2ff"};	//阵营颜色
	public static int VisibleSkinnedMeshNum = 0;
    /// <summary>
    /// Reset to 0 at the start of showPayChipAction and then set to the local player's nChip from
    /// the round end info.
    /// </summary>
    public static int SelfWinChip = 0; //本把游戏自己的输赢

	/// <summary>
	/// Default seconds per call; InitGameParam overwrites it per mode, and the teaching steps pass
	/// it as nTimeLimit.
	/// </summary>
	public static int CD_CALL = 15;
	public static int CD_PLAYERSHOW = 3;
	public static int CD_ADDANTES = 5;
	public static int CD_GUESS = 5;
	public static int CD_MATCHTIME = 20;
    /// <summary>
    /// True when the area config's guess field is 1.
    /// </summary>
    public static bool ROOM_ISGUESS;
    /// <summary>
    /// Copied from the area config; getOpenTipsTimes reads entries 0 and 1, so it needs at least
    /// two values once any seat lies between opener and target.
    /// </summary>
    public static int[] ROOM_OPEN_RATIO;

	/// <summary>
	/// Area config row chosen by InitGameParam; a stage-mode call with stage 0 returns before this
	/// is assigned, so the previous row stays.
	/// </summary>
	public static TDGameArea CfgGame; //房间配置  
	public static EnumGameMode GameMode = 0; //房间类型
	public static EnumTeamType SelfTeam;
	/// <summary>
	/// Number of seats; seat indexes run from 1 to this value, and every seat walk wraps from this
	/// value back to 1.
	/// </summary>
	public static uint ROOM_MAX_PLAYERNUM = 6;
	public static int ROOM_MAX_ROUND = 10;
	public static int ROOM_ANTES = 100;
	public static int ROOM_ANTES_ADD = 100;
	/// <summary>
	/// Added together with ROOM_ANTES_ADD to the current ante the first time a face of 1 is called
	/// in a round.
	/// </summary>
	public static int ONEPOINT_ANTES_ADD = 500;
    /// <summary>
    /// In team and stage modes, five straight timeouts set IsAutoQuit only once the player's
    /// personal round count reaches this limit.
    /// </summary>
    public static int ROOM_TEAM_ROUND_LIMIT = 5;
    /// <summary>
    /// Derived at the end of InitGameParam from the ante and ante increment.
    /// </summary>
    public static int ROOM_POT_HOT_NUM = 0;
    public static int ROOM_CHARGE = 0;
	public static string RoomID = null;
    /// <summary>
    /// Current base stake. resetGameData puts it back to ROOM_ANTES, Rec_get_gamble_inf seeds it
    /// from nCurBottom, and Rec_update_jackpot and the first call of 1 can only raise it.
    /// </summary>
    private int m_roomCurAntes = 0;
	/// <summary>
	/// Amount each non-leopard opponent pays a leopard holder; showLeapardRewardPayChipAction
	/// divides it by 100 for the animation ratio.
	/// </summary>
	public static int LEAPARD_REWARD = 100; //豹子添加底注

	/// <summary>
	/// Set to 1 when the shaking status arrives.
	/// </summary>
	public static int GameLap = 0; //当前游戏轮数
    public static int GameStartPlayer = 0; //当前猜测是否是首个开牌玩家
	public static int NEWHAND_TIP_LEVEL = 3;

	/// <summary>
	/// Set by Rec_finish_round when an open exists and cleared by resetGameData; while true, quits
	/// are queued and Rec_finsh_game holds back the settle panel.
	/// </summary>
	public static bool ISPAYCHIPING = false; //本轮结算状态
    #region 房间信息
	/// <summary>
	/// Fallback for RoomCurPlayerNum when gameData is null; Rec_notify_open reads this field
	/// directly rather than the property.
	/// </summary>
	private int m_roomCurPlayerNum = 7;//房间当前玩家数量
	/// <summary>
	/// Count of the last call (the nTimes field of the call message); zeroed on reset, and the auto
	/// call starts from this plus one.
	/// </summary>
	private int m_roomCurDiceNum = 6;//房间当前骰子数量
	/// <summary>
	/// Face of the last call (the nNum field); zeroed on reset, and the auto call falls back to 2
	/// when it is 0.
	/// </summary>
	private int m_roomCurDicePoint = 4;
	/// <summary>
	/// Local player's server seat, set in InitAllPlayer; getGameIndex subtracts it so the local
	/// seat maps to display position 0.
	/// </summary>
	private uint m_playerIndex = 0; //玩家的服务器ID  目前团队模式玩家ID = PlayerNum+index

    /// <summary>
    /// Set when a face of 1 is first called and cleared by a doubled call of another face or by
    /// reset. While set, 1s stop counting as wild in countDicePointNum, getPointNumList,
    /// getSelfPointNum and isSettlePoint.
    /// </summary>
    private bool m_onePointCalled = false; //一点叫过

    //玩家数据
    private ulong m_roomCurCalledPlayer = 0;//当前叫点玩家ID
	/// <summary>
	/// Player whose turn it is, set by Rec_turn_calling; differs from the field above between a
	/// turn starting and its call arriving.
	/// </summary>
	private ulong m_curCallingPlayer = 0;//当前叫点玩家ID
	/// <summary>
	/// Local player's five dice from Rec_shaking; null after resetGameData or clearGameData, which
	/// the dice helpers treat as no dice.
	/// </summary>
	private List<uint> m_curDiceInfo = new List<uint>();//自己的骰子信息
	/// <summary>
	/// Keyed by server seat index nIndex, not by player id, so GetPlayerWithHashId goes id to
	/// CPlayerInf to seat to view.
	/// </summary>
	private Dictionary<uint, BasePlayer> m_allPlayer = new Dictionary<uint, BasePlayer>();//所有玩家实例

	/// <summary>
	/// Round end info used by the reveal, pay and winner helpers; Rec_chip_update writes later chip
	/// totals into it.
	/// </summary>
	private protobuf.rec_finish_round m_finishRoundInfo; //本轮游戏结算信息
	private protobuf.rec_finsh_game m_finishGameInfo; //本轮游戏结算信息
	/// <summary>
	/// A null value after a round ends means no open happened, which makes Rec_finish_round skip
	/// the dice reveal.
	/// </summary>
	private protobuf.rec_notify_open m_openInfo; //开牌信息
	/// <summary>
	/// Rec_notify_guess appends without checking for duplicates, so a repeated guess message adds
	/// the same id twice.
	/// </summary>
	private Dictionary<ulong,List<ulong>> m_guessSupportDic = new Dictionary<ulong, List<ulong>>();//竞猜队伍(key ：被猜玩家  Value: 猜玩家)
    /// <summary>
    /// Replaced whole by Rec_get_round_award_inf and incremented locally (nCur) by
    /// Rec_finish_round.
    /// </summary>
    private protobuf.rec_get_round_award_inf _round_award = null; //练习赛 获取房间奖励信息
    public protobuf.rec_get_round_award_inf round_award { get { return _round_award;} }
    /// <summary>
    /// Players who doubled this round; opener or target being listed doubles the settle multiplier.
    /// Cleared by resetGameData.
    /// </summary>
    private List<ulong> m_addAntesPlayer = new List<ulong>();
    public List<ulong> AddAntesPlayer { get { return m_addAntesPlayer; } }
    public Dictionary<ulong, List<ulong>> GuessSupportDic {get { return m_guessSupportDic; } }

    #endregion

    /// <summary>
    /// Same CPlayerInf objects as gameData.nPlayerInf keyed by player id; addHashIDPlayer and
    /// removeHashIDPlayer keep the two in step.
    /// </summary>
    private Dictionary<ulong, protobuf.CPlayerInf> m_dicHashIDPlayer = new Dictionary<ulong, protobuf.CPlayerInf>();
    /// <summary>
    /// Static, so it survives across matches; GetParamSettingStatus reads it and returns 0 for a
    /// missing key.
    /// </summary>
    private static Dictionary<string, int> m_ParamSettingStatusDic = new Dictionary<string, int>(); //收集所有统计事件
    /// <summary>
    /// The last manual call sent; nulled at the start of the local turn and compared in
    /// Rec_notify_cur_point to tell a manual call from one made on timeout.
    /// </summary>
    private static protobuf.req_calling RecordReqCalling; //自己主动发出的叫点
    /// <summary>
    /// Timer handle for the delayed auto call; ClearMandateCallTimes cancels it and sets -1.
    /// </summary>
    public static int MandateCallTimeId;
    private bool _isGMTesting = false;//是否在GM测试中
    public bool GMAITest {
        get { return _isGMTesting; }
        set {
            _isGMTesting = value;
        }
    }

    /// <summary>
    /// A second construction logs an error but still replaces the singleton; Init runs after the
    /// assignment because it writes through singleton.
    /// </summary>
    public WorldManager()
    {
        if (singleton != null)
        {
            Logger.Error("WorldManager is a singleton");
        }
        singleton = this;
        Init();
    }

    /// <summary>
    /// Linear scan equivalent to a dictionary lookup that yields 0 when the key is missing.
    /// </summary>
    public int GetParamSettingStatus(string key)
    {
        foreach (KeyValuePair<string, int> item in m_ParamSettingStatusDic)
        {
            if (item.Key == key)
            {
                return item.Value;
            }
        }
        return 0;
    }

    #region  全局参数
    /// <summary>
    /// Resets the timeout counter, cancels a pending auto call and clears the auto-quit flag, then
    /// tells listeners to hide the auto-quit tip; reqMatchGame calls this before every match
    /// request.
    /// </summary>
    public static void ClearMandateCallTimes()
    {
        MandateCallTimes = 0;
        TimerManager.RemoveTimeOut(MandateCallTimeId);
        MandateCallTimeId = -1;
        IsAutoQuit = false;
        GameDispatcher.Dispatch("match_cancel_auto_quit_tips");
    }

    /// <summary>
    /// Fills the static room parameters for a mode. Stage mode sets the seat count first and
    /// returns at once for stage 0; otherwise the area row is loaded, its stakes and timers copied,
    /// the join and quit queues cleared, per-mode overrides applied, and the pot threshold derived
    /// last so it sees the final ante values.
    /// </summary>
    private static void InitGameParam(EnumGameMode mode = EnumGameMode.single, string room_id = null, int areaLevel = 1, int stage=0)
    {
        GameMode = mode;
        if (mode == EnumGameMode.stage)
        {
            //排位赛特殊处理，取真正的人数配置
            ROOM_MAX_PLAYERNUM = (uint)Configtb_system_param.StageMaxPersons;
            // With stage 0 nothing below runs, so CfgGame, LastGameID, stakes and the join/quit
            // queues keep their earlier values.
            if (stage == 0)
            {
                return;
            }
            CfgGame = ConfigManager.GetConfig<Configtb_game>().GetModeArea(mode, stage);
        }
        else
        {
            CfgGame = ConfigManager.GetConfig<Configtb_game>().GetModeArea(mode, areaLevel);
        }
        // CfgGame must be non-null from here on; every following line reads it.
        LastGameID = CfgGame.id;
        ROOM_CHARGE = CfgGame.charge;
        ROOM_OPEN_RATIO = CfgGame.open;
        CD_GUESS = CfgGame.guess_time;
        ROOM_ISGUESS = CfgGame.guess == 1;
        LEAPARD_REWARD = CfgGame.luck_reward;
        ROOM_ANTES = CfgGame.ante;
        ROOM_ANTES_ADD = CfgGame.ante_add;
        ONEPOINT_ANTES_ADD = CfgGame.call_one_ante;
        RoomID = room_id;
        // Queued joins and quits belong to the previous room, so both lists are emptied on every
        // full parameter load.
        quitPlayerList.Clear();
        joinPlayerList.Clear();
		switch (mode)
		{
	        // Single mode takes timers and stakes from system params, not the area row;
	        // ROOM_ANTES_ADD of 0 makes Rec_update_jackpot use ROOM_ANTES as the current ante.
	        case EnumGameMode.single:
	            CD_CALL = Configtb_system_param.SingleCallTime;
				CD_ADDANTES = Configtb_system_param.SingleAddAntesTime;
                CD_PLAYERSHOW = Configtb_system_param.SingleShowTime;
				ROOM_MAX_PLAYERNUM = (uint)Configtb_system_param.SingleMaxPersons;
				ROOM_MAX_ROUND = Configtb_system_param.SingleMaxRound;
                ROOM_ANTES = Configtb_system_param.SingleInitAntes;
                ROOM_ANTES_ADD = 0;
                break;
	        // Team mode takes the call time from the area row; CD_ADDANTES, CD_PLAYERSHOW and
	        // ROOM_MAX_ROUND keep whatever values they already had.
	        case EnumGameMode.team:
                CD_CALL = CfgGame.time;
				ROOM_MAX_PLAYERNUM = (uint)Configtb_system_param.TeamMaxPersons;
				ROOM_TEAM_ROUND_LIMIT = Configtb_system_param.TeamRoundLimit;
                break;
            // Stage mode repeats the seat count set at the top, after the area row has been
            // loaded.
            case EnumGameMode.stage:
                CD_CALL = CfgGame.time;
                ROOM_MAX_PLAYERNUM = (uint)Configtb_system_param.StageMaxPersons;
                break;
	        // Covers every other mode, such as free, using single-mode timers but the area row's
	        // call time and stakes.
	        default:
                CD_CALL = CfgGame.time;
                CD_ADDANTES = Configtb_system_param.SingleAddAntesTime;
                CD_PLAYERSHOW = Configtb_system_param.SingleShowTime;
                ROOM_MAX_PLAYERNUM = (uint)Configtb_system_param.SingleMaxPersons;
                ROOM_MAX_ROUND = Configtb_system_param.SingleMaxRound;
                break;
		}
        // Example: ante 100 and increment 100 give (200 + 500) * 3 = 2100; single mode with ante
        // 100 and increment 0 gives 200 * 3 = 600.
        ROOM_POT_HOT_NUM = (ROOM_ANTES * 2 + 5 * ROOM_ANTES_ADD) * 3;
    }
    
    /// <summary>
    /// Builds a three-player room entirely on the client: the local player at seat 1 and two
    /// scripted players at seats 3 and 5 with ids PlayerID+1 and PlayerID+2, so TeachingStep can
    /// address them by offset. The data goes through Rec_get_gamble_inf exactly as a server reply
    /// would, then the first teaching step runs.
    /// </summary>
    public static void InitTeachingNew()
    {
        singleton.gameMatch = new rec_match_game
        {
            nChose = 1,
            nMode = 2
        };
        // Indexed by the loop counter; entries 0 and 1 are unused because the loop starts at 1 and
        // seat 1 uses the player's own nickname.
        var nameList = new string[] { "", "", "妹纸^o^", "套路王", "大话骰王", "顺子", "豹子", "色子王" };
        uint[] isBoyList = new uint[] { 0, 0, 0, 1, 1, 0, 0, 0 };
        var gambleInfo = new protobuf.rec_get_gamble_inf();
        gambleInfo.nPlayerInf.Clear();
        gambleInfo.nGameSta = 0;
        CPlayerInf playerInfo;
        // i == 1 is the local player; i == 2 and 3 become the scripted players.
        for (uint i = 1; i <= 3; i++)
        {
            if (i == 1)
            {
                playerInfo = new CPlayerInf
                {
                    nCup = PlayerSystem.playerData.nCup,
                    nCurChips = 10000,
                    nName = PlayerSystem.playerData.nNick,
                    nPlayerID = PlayerSystem.PlayerID,
                    nIcon = PlayerSystem.playerData.nIcon,
                    nIndex = i,
                    nRank = 0,
                    nSex = PlayerSystem.playerData.nSex
                };
            }
            else
            {
                // Trace: i=2 gives cup 820, seat 3, icon 101, id PlayerID+1; i=3 gives cup 830,
                // seat 5, icon 103, id PlayerID+2.
                playerInfo = new CPlayerInf
                {
                    nCup = (uint)(800 + 10 * i),
                    nCurChips = 10000,
                    nName = nameList[i],
                    nPlayerID = PlayerSystem.PlayerID + (i - 1),
                    nIcon = i == 3 ? 103u : 101u,
                    nIndex = i == 2 ? (uint)3 : 5,
                    nRank = 0,
                    nSex = isBoyList[i],
                    nTool = i == 2 ? 1201004u : 1201003u,
                    nVoice = i == 3 ? 1301001 : 0
                };
            }

            gambleInfo.nPlayerInf.Add(playerInfo);
        }

        // Must come before the first step: it sets gameData, loads room parameters and creates the
        // player views that later steps address.
        Rec_get_gamble_inf(gambleInfo);
        TeachingStep(EnumTeachingStep.gameStart);
    }

    /// <summary>
    /// Each case stands in for one burst of server messages, fed to the same Rec_ handlers the
    /// network uses; the cases are meant to be stepped through in sequence. diceNum and dicePoint
    /// are used only by notifyCalled1 to echo the player's own call.
    /// </summary>
    public static void TeachingStep(EnumTeachingStep type, uint diceNum = 6, uint dicePoint = 6)
    {
        switch (type)
        {
            case EnumTeachingStep.initTeach:
                InitTeachingNew();
                break;
            case EnumTeachingStep.gameStart:
                Rec_gambel_sta(new rec_gambel_sta
                {
                    nGambleSta = 0
                });
                break;
            case EnumTeachingStep.gameShakeDice:
                Rec_gambel_sta(new rec_gambel_sta
                {
                    nGambleSta = 1
                });
                break;
            case EnumTeachingStep.recShake:
                // nTargetID is never set and stays at the protobuf default of 0, which Rec_shaking
                // treats as the local player's roll.
                rec_shaking shake = new rec_shaking
                {
                    nCode = 0
                };
                // Dice 6,6,1,6,6: the 1 is wild, so IsDiceLeapard sees four 6s plus one 1 and
                // reports a leopard of 6.
                shake.nNum.Add(6);
                shake.nNum.Add(6);
                shake.nNum.Add(1);
                shake.nNum.Add(6);
                shake.nNum.Add(6);
                Rec_shaking(shake);
                break;
            // The scripted player PlayerID+2 calls 4 of face 2 (nTimes is the count, nNum the
            // face), pays to 9900, the pot shows 100, then the turn passes to the local player.
            case EnumTeachingStep.notifyCalling1:
                Rec_notify_cur_point(new rec_notify_cur_point
                {
                    nCallerID = PlayerSystem.PlayerID + 2,
                    nNum = 2,
                    nTimes = 4
                });
                Rec_chip_update(new rec_chip_update
                {
                    nCurChip = 9900,
                    nPlayerID = PlayerSystem.PlayerID + 2,
                });
                Rec_update_jackpot(new rec_update_jackpot
                {
                    nTotalChips = 100
                });
                Rec_turn_calling(new protobuf.rec_turn_calling
                {
                    nCallerID = PlayerSystem.PlayerID,
                    nTimeLimit = (uint)CD_CALL
                });
                break;
            // Echoes the local player's own call with the counts passed in, as the server would
            // after reqCalling.
            case EnumTeachingStep.notifyCalled1:
                Rec_notify_cur_point(new rec_notify_cur_point
                {
                    nCallerID = PlayerSystem.PlayerID,
                    nNum = dicePoint,
                    nTimes = diceNum
                });
                Rec_chip_update(new rec_chip_update
                {
                    nCurChip = 9800,
                    nPlayerID = PlayerSystem.PlayerID,
                });
                Rec_update_jackpot(new rec_update_jackpot
                {
                    nTotalChips = 300
                });
                break;
            // The turn then passes to PlayerID+1, who calls 7 of face 4 in the next step.
            case EnumTeachingStep.notifyCalling2:
                Rec_turn_calling(new protobuf.rec_turn_calling
                {
                    nCallerID = (1 + PlayerSystem.PlayerID),
                    nTimeLimit = (uint)CD_CALL
                });
                break;
            case EnumTeachingStep.notifyCalled2:
                Rec_notify_cur_point(new rec_notify_cur_point
                {
                    nCallerID = (1 + PlayerSystem.PlayerID),
                    nNum = 4,
                    nTimes = 7
                });
                Rec_chip_update(new rec_chip_update
                {
                    nCurChip = 9700,
                    nPlayerID = (1 + PlayerSystem.PlayerID),
                });
                Rec_update_jackpot(new rec_update_jackpot
                {
                    nTotalChips = 600
                });
                break;
            case EnumTeachingStep.notifyCalling3:
                Rec_turn_calling(new protobuf.rec_turn_calling
                {
                    nCallerID = (2 + PlayerSystem.PlayerID),
                    nTimeLimit = (uint)CD_CALL
                });
                break;
            // PlayerID+2 calls 10 of face 6; the pot here is set to 300 and that player's chips to
            // 4900.
            case EnumTeachingStep.notifyCalled3:
                Rec_notify_cur_point(new rec_notify_cur_point
                {
                    nCallerID = (2 + PlayerSystem.PlayerID),
                    nNum = 6,
                    nTimes = 10
                });
                Rec_update_jackpot(new rec_update_jackpot
                {
                    nTotalChips = 300
                });
                Rec_chip_update(new rec_chip_update
                {
                    nCurChip = 4900,
                    nPlayerID = (2 + PlayerSystem.PlayerID),
                });
                break;
            case EnumTeachingStep.notifyCalling4:
                Rec_turn_calling(new protobuf.rec_turn_calling
                {
                    nCallerID = (3 + PlayerSystem.PlayerID),
                    nTimeLimit = (uint)CD_CALL
                });
                break;
            // The local player opens PlayerID+1; nFirst 1 makes Rec_notify_open compute the
            // seat-based multiplier.
            case EnumTeachingStep.notifyOpen:
                Rec_notify_open(new protobuf.rec_notify_open
                {
                    nFirst = 1,
                    nPlayerID = PlayerSystem.PlayerID,
                    nTargetID = (1 + PlayerSystem.PlayerID)
                });
                break;
            case EnumTeachingStep.notifyGuess:
                Rec_gambel_sta(new rec_gambel_sta
                {
                    nGambleSta = 4
                });
                break;
            // PlayerID+2 backs the local player, so the guess dictionary gains an entry under the
            // local player's id.
            case EnumTeachingStep.notifySupport:
                Rec_notify_guess(new protobuf.rec_notify_guess
                {
                    nPlayerID = (2 + PlayerSystem.PlayerID),
                    nTargetID = PlayerSystem.PlayerID
                });
                break;
            // Fabricated round result: chipList and diceList are indexed by the loop counter, so
            // entry 0 of each is unused. The local player wins 1400, PlayerID+1 loses 800,
            // PlayerID+2 is even.
            case EnumTeachingStep.notifyFinishRound:
                List<CPlayerEndInf> playerEndList = new List<CPlayerEndInf>();
                uint[] chipList = { 0, 12200, 8400, 9400, 0, 0, 0, 0 };
                List<List<uint>> diceList = new List<List<uint>>()
                {
                    new List<uint>(),
                    new List<uint>() { 6, 6, 1, 6, 6 },
                    new List<uint>() { 4, 4, 4, 1, 6 },
                    new List<uint>() { 2, 3, 4, 5, 6 },
                    new List<uint>(),
                    new List<uint>(),
                    new List<uint>(),
                    new List<uint>()
                };

                for (int i = 1; i <= 3; i++)
                {

                    protobuf.CPlayerEndInf playerEndInf = new protobuf.CPlayerEndInf();
                    if (i == 1)
                    {
                        playerEndInf.nBzAward = 0;
                        playerEndInf.nChip = 1400;
                        playerEndInf.nCrap.AddRange(diceList[i]);
                        playerEndInf.nCurChips = chipList[i];
                        playerEndInf.nOut = 0;
                        playerEndInf.nPlayerID = PlayerSystem.PlayerID;
                        playerEndInf.nWinner = 1;

                    }
                    else
                    {

                        playerEndInf.nBzAward = 0;
                        switch (i)
                        {
                            case 2:
                                playerEndInf.nChip = -800;
                                break;
                            case 3:
                                playerEndInf.nChip = 0;
                                break;
                        }
                        playerEndInf.nCrap.AddRange(diceList[i]);
                        playerEndInf.nCurChips = chipList[i];
                        playerEndInf.nOut = 0;
                        playerEndInf.nPlayerID = PlayerSystem.PlayerID + (uint)(i - 1);
                        playerEndInf.nWinner = 0;
                    }
                    playerEndList.Add(playerEndInf);
                }

                protobuf.rec_finish_round roundData = new protobuf.rec_finish_round
                {
                    nCode = 0
                };
                roundData.nPlayerEndInf.AddRange(playerEndList);
                Rec_finish_round(roundData);
                break;
            // Runs only with the hall panel open and the guide not yet marked done; it then
            // records the guide state and plays the bean fly effect from the hall's bean icon.
            case EnumTeachingStep.showGetBeans:
                if (UIManager.IsOpen<PanelHall>()
                    && !GuideManager.HasGuided())
                {
                    GuideManager.SetHasGuided(false);
                    UIManager.ShowResFlyPanel(EnumMoney.bean,
                        UIManager.GetPanel<PanelHall>().GetBeansPosition(),
                        Vector3.zero, EnumAmountType.more);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Team version of the scripted room: eight players, the local player at seat 1 on team 2, and
    /// seat i (id PlayerID + i - 1) on team 1 + i % 2, so odd seats 3, 5, 7 are teammates and even
    /// seats are opponents.
    /// </summary>
    public static void InitTeachingTeamNew()
    {
        singleton.gameMatch = new rec_match_game
        {
            nChose = 1,
            nMode = 3
        };
        var nameList = new string[] { "", "", "红队1", "蓝队A", "红队2", "蓝队B", "红队3", "蓝队C", "红队4" };
        uint[] isBoyList = new uint[] { 0, 0, 0, 1, 1, 0, 1, 0, 0 };
        var gambleInfo = new rec_get_gamble_inf();
        gambleInfo.nPlayerInf.Clear();
        gambleInfo.nGameSta = 0;
        CPlayerInf playerInfo;
        for (uint i = 1; i <= 8; i++)
        {
            if (i == 1)
            {
                playerInfo = new CPlayerInf
                {
                    nCup = PlayerSystem.playerData.nCup,
                    nCurChips = 10000,
                    nName = PlayerSystem.playerData.nNick,
                    nPlayerID = PlayerSystem.PlayerID,
                    nIcon = PlayerSystem.playerData.nIcon,
                    nIndex = i,
                    nRank = 0,
                    nSex = PlayerSystem.playerData.nSex,
                    nGangID = ClubModel.ClubId,
                    nGangName = ClubModel.ClubName,
                    nTeamID = 2
                };
            }
            else
            {
                playerInfo = new CPlayerInf
                {
                    nCup = (uint)(800 + 10 * i),
                    nCurChips = 10000,
                    nName = nameList[i],
                    nPlayerID = PlayerSystem.PlayerID + (i - 1),
                    nIcon = (i % 2 == 0) ? (uint)101 : (uint)103,
                    nIndex = i,
                    nRank = 0,
                    nSex = isBoyList[i],
                    nTool = 0,
                    nVoice = i == 3 ? 1301001 : 0,
                    nTeamID = 1 + (int)(i % 2)
                };
            }
            gambleInfo.nPlayerInf.Add(playerInfo);
        }
        Rec_get_gamble_inf(gambleInfo);
        TeachingTeamStep(EnumTeachingTeamStep.teamGameStart);
    }

    public static void TeachingTeamStep(EnumTeachingTeamStep type)
    {
        switch (type)
        {
            case EnumTeachingTeamStep.teamInitTeach:
                InitTeachingTeamNew();
                break;
            case EnumTeachingTeamStep.teamGameStart:
                Rec_gambel_sta(new rec_gambel_sta
                {
                    nGambleSta = 0
                });
                break;
            // Feeds the dice of teammates PlayerID+2, +4 and +6 (seats 3, 5, 7) into their
            // CPlayerInf entries so getTeamPointNumList can add them, then the local roll
            // 6,6,4,6,6, then status 3 and the turn of PlayerID+5 (seat 6, opposing team).
            case EnumTeachingTeamStep.teamGameShakeDice:
                rec_shaking shake1 = new rec_shaking
                {
                    nCode = 0,
                    nTargetID = PlayerSystem.PlayerID + 2
                };
                shake1.nNum.Add(5);
                shake1.nNum.Add(5);
                shake1.nNum.Add(2);
                shake1.nNum.Add(5);
                shake1.nNum.Add(3);
                Rec_shaking(shake1);
                rec_shaking shake2 = new rec_shaking
                {
                    nCode = 0,
                    nTargetID = PlayerSystem.PlayerID + 4
                };
                shake2.nNum.Add(5);
                shake2.nNum.Add(5);
                shake2.nNum.Add(5);
                shake2.nNum.Add(2);
                shake2.nNum.Add(4);
                Rec_shaking(shake2);
                rec_shaking shake3 = new rec_shaking
                {
                    nCode = 0,
                    nTargetID = PlayerSystem.PlayerID + 6
                };
                shake3.nNum.Add(5);
                shake3.nNum.Add(4);
                shake3.nNum.Add(5);
                shake3.nNum.Add(2);
                shake3.nNum.Add(5);
                Rec_shaking(shake3);
                rec_shaking shake4 = new rec_shaking
                {
                    nCode = 0
                };
                shake4.nNum.Add(6);
                shake4.nNum.Add(6);
                shake4.nNum.Add(4);
                shake4.nNum.Add(6);
                shake4.nNum.Add(6);
                Rec_shaking(shake4);
                Rec_gambel_sta(new rec_gambel_sta
                {
                    nGambleSta = 3
                });
                Rec_turn_calling(new protobuf.rec_turn_calling
                {
                    nCallerID = PlayerSystem.PlayerID + 5,
                    nTimeLimit = (uint)CD_CALL
                });
                break;
            // Replays the local roll and the opponent's turn without teammates' dice.
            case EnumTeachingTeamStep.teamRecShake:
                rec_shaking shake5 = new rec_shaking
                {
                    nCode = 0
                };
                shake5.nNum.Add(6);
                shake5.nNum.Add(6);
                shake5.nNum.Add(4);
                shake5.nNum.Add(6);
                shake5.nNum.Add(6);
                Rec_shaking(shake5);
                Rec_turn_calling(new protobuf.rec_turn_calling
                {
                    nCallerID = PlayerSystem.PlayerID + 5,
                    nTimeLimit = (uint)CD_CALL
                });
                break;
            // Three teammate chat lines at 0.5, 1.0 and 1.5 seconds from ids PlayerID+2, +4, +6.
            // rec is declared inside the loop body, so each delayed closure posts its own message.
            case EnumTeachingTeamStep.teamTipsSake:
                    var tipsContent = "";
                    string[] chatNickList = new string[] { "", "蓝队A", "蓝队B", "蓝色C"};
                    uint[] chatBoyList = new uint[] { 0, 1, 0, 0 };
                    tipsContent = string.Format("＠{0} 摇一摇", PlayerSystem.playerData.nNick);
                    for (int i = 1; i <= 3; i++)
                    {
                        CDChatMsg rec = new CDChatMsg();
                        rec.content = tipsContent;
                        rec.channel = 1 + 1;
                        rec.player_id = PlayerSystem.PlayerID + (ulong)i * 2;
                        rec.nick = chatNickList[i];
                        rec.sex = chatBoyList[i];
                        rec.icon = (ulong)103;
                        rec.location = PlayerSystem.location;
                        TimerManager.SetTimeOut(0.5f * i, () =>
                        {
                            Singleton<ChatModel>.Instance.HandleChatMsgProto(rec);
                        });
                    }
                break;
            // Starts the local shake animation first so Rec_shaking sees shakeDice running and
            // leaves the dice display to the animation; nReShaking true makes Rec_shaking hide the
            // reshake tip.
            case EnumTeachingTeamStep.teamReShake:
                MainPlayer.singleton.StartShakeDice();
                var reshake = new rec_shaking();
                reshake.nTargetID = PlayerSystem.PlayerID;
                reshake.nNum.AddRange(new List<uint> { 5, 5, 4, 5, 5 });
                reshake.nReShaking = true;
                Rec_shaking(reshake);

                string[] reChatNickList = new string[] { "", "蓝队A", "蓝队B", "蓝色C" };
                string[] reTipsList = new string[] { "", "完美哦", "哇哦4个5", "漂亮13个5" };
                uint[] reChatBoyList = new uint[] { 0, 1, 0, 0 };
                for (int i = 1; i <= 3; i++)
                {

                    CDChatMsg rec = new CDChatMsg();
                    rec.content = reTipsList[i];
                    rec.channel = 1 + 1;
                    rec.player_id = PlayerSystem.PlayerID + (ulong)i * 2;
                    rec.nick = reChatNickList[i];
                    rec.sex = reChatBoyList[i];
                    rec.icon = (ulong)103;
                    rec.location = PlayerSystem.location;
                    TimerManager.SetTimeOut(0.5f * i, () =>
                    {
                        Singleton<ChatModel>.Instance.HandleChatMsgProto(rec);
                    });
                }
                break;
            // PlayerID+5 calls 10 of face 2 and the turn passes to PlayerID+6; after one second,
            // two chat lines follow at further one-second spacing.
            case EnumTeachingTeamStep.teamNotifyCalled1:
                Rec_notify_cur_point(new rec_notify_cur_point
                {
                    nCallerID = PlayerSystem.PlayerID + 5,
                    nNum = 2,
                    nTimes = 10
                });
                Rec_chip_update(new rec_chip_update
                {
                    nCurChip = 9500,
                    nPlayerID = PlayerSystem.PlayerID + 5,
                });
                Rec_update_jackpot(new rec_update_jackpot
                {
                    nTotalChips = 500
                });
                Rec_turn_calling(new protobuf.rec_turn_calling
                {
                    nCallerID = PlayerSystem.PlayerID + 6,
                    nTimeLimit = (uint)CD_CALL
                });
                TimerManager.SetTimeOut(1f, () =>
                { 
                    string[] tipNickList = new string[] { "", "蓝队A","蓝队B"};
                    uint[] tipBoyList = new uint[] { 0, 1, 0 };
                    for (int i = 1; i <= 2; i++)
                    {
                        CDChatMsg rec = new CDChatMsg();
                        rec.content = i==2?"套路6": "#66";
                        rec.channel = 1 + 1;
                        rec.player_id = PlayerSystem.PlayerID + (ulong)i * 2;
                        rec.nick = tipNickList[i];
                        rec.sex = tipBoyList[i];
                        rec.icon = (ulong)103;
                        rec.location = PlayerSystem.location;
                        TimerManager.SetTimeOut(1f * i, () =>
                        {
                            Singleton<ChatModel>.Instance.HandleChatMsgProto(rec);
                        });
                    }
                });
                break;
            // PlayerID+6 calls 11 of face 6; no turn message is sent in this step.
            case EnumTeachingTeamStep.teamNotifyCalled2:
                Rec_notify_cur_point(new rec_notify_cur_point
                {
                    nCallerID = PlayerSystem.PlayerID + 6,
                    nNum = 6,
                    nTimes = 11
                });
                Rec_chip_update(new rec_chip_update
                {
                    nCurChip = 9400,
                    nPlayerID = PlayerSystem.PlayerID + 6,
                });
                Rec_update_jackpot(new rec_update_jackpot
                {
                    nTotalChips = 1100
                });
                TimerManager.SetTimeOut(1f, () =>
                {
                    string[] tipNickList = new string[] { "", "蓝队A", "蓝队B" };
                    uint[] tipBoyList = new uint[] { 0, 1, 0 };
                    for (int i = 1; i <= 2; i++)
                    {
                        CDChatMsg rec = new CDChatMsg();
                        rec.content = i == 2 ? "套路深666" : "坐等上钩";
                        rec.channel = 1 + 1;
                        rec.player_id = PlayerSystem.PlayerID + (ulong)i * 2;
                        rec.nick = tipNickList[i];
                        rec.sex = tipBoyList[i];
                        rec.icon = (ulong)103;
                        rec.location = PlayerSystem.location;
                        TimerManager.SetTimeOut(1f * i, () =>
                        {
                            Singleton<ChatModel>.Instance.HandleChatMsgProto(rec);
                        });
                    }
                });
                break;
            // PlayerID+7 (seat 8) calls 12 of face 6 and the turn comes back to the local player.
            case EnumTeachingTeamStep.teamNotifyCalled3:
                Rec_notify_cur_point(new rec_notify_cur_point
                {
                    nCallerID = PlayerSystem.PlayerID + 7,
                    nNum = 6,
                    nTimes = 12
                });
                Rec_chip_update(new rec_chip_update
                {
                    nCurChip = 9300,
                    nPlayerID = PlayerSystem.PlayerID + 7
                });
                Rec_update_jackpot(new rec_update_jackpot
                {
                    nTotalChips = 1800
                });
                Rec_turn_calling(new protobuf.rec_turn_calling
                {
                    nCallerID = PlayerSystem.PlayerID,
                    nTimeLimit = (uint)CD_CALL
                });
                break;
            // Posts the local player's chat line immediately, then two teammate lines at 1.5 and
            // 2.0 seconds.
            case EnumTeachingTeamStep.teamTipsOpen:
                var chatInfo = new CDChatMsg();
                chatInfo.content = string.Format("＠{0} 快开牌", "蓝队C");
                chatInfo.channel = 1 + 1;
                chatInfo.player_id = PlayerSystem.PlayerID;
                chatInfo.nick = PlayerSystem.playerData.nNick;
                chatInfo.sex = PlayerSystem.playerData.nSex;
                chatInfo.girlVIP = PlayerSystem.playerData.nGirlPrivil;
                chatInfo.icon = PlayerSystem.playerData.nIcon;
                chatInfo.location = PlayerSystem.location;
                chatInfo.vip = PlayerSystem.playerData.nVip;
                Singleton<ChatModel>.Instance.HandleChatMsgProto(chatInfo);

                var reminderContent = "";
                string[] remindChatNickList = new string[] { "", "蓝队A", "蓝队B"};
                uint[] remindChatBoyList = new uint[] { 0, 1, 0, 0};
                for (int i = 1; i <= 2; i++)
                {
                    reminderContent = string.Format("＠{0} 快开牌", "蓝队C");
                    CDChatMsg rec = new CDChatMsg();
                    rec.content = reminderContent;
                    rec.channel = 1 + 1;
                    rec.player_id = PlayerSystem.PlayerID + (ulong)i * 2;
                    rec.nick = remindChatNickList[i];
                    rec.sex = remindChatBoyList[i];
                    rec.icon = (ulong)103;
                    rec.location = PlayerSystem.location;
                    TimerManager.SetTimeOut(1f + 0.5f * i, () =>
                    {
                        Singleton<ChatModel>.Instance.HandleChatMsgProto(rec);
                    });
                }
                break;
            // PlayerID+6 (seat 7, teammate) opens PlayerID+7 (seat 8, opponent).
            case EnumTeachingTeamStep.teamNotifyOpen:
                Rec_notify_open(new protobuf.rec_notify_open
                {
                    nFirst = 1,
                    nPlayerID = (PlayerSystem.PlayerID + 6),
                    nTargetID = (PlayerSystem.PlayerID + 7)
                });
                break;
            // Odd seats (the local team) each win 3200 and even seats each lose 3200; chipList and
            // diceList are indexed by seat, with entry 0 unused.
            case EnumTeachingTeamStep.teamNotifyFinishRound:
                List<CPlayerEndInf> playerEndList = new List<CPlayerEndInf>();

                UInt32[] chipList = { 0, 13650, 6800, 13650, 6800, 13650, 6300, 13050, 6100 };
                List<List<uint>> diceList = new List<List<uint>>()
                {
                    new List<uint>(),
                    new List<uint>() { 5, 5, 4, 5, 5 },
                    new List<uint>() { 3, 6, 4, 1, 6 },
                    new List<uint>() { 5, 5, 2, 5, 3 },
                    new List<uint>() { 4, 6, 2, 5, 3 },
                    new List<uint>() { 5, 5, 5, 2, 4 },
                    new List<uint>() { 6, 6, 2, 6, 6 },
                    new List<uint>() { 5, 3, 5, 2, 4 },
                    new List<uint>() { 1, 3, 1, 6, 6 }
                };

                for (int i = 1; i <= 8; i++)
                {
                    protobuf.CPlayerEndInf playerEndInf = new protobuf.CPlayerEndInf();
                    if (i % 2 == 1)
                    {
                        playerEndInf.nBzAward = 0;
                        playerEndInf.nChip = 3200;
                        playerEndInf.nCrap.AddRange(diceList[i]);
                        playerEndInf.nCurChips = chipList[i];
                        playerEndInf.nOut = 0;
                        playerEndInf.nPlayerID = PlayerSystem.PlayerID + (uint)(i - 1);
                        playerEndInf.nWinner = 1;

                    }
                    else
                    {
                        playerEndInf.nBzAward = 0;
                        playerEndInf.nChip = -3200;
                        playerEndInf.nCrap.AddRange(diceList[i]);
                        playerEndInf.nCurChips = chipList[i];
                        playerEndInf.nOut = 0;
                        playerEndInf.nPlayerID = PlayerSystem.PlayerID + (uint)(i - 1);
                        playerEndInf.nWinner = 0;
                    }
                    playerEndList.Add(playerEndInf);
                }

                protobuf.rec_finish_round roundData = new protobuf.rec_finish_round
                {
                    nCode = 0
                };
                roundData.nPlayerEndInf.AddRange(playerEndList);
                Rec_finish_round(roundData);
                break;
            case EnumTeachingTeamStep.teamShowGetBeans:
                if (UIManager.IsOpen<PanelHall>()
                    && !GuideManager.HasGuided())
                {
                    GuideManager.SetHasGuided(false);
                    UIManager.ShowResFlyPanel(EnumMoney.bean,
                        UIManager.GetPanel<PanelHall>().GetBeansPosition(),
                        Vector3.zero, EnumAmountType.more);
                }
                break;
            default:
                break;
        }
    }

    public void ReleaseAllPlayerRes()
    {
    }
    #endregion

    /// <summary>
    /// Acts only in client test mode: builds ROOM_MAX_PLAYERNUM fake players with ids and seats
    /// 1..N and chips 10000 + 100 * i (10100 to 10600 for six seats). InitAllPlayer makes a
    /// MainPlayer only if the real PlayerID equals one of these ids.
    /// </summary>
    private void Init()
    {
		// 测试数据
		if(isClientTest){
			singleton.gameData = new protobuf.rec_get_gamble_inf();
			singleton.gameData.nCurCraps = 2;
			singleton.gameData.nCurPoints = 3;
			singleton.gameData.nPlayerInf.Clear();
            for (uint i = 1; i <= ROOM_MAX_PLAYERNUM; i++)
            {
                var player = new CPlayerInf
                {
                    nCup = (uint)(800 + 10 * i),
                    nCurChips = (uint)(10000 + 100 * i),
                    nName = "player_" + i,
                    nPlayerID = i,
                    nSta = 0,
                    nIcon = i,
                    nIndex = i,
                    nTool = 1,
                    nUID = "3",
                    nRank = 2,
                };
                singleton.gameData.nPlayerInf.Add(player);
            }
            InitAllPlayer();
		}
    }

    #region 网络消息
    //识别聊天中的叫点指令
    public EGameOptCmd RecogCallCmd(string content, out string cmd, out int call_num, out int call_point)
    {
        EGameOptCmd result = EGameOptCmd.NONE;
        cmd = string.Empty;
        call_num = 0;
        call_point = 0;
        string pattern = "我开|抢开|开你|开";
        Match match = Regex.Match(content, pattern);
        if (match.Success)
        {
            cmd = match.Value;
            call_num = 0;
            call_point = 0;
            result = EGameOptCmd.OPEN;
        }
        else
        {
            pattern = "顶你|挺你|加|顶";
            match = Regex.Match(content, pattern);
            if (match.Success)
            {
                cmd = match.Value;
                call_num = 0;
                call_point = 0;
                result = EGameOptCmd.UP;
            }
            else
            {
                // The face group is optional, so text like "5个" still matches and leaves an empty
                // face group.
                pattern = "(?<call_num>\\d+)个(?<call_point>\\d+)?";
                match = Regex.Match(content, pattern);
                if (match.Success)
                {
                    cmd = match.Value;
                    call_num = MyUtil.ConvertToInt(match.Groups["call_num"].Value);
                    call_point = MyUtil.ConvertToInt(match.Groups["call_point"].Value);
                    result = EGameOptCmd.CALL;
                }
                else
                {
                    pattern = "(?<call_point>\\d+)";
                    match = Regex.Match(content, pattern);
                    if (match.Success)
                    {
                        cmd = match.Value;
                        call_num = 0;
                        call_point = MyUtil.ConvertToInt(match.Groups["call_point"].Value);
                        result = EGameOptCmd.CALL;
                    }
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Clears any auto-call state first; an empty name falls back to the SDK user name, and null
    /// follow or room ids are sent as empty strings.
    /// </summary>
    public void reqMatchGame(uint mode, uint chipNum = 0, string name = "", string follow_uid = null, bool reback = false, string roomId = null, int chose = 0)
    {
        ClearMandateCallTimes();
        string nickName = name == "" ? SdkManager.m_userName : name;
        NetLayer.Send(new protobuf.req_match_game
        {
            nMode = mode,
            nName = nickName,
            nChip = chipNum,
            nFollowerUID = follow_uid ?? "",
            nReback = reback,
            nRoomID = roomId ?? "",
            nChose = chose
        });
    }

    /// <summary>
    /// Once an auto quit is pending, only a cancel request gets through. AutoQuitGame is set only
    /// by the autoQuit type, so sending any other type clears it.
    /// </summary>
    public void reqQuitGame(EnumQuitOptType type = EnumQuitOptType.immediateQuit)
    {
        if (HasAutoQuitGame() && EnumQuitOptType.cacelQuit != type)
        {
            return;
        }
        AutoQuitGame = type == EnumQuitOptType.autoQuit;
        NetLayer.Send(new protobuf.req_quit_game { nOpt = (uint)type });
    }

    public void reqBuyChips(int buyNum)
    {
        NetLayer.Send(new protobuf.req_buy_chips { nChip = buyNum });
    }

    /// <summary>
    /// Blocked locally when the player's chips are 0, with a tip instead of a request.
    /// </summary>
    public void reqGuessing(ulong playerID)
    {
        if (MainPlayer.singleton.playerChipNum == 0)
        {
            TipsManager.Instance.showTips("很遗憾,您的金豆为0,无法竞猜");
            return;
        }
        NetLayer.Send(new protobuf.req_guessing { nTargetID = playerID });
    }

    public void reqVoteKickOut(ulong id, int force = 0)
    {
        Driver.SendLogServer(3414, "发起投票行为");
        NetLayer.Send(new protobuf.req_vote_kick_out { nPlayerID = id, nOpt = force });
    }

    public void reqVote(bool approved)
    {
        Driver.SendLogServer(3415, "参与投票");
        NetLayer.Send(new protobuf.req_vote());
    }

    public void reqRoundReward()
    {
        NetLayer.Send(new protobuf.req_get_round_award_inf());
    }

    public void reqGetRoundReward()
    {
        NetLayer.Send(new protobuf.req_fetch_round_award());
    }

    /// <summary>
    /// The message's nNum carries the face and nTimes the count, the reverse of the parameter
    /// order. Auto calls are not recorded, so their echo fails the match in Rec_notify_cur_point
    /// and keeps raising MandateCallTimes.
    /// </summary>
    public void reqCalling(int diceNum, int dicePoint, bool isAuto = false, bool isDouble = false)
    {
        bool isVoice = Singleton<ChatModel>.Instance.IsValidCallData();
        protobuf.req_calling calling = new protobuf.req_calling
        {
            nNum = (uint)dicePoint,
            nTimes = (uint)diceNum,
            nVoice = isVoice,
            nDouble = isDouble
        };
        if (!isAuto)
        {
            RecordReqCalling = calling;
        }
        NetLayer.Send(calling);
        // Voice call data is sent only after the call message itself.
        if (isVoice)
        {
            Singleton<ChatModel>.Instance.SendCallData();
        }
    }

    /// <summary>
    /// Always targets the player who made the last call.
    /// </summary>
    public void reqOpenCraps()
    {
        NetLayer.Send(new protobuf.req_open_craps { nTargetID = singleton.RoomCurCalledPlayer });
    }

    /// <summary>
    /// A reshake is allowed only in the calling status before any call exists, with known dice, no
    /// reshake under way and no guide running; IsReShaking then blocks another until the next
    /// shaking status clears it. A plain shake is sent without checks.
    /// </summary>
    public void reqShaking(bool reShaking = false)
    {
        if (reShaking)
        {
            if (singleton.RoundGameStatus == EnumGameStatus.calling && singleton.RoomCurDiceNum == 0 && singleton.m_curDiceInfo != null && !IsReShaking && !GuideManager.IsGuiding())
            {
                IsReShaking = true;
                DeviceInductor.instance.Vibrate();
                AudioManager.PlayUISound("shakeDice");
                MainPlayer.singleton.StartShakeDice();
            }
            else
            {
                return;
            }
        }
        NetLayer.Send(new protobuf.req_shaking { nReShaking = reShaking });
    }

    public void reqBackup(ulong pId)
    {
        NetLayer.Send(new protobuf.req_backup { nTargetID = (uint)pId });
    }

    public void reqRequestBackup()
    {
        NetLayer.Send(new protobuf.req_request_backup());
    }

    public void reqRemind(ulong pId, uint remindType = 1)
    {
        NetLayer.Send(new protobuf.req_remind { nPlayerID = pId, nRemindType = remindType });
    }

    /// <summary>
    /// Picks one of three team-chat texts depending on whether the local player gave support,
    /// received it or only watched; the amount comes from config, not the message. Either id being
    /// unknown skips the message.
    /// </summary>
    private static void Rec_backup_tips(protobuf.rec_backup_tips data)
    {
        protobuf.CPlayerInf playerInfo = singleton.GetPlayerInfoWithPlayID(data.nPlayer);
        protobuf.CPlayerInf targetInfo = singleton.GetPlayerInfoWithPlayID(data.nTarget);
        int supportChip = Configtb_system_param.TeamSupportChipNum;
        if (playerInfo == null || targetInfo == null)
        {
            return;
        }
        if (data.nPlayer == PlayerSystem.PlayerID)
        {
            Singleton<ChatModel>.Instance.MockRecMsg(string.Format("成功支援队友{0}{1}金豆", MyUtil.FomatStringColor("【" + targetInfo.nName + "】", "#ee5c63"), supportChip), 0, EChatChannel.TEAM);
            return;
        }
        if (data.nTarget == PlayerSystem.PlayerID)
        {
            Singleton<ChatModel>.Instance.MockRecMsg(string.Format("队友{0}支援您{1}金豆", MyUtil.FomatStringColor("【" + playerInfo.nName + "】", "#ee5c63"), supportChip), 0, EChatChannel.TEAM);
            return;
        }
        Singleton<ChatModel>.Instance.MockRecMsg(string.Format("队友{0}成功支援{1}{2}金豆", MyUtil.FomatStringColor("【" + playerInfo.nName + "】", "#ee5c63"), MyUtil.FomatStringColor("【" + targetInfo.nName + "】", "#ee5c63"), supportChip), 0, EChatChannel.TEAM);
    }

    /// <summary>
    /// Plays the ask-for-help action on the requesting player's view, if that player is seated.
    /// </summary>
    private static void Rec_notify_backup(protobuf.rec_notify_backup data)
    {
        BasePlayer player = singleton.GetPlayerWithHashId(data.nPlayer);
        if (player != null)
        {
            player.ActionAskHelp();
        }
    }

    private static void Rec_backup(protobuf.rec_backup data)
    {
        ProtoBufUtil.CheckNcode(data.nCode, true);
    }

    private static void rec_request_backup(protobuf.rec_request_backup data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, false))
        {
            TipsManager.Instance.showTips("已发送请求支援操作");
        }
    }

    /// <summary>
    /// Replaces the cached award info; Rec_finish_round then increments its nCur locally for each
    /// finished round.
    /// </summary>
    private static void Rec_get_round_award_inf(protobuf.rec_get_round_award_inf rmo)
    {
        singleton._round_award = rmo;
    }

    /// <summary>
    /// Converts every message line, then shows the list on the ticker only when the broadcast type
    /// matches whether the client is in battle; the all type shows in both cases.
    /// </summary>
    private static void Rec_brocast_msg(protobuf.rec_brocast_msg data)
    {
        List<string> msgList = new List<string>();
        int count = data.nMsg.Count;
        for (int i = 0; i < count; i++)
        {
            msgList.Add(MyUtil.ParseNguiRichText(data.nMsg[i]));
        }
        switch ((EnumTvType)data.nType)
        {
            case EnumTvType.gaming:
                if (UIManager.IsBattle())
                {
                    UIManager.ShowTv(msgList, false);
                }
                break;
            case EnumTvType.noGaming:
                if (!UIManager.IsBattle())
                {
                    UIManager.ShowTv(msgList, false);
                }
                break;
            case EnumTvType.all:
                UIManager.ShowTv(msgList, false);
                break;
        }
    }

    private static void Rec_buy_chips(protobuf.rec_buy_chips data)
    {
    }

    /// <summary>
    /// On success stores the reply and at once requests full room info, whose reply runs
    /// Rec_get_gamble_inf; the mode and chose values only choose a log entry. On failure the
    /// matching panel closes, and reply code 39 offers a choice between the team and free area
    /// panels.
    /// </summary>
    private static void Rec_match_game(protobuf.rec_match_game data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            singleton.gameMatch = data;
            NetLayer.Send(new protobuf.req_get_gamble_inf());
            switch ((EnumGameMode)data.nMode)
            {
                case EnumGameMode.free:
                    if (data.nChose == 1)
                    {
                        Driver.SendLogServer(3810, "个人模式小白场");
                    }
                    else if (data.nChose == 2)
                    {
                        Driver.SendLogServer(3811, "个人模式高级场");
                    }
                    else
                    {
                        Driver.SendLogServer(3812, "个人模式高级场");
                    }
                    break;
                case EnumGameMode.team:
                    if (data.nChose == 1)
                    {
                        Driver.SendLogServer(3821, "团队模式初级场");
                    }
                    else
                    {
                        Driver.SendLogServer(3822, "团队模式高级场");
                    }
                    break;
                case EnumGameMode.stage:
                    Driver.SendLogServer(3823, "排位赛");
                    break;
            }
            return;
        }
        UIManager.HidePanel<PanelMatching>();
        if (data.nCode == 39)
        {
            UIManager.ShowTipPanel(ConfigManager.GetConfig<Configtb_ncode_tips>().GetLine((int)data.nCode).officalTips, () =>
            {
                UIManager.PopPanel<PanelSelectArea>(new object[] { EnumGameMode.team });
            }, () =>
            {
                UIManager.PopPanel<PanelSelectArea>(new object[] { EnumGameMode.free });
            }, false, true, "继续匹配", "个人模式", 0, false);
        }
    }

    /// <summary>
    /// Order matters: room parameters load first, then the old round state is reset, then the
    /// snapshot replaces gameData and the ante is seeded from nCurBottom, overriding the ROOM_ANTES
    /// value the reset wrote. Only nMode 4 passes the server stage; other modes pass 0, which
    /// InitGameParam ignores outside stage mode.
    /// </summary>
    private static void Rec_get_gamble_inf(protobuf.rec_get_gamble_inf data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            if (singleton.gameMatch.nMode == 4)
            {
                InitGameParam((EnumGameMode)singleton.gameMatch.nMode, singleton.gameMatch.nRoomID, singleton.gameMatch.nChose, data.nCurStage);
            }
            else
            {
                InitGameParam((EnumGameMode)singleton.gameMatch.nMode, singleton.gameMatch.nRoomID, singleton.gameMatch.nChose, 0);
            }
            AutoQuitGame = false;
            AutoQuitGameDeal = false;
            singleton.resetGameData(true);
            singleton.gameData = data;
            singleton.m_roomCurAntes = data.nCurBottom;
            singleton.InitAllPlayer();
            // Already in battle with auto reconnect on: refresh the open panel and ask for round
            // awards instead of entering the battle scene again.
            if (UIManager.IsBattle() && isBattleReconnectAuto)
            {
                UIManager.GetPanel<PanelBattle>().quietReconnectDeal();
                singleton.reqRoundReward();
            }
            else
            {
                UIManager.enterBattle();
            }
            updatePlayerChipRank(false);
        }
    }

    /// <summary>
    /// Shows the notice only when the stage differs from gameData.nCurStage, which this handler
    /// does not update. InitGameParam then reloads the stakes and, for a non-zero stage, also
    /// empties the queued join and quit lists.
    /// </summary>
    private static void Rec_change_stage(protobuf.rec_change_stage data)
    {
        if (singleton.gameData.nCurStage != data.nStage)
        {
            Configtb_rankLine rankLine = ConfigManager.GetConfig<Configtb_rank>().GetLine(data.nStage);
            if (rankLine != null)
            {
                UIManager.ShowTv(string.Format("当前平均段位为{0},比赛数值调整", MyUtil.FomatStringColor(rankLine.name, "#ee5c63")), true);
            }
        }
        InitGameParam((EnumGameMode)singleton.gameMatch.nMode, singleton.gameMatch.nRoomID, singleton.gameMatch.nChose, data.nStage);
    }

    /// <summary>
    /// A seat still held by a player whose quit is queued cannot take the newcomer yet, so the join
    /// waits for dealQuitPlayerAfterRoundSettle.
    /// </summary>
    private static void Rec_join_player(protobuf.rec_join_player data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        //座位还被占用，等本轮结算后再处理
        if (singleton.GetPlayerByIndex(data.nIndex) != null)
        {
            joinPlayerList.Add(data);
            return;
        }
        joinPlayerDeal(data);
    }

    /// <summary>
    /// Copies the join fields into a new CPlayerInf; fields not copied keep their defaults, such as
    /// nOut false and an empty nCurPoint. The snapshot entry is added before the seat view so
    /// GetPlayerWithHashId resolves at once.
    /// </summary>
    private static void joinPlayerDeal(protobuf.rec_join_player data)
    {
        protobuf.CPlayerInf playerInfo = new protobuf.CPlayerInf();
        playerInfo.nCallingLeft = 0;
        playerInfo.nCup = data.nCup;
        playerInfo.nCurChips = data.nCurChips;
        playerInfo.nDirty = data.nDirty;
        playerInfo.nIcon = data.nIcon;
        playerInfo.nIndex = data.nIndex;
        playerInfo.nLevel = data.nLevel;
        playerInfo.nName = data.nName;
        playerInfo.nPlayerID = data.nPlayerID;
        playerInfo.nSex = data.nSex;
        playerInfo.nTool = data.nTool;
        playerInfo.nUID = data.nUID;
        playerInfo.nPlaySta = data.nPlaySta;
        playerInfo.nTeamID = data.nTeamID;
        playerInfo.nVoice = data.nVoice;
        playerInfo.nGangID = data.nGangID;
        playerInfo.nGangName = data.nGangName;
        playerInfo.nStage = data.nStage;
        playerInfo.nGirlPrivil = data.nGirlPrivil;
        playerInfo.nDiceTool = data.nDiceTool;
        singleton.addHashIDPlayer(playerInfo);
        singleton.addPlayer(playerInfo);
        GameDispatcher.Dispatch<ulong>("match_join_player", data.nPlayerID);
    }

    /// <summary>
    /// A player queued to join who quits is simply dropped from the join queue. Otherwise the quit
    /// applies at once during the allowQuit status when no payout is running, for watching or
    /// eliminated players, or when the local player quits without auto quit; every other quit waits
    /// for the next shaking status.
    /// </summary>
    private static void Rec_quit_player(protobuf.rec_quit_player data)
    {
        if (data.nOpt == 2 && data.nPlayerID == PlayerSystem.PlayerID)
        {
            if (CheckGameMode(EnumGameMode.team))
            {
                Driver.SendLogServer(3608, "团队投票驱逐成功");
            }
            else
            {
                Driver.SendLogServer(3416, "投票驱逐成功");
            }
        }
        if (data.nOpt != 0)
        {
            IsAutoChange = false;
        }
        if (joinPlayerList.Count != 0)
        {
            foreach (protobuf.rec_join_player joinInfo in joinPlayerList)
            {
                if (joinInfo.nPlayerID == data.nPlayerID)
                {
                    // Removing inside the foreach is only workable because the method returns
                    // right after.
                    joinPlayerList.Remove(joinInfo);
                    return;
                }
            }
        }
        // && binds tighter than ||, so this reads as three separate conditions joined by or.
        if (singleton.RoundGameStatus == EnumGameStatus.allowQuit && !ISPAYCHIPING
            || singleton.IsPlayerWatchingOrOutStatus(data.nPlayerID)
            || data.nPlayerID == PlayerSystem.PlayerID && !HasAutoQuitGame())
        {
            quitPlayerDeal(data);
            return;
        }
        quitPlayerList.Add(data);
    }

    //本轮结算后处理离开和加入的玩家
    public static void dealQuitPlayerAfterRoundSettle()
    {
        bool isChanged = false;
        if (quitPlayerList.Count != 0)
        {
            foreach (protobuf.rec_quit_player quitInfo in quitPlayerList)
            {
                quitPlayerDeal(quitInfo);
            }
            isChanged = true;
            quitPlayerList.Clear();
        }
        if (joinPlayerList.Count != 0)
        {
            foreach (protobuf.rec_join_player joinInfo in joinPlayerList)
            {
                joinPlayerDeal(joinInfo);
            }
            isChanged = true;
            joinPlayerList.Clear();
        }
        if (isChanged)
        {
            ShowTeamInviteTips();
        }
    }

    /// <summary>
    /// Removes the player from both maps first; names for the tips come from the view's own data
    /// reference, which survives the removal. Each nOpt value selects its own tip text, and values
    /// 1 and 2 have separate texts for the local player.
    /// </summary>
    private static void quitPlayerDeal(protobuf.rec_quit_player data)
    {
        singleton.removeHashIDPlayer(data.nPlayerID);
        BasePlayer player = singleton.removePlayer(data.nPlayerID);
        if (player != null && player.data != null)
        {
            if (player.data.nPlayerID == PlayerSystem.PlayerID)
            {
                if (data.nOpt == 1)
                {
                    if (GameMode == EnumGameMode.stage)
                    {
                        TipsManager.Instance.showTips("您的胜点已输光，无法继续比赛，已被系统请出比赛房间");
                    }
                    else
                    {
                        TipsManager.Instance.showTips("您的金豆已输光，无法继续比赛，已被系统请出比赛房间");
                    }
                }
                else if (data.nOpt == 2)
                {
                    TipsManager.Instance.showTips("您已被其他玩家投票驱逐出房间");
                }
            }
            else if (data.nOpt == 1)
            {
                string tips = string.Format("<color='#FFEC95'>【{0}】</color>已输成穷光蛋，被逐出比赛房间", player.data.nName);
                UIManager.ShowTv(tips, true);
                Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
            }
            else if (data.nOpt == 2)
            {
                string tips = string.Format("<color='#FFEC95'>【{0}】</color>已被投票驱逐出房间。", player.data.nName);
                UIManager.ShowTv(tips, true);
                Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
            }
            else if (data.nOpt == 3)
            {
                string tips = string.Format("<color='#FFEC95'>【{0}】</color>恶意叫点，被系统逐出房间。", player.data.nName);
                UIManager.ShowTv(tips, true);
                Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
            }
            else if (data.nOpt == 4)
            {
                string tips = string.Format("<color='#FFEC95'>【{0}】</color>恶意开牌，被系统逐出房间。", player.data.nName);
                UIManager.ShowTv(tips, true);
                Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
            }
            else if (data.nOpt == 5)
            {
                string tips = string.Format("<color='#FFEC95'>【{0}】</color>已被强制驱逐出房间。", player.data.nName);
                UIManager.ShowTv(tips, true);
                Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
            }
        }
        // The view's quit action runs whenever a view existed, even when its data was null.
        if (player != null)
        {
            player.ActionQuitGame((EnumQuitType)data.nOpt);
            ShowTeamInviteTips();
        }
    }

    /// <summary>
    /// For a player still in the join queue, the new status is written onto the queued message so
    /// joinPlayerDeal copies it later; otherwise both the snapshot entry and the view are updated.
    /// </summary>
    private static void Rec_update_play_sta(protobuf.rec_update_play_sta data)
    {
        foreach (protobuf.CPlayerPlaySta playSta in data.nPlayerInf)
        {
            bool isJoining = false;
            if (joinPlayerList.Count != 0)
            {
                foreach (protobuf.rec_join_player joinInfo in joinPlayerList)
                {
                    if (joinInfo.nPlayerID == playSta.nPlayerID)
                    {
                        isJoining = true;
                        joinInfo.nPlaySta = playSta.nPlaySta;
                        break;
                    }
                }
            }
            if (!isJoining)
            {
                protobuf.CPlayerInf playerInfo = singleton.GetPlayerInfoWithPlayID(playSta.nPlayerID);
                if (playerInfo != null)
                {
                    playerInfo.nPlaySta = playSta.nPlaySta;
                }
                BasePlayer player = singleton.GetPlayerWithHashId(playSta.nPlayerID);
                if (player != null)
                {
                    player.SetStatus(playSta.nPlaySta == (int)EnumWatchStatus.watching ? EnumPlayerStatus.watching : EnumPlayerStatus.waiting);
                }
            }
        }
    }

    //玩家是否在游戏中
    public static bool IsPlayerActive(ulong playerId)
    {
        bool result = false;
        if (singleton.gameData != null)
        {
            foreach (protobuf.CPlayerInf player in singleton.gameData.nPlayerInf)
            {
                if (player.nPlayerID == playerId)
                {
                    if (!player.nOut && player.nPlaySta != (int)EnumWatchStatus.watching)
                    {
                        result = true;
                    }
                    break;
                }
            }
        }
        return result;
    }

    //重连后恢复游戏状态
    public static void updateGameStatus()
    {
        if (singleton.RoundGameStatus != EnumGameStatus.ready)
        {
            protobuf.rec_get_gamble_inf gambleInfo = singleton.gameData;
            Rec_gambel_sta(new protobuf.rec_gambel_sta { nGambleSta = (uint)singleton.RoundGameStatus });
            if (gambleInfo.nCurCraps != 0)
            {
                Rec_notify_cur_point(new protobuf.rec_notify_cur_point
                {
                    nNum = gambleInfo.nCurPoints,
                    nTimes = gambleInfo.nCurCraps,
                    nCallerID = gambleInfo.nCalling
                });
            }
            if (singleton.RoundGameStatus == EnumGameStatus.calling)
            {
                foreach (protobuf.CPlayerInf player in gambleInfo.nPlayerInf)
                {
                    if (player.nSta == 1)
                    {
                        Rec_turn_calling(new protobuf.rec_turn_calling
                        {
                            nCallerID = player.nPlayerID,
                            nTimeLimit = player.nCallingLeft / 1000
                        });
                    }
                }
            }
            if (gambleInfo.nCurPoint.Count != 0)
            {
                singleton.m_curDiceInfo = gambleInfo.nCurPoint;
                MainPlayer.singleton.SetDiceInfo(gambleInfo.nCurPoint, false);
            }
            if (gambleInfo.nJackpot != 0)
            {
                GameDispatcher.Dispatch<int>("match_update_pot_chip", gambleInfo.nJackpot);
            }
        }
    }

    /// <summary>
    /// The status is stored before the switch so code reached from it reads the new
    /// RoundGameStatus. Entering shaking resets round data, clears the reshake lock and applies
    /// queued joins and quits.
    /// </summary>
    private static void Rec_gambel_sta(protobuf.rec_gambel_sta data)
    {
        if (singleton.gameData != null)
        {
            singleton.gameData.nGameSta = data.nGambleSta;
            switch ((EnumGameStatus)data.nGambleSta)
            {
                case EnumGameStatus.shaking:
                    GameLap = 1;
                    MainPlayer.singleton.showTipsCharge(true);
                    AudioManager.PlayBgMusic("fight");
                    singleton.resetGameData(true);
                    IsReShaking = false;
                    dealQuitPlayerAfterRoundSettle();
                    break;
                case EnumGameStatus.calling:
                    ShowTeammateForceOpenTips(true);
                    break;
                case EnumGameStatus.allowQuit:
                    BadActionDeal();
                    break;
                case EnumGameStatus.end:
                    GuideManager.HidePanelGuideMiniByType(EnumMiniGuideId.tipsCall);
                    GuideManager.HidePanelGuideMiniByType(EnumMiniGuideId.tipsOpen);
                    break;
            }
            GameDispatcher.Dispatch<EnumGameStatus>("match_roungd_game_status", (EnumGameStatus)data.nGambleSta);
        }
    }

    //恶意行为处理
    public static void BadActionDeal()
    {
        if (singleton.gameData.nGameSta != 6)
        {
            return;
        }
        if (BadActionType != EnumBadActionType.none && isBadActionDeal)
        {
            IsAutoChange = false;
            EnumQuitOptType quitType = EnumQuitOptType.badCall;
            string tips = "请勿恶意叫点，影响其他玩家游戏体验";
            if (BadActionType == EnumBadActionType.open)
            {
                tips = "请勿恶意开牌，影响其他玩家游戏体验";
                quitType = EnumQuitOptType.badOpen;
            }
            singleton.reqQuitGame(quitType);
            TipsManager.Instance.showTips(tips);
            BadActionType = EnumBadActionType.none;
            Driver.SendLogServer(3936, "恶意叫点被退出");
        }
    }

    /// <summary>
    /// A roll with the local id or id 0 is the local player's own: stored as m_curDiceInfo and,
    /// when it has exactly five dice, copied into the local CPlayerInf for team counting. Any other
    /// id updates that player's entry and view. Dice are drawn at once only if the view's shake
    /// animation is not running.
    /// </summary>
    private static void Rec_shaking(protobuf.rec_shaking data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        if (ProtoBufUtil.CheckNcode(data.nCode, false))
        {
            if (data.nTargetID == PlayerSystem.PlayerID || data.nTargetID == 0)
            {
                singleton.m_curDiceInfo = data.nNum;
                if (data.nNum != null && data.nNum.Count == 5)
                {
                    protobuf.CPlayerInf selfInfo = singleton.GetPlayerInfoWithPlayID(PlayerSystem.PlayerID);
                    if (selfInfo != null)
                    {
                        selfInfo.nCurPoint.Clear();
                        foreach (uint point in data.nNum)
                        {
                            selfInfo.nCurPoint.Add(point);
                        }
                    }
                }
                if (UIManager.IsInited<PanelBattle>())
                {
                    // The reshake tip shows after a normal roll and hides after a reshake result.
                    MainPlayer.singleton.showTipsReShake(!data.nReShaking);
                    if (!MainPlayer.singleton.shakeDice)
                    {
                        MainPlayer.singleton.SetDiceInfo(singleton.m_curDiceInfo, false);
                        MainPlayer.singleton.showAutoCallPoint(0, 0);
                    }
                }
            }
            else if (data.nNum != null && data.nNum.Count == 5)
            {
                protobuf.CPlayerInf targetInfo = singleton.GetPlayerInfoWithPlayID(data.nTargetID);
                if (targetInfo != null)
                {
                    targetInfo.nCurPoint.Clear();
                    foreach (uint point in data.nNum)
                    {
                        targetInfo.nCurPoint.Add(point);
                    }
                    BasePlayer target = singleton.GetPlayerWithHashId(data.nTargetID);
                    if (target != null && !target.shakeDice)
                    {
                        target.SetDiceInfo(targetInfo.nCurPoint, false);
                    }
                }
            }
            // Runs for every successful roll so the team dice summary refreshes.
            ForceUpdateTeamPointInfo();
        }
    }

    /// <summary>
    /// Handles only other players' reshakes; the local player's reshake result comes through
    /// Rec_shaking with nReShaking set.
    /// </summary>
    private static void Rec_reshaking(protobuf.rec_reshaking data)
    {
        if (data.nPlayerID != PlayerSystem.PlayerID)
        {
            BasePlayer player = singleton.GetPlayerWithHashId(data.nPlayerID);
            if (player != null)
            {
                AudioManager.PlayUISound("shakeDice");
                player.StartShakeDice();
                player.showForceOpenTips(false, false);
            }
            if (data.nNum != null && data.nNum.Count == 5)
            {
                protobuf.CPlayerInf playerInfo = singleton.GetPlayerInfoWithPlayID(data.nPlayerID);
                if (playerInfo != null)
                {
                    playerInfo.nCurPoint.Clear();
                    foreach (int point in data.nNum)
                    {
                        playerInfo.nCurPoint.Add((uint)point);
                    }
                    ForceUpdateTeamPointInfo();
                }
            }
        }
    }

    /// <summary>
    /// On failure the add-antes timeout handling runs regardless of UI state; on success only when
    /// the battle panel exists.
    /// </summary>
    private static void Rec_double_chip(protobuf.rec_double_chip data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            if (UIManager.IsInited<PanelBattle>())
            {
                MainPlayer.singleton.addAntesTimeOutDeal();
            }
        }
        else
        {
            MainPlayer.singleton.addAntesTimeOutDeal();
        }
    }

    /// <summary>
    /// Success stops the local countdown; failure puts the local player back into calling so
    /// another call can be made.
    /// </summary>
    private static void Rec_calling(protobuf.rec_calling data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        if (ProtoBufUtil.CheckNcode(data.nCode, false))
        {
            if (UIManager.IsInited<PanelBattle>())
            {
                MainPlayer.singleton.StopCallPoint();
            }
            GuideManager.HidePanelGuideMiniByType(EnumMiniGuideId.tipsCall);
            return;
        }
        MainPlayer.singleton.SetStatus(EnumPlayerStatus.calling);
    }

    private static void Rec_open_craps(protobuf.rec_open_craps data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        if (ProtoBufUtil.CheckNcode(data.nCode, false) && UIManager.IsInited<PanelBattle>())
        {
            MainPlayer.singleton.SetStatus(EnumPlayerStatus.forbid);
        }
    }

    private static void Rec_guessing(protobuf.rec_guessing data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        if (ProtoBufUtil.CheckNcode(data.nCode, false) && UIManager.IsOpen<PanelBattleGuess>())
        {
            UIManager.GetPanel<PanelBattleGuess>().HidePanel(false);
        }
    }

    private static void Rec_notify_double(protobuf.rec_notify_double data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        Client_notify_double(data, false);
    }

    /// <summary>
    /// Records the doubler first so settlement sees it even when the battle panel is not built; the
    /// view lookup has no null check, so the player must be seated.
    /// </summary>
    private static void Client_notify_double(protobuf.rec_notify_double data, bool isClient = false)
    {
        singleton.m_addAntesPlayer.Add(data.nPlayerID);
        if (UIManager.IsInited<PanelBattle>())
        {
            singleton.GetPlayerWithHashId(data.nPlayerID).showTipsDoubleAntes(true, !isClient);
        }
    }

    /// <summary>
    /// Also patches the round end info so later settlement displays show the new total. changeChip
    /// is new minus old, so 10000 to 9900 gives -100; in stage mode a negative nSystemChip replaces
    /// it. nOpt 4 shows a plain change, 0 a chip update, anything else a payment.
    /// </summary>
    private static void Rec_chip_update(protobuf.rec_chip_update data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        protobuf.CPlayerInf playerInfo = singleton.GetPlayerInfoWithPlayID(data.nPlayerID);
        if (playerInfo == null)
        {
            return;
        }
        if (singleton.m_finishRoundInfo != null)
        {
            foreach (protobuf.CPlayerEndInf endInfo in singleton.m_finishRoundInfo.nPlayerEndInf)
            {
                if (endInfo.nPlayerID == data.nPlayerID)
                {
                    endInfo.nCurChips = data.nCurChip;
                }
            }
        }
        int changeChip = (int)data.nCurChip - (int)playerInfo.nCurChips;
        playerInfo.nCurChips = data.nCurChip;
        if (CheckGameMode(EnumGameMode.stage) && data.nSystemChip < 0)
        {
            changeChip = data.nSystemChip;
            if (data.nPlayerID == PlayerSystem.PlayerID)
            {
                TipsManager.Instance.showTips("您的胜点不足，系统代为支付");
            }
        }
        if (UIManager.IsInited<PanelBattle>())
        {
            if (data.nOpt == 4)
            {
                singleton.GetPlayerWithHashId(data.nPlayerID).ActionGainChipTips(changeChip, EnumChipUpdateType.none);
            }
            else
            {
                singleton.GetPlayerWithHashId(data.nPlayerID).ActionGainChipTips(changeChip, data.nOpt == 0 ? EnumChipUpdateType.updateChip : EnumChipUpdateType.payChip);
            }
        }
    }

    /// <summary>
    /// With an ante increment, the current ante is the pot growth plus the increment: pot 300 to
    /// 500 with increment 100 gives 500 - 300 + 100 = 300. The ante only ever rises here, and the
    /// new pot is stored last because the old value is needed first.
    /// </summary>
    private static void Rec_update_jackpot(protobuf.rec_update_jackpot data)
    {
        if (singleton.gameData != null)
        {
            int curAntes = 0;
            if (ROOM_ANTES_ADD != 0)
            {
                curAntes = data.nTotalChips - singleton.gameData.nJackpot + ROOM_ANTES_ADD;
            }
            else
            {
                curAntes = ROOM_ANTES;
            }
            if (curAntes > singleton.RoomCurAntes)
            {
                singleton.RoomCurAntes = curAntes;
            }
            singleton.gameData.nJackpot = data.nTotalChips;
        }
    }

    /// <summary>
    /// With nOpt set, the next player is worked out from CurCallingPlayer before it is overwritten,
    /// so the skip tip is worded for that player. On the local turn the manual-call record is
    /// cleared, and after two or more timeouts an auto call is scheduled three seconds later.
    /// </summary>
    private static void Rec_turn_calling(protobuf.rec_turn_calling data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        if (data.nOpt != 0)
        {
            ulong nextPlayerId = getNextCallPointPlayerID(singleton.CurCallingPlayer);
            string tips = "";
            if (nextPlayerId == PlayerSystem.PlayerID)
            {
                if (data.nOpt == 1)
                {
                    tips = "金豆不足且无法开牌，跳过本次操作";
                }
                else if (data.nOpt == 2)
                {
                    tips = "叫点已达上限，无法对队友开牌，跳过本次操作";
                }
            }
            else if (data.nOpt == 1)
            {
                tips = "上轮玩家金豆不足且无法开牌，跳过本次操作";
            }
            else if (data.nOpt == 2)
            {
                tips = "叫点已达上限，上轮玩家无法对队友开牌，跳过本次操作";
            }
            TipsManager.Instance.showTips(tips);
        }
        if (data.nCallerID == PlayerSystem.PlayerID)
        {
            AudioManager.PlayUISound("turnCall");
            if (GlobalSettingParam.singleton.GetSettingParamBool("Shake"))
            {
                DeviceInductor.instance.Vibrate();
            }
            RecordReqCalling = null;
            //托管状态下自动叫点
            if (MandateCallTimes >= 2)
            {
                MandateCallTimeId = TimerManager.SetTimeOut(3f, () =>
                {
                    // Rechecked inside the timer: the counter may have reset or the turn moved on
                    // in those three seconds.
                    if (MandateCallTimes >= 2 && singleton.CurCallingPlayer == PlayerSystem.PlayerID)
                    {
                        // Raises the count by one keeping the face; with no call yet (0 + 1 = 1)
                        // it starts at the number of active players, and a face of 0 becomes 2.
                        // Past the dice total the count drops back and the face goes up, wrapping
                        // 7 to 1: with three players, 18 of 5 becomes 18 of 6, and 18 of 6 becomes
                        // 18 of 1.
                        int callNum = singleton.m_roomCurDiceNum + 1;
                        if (callNum == 1)
                        {
                            callNum = singleton.countPlayerNumExceptOut();
                        }
                        int callPoint = singleton.m_roomCurDicePoint;
                        if (callPoint == 0)
                        {
                            callPoint = 2;
                        }
                        if (callNum > singleton.countPlayerNumExceptOut() * 6)
                        {
                            callNum--;
                            callPoint++;
                            if (callPoint > 6)
                            {
                                callPoint = 1;
                            }
                        }
                        singleton.reqCalling(callNum, callPoint, true, false);
                    }
                });
            }
            GuideManager.ShowPanelGuideMini(EnumMiniGuideId.tipsCall);
        }
        // The previous caller's countdown stops only when the turn moves to someone else.
        if (singleton.CurCallingPlayer != data.nCallerID && singleton.CurCallingPlayer != 0 && UIManager.IsInited<PanelBattle>())
        {
            singleton.GetPlayerWithHashId(singleton.CurCallingPlayer).StopCallPoint();
        }
        singleton.CurCallingPlayer = data.nCallerID;
        // With the battle UI built the countdown starts on the caller's view; otherwise the turn
        // is stored in nSta and nCallingLeft (seconds times 1000) so updateGameStatus can replay
        // it.
        if (UIManager.IsInited<PanelBattle>())
        {
            BasePlayer caller = singleton.GetPlayerWithHashId(data.nCallerID);
            if (caller != null)
            {
                caller.StartCallPoint((float)data.nTimeLimit);
            }
            MainPlayer.singleton.showForceOpenTips(true, false);
            if ((CheckGameMode(EnumGameMode.team) || CheckGameMode(EnumGameMode.stage)) && singleton.RoomCurCalledPlayer != 0)
            {
                ShowTeammateForceOpenTips(false);
            }
        }
        else
        {
            foreach (protobuf.CPlayerInf player in singleton.gameData.nPlayerInf)
            {
                if (data.nCallerID == player.nPlayerID)
                {
                    player.nSta = 1;
                    player.nCallingLeft = data.nTimeLimit * 1000;
                }
                else
                {
                    player.nSta = 0;
                }
            }
        }
        GameDispatcher.Dispatch<ulong>("match_round_turn_calling", data.nCallerID);
    }

    /// <summary>
    /// The call time is stamped before the null check. The call is copied into both the private
    /// fields and the snapshot so the properties, which prefer the snapshot, agree with the fields.
    /// </summary>
    private static void Rec_notify_cur_point(protobuf.rec_notify_cur_point data)
    {
        RoomCalledTime = Time.realtimeSinceStartup;
        if (singleton.gameData == null)
        {
            return;
        }
        AudioManager.StopUISoundLoop();
        protobuf.CPlayerInf callerInfo = singleton.GetPlayerInfoWithPlayID(data.nCallerID);
        if (callerInfo != null && !data.nVoice)
        {
            AudioManager.PlayCallPointSound(data.nTimes, data.nNum, callerInfo.nSex, callerInfo.nVoice);
        }
        singleton.m_roomCurDiceNum = (int)data.nTimes;
        singleton.m_roomCurDicePoint = (int)data.nNum;
        singleton.gameData.nCurPoints = data.nNum;
        singleton.gameData.nCurCraps = data.nTimes;
        singleton.m_roomCurCalledPlayer = data.nCallerID;
        // The first call of 1 in a round raises the ante by ONEPOINT_ANTES_ADD plus
        // ROOM_ANTES_ADD, for example 500 + 100 = 600, and turns off wild 1s.
        if (data.nNum == 1 && !singleton.m_onePointCalled)
        {
            TipsManager.Instance.showTips("1点已叫，底注提升" + ONEPOINT_ANTES_ADD);
            Singleton<ChatModel>.Instance.MockRecMsg("当前一点已叫，翻倍叫点可破斋，一点恢复为万能点。", 0, EChatChannel.ROOM);
            singleton.RoomCurAntes += ONEPOINT_ANTES_ADD + ROOM_ANTES_ADD;
            singleton.m_onePointCalled = true;
            if (UIManager.IsInited<PanelBattle>())
            {
                ForceUpdateTeamPointInfo();
                MainPlayer.singleton.showTipsOnePointCall(true);
                GameDispatcher.Dispatch<bool>("match_tips_one_point_called", true);
            }
            if (data.nCallerID == PlayerSystem.PlayerID)
            {
                Driver.SendLogServer(3710, "叫一点斋");
            }
        }
        else if (singleton.m_onePointCalled && data.nNum != 1 && data.nDouble)
        {
            protobuf.CPlayerInf doubleInfo = singleton.GetPlayerInfoWithPlayID(data.nCallerID);
            if (doubleInfo != null)
            {
                string tips = MyUtil.FomatStringColor("【" + doubleInfo.nName + "】", "#ee5c63") + "翻倍叫点破斋,一点恢复为万能点";
                Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
                TipsManager.Instance.showTips(tips);
            }
            singleton.m_onePointCalled = false;
            if (UIManager.IsInited<PanelBattle>())
            {
                ForceUpdateTeamPointInfo();
                MainPlayer.singleton.showTipsOnePointCall(false);
                MainPlayer.singleton.showDiceTypeAlertTips(EnumTipsAlertType.none);
                GameDispatcher.Dispatch<bool>("match_tips_one_point_called", false);
            }
            if (data.nCallerID == PlayerSystem.PlayerID)
            {
                Driver.SendLogServer(3711, "叫点翻倍破斋");
            }
        }
        Singleton<BattleRecordPointModel>.Instance.AddRecordPoint(data);
        showRecordPoint(data);
        MainPlayer.singleton.showTipsReShake(false);
        if (UIManager.IsInited<PanelBattle>())
        {
            if (singleton.m_roomCurCalledPlayer == PlayerSystem.PlayerID)
            {
                MainPlayer.singleton.showDiceTypeAlertTips(EnumTipsAlertType.none);
            }
            MainPlayer.singleton.showForceOpenTips(true, false);
            MainPlayer.singleton.showAutoCallPoint(singleton.m_roomCurDiceNum + 1, singleton.m_roomCurDicePoint);
            if (data.nCallerID != 0)
            {
                singleton.GetPlayerWithHashId(data.nCallerID).ActionCallPoint(singleton.m_roomCurDiceNum, singleton.m_roomCurDicePoint);
            }
            if (CheckGameMode(EnumGameMode.team) || CheckGameMode(EnumGameMode.stage))
            {
                ShowTeammateForceOpenTips(false);
            }
        }
        // Bad-call check on the local player's own call: the limit is 4 dice per active player, or
        // 2 per player once 1 is called and the own hand is not a leopard, plus 1 with three or
        // four players. Fewer than three players are never flagged. Example: four players, 1 not
        // called, limit 17, so a call of 17 is flagged.
        if (data.nCallerID == PlayerSystem.PlayerID)
        {
            //恶意叫点判断
            int playerNum = singleton.countPlayerNumExceptOut();
            int badCallNum = playerNum * 4;
            if (singleton.OnePointCalled && singleton.m_curDiceInfo != null && !IsDiceLeapard(singleton.m_curDiceInfo))
            {
                badCallNum = playerNum * 2;
            }
            if (playerNum >= 3)
            {
                if (playerNum <= 4)
                {
                    badCallNum++;
                }
                if (singleton.m_roomCurDiceNum >= badCallNum)
                {
                    BadActionType = EnumBadActionType.call;
                    IsAutoChange = false;
                }
            }
            // A call that matches the recorded manual call resets the timeout count; anything
            // else, such as a server call on timeout or an auto call, adds one. The first timeout
            // warns, and five set auto quit, which in team and stage modes waits for the round
            // limit.
            if (RecordReqCalling != null && data.nNum == RecordReqCalling.nNum && data.nTimes == RecordReqCalling.nTimes)
            {
                MandateCallTimes = 0;
            }
            else
            {
                MandateCallTimes++;
                if (MandateCallTimes == 1 && !GuideManager.IsGuiding())
                {
                    TipsManager.Instance.showTips("已超时1次，再次超时将进入托管");
                }
                if (MandateCallTimes >= 5)
                {
                    IsAutoChange = false;
                    if (CheckGameMode(EnumGameMode.team) || CheckGameMode(EnumGameMode.stage))
                    {
                        if (ROOM_TEAM_ROUND_LIMIT <= singleton.gameData.nPersonalCurRound)
                        {
                            IsAutoQuit = true;
                        }
                    }
                    else
                    {
                        IsAutoQuit = true;
                    }
                }
            }
            GuideManager.HidePanelGuideMiniByType(EnumMiniGuideId.tipsOpen);
        }
        else if (GuideManager.HasMiniGuided(EnumMiniGuideId.tipsCall))
        {
            GuideManager.ShowPanelGuideMini(EnumMiniGuideId.tipsOpen);
        }
        // Two or more timeouts open the auto-call panel if it is not already open.
        if (MandateCallTimes >= 2 && !UIManager.IsOpen<PanelMandate>())
        {
            Driver.SendLogServer(3412, "进入托管状态");
            UIManager.PopPanel<PanelMandate>(null, true, null, LayerType.Tip, 0.75f);
        }
    }

    /// <summary>
    /// Cancels any pending auto call before the round moves to the open. When the local player
    /// opens, an average of 0 from getCallPointAvgNum flags a bad open; that happens when the call
    /// needs no dice from others.
    /// </summary>
    private static void Rec_notify_open(protobuf.rec_notify_open data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        TimerManager.RemoveTimeOut(MandateCallTimeId);
        AudioManager.StopUISoundLoop();
        if (singleton.CurCallingPlayer != 0 && UIManager.IsInited<PanelBattle>())
        {
            singleton.GetPlayerWithHashId(singleton.CurCallingPlayer).StopCallPoint();
        }
        singleton.m_openInfo = data;
        Singleton<BattleRecordPointModel>.Instance.AddRecordOpen(data);
        if (data.nPlayerID == PlayerSystem.PlayerID)
        {
            float avgNum = singleton.getCallPointAvgNum();
            if (avgNum == 0f)
            {
                BadActionType = EnumBadActionType.open;
                IsAutoChange = false;
            }
            // A call of 6 dice per active player with face 1 cannot be raised, so the open is
            // forced.
            if (singleton.RoomCurDiceNum == 6 * singleton.countPlayerNumExceptOut() && singleton.RoomCurDicePoint == 1)
            {
                TipsManager.Instance.showTips("当前无法继续叫点，默认开牌");
            }
        }
        if (!UIManager.IsInited<PanelBattle>())
        {
            return;
        }
        // Multiplier 1 unless nFirst is 1, in which case it comes from the seats between opener
        // and target.
        int openTimes = 0;
        if (data.nFirst != 1)
        {
            openTimes = 1;
        }
        else
        {
            openTimes = singleton.getOpenTipsTimes(data.nPlayerID, data.nTargetID);
        }
        singleton.GetPlayerWithHashId(data.nPlayerID).ActionOpenDice(data.nTargetID, openTimes);
        MainPlayer.singleton.showDiceTypeAlertTips(EnumTipsAlertType.none);
        // Guess check for individual play: the stake is 2 if either side doubled, else 1, times
        // the open multiplier and the ante. Example: multiplier 3, one doubler, ante 100 gives
        // 600, so a target with 600 chips or fewer blocks guessing.
        if (!CheckGameMode(EnumGameMode.team) && !CheckGameMode(EnumGameMode.stage) && singleton.m_roomCurPlayerNum > 2)
        {
            int antesTimes = 0;
            if (singleton.isPlayerAddAntes(singleton.OpenInfo.nPlayerID))
            {
                antesTimes = 2;
            }
            if (singleton.isPlayerAddAntes(singleton.OpenInfo.nTargetID))
            {
                antesTimes = 2;
            }
            if (antesTimes == 0)
            {
                antesTimes = 1;
            }
            int settleTimes = antesTimes * openTimes;
            int guessChip = settleTimes * ROOM_ANTES;
            if (singleton.GetPlayerInfoWithPlayID(singleton.OpenInfo.nTargetID).nCurChips <= guessChip)
            {
                TipsManager.Instance.showTips("被开玩家金豆数未超过" + settleTimes + "*" + ROOM_ANTES + ",无法竞猜");
                return;
            }
            if (singleton.GetPlayerInfoWithPlayID(singleton.OpenInfo.nPlayerID).nCurChips <= guessChip)
            {
                TipsManager.Instance.showTips("开玩家金豆数未超过" + settleTimes + "*" + ROOM_ANTES + ",无法竞猜");
            }
        }
    }

    /// <summary>
    /// Plays the guesser's voice, then appends the guesser under the backed player's id.
    /// </summary>
    private static void Rec_notify_guess(protobuf.rec_notify_guess data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        protobuf.CPlayerInf playerInfo = singleton.GetPlayerInfoWithPlayID(data.nPlayerID);
        if (playerInfo != null)
        {
            AudioManager.PlayGuessSound(playerInfo.nSex, playerInfo.nVoice);
        }
        if (singleton.m_guessSupportDic.ContainsKey(data.nTargetID))
        {
            singleton.m_guessSupportDic[data.nTargetID].Add(data.nPlayerID);
        }
        else
        {
            singleton.m_guessSupportDic.Add(data.nTargetID, new List<ulong> { data.nPlayerID });
        }
        GameDispatcher.Dispatch<protobuf.rec_notify_guess>("match_show_guess_support", data);
    }

    /// <summary>
    /// A zero gang id clears the name and duty; the club display of the seated player is refreshed.
    /// </summary>
    private static void Rec_sync_gang_inf(protobuf.rec_sync_gang_inf data)
    {
        if (singleton.gameData != null && singleton.gameData.nPlayerInf != null)
        {
            foreach (protobuf.CPlayerInf playerInfo in singleton.gameData.nPlayerInf)
            {
                if (playerInfo.nPlayerID == data.nPlayerID)
                {
                    playerInfo.nGangID = data.nGangID;
                    if (playerInfo.nGangID != 0)
                    {
                        playerInfo.nGangName = data.nGangName;
                        playerInfo.nGangDuty = data.nGangDuty;
                    }
                    else
                    {
                        playerInfo.nGangName = "";
                        playerInfo.nGangDuty = 0;
                    }
                    BasePlayer player = singleton.GetPlayerWithHashId(data.nPlayerID);
                    if (player != null)
                    {
                        player.showPlayerClubInfo();
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Round counters rise only while the local player is active. In team mode the daily count
    /// triggers the no-points notice exactly once, at limit + 1: a limit of 20 plus a VIP bonus of
    /// 5 shows it on round 26.
    /// </summary>
    private static void Rec_finish_round(protobuf.rec_finish_round data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            if (singleton.gameData == null)
            {
                return;
            }
            if (MainPlayer.singleton != null && MainPlayer.singleton.isActive)
            {
                singleton.gameData.nCurRound += 1;
                singleton.gameData.nPersonalCurRound += 1;
                if (!CheckGameMode(EnumGameMode.single) && !GuideManager.IsGuiding() && MainPlayer.singleton != null && MainPlayer.singleton.isActive)
                {
                    if (singleton._round_award != null)
                    {
                        singleton._round_award.nCur += 1;
                    }
                    if (UIManager.IsOpen<PanelBattle>())
                    {
                        UIManager.GetPanel<PanelBattle>().UpdateRoundReward(singleton._round_award);
                    }
                }
                if (CheckGameMode(EnumGameMode.team))
                {
                    singleton.gameData.nTodayTeamRound += 1;
                    int limitRound = Configtb_system_param.TeamRoundLimitGetPoint;
                    Configtb_vipLine vipLine = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
                    limitRound += vipLine == null ? 0 : vipLine.countCredit;
                    if (singleton.gameData.nTodayTeamRound == limitRound + 1)
                    {
                        TipsManager.Instance.showTips(string.Format("团队模式超过{0}局，无法获得积分", limitRound));
                        Singleton<ChatModel>.Instance.MockRecMsg(string.Format("团队模式超过{0}局，无法获得积分", limitRound), 0, EChatChannel.ROOM);
                    }
                }
                else if (CheckGameMode(EnumGameMode.stage))
                {
                    PlayerSystem.playerData.nTotalFreeStage += 1;
                }
                // One record-point use is consumed per round only when uses remain and no timed
                // allowance is left.
                if (singleton.gameData.nRecordPointTimes > 0 && singleton.gameData.nRecordPointRemainTime <= 0)
                {
                    singleton.gameData.nRecordPointTimes -= 1;
                }
            }
            singleton.m_finishRoundInfo = data;
            protobuf.CPlayerInf winInfo = GetWinPlayerInfo();
            bool isTeamMode = CheckGameMode(EnumGameMode.team) || CheckGameMode(EnumGameMode.stage);
            // In team and stage modes every stored hand is cleared so the next round's team dice
            // counts start empty.
            if (isTeamMode)
            {
                foreach (protobuf.CPlayerInf playerInfo in singleton.gameData.nPlayerInf)
                {
                    if (playerInfo.nCurPoint != null && playerInfo.nCurPoint.Count != 0)
                    {
                        playerInfo.nCurPoint.Clear();
                    }
                }
            }
            bool hasShowFace = false;
            // A positive result extends the streak. Otherwise team modes end the streak on any
            // non-positive result, other modes only on a loss, so a break-even keeps it. Ending a
            // streak of 3 or more posts a chat line, shows the winner's face once per round after
            // one second, and at 5 or more also the ticker.
            foreach (protobuf.CPlayerEndInf endInfo in data.nPlayerEndInf)
            {
                protobuf.CPlayerInf playerInfo = singleton.GetPlayerInfoWithPlayID(endInfo.nPlayerID);
                if (playerInfo == null)
                {
                    continue;
                }
                playerInfo.nCurChips = (uint)endInfo.nCurChips;
                playerInfo.nOut = endInfo.nOut == 1;
                if (endInfo.nChip > 0)
                {
                    playerInfo.nConWins += 1;
                }
                else
                {
                    //连胜被终结
                    int conWins = 0;
                    if (isTeamMode)
                    {
                        conWins = playerInfo.nConWins;
                        playerInfo.nConWins = 0;
                    }
                    else if (endInfo.nChip < 0)
                    {
                        conWins = playerInfo.nConWins;
                        playerInfo.nConWins = 0;
                    }
                    if (conWins >= 3 && winInfo != null)
                    {
                        string tips = string.Format("{0}终结了{1}的{2}连胜!", MyUtil.FomatStringColor(string.Format("【{0}】", winInfo.nName), "#ee5c63"), MyUtil.FomatStringColor(string.Format("【{0}】", playerInfo.nName), "#ee5c63"), conWins);
                        Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
                        if (!hasShowFace)
                        {
                            BasePlayer winPlayer = singleton.GetPlayerWithHashId(winInfo.nPlayerID);
                            TimerManager.SetTimeOut(1f, () =>
                            {
                                if (winPlayer != null && winPlayer.gameObject != null)
                                {
                                    winPlayer.ActionShowFace(12, 3f);
                                }
                            });
                            hasShowFace = true;
                        }
                        if (conWins >= 5)
                        {
                            UIManager.ShowTv(tips, true);
                        }
                    }
                }
            }
            // With no open, only the chip ranks refresh; otherwise the payout flag is set and the
            // dice reveal sequence starts.
            if (singleton.m_openInfo == null)
            {
                updatePlayerChipRank(false);
                return;
            }
            ISPAYCHIPING = true;
            showDiceInfoEffect();
        }
    }

    //获取本轮开牌胜利的玩家
    public static protobuf.CPlayerInf GetWinPlayerInfo()
    {
        protobuf.CPlayerInf winInfo = null;
        if (singleton.m_openInfo == null || singleton.m_finishRoundInfo == null)
        {
            return winInfo;
        }
        foreach (protobuf.CPlayerEndInf endInfo in singleton.m_finishRoundInfo.nPlayerEndInf)
        {
            if ((endInfo.nPlayerID == singleton.m_openInfo.nPlayerID || endInfo.nPlayerID == singleton.m_openInfo.nTargetID) && endInfo.nWinner == 1)
            {
                winInfo = singleton.GetPlayerInfoWithPlayID(endInfo.nPlayerID);
                break;
            }
        }
        return winInfo;
    }

    //数点结束后显示输赢
    public static void roundEndDealAfterCountPoint()
    {
        protobuf.rec_finish_round roundInfo = singleton.m_finishRoundInfo;
        ulong openId = singleton.m_openInfo.nPlayerID;
        ulong targetId = singleton.m_openInfo.nTargetID;
        bool isOpenWin = false;
        foreach (protobuf.CPlayerEndInf endInfo in roundInfo.nPlayerEndInf)
        {
            if (endInfo.nPlayerID == openId)
            {
                isOpenWin = endInfo.nWinner == 1;
            }
        }
        int result = 0;
        if (isOpenWin)
        {
            if (openId == PlayerSystem.PlayerID)
            {
                result = 1;
            }
            else if (targetId == PlayerSystem.PlayerID)
            {
                result = -1;
            }
            else if (CheckGameMode(EnumGameMode.team) || CheckGameMode(EnumGameMode.stage))
            {
                result = isSelfTeammate(openId) ? 1 : -1;
            }
            else
            {
                if (singleton.m_guessSupportDic.ContainsKey(openId) && singleton.m_guessSupportDic[openId].IndexOf(PlayerSystem.PlayerID) != -1)
                {
                    result = 1;
                }
                if (result == 0 && singleton.m_guessSupportDic.ContainsKey(targetId) && singleton.m_guessSupportDic[targetId].IndexOf(PlayerSystem.PlayerID) != -1)
                {
                    result = -1;
                }
            }
        }
        else if (openId == PlayerSystem.PlayerID)
        {
            result = -1;
        }
        else if (targetId == PlayerSystem.PlayerID)
        {
            result = 1;
        }
        else if (CheckGameMode(EnumGameMode.team) || CheckGameMode(EnumGameMode.stage))
        {
            result = isSelfTeammate(openId) ? -1 : 1;
        }
        else
        {
            if (singleton.m_guessSupportDic.ContainsKey(openId) && singleton.m_guessSupportDic[openId].IndexOf(PlayerSystem.PlayerID) != -1)
            {
                result = -1;
            }
            if (result == 0 && singleton.m_guessSupportDic.ContainsKey(targetId) && singleton.m_guessSupportDic[targetId].IndexOf(PlayerSystem.PlayerID) != -1)
            {
                result = 1;
            }
        }
        // Background music stops before any result panel or the end event.
        AudioManager.StopBgMusic();
        if (result == 1)
        {
            UIManager.PopPanel<PanelBattleTipsWin>(null, false, null, LayerType.POP, 0.75f);
            return;
        }
        if (result == -1)
        {
            UIManager.PopPanel<PanelBattleTipsLose>(null, false, null, LayerType.POP, 0.75f);
            return;
        }
        GameDispatcher.Dispatch("ui_battle_show_result_end");
    }

    /// <summary>
    /// The opener's winner flag alone decides between opener and target; 0 when the data is missing
    /// or the opener has no end entry.
    /// </summary>
    public static ulong getWinPlayerId()
    {
        if (singleton.m_finishRoundInfo == null || singleton.m_openInfo == null)
        {
            return 0;
        }
        ulong openId = singleton.m_openInfo.nPlayerID;
        ulong targetId = singleton.m_openInfo.nTargetID;
        foreach (protobuf.CPlayerEndInf endInfo in singleton.m_finishRoundInfo.nPlayerEndInf)
        {
            if (endInfo.nPlayerID == openId)
            {
                return endInfo.nWinner == 1 ? openId : targetId;
            }
        }
        return 0;
    }

    //获取下一个叫点的玩家
    public static ulong getNextCallPointPlayerID(ulong curCallPlayerID)
    {
        ulong nextPlayerId = 0;
        protobuf.CPlayerInf curInfo = singleton.GetPlayerInfoWithPlayID(curCallPlayerID);
        if (curInfo == null)
        {
            return nextPlayerId;
        }
        uint curIndex = curInfo.nIndex;
        uint index = curIndex + 1;
        if (index > ROOM_MAX_PLAYERNUM)
        {
            index = 1;
        }
        while (index != curIndex)
        {
            BasePlayer player = singleton.GetPlayerByIndex(index);
            if (player != null && player.isActive)
            {
                nextPlayerId = player.playerId;
                break;
            }
            index++;
            if (index > ROOM_MAX_PLAYERNUM)
            {
                index = 1;
            }
        }
        return nextPlayerId;
    }

    //从开牌玩家开始依次亮出骰子并统计点数
    public static void showDiceInfoEffect()
    {
        if (singleton.m_finishRoundInfo == null || singleton.m_openInfo == null)
        {
            return;
        }
        ulong openId = singleton.m_openInfo.nPlayerID;
        int curDicePoint = singleton.RoomCurDicePoint;
        int step = 1;
        protobuf.CPlayerInf openInfo = singleton.GetPlayerInfoWithPlayID(openId);
        if (openInfo == null)
        {
            return;
        }
        uint startIndex = openInfo.nIndex;
        uint index = startIndex;
        int totalDiceNum = 0;
        // step == 1 lets the first pass run even though index starts equal to startIndex.
        while (index != startIndex || step == 1)
        {
            BasePlayer player = singleton.GetPlayerByIndex(index);
            if (player != null && player.isActive)
            {
                List<uint> diceList = playerDiceInfo(player.playerId);
                if (diceList != null)
                {
                    totalDiceNum += countDicePointNum(diceList, (uint)curDicePoint);
                    // showNum captures the running total at this seat, while the closure's
                    // totalDiceNum check reads the final total when the timer fires.
                    int showNum = totalDiceNum;
                    uint sex = player.sex;
                    TimerManager.SetTimeOut(0.4f * (step - 1), () =>
                    {
                        if (!UIManager.IsBattle())
                        {
                            return;
                        }
                        player.SetDiceInfo(diceList, true);
                        if (totalDiceNum != 0)
                        {
                            GameDispatcher.Dispatch<int, int, uint, int>("match_show_settle_total_point", showNum, curDicePoint, sex, player.data.nVoice);
                        }
                    });
                }
                step++;
            }
            index++;
            if (index > ROOM_MAX_PLAYERNUM)
            {
                index = 1;
            }
        }
        // A final total of 0 is shown once here, because the per-seat dispatches above are skipped
        // in that case.
        if (totalDiceNum == 0)
        {
            GameDispatcher.Dispatch<int, int, uint, int>("match_show_settle_total_point", totalDiceNum, curDicePoint, 1u, 0);
        }
        TimerManager.SetTimeOut(0.3f * step + 0.2f, () =>
        {
            if (!UIManager.IsBattle())
            {
                return;
            }
            // Total equal to the called count marks a perfect call for the caller; one less marks
            // a narrow open for the opener.
            if (totalDiceNum == singleton.m_roomCurDiceNum)
            {
                BasePlayer calledPlayer = singleton.GetPlayerWithHashId(singleton.m_roomCurCalledPlayer);
                if (calledPlayer != null)
                {
                    calledPlayer.ActionShowFace(5, 3f);
                    string tips = string.Format("{0}猜中实际个数，实现完美叫点！", MyUtil.FomatStringColor("【" + calledPlayer.data.nName + "】", "#ee5c63"));
                    Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
                }
            }
            else if (totalDiceNum == singleton.m_roomCurDiceNum - 1)
            {
                BasePlayer openPlayer = singleton.GetPlayerWithHashId(singleton.m_openInfo.nPlayerID);
                if (openPlayer != null)
                {
                    openPlayer.ActionShowFace(11, 3f);
                    string tips = string.Format("{0}实现惊险开牌，叫点仅比实际多1！", MyUtil.FomatStringColor("【" + openPlayer.data.nName + "】", "#ee5c63"));
                    Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
                }
            }
            roundEndDealAfterCountPoint();
        });
    }

    //统计骰子中符合叫点的个数
    public static int countDicePointNum(List<uint> nCrap, uint curDicePoint)
    {
        int num = 0;
        if (!IsDiceDifferentEachOther(nCrap))
        {
            uint leapardPoint = getDiceLeapardPoint(nCrap);
            if (leapardPoint != 0)
            {
                if (curDicePoint == leapardPoint || leapardPoint == 1 && !singleton.OnePointCalled)
                {
                    num = 6;
                    return num;
                }
            }
            foreach (uint dice in nCrap)
            {
                if (singleton.OnePointCalled)
                {
                    if (dice == curDicePoint)
                    {
                        num++;
                    }
                }
                else if (dice == curDicePoint || dice == 1)
                {
                    num++;
                }
            }
        }
        return num;
    }

    /// <summary>
    /// Returns the end info's own list, not a copy; null when there is no round info or no entry.
    /// </summary>
    public static List<uint> playerDiceInfo(ulong pid)
    {
        if (singleton.m_finishRoundInfo != null)
        {
            foreach (protobuf.CPlayerEndInf endInfo in singleton.m_finishRoundInfo.nPlayerEndInf)
            {
                if (endInfo.nPlayerID == pid)
                {
                    return endInfo.nCrap;
                }
            }
        }
        return null;
    }

    //更新玩家筹码排名
    public static void updatePlayerChipRank(bool isShowRankEffect = true)
    {
        if (singleton.gameData != null)
        {
            List<ulong> rankList = new List<ulong>();
            rankList.Add(singleton.gameData.nPlayerInf[0].nPlayerID);
            int count = singleton.gameData.nPlayerInf.Count;
            protobuf.CPlayerInf rankInfo;
            for (int i = 1; i < count; i++)
            {
                protobuf.CPlayerInf info = singleton.gameData.nPlayerInf[i];
                for (int j = 0; j < rankList.Count; j++)
                {
                    rankInfo = singleton.GetPlayerInfoWithPlayID(rankList[j]);
                    if (rankInfo == null)
                    {
                        Logger.Error(PlayerSystem.playerData.nPlayerID + "tempCPInfo == null" + rankList[j]);
                        continue;
                    }
                    if (info.nCurChips > rankInfo.nCurChips)
                    {
                        rankList.Insert(j, info.nPlayerID);
                        break;
                    }
                    if (info.nCurChips == rankInfo.nCurChips && info.nCup > rankInfo.nCup)
                    {
                        rankList.Insert(j, info.nPlayerID);
                        break;
                    }
                    if (j == rankList.Count - 1)
                    {
                        rankList.Add(info.nPlayerID);
                        break;
                    }
                }
            }
            int rankCount = rankList.Count;
            for (int i = 0; i < rankCount; i++)
            {
                rankInfo = singleton.GetPlayerInfoWithPlayID(rankList[i]);
                if (rankInfo != null)
                {
                    rankInfo.nRank = (uint)(i + 1);
                    singleton.GetPlayerByIndex(rankInfo.nIndex).UpdateChipRank();
                }
            }
        }
    }

    //豹子奖励支付动画
    public static bool showLeapardRewardPayChipAction()
    {
        if (singleton.m_finishRoundInfo == null)
        {
            return false;
        }
        protobuf.rec_finish_round roundInfo = singleton.m_finishRoundInfo;
        List<PayChipPos> payList = new List<PayChipPos>();
        ulong[] playerIds = new ulong[singleton.m_dicHashIDPlayer.Count];
        // Player ids are copied out so the dictionary is not enumerated while other lookups run.
        singleton.m_dicHashIDPlayer.Keys.CopyTo(playerIds, 0);
        int ratio = LEAPARD_REWARD / 100;
        Dictionary<ulong, int> gainDic = new Dictionary<ulong, int>();
        foreach (protobuf.CPlayerEndInf endInfo in roundInfo.nPlayerEndInf)
        {
            if (!IsDiceLeapard(endInfo.nCrap))
            {
                continue;
            }
            int toPosId = (int)singleton.getGameIndexByPlayerID(endInfo.nPlayerID);
            foreach (ulong playerId in playerIds)
            {
                if (playerId == endInfo.nPlayerID || IsTeammate(endInfo.nPlayerID, playerId))
                {
                    continue;
                }
                protobuf.CPlayerEndInf otherEndInfo = GetPlayerEndInf(playerId);
                if (otherEndInfo != null && !IsDiceLeapard(otherEndInfo.nCrap))
                {
                    PayChipPos payPos = new PayChipPos();
                    payPos.ratio = ratio;
                    payPos.fromPosId = (int)singleton.getGameIndexByPlayerID(playerId);
                    payPos.toPosId = toPosId;
                    payList.Add(payPos);
                    if (!gainDic.ContainsKey(playerId))
                    {
                        gainDic.Add(playerId, -LEAPARD_REWARD);
                    }
                    else
                    {
                        gainDic[playerId] -= LEAPARD_REWARD;
                    }
                    if (!gainDic.ContainsKey(endInfo.nPlayerID))
                    {
                        gainDic.Add(endInfo.nPlayerID, LEAPARD_REWARD);
                    }
                    else
                    {
                        gainDic[endInfo.nPlayerID] += LEAPARD_REWARD;
                    }
                }
            }
        }
        if (payList.Count != 0)
        {
            foreach (KeyValuePair<ulong, int> gain in gainDic)
            {
                singleton.GetPlayerWithHashId(gain.Key).ActionGainChipTips(gain.Value, EnumChipUpdateType.updateChip);
            }
            MatchShowPayChipAction(payList, ratio, EnumPayChipEndType.payLeapard, null);
            return true;
        }
        return false;
    }

    private static protobuf.CPlayerEndInf GetPlayerEndInf(ulong playerId)
    {
        foreach (protobuf.CPlayerEndInf endInfo in singleton.m_finishRoundInfo.nPlayerEndInf)
        {
            if (endInfo.nPlayerID == playerId)
            {
                return endInfo;
            }
        }
        return null;
    }

    //结算支付动画
    public static void showPayChipAction()
    {
        if (singleton.m_finishRoundInfo == null || singleton.m_openInfo == null)
        {
            return;
        }
        protobuf.rec_finish_round roundInfo = singleton.m_finishRoundInfo;
        ulong openId = singleton.m_openInfo.nPlayerID;
        ulong targetId = singleton.m_openInfo.nTargetID;
        bool isOpenWin = false;
        ulong winId;
        List<GainChipPos> gainList = new List<GainChipPos>();
        int teamRatio = 5;
        SelfWinChip = 0;
        foreach (protobuf.CPlayerEndInf endInfo in roundInfo.nPlayerEndInf)
        {
            if (endInfo.nPlayerID == openId)
            {
                isOpenWin = endInfo.nWinner == 1;
            }
            else if (endInfo.nPlayerID == targetId)
            {
                CallPointWithLieTips(targetId, endInfo.nCrap);
            }
            if (endInfo.nChip < 0)
            {
                BasePlayer player = singleton.GetPlayerWithHashId(endInfo.nPlayerID);
                if (player != null)
                {
                    player.ActionGainChipTips(endInfo.nChip, EnumChipUpdateType.updateChip);
                }
            }
            if (endInfo.nChip > 0)
            {
                gainList.Add(new GainChipPos
                {
                    posId = (int)singleton.getGameIndexByPlayerID(endInfo.nPlayerID),
                    ratio = endInfo.nChip
                });
            }
            if (endInfo.nPlayerID == PlayerSystem.PlayerID)
            {
                SelfWinChip = endInfo.nChip;
            }
        }
        winId = isOpenWin ? openId : targetId;
        foreach (protobuf.CPlayerEndInf endInfo in roundInfo.nPlayerEndInf)
        {
            if (endInfo.nPlayerID != winId && endInfo.nCurChips < ROOM_CHARGE + ROOM_ANTES && endInfo.nChip < 0)
            {
                KillOutTips(winId, endInfo.nPlayerID);
            }
        }
        List<PayChipPos> payList = new List<PayChipPos>();
        EnumPayChipEndType endType = EnumPayChipEndType.normal;
        PayChipPos payPos;
        int ratio = 1;
        // Each winner is paid from the pot; a loser pays into the pot, and when the local team
        // won, every non-winner does.
        if (GameMode == EnumGameMode.team || GameMode == EnumGameMode.stage)
        {
            bool isSelfWin = isSelfTeammate(winId);
            ratio = teamRatio;
            foreach (protobuf.CPlayerEndInf endInfo in roundInfo.nPlayerEndInf)
            {
                payPos = new PayChipPos();
                payPos.ratio = ratio;
                if (endInfo.nChip > 0)
                {
                    payPos.fromPosId = PayChipPos.PotPosId;
                    payPos.toPosId = (int)singleton.getGameIndexByPlayerID(endInfo.nPlayerID);
                }
                else if (isSelfWin || endInfo.nChip < 0)
                {
                    payPos.fromPosId = (int)singleton.getGameIndexByPlayerID(endInfo.nPlayerID);
                    payPos.toPosId = PayChipPos.PotPosId;
                }
                payList.Add(payPos);
            }
            endType = EnumPayChipEndType.payPot;
        }
        else
        {
            if (isOpenWin)
            {
                WinAllTips(openId, targetId);
            }
            else
            {
                WinAllTips(targetId, openId);
            }
            // Individual play: the ratio is the current ante over 100. Backers of the winning side
            // are paid by the losing main player, and backers of the losing side pay the winning
            // main player.
            ratio = singleton.RoomCurAntes / 100;
            if (singleton.m_guessSupportDic.ContainsKey(openId))
            {
                foreach (ulong supportId in singleton.m_guessSupportDic[openId])
                {
                    payPos = new PayChipPos();
                    payPos.ratio = ratio;
                    if (isOpenWin)
                    {
                        payPos.fromPosId = (int)singleton.getGameIndexByPlayerID(targetId);
                        payPos.toPosId = (int)singleton.getGameIndexByPlayerID(supportId);
                    }
                    else
                    {
                        payPos.fromPosId = (int)singleton.getGameIndexByPlayerID(supportId);
                        payPos.toPosId = (int)singleton.getGameIndexByPlayerID(targetId);
                    }
                    payList.Add(payPos);
                }
            }
            if (singleton.m_guessSupportDic.ContainsKey(targetId))
            {
                foreach (ulong supportId in singleton.m_guessSupportDic[targetId])
                {
                    payPos = new PayChipPos();
                    payPos.ratio = ratio;
                    if (isOpenWin)
                    {
                        payPos.fromPosId = (int)singleton.getGameIndexByPlayerID(supportId);
                        payPos.toPosId = (int)singleton.getGameIndexByPlayerID(openId);
                    }
                    else
                    {
                        payPos.fromPosId = (int)singleton.getGameIndexByPlayerID(openId);
                        payPos.toPosId = (int)singleton.getGameIndexByPlayerID(supportId);
                    }
                    payList.Add(payPos);
                }
            }
            payPos = new PayChipPos();
            // The main transfer adds the pot over 100 to the ratio: ante 600 and pot 300 give 6 +
            // 3 = 9.
            payPos.ratio = ratio + singleton.JackPot / 100;
            if (isOpenWin)
            {
                payPos.fromPosId = (int)singleton.getGameIndexByPlayerID(targetId);
                payPos.toPosId = (int)singleton.getGameIndexByPlayerID(openId);
            }
            else
            {
                payPos.fromPosId = (int)singleton.getGameIndexByPlayerID(openId);
                payPos.toPosId = (int)singleton.getGameIndexByPlayerID(targetId);
            }
            payList.Add(payPos);
        }
        // Pot chip icons are cleared only for individual settlement; team settlement ends at the
        // pot.
        MatchShowPayChipAction(payList, ratio, endType, gainList);
        if (endType == EnumPayChipEndType.normal)
        {
            ClearPotChipIcons();
        }
    }

    public static void HideTotalPoints()
    {
        GameDispatcher.Dispatch("match_hide_totol_points");
    }

    public static void ShowPotEffect()
    {
        GameDispatcher.Dispatch("match_show_pot_effect");
    }

    public static void MatchShowPayChipAction(List<PayChipPos> chipPosList, int settleTimes, EnumPayChipEndType endType, List<GainChipPos> gainList)
    {
        GameDispatcher.Dispatch<List<PayChipPos>, int, EnumPayChipEndType, List<GainChipPos>>("match_show_pay_chip_action", chipPosList, settleTimes, endType, gainList);
    }

    public static void ClearPotChipIcons()
    {
        GameDispatcher.Dispatch<int>("match_update_pot_chip", 0);
    }

    public static void ForceUpdateTeamPointInfo()
    {
        GameDispatcher.Dispatch("match_update_team_point_info_force");
    }

    //绝杀提示
    private static void KillOutTips(ulong killId, ulong beKilledId)
    {
        if (CheckGameMode(EnumGameMode.stage))
        {
            return;
        }
        protobuf.CPlayerInf beKilledInfo = singleton.GetPlayerInfoWithPlayID(beKilledId);
        BasePlayer killer = singleton.GetPlayerWithHashId(killId);
        if (beKilledInfo != null && killer != null)
        {
            string tips = string.Format("{0}实现了对{1}的绝杀！", MyUtil.FomatStringColor("【" + killer.data.nName + "】", "#ee5c63"), MyUtil.FomatStringColor("【" + beKilledInfo.nName + "】", "#ee5c63"));
            Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
            UIManager.ShowTv(tips, true);
            killer.ActionShowFace(13, 3f);
        }
    }

    //完胜所有玩家提示
    private static void WinAllTips(ulong winId, ulong lostId)
    {
        if (singleton.m_guessSupportDic.ContainsKey(lostId))
        {
            int supportCount = singleton.m_guessSupportDic[lostId].Count;
            int playerNum = singleton.countPlayerNumExceptOut();
            if (supportCount > 2 && supportCount == playerNum - 2)
            {
                protobuf.CPlayerInf winInfo = singleton.GetPlayerInfoWithPlayID(winId);
                if (winInfo != null)
                {
                    BasePlayer winPlayer = singleton.GetPlayerWithHashId(winId);
                    if (winPlayer != null)
                    {
                        winPlayer.ActionShowFace(4, 3f);
                    }
                    string tips = string.Format("{0}以1敌{1}，完胜所有玩家！", MyUtil.FomatStringColor("【" + winInfo.nName + "】", "#ee5c63"), MyUtil.FomatStringColor((supportCount + 1).ToString(), "#ee5c63"));
                    UIManager.ShowTv(tips, true);
                    Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
                }
            }
        }
    }

    //新手提示叫点说大话的玩家
    private static void CallPointWithLieTips(ulong pId, List<uint> diceInfo)
    {
        if (PlayerSystem.playerData.nLevel > 2 || PlayerSystem.PlayerID == pId)
        {
            return;
        }
        float avgNum = singleton.getCallPointAvgNum(singleton.RoomCurDiceNum, singleton.RoomCurDicePoint, diceInfo);
        if (avgNum > 2.5f)
        {
            protobuf.CPlayerInf playerInfo = singleton.GetPlayerInfoWithPlayID(pId);
            if (playerInfo != null)
            {
                string tips = string.Format("请注意！系统怀疑{0}在上局中说了大话，请调整战术，小心提防！", MyUtil.FomatStringColor("【" + playerInfo.nName + "】", "#ee5c63"));
                Singleton<ChatModel>.Instance.MockRecMsg(tips, 0, EChatChannel.ROOM);
            }
        }
    }

    /// <summary>
    /// The settle data is stored first. Single mode shows the panel at once only when there was no
    /// open; other modes only when no payout is running, so the panel otherwise waits for the
    /// animation to call showGameSettlePanel.
    /// </summary>
    private static void Rec_finsh_game(protobuf.rec_finsh_game data)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            singleton.m_finishGameInfo = data;
            if (GameMode == EnumGameMode.single)
            {
                if (singleton.m_openInfo == null)
                {
                    showGameSettlePanel();
                }
            }
            else if (!ISPAYCHIPING)
            {
                showGameSettlePanel();
            }
        }
    }

    /// <summary>
    /// Marks the auto quit as confirmed only when the server accepted it and it was requested as an
    /// auto quit.
    /// </summary>
    private static void Rec_quit_game(protobuf.rec_quit_game data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, false) && AutoQuitGame)
        {
            AutoQuitGameDeal = true;
        }
    }

    /// <summary>
    /// Auto table change takes priority and reports false; true only when an auto quit was both
    /// requested and confirmed.
    /// </summary>
    public static bool CheckHasAutoQuitGame()
    {
        if (IsAutoChange)
        {
            TipsManager.Instance.showTips("正在自动换桌");
            return false;
        }
        if (AutoQuitGame && AutoQuitGameDeal)
        {
            TipsManager.Instance.showTips("已经自动帮您退出比赛");
            return true;
        }
        return false;
    }

    public static bool HasAutoQuitGame()
    {
        return AutoQuitGame;
    }

    public static void showTeamKeepWinTips()
    {
        foreach (BasePlayer player in singleton.allPlayer.Values)
        {
            if (player.isActive)
            {
                player.ActionShowKeepWinTips(-1);
            }
        }
    }

    //显示记点器
    public static void showRecordPoint(protobuf.rec_notify_cur_point data = null)
    {
        if (singleton.gameData == null)
        {
            return;
        }
        if (singleton.gameData.nRecordPointTimes == 0 && singleton.gameData.nRecordPointRemainTime == 0)
        {
            return;
        }
        foreach (BasePlayer player in singleton.allPlayer.Values)
        {
            if (player.isActive)
            {
                if (data == null)
                {
                    player.ActionShowRecordPoint(false);
                }
                else if (player.playerId == data.nCallerID)
                {
                    player.ActionShowRecordPoint(false);
                }
                else
                {
                    player.ActionShowRecordPoint(true);
                }
            }
        }
    }

    /// <summary>
    /// Individual and team exits leave the battle; single mode opens the settle panel with the
    /// stored result. In team and stage modes nSta 1 selects the finished message, anything else
    /// the all-opponents-left message.
    /// </summary>
    public static void showGameSettlePanel()
    {
        if (singleton.m_finishGameInfo == null)
        {
            return;
        }
        switch (GameMode)
        {
            case EnumGameMode.free:
                UIManager.ExitBttle(null);
                break;
            case EnumGameMode.single:
                UIManager.PopPanel<PanelBattleSettle>(new object[] { singleton.m_finishGameInfo });
                break;
            case EnumGameMode.team:
                if (singleton.m_finishGameInfo.nSta == 1)
                {
                    TipsManager.Instance.showTips("团队比赛模式已结束");
                }
                else
                {
                    TipsManager.Instance.showTips("对方玩家全部退出，返回组队重新匹配");
                }
                UIManager.ExitBttle(null);
                break;
            case EnumGameMode.stage:
                if (singleton.m_finishGameInfo.nSta == 1)
                {
                    TipsManager.Instance.showTips("排位赛已结束");
                }
                else
                {
                    TipsManager.Instance.showTips("对方玩家全部退出，返回组队重新匹配");
                }
                UIManager.ExitBttle(null);
                break;
        }
    }
    #endregion

    //读取房间全局参数
    public void InitAllPlayer()
    {
        clearGameData(false);
        
        if (singleton.gameData != null)
        {
            foreach (protobuf.CPlayerInf player in singleton.gameData.nPlayerInf)
            {
                m_dicHashIDPlayer.Add(player.nPlayerID, player);
                if (player.nPlayerID == PlayerSystem.PlayerID)
                {
                    SelfTeam = (EnumTeamType)player.nTeamID;
                    new MainPlayer();
                    MainPlayer.singleton.BindPlayerInfo(player);
                    m_playerIndex = player.nIndex;
                    m_allPlayer[player.nIndex] = MainPlayer.singleton;
                    if (player.nIndex > ROOM_MAX_PLAYERNUM)
                    {
                        Driver.SendLogServer(3902, "卡房间nIndex溢出:"+ player.nIndex+ ">>Name:" + player.nName+ "PlayerId:" + player.nPlayerID);
                    }
                }
                else
                {
                    OtherPlayer otherPlayer = new OtherPlayer();
                    otherPlayer.BindPlayerInfo(player);
                    m_allPlayer[player.nIndex] = otherPlayer;
                }
            }
        }
    }

    /// <summary>
    /// Counts views whose isActive is true, whatever their team.
    /// </summary>
    public int countPlayerNumExceptOut()
    {
        int num = 0;
        if (m_allPlayer != null)
        {
            foreach (BasePlayer player in m_allPlayer.Values)
            {
                if (player.isActive)
                    num++;
            }
        }
        return num;
    }
    //开牌叫点倍数
    public int getOpenTipsTimes(ulong openId, ulong beOpenId)
    {
        if (beOpenId == 0)
        {
            return 0;
        }
        if (openId == beOpenId)
        {
            return 0;
        }
        protobuf.CPlayerInf tempPlayInfo = singleton.GetPlayerInfoWithPlayID(openId);
        if (tempPlayInfo == null)
        {
            return 0;
        }
        uint openIndex = tempPlayInfo.nIndex;
        tempPlayInfo = singleton.GetPlayerInfoWithPlayID(beOpenId);
        if (tempPlayInfo == null)
        {
            return 0;
        }
        uint beOpenIndex = tempPlayInfo.nIndex;
        int beOpenTeam = tempPlayInfo.nTeamID;

        int num = 0;
        bool isTeamMode = CheckGameMode(EnumGameMode.team) || CheckGameMode(EnumGameMode.stage);
        //计算包括自己座位的和被开玩家座位的带
        if (openIndex > beOpenIndex)
        {
            for (uint i = beOpenIndex + 1; i < openIndex; i++)
            {
                if (isOpenTipsTimesAdd(i, isTeamMode, beOpenTeam))
                {
                    num++;
                }
            }
        }
        else
        {
            for (uint i = beOpenIndex + 1; i <= ROOM_MAX_PLAYERNUM; i++)
            {
                if (isOpenTipsTimesAdd(i, isTeamMode, beOpenTeam))
                {
                    num++;
                }
            }
            for (uint i = 1; i < openIndex; i++)
            {
                if (isOpenTipsTimesAdd(i, isTeamMode, beOpenTeam))
                {
                    num++;
                }
            }
        }

        //显示过叫记录配方一致 一倍 两倍 两倍
        if (num == 0)
        {
            num = 1;
        }
        else
        {
            num = ROOM_OPEN_RATIO[0] + ROOM_OPEN_RATIO[1] * (num - 1);
        }
        return num;
    }
    //开牌成立的玩家
    private bool isOpenTipsTimesAdd(uint gameIndex, bool isTeamMode,int beOpenTeam){
        if (m_allPlayer.ContainsKey(gameIndex))
        {
            BasePlayer tempPlayer = singleton.GetPlayerByIndex(gameIndex);
            if (tempPlayer.isActive)
            {
                if (isTeamMode)
                { //同队不算
                    if (tempPlayer.TeamId != beOpenTeam)
                    {
                        return true;
                    }
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        return false;
    }
    //获取自己点数的数量
    public int getSelfPointNum(int point)
    {
        int num = 0;
        int leoformCount = 0;
        if (isSelfDiceDifferentEachOther())
        {
            return num;
        }
        if(m_curDiceInfo!=null){
            foreach (uint dice in m_curDiceInfo)
            {
                if (dice == point)
                {
                    num++;
                }
                else if (dice == 1)
                {
                    num++;
                    leoformCount++;
                }
            }
        }
        if (num == 5)
        {
            num++;
        }
        else if (m_onePointCalled && point != 1)
        {
            num -= leoformCount;
        }
        return num;
    }

    public List<int> getSelfPointNumList()
    {
        return getPointNumList(m_curDiceInfo);
    }
    /// <summary>
    /// Adds the per-face counts of every own-team member with five known dice, the local player
    /// included once Rec_shaking has copied their roll; index 0 is face 1.
    /// </summary>
    public List<int> getTeamPointNumList()
    {
        int[] resultList = new int[6];
        //根据叫点数判断红蓝方活着的人数
        foreach (CPlayerInf t in gameData.nPlayerInf)
        {
            if (t.nTeamID == (int)SelfTeam && t.nCurPoint != null && t.nCurPoint.Count == 5)
            {
                List<int> tempList = getPointNumList(t.nCurPoint);
                int length = tempList.Count;
                for (int j = 0; j < length; j++)
                {
                    resultList[j] += tempList[j];
                }
            }
        }
        return DataHelper.ToList<int>(resultList);
    }
    /// <summary>
    /// Picks the face with the highest count, the first such on ties, and turns face 1 or no dice
    /// into 2. Example: counts 2,3,3,1,0,4 give face 6.
    /// </summary>
    public int getPointWithMaxNum()
    {
        List<int> countList;
        if (CheckGameMode(EnumGameMode.team) || CheckGameMode(EnumGameMode.stage))
        {
            countList = singleton.getTeamPointNumList();
        }
        else
        {
            countList = singleton.getSelfPointNumList();
        }

        int point = 0;

        int length = countList.Count;
        int maxNum = 0;
        for (int i = 0; i < length; i++)
        {
            if (countList[i] > maxNum)
            {
                maxNum = countList[i];
                point = i + 1;
            }
        }
        if (point == 0 || point == 1)
        {
            point = 2;
        }
        return point;
    }

    /// <summary>
    /// Returns six counts, index 0 for face 1. All-different dice give zeros. Five 1s count 6, a
    /// face plus 1s reaching five counts 6 even after 1 is called, and otherwise 1s are added only
    /// while 1 is not called. Example 4,4,4,1,1: face 4 gives 6, face 2 gives 2, or 0 after 1 is
    /// called.
    /// </summary>
    public List<int> getPointNumList(List<uint> diceInfo)
    {
        int[] resultList = new int[6];
        int[] countArray = resultList;
        int leapardCount = 0;

        if (diceInfo == null)
        {
            return DataHelper.ToList<int>(countArray);
        }
        if (IsDiceDifferentEachOther(diceInfo))
        {
            return DataHelper.ToList<int>(countArray);
        }
        if (diceInfo != null)
        {
            foreach (uint dice in diceInfo)
            {
                // Die values must be 1 to 6; anything else indexes outside the array.
                countArray[dice-1]++;
                if (dice == 1)
                {
                    leapardCount++;
                }
            }
        }
        int arrayLength = countArray.Length;
        for (int i = 0; i < arrayLength; i++)
        {
            if (i == 0)
            {
                if (countArray[0] == 5)
                {
                    countArray[0] = 6;
                }
            }
            else
            {
                if (countArray[i] + leapardCount == 5)
                {
                    countArray[i] = 6;
                }
                else if (!m_onePointCalled)
                {
                    countArray[i] += leapardCount;
                }
            }
        }
        return DataHelper.ToList<int>(countArray);
    }
    
    //玩家是否追加底注
    public bool isPlayerAddAntes(ulong playerId)
    {
        if (m_addAntesPlayer.IndexOf(playerId) != -1)
        {
            return true;
        }
        return false;
    }

    //开牌玩家和被开牌玩家不可以竞猜
    public bool isCanJoinGuess(ulong pid)
    {
        if (m_openInfo != null && m_openInfo.nPlayerID != pid && m_openInfo.nTargetID != pid)
        {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Says whether a die face counts toward the called total. A leopard hand holds only its face
    /// and 1s, so counting it comes down to matching the leopard face, the wild 1s or the called
    /// face. Normal hands count the face, plus 1s unless 1 has been called; type none counts
    /// nothing.
    /// </summary>
    public bool isSettlePoint(int point, EnumDiceType type=EnumDiceType.normal, int leopardPoint = 0)
    {
        if (type == EnumDiceType.none)
        {
            return false;
        }
        else if (type == EnumDiceType.leapard)
        {
            if (leopardPoint == 1 && !m_onePointCalled)
            {
                return true;
            }
            else if (leopardPoint == m_roomCurDicePoint)
            {
                return true;
            }
            else if (m_onePointCalled)
            {
                if (point == m_roomCurDicePoint)
                {
                    return true;
                }
            }
            else if (point == 1)
            {
                return true;
            }
        }
        else
        {
            if (point == m_roomCurDicePoint || (point == 1 && !m_onePointCalled))
            {
                return true;
            }
        }
        return false;
    }
    /// <summary>
    /// 团队模式点阵翻倍
    /// </summary>
    public int getSettleTimes()
    {
        int num = getOpenTipsTimes(m_openInfo.nPlayerID, m_openInfo.nTargetID);
        int additionalAntes = 0;
        if (m_addAntesPlayer.IndexOf(m_openInfo.nPlayerID) != -1)
        {
            additionalAntes += 2;
        }
        if (m_addAntesPlayer.IndexOf(m_openInfo.nTargetID) != -1)
        {
            additionalAntes += 2;
        }
        if (additionalAntes == 0)
        {
            additionalAntes = 1;
        }
        return num * additionalAntes;
    }
    //计算预估平均值
	public string getCallPointTips(out float refAvg, int num = 0, int point=0, bool isSelf=false, bool isGuess = false)
    {
        refAvg = 0;
		String avgColor = "'#00ff00'";
		String avgColor1 = "'#ffec17'";
		String avgColor2 = "'#ff0000'";
		String avgColor3 = "";

        int anotherDiceNum;
        string teamStr="";
        int teamCount;
        //如果是团队需要统计队伍
        if (CheckGameMode(EnumGameMode.team) || CheckGameMode(EnumGameMode.stage))
        {
            teamStr = "敌方";
            teamCount = getEnemyTeamNum();
            List<int> teamList = getTeamPointNumList();
            anotherDiceNum = num - teamList[point - 1];
        }
        else
        {
            teamStr = "其余";
            anotherDiceNum = num - getSelfPointNum(point);
            teamCount = countPlayerNumExceptOut();
            if (MainPlayer.singleton.isActive)
            {
                teamCount--;
            }
            if (teamCount == 0)
            {
                return "";
            }
        }
        if (anotherDiceNum <= 0)
        {
            anotherDiceNum = 0;
        }
        float avg = (float)anotherDiceNum / (float)teamCount;
        refAvg = avg;
        // Up to 1 is green, up to 2 yellow, above 2 red.
        if (avg <= 1)
        {
            avgColor3 = avgColor;
        }
        else if(avg >1 && avg <= 2)
        {
            avgColor3 = avgColor1;
        }else{
            avgColor3 = avgColor2;
        }

        string showText = "";
        if (avg > 1)
        {
            // "0.0" then dropping ".0" shows 2.0 as 2 and 1.5 as 1.5.
            showText = "<color=" + avgColor3 + ">" +teamStr + "人均 " + avg.ToString("0.0").Replace(".0", "") + "个</color>";
        }
        else
        {
            showText = teamStr + "人均 <color=" + avgColor3 + ">" + avg.ToString("0.0").Replace(".0", "") + "</color>个";
        }
        // Players below level 2 get a warning suffix, chosen by whether the estimate is for their
        // own call, a guess or an open.
        if (avg > 2)
        {
            //等級以下 显示叫点提示
            if (PlayerSystem.playerData.nLevel < 2)
            {
                if (isSelf)
                {
                    showText += MyUtil.FomatStringColor("(叫点危险)", avgColor2);
                }
                else if(isGuess){
                    showText += MyUtil.FomatStringColor("(不够胜算高)", avgColor2);
                }else{
                    showText += MyUtil.FomatStringColor("(开牌胜算高)", avgColor2);
                }
            }
        }
        return showText;
    }
    //计算预估平均值
    public string getCallPointTips(int num = 0, int point = 0, bool isSelf = false, bool isGuess = false)
    {
        float refAvg = 0;
        return getCallPointTips(out refAvg,num,point,isSelf,isGuess);
    }
    /// <summary>
    /// Uses the standing call; Rec_notify_open reads a 0 result as a bad open.
    /// </summary>
    public float getCallPointAvgNum()
    {
        float avgNum = 0;
        this.getCallPointTips(out avgNum, singleton.RoomCurDiceNum, singleton.m_roomCurDicePoint);
        return avgNum;
    }
    //叫点亲民性
    public float getCallPointAvgNum(int num, int point, List<uint> diceInfo)
    {
        if (diceInfo == null || num == 0 || point == 0)
        {
            return 0;
        }
        int anotherDiceNum = num - countDicePointNum(diceInfo, (uint)point);
        int teamCount = countPlayerNumExceptOut()-1;
        if (teamCount == 0)
        {
            return 0;
        }
        return (float)anotherDiceNum / (float)teamCount;
    }

    //获取竞猜支持人数
    public int getCurGuessCount()
    {
        int count = 0;
        if (m_openInfo == null)
        {
            return 0;
        }
        if (m_guessSupportDic.Count > 0)
        {
            if(m_guessSupportDic.ContainsKey(m_openInfo.nPlayerID)){
                count += m_guessSupportDic[m_openInfo.nPlayerID].Count;
            }
            if(m_guessSupportDic.ContainsKey(m_openInfo.nTargetID)){
                count += m_guessSupportDic[m_openInfo.nTargetID].Count;
            }
        }
        return count;
    }
    //显示团队是否邀请好友组队
    public static void ShowTeamInviteTips()
    {
        if (CheckGameMode(EnumGameMode.team) || CheckGameMode(EnumGameMode.stage))
        {
            int playerNum = singleton.countPlayerNumExceptOut();
            int teamNum = getTeammateNum();
            if (teamNum == 0 && (playerNum - 1 > 1))
            {
                Singleton<ChatModel>.Instance.MockRecMsg(string.Format("当前我方人数较少，局势不利，可点击右上方<a={0}><color='#ff0000'>邀请按钮</color></a>，邀请好友一同比赛",ChatModel.EncodeMiniLink(ELinkType.INVITE, CfgGame!=null?CfgGame.GetLevel():0)), 0, EChatChannel.TEAM);
            }
        }
    }
    //队伍玩家存在强制开牌
    public static void ShowTeammateForceOpenTips(bool isTipShake = false)
    {
        foreach (var player in singleton.allPlayer)
        {
            if (player.Value.playerId != PlayerSystem.PlayerID && player.Value.isActive && player.Value.TeamId == (int)SelfTeam)
            {
                player.Value.showForceOpenTips(true, isTipShake);
            }
        }
    }
    //玩家是否存在
    public static bool IsPlayerExist(ulong playerId)
    {
        if (singleton.gameData == null)
        {
            return false;
        }
        foreach (var player in singleton.gameData.nPlayerInf)
        {
            if (player.nPlayerID == playerId)
            {
                return true;
            }
        }
        return false;
    }
    //是否队友
    public static bool IsTeammate(ulong pid,ulong ppid){
        if (!CheckGameMode(EnumGameMode.team) && !CheckGameMode(EnumGameMode.stage))
        {
            return false;
        }
        protobuf.CPlayerInf teamInfo = singleton.GetPlayerInfoWithPlayID(pid);
        protobuf.CPlayerInf toInfo = singleton.GetPlayerInfoWithPlayID(ppid);
        if (teamInfo == null || toInfo == null)
        {
            return false;
        }
        if (teamInfo.nTeamID == 0 || toInfo.nTeamID == 0)
        {
            return false;
        }
        else
        {
            return teamInfo.nTeamID == toInfo.nTeamID;
        }
    }
    //是否自己队友
    public static bool isSelfTeammate(ulong pid)
    {
        if (SelfTeam == EnumTeamType.NO)
        {
            return false;
        }
        protobuf.CPlayerInf teamInfo = singleton.GetPlayerInfoWithPlayID(pid);
        if (teamInfo == null)
        {
            return false;
        }
        else
        {
            return teamInfo.nTeamID == (int)SelfTeam;
        }
    }
    //获取敌方人数
    public static int getEnemyTeamNum()
    {
        int num = 0;
        if (singleton.gameData == null)
        {
            return num;
        }
        foreach (var player in singleton.gameData.nPlayerInf)
        {
            if (player.nTeamID != (int)SelfTeam)
            {
                var callPlayer = singleton.GetPlayerWithHashId(player.nPlayerID);
                if (callPlayer != null && callPlayer.isActive)
                {
                    num++;
                }
            }
        }
        return num;
    }
    
    //自己公会是否在对局中
    public static bool isSelfClubInEnemyTeam()
    {
        if (singleton.gameData == null)
        {
            return false;
        }
        foreach (var player in singleton.gameData.nPlayerInf)
        {
            if ( player.nTeamID != (int)SelfTeam && player.nPlaySta == (int)EnumWatchStatus.playing && player.nGangID == ClubModel.ClubId && ClubModel.ClubId != 0)
            {
                return true;
            }
        }
        return false;
    }
    //获取自己队友人数
    public static int getTeammateNum()
    {
        int num = 0;
        if (singleton.gameData == null)
        {
            return num;
        }
        foreach (var player in singleton.gameData.nPlayerInf)
        {
            if (player.nTeamID == (int)SelfTeam && player.nPlayerID != PlayerSystem.PlayerID)
            {
                var mateInfo = singleton.GetPlayerWithHashId(player.nPlayerID);
                if (mateInfo != null && mateInfo.isActive)
                {
                    num++;
                }
            }
        }
        return num;
    }
    //获取最大队友强制开牌数量
    public static protobuf.CPlayerInf getTeamMaxForceOpenPlayerInfo(out int time)
    {
        protobuf.CPlayerInf player = null;
        int teamTimes = 0;
        foreach (var member in singleton.gameData.nPlayerInf)
        {
            if (member.nTeamID == (int)SelfTeam && member.nPlaySta == (int)EnumWatchStatus.playing)
            {
                int tempTime = singleton.getOpenTipsTimes(member.nPlayerID, singleton.RoomCurCalledPlayer);
                if (tempTime > teamTimes)
                {
                    teamTimes = tempTime;
                    player = member;
                }
            }
        }
        time = teamTimes;
        return player;
    }
    //据色子是否有豹子
    public static bool IsDiceLeapard(List<uint> dice)
    {
        uint[] resultList = new uint[6];
        uint[] countArray = resultList;

        bool result = false;

        if (dice != null)
        {
            foreach (uint num in dice)
            {
                countArray[num - 1]++;
            }
        }

        if (countArray[0] == 5)
        {
            return true;
        }
        int arrayLength = countArray.Length;
        for (int i = 1; i < arrayLength; i++)
        {
            if (countArray[i] + countArray[0] == 5)
            {
                return true;
            }
        }
        return result;
    }

    //判断叫点是否合理，及叫点的范围
    public static bool IsCallPointWithLawful(int diceNum, int dicePoint,bool isShowTips=true)
    {
        bool result = false;
        int roomCurDiceNum = singleton.m_roomCurDiceNum;
        int roomCurDicePoint = singleton.m_roomCurDicePoint;
        int playerNum = singleton.countPlayerNumExceptOut();
        if (dicePoint > 6 || dicePoint < 1)
        {
            result = false;
        }
        else if (diceNum < 2 || diceNum > playerNum * 6)
        {
            result = false;
        }
        else
        {
            if (diceNum > roomCurDiceNum)
            {
                result = true;
            }
            else if (diceNum == roomCurDiceNum)
            {
                if (dicePoint != roomCurDicePoint)
                {
                    if (dicePoint == 1)
                    {
                        result = true;
                    }
                    else if (dicePoint > roomCurDicePoint && roomCurDicePoint != 1)
                    {
                        result = true;
                    }
                }
            }
            else
            {
                result = false;
            }
        }
        if(!result){
            if (isShowTips)
            {
                string tipsContent = "";
                if (dicePoint > 6 || dicePoint < 1)
                {
                    tipsContent = "叫点不合法，点数必须是1-6！";
                }
                else if (diceNum > playerNum * 6)
                {
                    tipsContent = "叫点不合法，个数不能大于所有玩家拥有个数总和！";
                }
                else
                {
                    // The tip suggests count + 1 of any face and, unless the standing face is 1,
                    // the same count with the next face, wrapping 6 to 1.
                    tipsContent = string.Format("叫点不合法，至少在个数或点数上+1 \n如：{0}",MyUtil.FomatStringColor(string.Format(" {0}个XX ", roomCurDiceNum + 1), "#ee5c63")); 
					if (roomCurDicePoint != 1) {
						int tempPoint = roomCurDicePoint + 1;
						if (tempPoint > 6) {
							tempPoint = 1;
						}
						tipsContent += string.Format("或{0}", MyUtil.FomatStringColor(string.Format(" {0}个{1}",roomCurDiceNum, tempPoint), "#ee5c63"));
					}
                }
                TipsManager.Instance.showTips(tipsContent);
            }
        }
        return result;
    }
    //判断游戏模式
    public static bool CheckGameMode(EnumGameMode mode)
    {
        return GameMode == mode; 
    }
    //检测能否进入房间
    public static bool CheckEnterGameMode(EnumGameMode mode, string follow_uid = null, bool isReback = false, string roomId = "", string team_id = "", bool check_only = false,int chose = 1,int sceneId=0)
    {
        bool result = false;
        var data = ConfigManager.GetConfig<Configtb_game>().GetModeArea(mode, Mathf.Max(chose, 1));
        if (data == null && mode != EnumGameMode.stage)
        {
            UIManager.ShowTipPanel("你选择的赛场好像不对吧！", null, null, false, true, "我看看", null, 0, false);
            return result;
        }
        switch (mode)
        {
            case EnumGameMode.free:
                if (PlayerSystem.playerData.nBeans < data.condition)
                {
                    UIManager.ShowTipPanel(string.Format("金豆不足，进入【{0}】需要{1}金豆！",data.name,MyUtil.FomatStringColor(MyUtil.FomatStringNum((ulong)data.condition), "#ee5c63")), () =>
                    {
                        if (GlobalConfig.serverValue.recharge_open)
                        {
                            UIManager.PopPanel<PanelBuyBean>();
                        }
                        else
                        {
                            TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                        }

                    }, null, false, true, "兑换金豆", "知道了",0,false);
                }
                else
                {
                    Driver.SendLogServer(3406, "个人模式开始匹配");
                    result = true;
                }
                break;
            case EnumGameMode.single:
                if (PlayerSystem.playerData.nBeans < data.condition)
                {
                    UIManager.ShowTipPanel(string.Format("金豆不足，进入【{0}】需要{1}金豆！",data.name, MyUtil.FomatStringColor(MyUtil.FomatStringNum((ulong)data.condition), "#ee5c63")), () =>
                    {
                        if (GlobalConfig.serverValue.recharge_open)
                        {
                            UIManager.PopPanel<PanelBuyBean>();
                        }
                        else
                        {
                            TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                        }

                    }, null, false, true, "兑换金豆", "知道了",0,false);
                }
                else
                {
                    Driver.SendLogServer(3407, "锦标赛开始匹配");
                    result = true;
                }
                break;
            case EnumGameMode.team:
                if (PlayerSystem.playerData.nLevel < Configtb_system_param.TeamLimitLevel)
                {
                    TipsManager.Instance.showTips(string.Format("玩家达到{0}级后才可参加团队战", Configtb_system_param.TeamLimitLevel));
                    result = false;
                }
                else
                {
                    if (PlayerSystem.playerData.nBeans < data.condition)
                    {
                        UIManager.ShowTipPanel(string.Format("金豆不足，进入【{0}】需要{1}金豆！",data.name, MyUtil.FomatStringColor(MyUtil.FomatStringNum((ulong)data.condition), "#ee5c63")), () =>
                        {
                            if (UIManager.IsOpen<PanelTeamRoom>())
                            {
                                Singleton<RoomModel>.Instance.ReqQuitTeam();
                            }
                            else if (!UIManager.IsBattle())
                            {
                                if (GlobalConfig.serverValue.recharge_open)
                                {
                                    UIManager.PopPanel<PanelBuyBean>();
                                }
                                else
                                {
                                    TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                                }
                            }

                        }, null, false, true, "兑换金豆", "知道了",0,false);
                    }
                    else
                    {
                        Driver.SendLogServer(3601, "团队模式开始匹配");
                        result = true;
                    }
                }
                break;
			case EnumGameMode.stage:
                if (!GlobalConfig.serverValue.stage_mode_open)
                {
                    TipsManager.Instance.showTips("排位赛暂未开放，敬请期待！");
                    result = false;
                }
                else if (PlayerSystem.playerData.nLevel < Configtb_system_param.StageLimitLevel)
                {
                    TipsManager.Instance.showTips(string.Format("玩家达到{0}级后才可参加排位战", Configtb_system_param.StageLimitLevel));
                    result = false;
                }
                else
                {
                    result = true;
                    var rankData = ConfigManager.GetConfig<Configtb_rank>().GetLine((int)PlayerSystem.playerData.nStage);
                    if (rankData != null)
                    {
                        if (rankData.charge > PlayerSystem.playerData.nBeans && PlayerSystem.playerData.nTotalFreeStage >= Configtb_system_param.StageFreeTimes)
                        {
                            TipsManager.Instance.showTips(string.Format("金豆不足，进入排位赛需要{0}服务费", rankData.charge));
                            result = false;
                        }
                    }
                }
				break;
			default:
                break;
        }

        if (result && !check_only)
        {
            if (mode == EnumGameMode.free)
            {
                UIManager.PopPanel<PanelMatching>(new object[] { mode, follow_uid, isReback, roomId, chose });
            }
            else
            {
                if (!string.IsNullOrEmpty(follow_uid) || !string.IsNullOrEmpty(team_id))
                {
                    Singleton<RoomModel>.Instance.ReqJoinTeam(string.IsNullOrEmpty(team_id)?follow_uid:"", team_id, sceneId);
                }
                else
                {
					UIManager.PopPanel<PanelMatching>(new object[] { EnumGameMode.team, "", false, "", chose });
                }
            }
        }
        return result;
    }
    //检测豹子点数
    public static uint getDiceLeapardPoint(List<uint> dice)
    {
        uint result = 0;
        uint[] countArray = new uint[6];

        if (dice != null)
        {
            foreach (uint num in dice)
            {
                countArray[num - 1]++;
            }
        }

        if (countArray[0] == 5)
        {
            return 1;
        }

        int arrayLength = countArray.Length;
        for (int i = 1; i < arrayLength; i++)
        {
            if (countArray[i] + countArray[0] == 5)
            {
                return (uint)(i + 1);
            }
        }
        return result;
    }

    //判断自己摇色子的结果是否是色子不同
    public bool isSelfDiceDifferentEachOther()
    {
        return IsDiceDifferentEachOther(m_curDiceInfo);
    }
    //判断自己摇色子的结果是否是豹子 1个1 10个数
    public bool isSelfDiceLeapard()
    {
        return IsDiceLeapard(m_curDiceInfo);
    }
    //判断某个玩家的观战或者上淘汰状态
    public bool IsPlayerWatchingOrOutStatus(ulong playerId)
    {
        protobuf.CPlayerInf player = singleton.GetPlayerInfoWithPlayID(playerId);
        if (player == null)
        {
            return false;
        }

        if (player.nPlaySta == (int)EnumWatchStatus.watching || player.nOut == true)
        {
            return true;
        }
        //场上只剩一个人游戏居然没有结束 导致后来断线的玩家进来误判被淘汰
        if (singleton.RoomCurPlayerNum == 1)
        {
            return true;
        }
        return false;
    }
    //判断某个玩家是否在离开中
    public bool isPlayerQuitStatus(ulong playerId)
    {
        if (singleton.GetPlayerInfoWithPlayID(playerId) == null)
        {//清楚离座的玩家
            return true;
        }
        if (quitPlayerList != null)
        {
            foreach (var v in quitPlayerList)
            {
                if (v.nPlayerID == playerId)
                {
                    return true;
                }
            }
        }
        return false;
    }//判断色子是否不相同
    /// <summary>
    /// True when no face appears twice, including for null or empty input. Example: 1,2,3,4,5 is
    /// true, which makes all the counting helpers return zero.
    /// </summary>
    public static bool IsDiceDifferentEachOther(List<uint> dice)
    {
        uint[] countArray = new uint[6];
        bool result = true;

        if (dice != null)
        {
            foreach (uint num in dice)
            {
                countArray[num - 1]++;
            }
        }

        foreach (uint num in countArray)
        {
            if (num >= 2)
            {
                result = false;
                break;
            }
        }
        countArray = null;
        return result;
    }
    #region 玩家数据
    //根据玩家id 获取玩家在本地的位置
    public uint getGameIndexByPlayerID(ulong playerId)
    {
        return getGameIndex(GetPlayerInfoWithPlayID(playerId).nIndex);
    }

    /// <summary>
    /// Display position relative to the local seat: with six seats and the local player at seat 4,
    /// seat 4 gives 0, seat 6 gives 2, and seat 1 gives -3 + 6 = 3.
    /// </summary>
    public uint getGameIndex(uint index)
    {
        int value = (int)(index - m_playerIndex);
        if (value < 0)
            value += (int)ROOM_MAX_PLAYERNUM;
        return (uint)value;
    }
	//根据服务器位置获取玩家数据
    public protobuf.CPlayerInf GetPlayerInfoByGameIndex(uint gameIndex)
    {
        protobuf.CPlayerInf result = null;
        int gameIndexReal =(int)( m_playerIndex + gameIndex);
        if (gameIndexReal > ROOM_MAX_PLAYERNUM)
        {
            gameIndexReal -= (int)ROOM_MAX_PLAYERNUM;
        }

        foreach (CPlayerInf info in gameData.nPlayerInf)
        {
            if (info.nIndex == gameIndexReal)
            {
                result = info;
                break;
            }
        }
        return result;
    }
    //增加玩家
    public void addHashIDPlayer(protobuf.CPlayerInf player)
    {
        if (gameData == null)
        {
            return;
        }
        int index = singleton.gameData.nPlayerInf.IndexOf(player);
        if (index == -1)
        {
            singleton.gameData.nPlayerInf.Add(player);
        }
        else
        {
            singleton.gameData.nPlayerInf[index] = player;
        }
        if (m_dicHashIDPlayer.ContainsKey(player.nPlayerID))
        {
            m_dicHashIDPlayer[player.nPlayerID] = player;
        }
        else
        {
            m_dicHashIDPlayer.Add(player.nPlayerID, player);
        }
    }
    //移除元素
    public void removeHashIDPlayer(protobuf.CPlayerInf player)
    {
        removeHashIDPlayer(player.nPlayerID);
    }
    //移除元素
    public void removeHashIDPlayer(ulong playerId)
    {
        if (gameData == null)
        {
            return;
        }
        int length = singleton.gameData.nPlayerInf.Count;
        int spliceIndex = -1;
        for (int i = 0; i < length; i++)
        {
            if (singleton.gameData.nPlayerInf[i].nPlayerID == playerId)
            {
                spliceIndex = i;
                break;
            }
        }
        if (spliceIndex != -1)
        {
            singleton.gameData.nPlayerInf.RemoveAt(spliceIndex);
        }
        if (m_dicHashIDPlayer.ContainsKey(playerId))
        {
            m_dicHashIDPlayer.Remove(playerId);
        }
    }

    public void InitWatchPlayer()
    {
    }
    /// <summary>
    /// Overwrites whatever view held the seat without releasing it.
    /// </summary>
    public void addPlayer(protobuf.CPlayerInf playerInfo)
    {
        OtherPlayer player =  new OtherPlayer();
        player.BindPlayerInfo(playerInfo);
        m_allPlayer[playerInfo.nIndex] = player;
    }
    
    /// <summary>
    /// Linear search by player id; removing inside the loop is followed at once by break.
    /// </summary>
    private BasePlayer removePlayer(ulong playerID)
    {
        BasePlayer player = null;
        foreach (KeyValuePair<uint, BasePlayer> aPlayer in m_allPlayer)
        {
            if (aPlayer.Value.playerId == playerID)
            {
                player = aPlayer.Value;
                m_allPlayer.Remove(aPlayer.Key);
                break;
            }
        }
        return player;
    }

    public protobuf.CPlayerInf GetPlayerInfoWithUID(string uid)
    {
        protobuf.CPlayerInf playerInfo = null;
        if (m_dicHashIDPlayer != null && m_dicHashIDPlayer.Count > 0)
        {
            foreach (CPlayerInf info in m_dicHashIDPlayer.Values)
            {
                if (info.nUID == uid)
                {
                    playerInfo = info;
                    break;
                }
            }
        }
        return playerInfo;
    }

    public protobuf.CPlayerInf GetPlayerInfoWithPlayID(ulong iHashID)
    {
        protobuf.CPlayerInf resultObj = null;
        m_dicHashIDPlayer.TryGetValue(iHashID, out resultObj);
        return resultObj;
    }

    /// <summary>
    /// Goes id to CPlayerInf to seat to view; null when either step finds nothing.
    /// </summary>
    public BasePlayer GetPlayerWithHashId(ulong iHashID)
    {
        CPlayerInf resultObj;
        BasePlayer Player = null;
        m_dicHashIDPlayer.TryGetValue(iHashID, out resultObj);
        if (resultObj != null)
        {
            Player = GetPlayerByIndex(resultObj.nIndex);
        }
        return Player;
    }
    #endregion

    #region 过程数据
    /// <summary>
    /// Clears per-round data and sets the ante back to ROOM_ANTES. With isResetCallPoint the
    /// standing call, turn, pot and one-called state are cleared too.
    /// </summary>
    public void resetGameData(bool isResetCallPoint = true)
    {
        Singleton<BattleRecordPointModel>.Instance.ClearRecordPoint();
        BadActionType = EnumBadActionType.none;
        m_finishGameInfo = null;
        m_openInfo = null;
        m_curDiceInfo = null;
        m_finishRoundInfo = null;
        singleton.m_guessSupportDic.Clear();
        singleton.m_addAntesPlayer.Clear();
        m_roomCurAntes = ROOM_ANTES;
        ISPAYCHIPING = false;
        RoomDealForceOpenTips = false;
        if (isResetCallPoint)
        {
           if (gameData != null)
            {
                gameData.nCurCraps = 0;
                gameData.nCurPoints = 0;
                gameData.nJackpot = 0;
            }
            m_roomCurDicePoint = 0;
            m_roomCurCalledPlayer = 0;
            m_roomCurDiceNum = 0;
            m_curCallingPlayer = 0;
            m_onePointCalled = false;
        }
    }
    //设置玩家状态
    public void setStatus(EnumPlayerStatus status = EnumPlayerStatus.waiting)
    {
        foreach (BasePlayer player in m_allPlayer.Values)
        {
            if (player.isWatch == false)
                player.SetStatus(status);
        }
    }
    //重置玩家状态
    public void resetStatus()
    {
        foreach (BasePlayer player in m_allPlayer.Values)
        {
            player.ResetStatus();
        }
    }

    public void shakeDice()
    {
        AudioManager.PlayUISound("shakeDice");
        singleton.reqShaking();
        foreach (BasePlayer player in m_allPlayer.Values)
        {
            player.StartShakeDice();
        }
    }
    //清理游戏数据
    public void clearGameData(bool isReleaseGo = true)
    {
        foreach (BasePlayer player in m_allPlayer.Values)
        {
            player.Release(isReleaseGo);
        }

        m_allPlayer.Clear();
        m_dicHashIDPlayer.Clear();
        m_finishRoundInfo = null;
        m_curDiceInfo = null;
        m_guessSupportDic.Clear();
        if (isReleaseGo)
        {
            singleton.gameData = null;
            Singleton<BattleRecordPointModel>.Instance.ClearRecordPoint(true);
        }

    }
    //更新玩家阶段
    public void UpdatePlayerStage()
    {
        foreach (BasePlayer player in m_allPlayer.Values)
        {
            player.ActionUpdateStage();
        }
    }
    //更新玩家
    public void UpdatePlayer()
    {
        foreach (BasePlayer player in m_allPlayer.Values)
        {
            player.Update();
        }
    }
    //展示点数排名
    public void showChipRankIcon(bool isShow)
    {
        foreach (BasePlayer player in m_allPlayer.Values)
        {
            player.showChipRankIcon(isShow);
        }
    }

    public void SetPlayerByIndex(uint id, BasePlayer player)
    {
        singleton.m_allPlayer[id] = player;
    }

    public BasePlayer GetPlayerByIndex(uint id)
    {
        BasePlayer player = null;
        singleton.m_allPlayer.TryGetValue(id, out player);
        return player;
    }
    /*
     * ----------------
     * 只读属性定义
     * ----------------
     */
    public protobuf.rec_notify_open OpenInfo
    {
        get { return m_openInfo; }
    }
    public int JackPot
    {
		get{
            if (singleton.gameData != null)
            {
                return singleton.gameData.nJackpot;
            }
            return 0;
		}
    }

    public bool OnePointCalled
    {
        get { return m_onePointCalled; }
    }

    public ulong RoomCurCalledPlayer
    {
        get { return m_roomCurCalledPlayer; }
    }

    public ulong CurCallingPlayer
    {
        get { return m_curCallingPlayer; }
		set {  m_curCallingPlayer=value;}
    }

    public int RoomCurRound
    {
        get {
            if (singleton.gameData != null)
            {
                return (int)singleton.gameData.nCurRound;
            }
            return 0;
        }
    }
    /// <summary>
    /// Counts every listed player, watchers included.
    /// </summary>
    public int RoomCurPlayerNum
    {
        get
        {
            if (singleton.gameData != null)
            {
                return singleton.gameData.nPlayerInf.Count;
            }
            return m_roomCurPlayerNum;
        }
    }
    /// <summary>
    /// Prefers the snapshot, which Rec_notify_cur_point keeps equal to m_roomCurDiceNum.
    /// </summary>
    public int RoomCurDiceNum
    {
        get
        {
            if (gameData != null)
            {
                return (int)gameData.nCurCraps;
            }
            return m_roomCurDiceNum;
        }
    }

    public int RoomCurAntes
    {
        get { return m_roomCurAntes; }
        set { m_roomCurAntes = value; }
    }
    public int RoomCurDicePoint
    {
        get
        {
            if (gameData != null)
            {
                return (int)gameData.nCurPoints;
            }
            return m_roomCurDicePoint;
        }
    }

    public List<uint> PlayerCurDiceInfo
    {
        get { return m_curDiceInfo; }
        set { m_curDiceInfo = value; }
    }

    public EnumGameStatus RoundGameStatus
    {
        get
        {
            if (gameData != null)
            {
                return (EnumGameStatus)gameData.nGameSta;
            }
            return EnumGameStatus.ready;
        }
    }
    public Dictionary<uint, BasePlayer> allPlayer
    {
        get
        {
            return m_allPlayer;
        }
    }

    public string[] backgroundMusics { get { return null; } }

    public BasePlayer curPlayer
    {
        get
        {
            BasePlayer result = null;
            result = MainPlayer.singleton;
            return result;
        }
    }

    /// <summary>
    /// Quit messages held until the next shaking status or until the same player's join is found
    /// queued.
    /// </summary>
    private static List<protobuf.rec_quit_player> quitPlayerList = new List<protobuf.rec_quit_player>(); //等待处理的离开玩家
    private static List<protobuf.rec_join_player> joinPlayerList = new List<protobuf.rec_join_player>(); //等待处理的加入玩家
    /// <summary>
    /// Set by reqQuitGame for the autoQuit type; AutoQuitGameDeal becomes true once the server
    /// accepts it.
    /// </summary>
    private static bool AutoQuitGame = false;
    private static bool AutoQuitGameDeal = false;
	/// <summary>
	/// Consecutive calls not made by hand; 2 or more schedules auto calls and shows the auto-call
	/// panel, 5 or more sets IsAutoQuit.
	/// </summary>
	public static int MandateCallTimes = 0;
    public static bool IsAutoQuit = false;
	public static bool IsAutoChange = false;
	public static int LastGameID = 0;
	public static bool IsReShaking = false;
    public static bool IsVoteOut = false;
    public static int RoomTeammateNum = 0;
    public static float RoomCalledTime = 0f;
    public static bool RoomDealForceOpenTips = false;
    /// <summary>
    /// Set by the bad-call and bad-open checks and acted on by BadActionDeal.
    /// </summary>
    public static EnumBadActionType BadActionType = EnumBadActionType.none;
    #endregion

    #region 线下使用
    /// <summary>
    /// Advances the stored status by one, wrapping past 5 to 0, and fakes a roll, a call or an open
    /// at statuses 2, 3 and 4.
    /// </summary>
    public static void gameStatusTest()
    {
        int rows = (int)singleton.RoundGameStatus + 1;
        if (rows > 5)
        {
            rows = 0;
        }
        Rec_gambel_sta(new rec_gambel_sta { nGambleSta = (uint)rows });
        
        if (rows == 2)
        {
            MainPlayer.singleton.ActionGainChipTips(3000, EnumChipUpdateType.updateChip);
            protobuf.rec_shaking temp = new protobuf.rec_shaking();
            temp.nCode = 0;
            temp.nNum.Add(1);
            temp.nNum.Add(2);
            temp.nNum.Add(3);
            temp.nNum.Add(4);
            temp.nNum.Add(5);
            Rec_shaking(temp);
        }
        if (rows == 3)
        {
            Rec_notify_cur_point(new rec_notify_cur_point
            {
                nCallerID = 3,
                nNum = 6,
                nTimes = 9
            });
        }
        if (rows == 4)
        {
            Rec_notify_open(new protobuf.rec_notify_open { nPlayerID = 2 ,nTargetID = 3});

        }
    }
    #endregion

    private System.Collections.Generic.List<ResourceItem> GetPreloadRes()
    {
        System.Collections.Generic.List<ResourceItem> resPreLoadList = new List<ResourceItem>();
        return resPreLoadList;
    }
}
