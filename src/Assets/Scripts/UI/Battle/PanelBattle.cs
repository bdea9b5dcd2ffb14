/*
 * Drives the in-match dice table screen. It lays out a seat widget for each other player, binds
 * each player object to a seat, and reacts to game events, button clicks and server replies. From
 * those it shows calls, the pot and chip payouts, settlement effects, auto-quit and kick notices,
 * the round reward box and the record-point counter. Init must run before InitEvent and OnShow,
 * because the handlers use the transforms and the BattleGameInfo and BattleFloatFrame helpers that
 * Init sets up. WorldManager holds the shared match state (mode, round status, players, and the
 * IsAutoQuit, IsAutoChange and IsVoteOut flags), which this panel both reads and writes.
 * Settlement runs from onShowResultEndHandler through the pay-chip end events to
 * onShowPayChipActionEndHandler, which closes the round.
 */
using DG.Tweening;
using protobuf;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelBattle : BasePanel
{
    /// <summary>
    /// Horizontal spacing between seat widgets for the default layout; initOtherPlayerList swaps in
    /// the six or eight seat spacing when the room size matches.
    /// </summary>
    private const int SPACE_XPOS = 200;                                             
    private const int SPACE_XPOS_SIX = 245;
    private const int SPACE_XPOS_EIEGHT = 180;                                      
    /// <summary>
    /// Anchored position of seat index 0 in the default layout; seat i sits at this x plus i times
    /// the spacing, and at this y plus OFFSET_POSY[i].
    /// </summary>
    private static Vector2 START_POSXY = new Vector2(-500f, 0f);                  
    /// <summary>
    /// The length of this array (6) sets how many seat widgets are built in the default layout, so
    /// the position array in initOtherPlayerList needs at least 7 entries in that case.
    /// </summary>
    private static float[] OFFSET_POSY = { 0f, 1.4f, 2.2f, 2.2f, 1.4f, 0f };        
    private static Vector2 START_POSXY_SIX = new Vector2(-490f, 0f);
    /// <summary>
    /// Five offsets for a six-seat room: one main player plus five others, with the middle seat
    /// highest.
    /// </summary>
    private static float[] OFFSET_POSY_SIX = { 28f, 93f, 112f, 93f, 28f };

    private static Vector2 START_POSXY_EIGHT = new Vector2(-540f, 0f);
    /// <summary>
    /// Seven offsets for an eight-seat room, peaking at index 3. Worked example: seat index 3 sits
    /// at x = -540 + 3*180 = 0, y = 104.
    /// </summary>
    private static float[] OFFSET_POSY_EIGHT = { -10f, 54f, 94f, 104f, 94f, 54f, -10f };

    /// <summary>
    /// Scene objects are cached by Init from the panel transform, and every handler below assumes
    /// Init has already run.
    /// </summary>
    GameObject m_gameInfo;                                                          
    GameObject m_mainPlayer;                                                        
    GameObject m_topFrame;                                                          
    GameObject m_playerList;                                                        
    GameObject m_floatFrame;                                                        
    GameObject m_itemPlayer;                                                        
    GameObject m_btnQuit;                                                           
    /// <summary>
    /// Helper on the GameInfo object that shows dice points, pot info and team point info.
    /// </summary>
    BattleGameInfo m_scriptGameInfo;                                                
    /// <summary>
    /// Wraps FloatFrame; it shows tips, call and open bubbles and chip flight animations, and
    /// Update must call its Update every frame.
    /// </summary>
    BattleFloatFrame m_scriptFloatFrame;                                            
    /// <summary>
    /// Shown only when WorldManager.isClientTest is set; clicking it calls
    /// NetLayer.TestCloseReConnet.
    /// </summary>
    GameObject m_btnTest;                                                           
    GameObject m_btnHelp;                                                           
    GameObject m_btnSetting;                                                        
    GameObject m_btnInvite;                                                        
    GameObject m_btnRecord;                                                                                                                       
    Text m_txtRecordTime;                                                           
    Text m_txtRecordNum;
    GameObject m_goRecordBg;
    /// <summary>
    /// One label shared by three notices: auto change table, auto quit, and being voted out. While
    /// IsVoteOut is set, setAutoQuitStatus leaves the label alone.
    /// </summary>
    GameObject m_autoQuitTips;                                                      

    /// <summary>
    /// 对局奖励
    /// </summary>
    Button _reward_box;
    /// <summary>
    /// play光效
    /// </summary>
    GameObject m_goShine;
    /// <summary>
    /// Set together with the shine object's active state in UpdateRoundReward; Update rotates the
    /// shine only while this is true.
    /// </summary>
    bool isShowShine = false;
    /// <summary>
    /// Seconds accumulated since the last record-point countdown tick in Update.
    /// </summary>
    float clickTime;
    /// <summary>
    /// 当前投票驱逐的玩家
    /// </summary>
    CPlayerInf _vote_target = null;

    int teach = 5;

    /// <summary>
    /// Registers the prefab path and the UI prefabs and atlases to load before the panel is shown.
    /// </summary>
    public PanelBattle()
    {
        SetPanelPrefabPath("UI/Battle/PanelBattle");
        AddPreLoadRes("UI/Battle/PanelBattle", EResType.UI);
        AddPreLoadRes("UI/Battle/PanelBattleTipsWin", EResType.UI);
        AddPreLoadRes("UI/Battle/PanelBattleTipsLose", EResType.UI);
        AddPreLoadRes("UI/Battle/PanelBattleShowPlayer", EResType.UI);
        AddPreLoadRes("Atlas/Battle", EResType.Atlas);
        AddPreLoadRes("Atlas/Chat", EResType.Atlas);
    }

    public override void Init()                                                     
    {
        // Every path looked up here must exist in the prefab, since .gameObject is read straight
        // from each Find result.
        m_gameInfo = m_tran.Find("GameInfo").gameObject;
        m_gameInfo.TrySetActive(true);
        m_scriptGameInfo = GameObjectHelper.GetComponent<BattleGameInfo>(m_gameInfo);
        m_mainPlayer = m_tran.Find("MainPlayer").gameObject;
        m_topFrame = m_tran.Find("TopFrame").gameObject;                            
        m_playerList = m_tran.Find("OtherPlayerList").gameObject;
        m_playerList.TrySetActive(true);
        m_itemPlayer = m_playerList.transform.Find("ItemPlayer").gameObject;
        m_itemPlayer.SetActive(false);
        m_floatFrame = m_tran.Find("FloatFrame").gameObject;
        m_floatFrame.TrySetActive(true);

        // The float frame must exist before initOtherPlayerList, which hands it the seat
        // positions. The seat widgets must exist before bindPlayerData, which looks them up by
        // name.
        m_scriptFloatFrame = new BattleFloatFrame(m_floatFrame);
        //其他玩家UI
        initOtherPlayerList();
        //绑定数据
        bindPlayerData();
        //准备筹码池位置
        m_scriptFloatFrame.initPotPos(m_scriptGameInfo.pos_potChipIcon);
        m_btnTest = m_tran.Find("BtnTest").gameObject;
        m_btnTest.SetActive(WorldManager.isClientTest);
        m_btnQuit = m_tran.Find("TopFrame/TopLeft/BtnBack").gameObject;             
        m_btnHelp = m_tran.Find("TopFrame/TopRight/BtnHelp").gameObject;            
        m_btnSetting = m_tran.Find("TopFrame/TopRight/BtnSetting").gameObject;
        m_btnInvite = m_tran.Find("TopFrame/TopRight/BtnInvite").gameObject;
        // Settings and record buttons are hidden during the guide; OnShow also hides the quit
        // button then.
        m_btnSetting.TrySetActive(!GuideManager.IsGuiding());
        //自动换桌Tips
        m_autoQuitTips = m_tran.Find("TopFrame/TopLeft/AutoExitTips").gameObject;    
        m_autoQuitTips.TrySetActive(false);

        //局奖励
        _reward_box = transform.Find("TopFrame/TopLeft/RewardBox").GetComponent<Button>();
        // The text starts empty; UpdateRoundReward fills it in as "cur/total" once award data
        // exists.
        _reward_box.transform.Find("Text").GetComponent<Text>().text = "";
        //光效
        m_goShine = transform.Find("TopFrame/TopLeft/RewardBox/Shine").gameObject;
        m_goShine.TrySetActive(false);

        //游记
        m_btnRecord = m_tran.Find("TopFrame/TopRight/BtnRecord").gameObject;
        m_txtRecordNum = m_btnRecord.transform.Find("TxtNum").GetComponent<Text>();
        m_txtRecordTime = m_btnRecord.transform.Find("TxtTime").GetComponent<Text>();
        m_goRecordBg = m_btnRecord.transform.Find("bg").gameObject;
        m_btnRecord.TrySetActive(!GuideManager.IsGuiding());
    }

    /// <summary>
    /// With playerId 0 (the default), binds every player, including the main player to
    /// m_mainPlayer. With a nonzero id, binds only that other player, so onJoinPlayerHandler adds a
    /// newcomer without rebinding the rest. Seat widgets are found by "ItemPlayer" plus the
    /// player's game index, which matches the names set in initOtherPlayerList. The second SetGO
    /// argument is true only for single-player binds.
    /// </summary>
    void bindPlayerData(ulong playerId = 0)                                                
    {
        GameObject target;
        uint index = 0;

        foreach (var item in WorldManager.singleton.allPlayer)
        {
            // The main player always uses the fixed MainPlayer widget and is skipped when a
            // specific player id is passed.
            if (item.Value is MainPlayer)
            {
                if (playerId == 0)
                {
                    item.Value.SetGO(m_mainPlayer, false);
                }
            }
            else
            {
                if (playerId == 0 || playerId == item.Value.playerId)
                {                    
                    // The game index is the seat number, so index 1 binds to ItemPlayer1.
                    index = WorldManager.singleton.getGameIndex(item.Key);
                    target = m_playerList.transform.Find("ItemPlayer" + index).gameObject;
                    if (target != null)
                        target.TrySetActive(true);
                    item.Value.SetGO(target, playerId != 0);
                }
            }
        }
    }

    //初始化其他玩家头像位置
    public void initOtherPlayerList()                                               
    {
        // Builds one seat widget per offset entry from the hidden ItemPlayer template. It collects
        // avatar world positions into posArray: index 0 is the main player and index i+1 belongs
        // to ItemPlayer(i+1). The float frame uses these positions to map game indexes to screen
        // points for chip flights.
        Vector3[] posArray = new Vector3[WorldManager.ROOM_MAX_PLAYERNUM];

        GameObject t;
        float[] offsetPosY = OFFSET_POSY;
        Vector3 startXY = START_POSXY;
        int spaceX = SPACE_XPOS;
        Vector3 scale = Vector3.one;
        // Only 6 and 8 have dedicated layouts; any other room size keeps the default arrays and
        // spacing.
        switch (WorldManager.ROOM_MAX_PLAYERNUM)
        {
            case 6:
                offsetPosY = OFFSET_POSY_SIX;
                startXY = START_POSXY_SIX;
                spaceX = SPACE_XPOS_SIX;
                break;
            case 8:
                offsetPosY = OFFSET_POSY_EIGHT;
                startXY = START_POSXY_EIGHT;
                spaceX = SPACE_XPOS_EIEGHT;
                // The eight-seat row is scaled to 90% to fit the narrower spacing.
                scale = new Vector3(0.9f, 0.9f, 0.9f);
                break;
        }

        int len = offsetPosY.Length;
        // Counting down means ItemPlayer1 is parented last and ends up as the last sibling, so it
        // draws above its neighbours where they overlap.
        for (int i = len - 1; i >= 0; i--)
        {
            t = UIHelper.Instantiate(m_itemPlayer);
            t.name = "ItemPlayer" + (i + 1);
            t.transform.SetParent(m_playerList.transform);
            // Worked example for six seats: i = 4 gives x = -490 + 4*245 = 490 and y = 28.
            Vector2 pos = new Vector2(startXY.x + i * spaceX, startXY.y + offsetPosY[i]);
            ExtendFuncHelper.GetRectTransform(t).anchoredPosition = pos;
            t.transform.localScale = scale;
            // Each seat starts hidden; bindPlayerData shows it only when a player is bound to it.
            t.TrySetActive(false);
            // Read after anchoring and scaling so the stored world position matches the final
            // layout.
            posArray[i + 1] = t.transform.Find("RoleInfo/avatar").position;
        }
        // Slot 0 is filled last with the main player's avatar, completing the list the float frame
        // indexes by game index.
        posArray[0] = m_mainPlayer.transform.Find("RoleInfo/RoleIcon/avatar").position;
        m_scriptFloatFrame.initPayPosList(posArray.ToList());
    }

    void hideOtherPlayerList()
    {
        // Hides ItemPlayer1 to ItemPlayer(ROOM_MAX_PLAYERNUM - 1) before a full rebind; names not
        // found are skipped.
        Transform target;
        for (int i = 1; i < WorldManager.ROOM_MAX_PLAYERNUM; i++)
        {
            target = m_playerList.transform.Find("ItemPlayer" + i );
            if (target != null)
                target.gameObject.TrySetActive(false);
        }
    }

    /// <summary>
    /// Each subscription maps an event name to a handler below, and the names must match the
    /// dispatched ones exactly as written. Button clicks, the device shake listener and the reward
    /// box press are wired here too. OnDestroy removes only the shake listener.
    /// </summary>
    public override void InitEvent()                                                
    {
        AddEventListener<CDChatMsg>("chat_game_msg_changed", OnChatMsgChanged);
        AddEventListener<List<RankChangePos>, List<RankChangePos>>("match_show_rank_change", onRankChangeHandler);                          
        AddEventListener<List<PayChipPos>, int, EnumPayChipEndType, List<GainChipPos>>("match_show_pay_chip_action", onShowPayChipAction);    
        AddEventListener<int, int, Vector3>("match_show_call_point", onShowCallPoint);                          
        AddEventListener<int, Vector3>("match_show_open_tips", onShowOpenTips);                                 
        AddEventListener<EnumGameStatus>("match_roungd_game_status", onGameStatusHandler);                      

        AddEventListener<ulong>("match_round_turn_calling", onRoundTurnCallingHandler);                        
        
        AddEventListener<int, int, uint, int>("match_show_settle_total_point", onShowTatalPointNumHandler);    
        AddEventListener("ui_battle_show_result_end", onShowResultEndHandler);                                  
        AddEventListener<EnumPayChipEndType>("match_show_pay_chip_action_end", onShowPayChipActionEndHandler); 
        // When the show-player sequence ends, the four main groups become visible again and chat
        // is reopened.
        AddEventListener("ui_battle_show_player_end", () =>                                                     
        {
            showPlayerHidePanelDeal( false);                                                        
        });

        AddEventListener<rec_notify_guess>("match_show_guess_support", onShowPlayerGuessSupport);               

        AddEventListener<int>("match_update_pot_chip", onUpdatePotChipHandler);                                
        AddEventListener<int, int>("match_show_pay_pot_chip_action", onShowPayPotChipHandler);                 
        AddEventListener<Vector3>("match_show_pay_pot_chip_action_end", onShowPayPotChipEndHandler);           
        AddEventListener<Vector3, bool>("match_show_pay_pot_chip_addicon", onShowPayPotChipAddIconHandler);    

        AddEventListener<ulong>("match_join_player", onJoinPlayerHandler);                                     

        AddEventListener<bool>("match_show_reshaking_floattips", onShowReShakeintTipsHandler);                 

        AddEventListener("match_show_pot_effect", onShowPotEffectHandler);                                      
        AddEventListener("match_hide_totol_points", onHideTotalPointsHandler);                                
        AddEventListener("match_update_team_point_info_force", onUpdateTeamPointInfoHandler);                  
        AddEventListener("match_cancel_auto_quit_tips", onCanelAutoQuitTipsHandler);                           
        AddEventListener<bool>("match_tips_one_point_called", onTipsOnePointCalledHandler);                    
        
        AddEventListener<EnumBattleAutoType, bool>("battle_auto_type", onBattleAutoTypeHandler);               

        AddEventListener("mall_buy_updated", onMallBuyUpdateHandler);                                           

        UGUIClickHandler.Get(m_btnTest).onPointerClick += onClickBtnTestStatusHandler;          
        UGUIClickHandler.Get(m_btnQuit, 1.5f).onPointerClick += onClickBtnQuitHandler;                
        UGUIClickHandler.Get(m_btnHelp).onPointerClick += onClickBtnHelpHandler;                
        UGUIClickHandler.Get(m_btnSetting).onPointerClick += onClickBtnSettingHandler;
        UGUIClickHandler.Get(m_btnInvite).onPointerClick += OnClickBtnInviteHandler;
        UGUIClickHandler.Get(m_btnRecord).onPointerClick += OnClickBtnRecordHandler;
        //monster 节奏
        DeviceInductor.instance.AddShakeListener(shakeDeviceHandler);
        //rewardbox
        UGUIUpDownHandler.Get(_reward_box.gameObject).onPointerDown += OnRewardBoxClick;
    }

    /// <summary>
    /// A mall purchase can change the record-point count, so the counter is redrawn.
    /// </summary>
    void onMallBuyUpdateHandler()
    {
        UpdateRecordPoint();
    }

    /// <summary>
    /// Routes a toggle to the auto change or auto quit setter; other types are ignored.
    /// </summary>
    void onBattleAutoTypeHandler(EnumBattleAutoType type, bool isAuto)
    {
        switch (type)
        {
            case EnumBattleAutoType.change:
                setAutoChangeGame(isAuto);
                break;
            case EnumBattleAutoType.quit:
                setAutoQuitStatus(isAuto);
                break;
        }
    }

    void onTipsOnePointCalledHandler(bool isShow)
    {
        if (m_scriptGameInfo != null)
        {
            m_scriptGameInfo.showTipsOnePoint(isShow);
        }
    }

    /// <summary>
    /// Hides the auto-exit label only when no auto quit is pending, and never while the vote-out
    /// notice owns it.
    /// </summary>
    void onCanelAutoQuitTipsHandler()
    {
        if (m_autoQuitTips == null)
            return;
        if (WorldManager.IsVoteOut)
            return;

        if (!WorldManager.HasAutoQuitGame())
        {
            m_autoQuitTips.TrySetActive(false);
        }
    }

    void onUpdateTeamPointInfoHandler()
    {
        if (m_scriptGameInfo != null)
        {
            m_scriptGameInfo.showTeamPointInfo(true);
        }
    }

    /// <summary>
    /// Shows a ticker message and plays a sound when a room or world chat message mentions the
    /// local player. The pattern lazily takes the text after the first full-width at sign up to the
    /// next space, so "＠name hello" yields "name". Only that first mention is compared with the
    /// nickname, and a name with no space after it does not match.
    /// </summary>
    void OnChatMsgChanged(CDChatMsg value)
    {
        if (value == null || string.IsNullOrEmpty(value.content)) return;
        if (value.channel != (int)EChatChannel.ROOM && value.channel != (int)EChatChannel.WORLD)
            return;

        string pattern = "＠(?<name>.*?) ";
        Match m = Regex.Match(value.content, pattern);

        if (m.Success && PlayerSystem.playerData.nNick == m.Groups["name"].Value)
        {
            UIManager.ShowTv(string.Format("【{0}】: {1}", value.nick, value.content), true);
            AudioManager.PlayUISound("atYou");
        }
    }

    void onHideTotalPointsHandler()
    {
        if (m_scriptGameInfo != null)
        {
            m_scriptGameInfo.showTotalDicePoint();
        }
    }

    void onShowPotEffectHandler()
    {
        if (m_scriptGameInfo != null)
        {
            m_scriptGameInfo.showPotEffect(true);
        }
    }

    /// <summary>
    /// Before nCur reaches nTotal, a tap shows the round count and reward from the config line.
    /// After that, it asks the server to pay out, and Rec_fetch_round_award handles the reply.
    /// </summary>
    void OnRewardBoxClick(GameObject target, PointerEventData evt)
    {
        if (WorldManager.singleton.round_award == null) return;

        if (WorldManager.singleton.round_award.nCur < WorldManager.singleton.round_award.nTotal)
        {
            TDGameReward cfg = ConfigManager.GetConfig<Configtb_game_reward>().GetLine(WorldManager.singleton.round_award.nAwardID);
            if (cfg != null)
            {
                string str = string.Format("今日比赛达{0}局，可获得<color='#FFEC95'>{1}金豆</color>奖励", cfg.number, cfg.reward);
                TipsManager.Instance.showTips(str);
            }
        }
        else
        {
            WorldManager.singleton.reqGetRoundReward();
        }
    }

    void shakeDeviceHandler()
    {
        // Each device shake sends a shake request through WorldManager.
        WorldManager.singleton.reqShaking();
    }

    /// <summary>
    /// True shows the reshake tip; false calls showTipsFrame with no arguments instead.
    /// </summary>
    void onShowReShakeintTipsHandler(bool isShow)
    {
        if (isShow)
        {
            m_scriptFloatFrame.showTipsFrame(EnumTipsFrameType.reshake, MyUtil.FomatStringColor("       重摇骰盅!", "'#FFF1BD'"), 20);
        }
        else
        {
            m_scriptFloatFrame.showTipsFrame();
        }
    }

    void onJoinPlayerHandler(ulong playerId)
    {
        bindPlayerData(playerId);
    }

    void onShowPayPotChipAddIconHandler(Vector3 pos, bool addMore)
    {
        if (m_scriptGameInfo != null)
        {
            m_scriptGameInfo.showPotInfoAddChipIcon(pos, addMore);
        }
    }

    void onShowPayPotChipEndHandler(Vector3 pos)
    {
        if (m_scriptGameInfo != null)
        {
            m_scriptGameInfo.showPotInfoAfterPayPotChip(pos);
        }
    }

    /// <summary>
    /// The amount is divided by 100 with integer division before the animation, so 250 becomes 2
    /// and anything below 100 becomes 0.
    /// </summary>
    void onShowPayPotChipHandler(int gameIndex, int num)                                           
    {
        if (m_scriptFloatFrame != null && m_scriptGameInfo != null)
        {
            m_scriptFloatFrame.showPayChipToPotAction(gameIndex, num / 100);
        }
    }

    void onUpdatePotChipHandler(int potNum)
    {
        if (m_scriptGameInfo != null)
        {
            m_scriptGameInfo.showPotInfo(potNum);
        }
    }

    void OnClickBtnRecordHandler(GameObject target, PointerEventData evt)
    {
        // Opens the record-point panel if time remains or stored uses exist; otherwise opens
        // quick-buy for the record-point item.
        if (WorldManager.singleton.gameData.nRecordPointRemainTime > 0 || WorldManager.singleton.gameData.nRecordPointTimes > 0)
        {
            UIManager.PopPanel<PanelBattleRecordPoint>();
        }
        else
        {
            UIManager.PopPanel<PanelBuyItemQuick>(new object[] { EnumItemType.RECORD_POINT });
        }
    }

    void OnClickBtnInviteHandler(GameObject target, PointerEventData evt)
    {
        // The level id falls back to 0 when there is no game config. Team and stage modes invite
        // by team id; every other mode sends free mode with the room id.
        int lvId = WorldManager.CfgGame != null ? WorldManager.CfgGame.GetLevel() : 0;
        if (WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage))
        {
            UIManager.PopPanel<PanelInvite>(new object[] { WorldManager.GameMode, "", PlayerSystem.playerData.nTeamID.ToString(), lvId });
        }
        else
        {
            UIManager.PopPanel<PanelInvite>(new object[] { EnumGameMode.free, WorldManager.RoomID, "", lvId });
        }
    }

    void onClickBtnSettingHandler(GameObject target, PointerEventData eventdata)                
    {
        UIManager.PopPanel<PanelSetting>();                                                
    }

    void onRankChangeHandler(List<RankChangePos> oldList, List<RankChangePos> newList)          
    {
        if (m_scriptFloatFrame != null)
        {
            m_scriptFloatFrame.showRankChange(oldList, newList);
        }
    }

    void onClickBtnHelpHandler(GameObject target, PointerEventData eventData)                   
    {
        // Stage mode has its own rule panel; other modes open the help panel with the mode as an
        // int.
        if (WorldManager.CheckGameMode(EnumGameMode.stage))
        {
            UIManager.PopPanel<PanelStageRule>();
        }
        else
        {
            UIManager.PopPanel<PanelHelp>(new object[] { (int)WorldManager.GameMode });
        }
    }

    void onShowPlayerGuessSupport(rec_notify_guess data)                                                   
    {
        // Plays the guess animation on both players, then flies a marker from the guesser's seat
        // to the target's seat using the same game-index mapping as chip flights.
        WorldManager.singleton.GetPlayerWithHashId(data.nPlayerID).ActionShowGuess();       
        WorldManager.singleton.GetPlayerWithHashId(data.nTargetID).ActionShowGuess();       

        m_scriptFloatFrame.showGuessAction(new PayChipPos()                                             
        {
            toPosId = (int)WorldManager.singleton.getGameIndexByPlayerID(data.nTargetID),
            fromPosId = (int)WorldManager.singleton.getGameIndexByPlayerID(data.nPlayerID),
        }, WorldManager.singleton.getCurGuessCount());             
    }

    void onClickBtnQuitHandler(GameObject taget, PointerEventData eventData)                    //退出游戏
    {
        // Quitting is ignored entirely during the guide; otherwise the handling depends on the
        // game mode.
        if (GuideManager.IsGuiding())
        {
            return;
        }
        switch (WorldManager.GameMode)
        {
            case EnumGameMode.single:                                                           
                // In single mode, a player who is already out may leave after confirming; a player
                // still in play only gets a notice.
                if (MainPlayer.singleton.isOut)
                {
                    UIManager.ShowTipPanel("比赛进行中，退出则无法获得任何奖励，是否退出游戏？", () => { WorldManager.singleton.reqQuitGame(EnumQuitOptType.immediateQuit); }, null, false, true, "退出", "返回");
                }
                else
                {
                    string str = "锦标赛尚未结束，无法退出。\n剩余{0}局结束";
                    // Example with ROOM_MAX_ROUND 10: at round 5 the notice shows 5 remaining.
                    // From round 9 on, the second text is used; it has no placeholder, so
                    // string.Format leaves it unchanged.
                    if (WorldManager.singleton.RoomCurRound >= WorldManager.ROOM_MAX_ROUND - 1)
                    {
                        str = "锦标赛尚未结束，无法退出。\n比赛即将结束！";
                    }
                    UIManager.ShowTipPanel(string.Format(str, WorldManager.ROOM_MAX_ROUND - WorldManager.singleton.RoomCurRound));
                }
                break;
            case EnumGameMode.team:                                                             
                // In team mode the player leaves through normalQuitGame after reaching the
                // configured round count, with no teammates, or while watching.
                int limitRound = Configtb_system_param.TeamRoundLimit;                          
                //如果玩家已经打完规定的局数，或者只有自己一个人在比赛，或者自己是观战状态
                if (WorldManager.singleton.gameData.nPersonalCurRound >= limitRound || WorldManager.getTeammateNum() == 0 || MainPlayer.singleton.isWatch)
                {
                    normalQuitGame();
                    break;
                }

                // This tip only informs; the pending-flag checks below still run afterwards.
                if (WorldManager.singleton.RoundGameStatus == EnumGameStatus.allowQuit && WorldManager.HasAutoQuitGame())   //如果处于可退出状态，而又设置自动退出比赛
                {
                    TipsManager.Instance.showTips("结算完将自动退出比赛");
                }

                //退出判断
                if (WorldManager.IsAutoQuit)
                {
                    // A pending auto quit or auto change opens a dialog whose confirm button
                    // cancels it; with neither pending, the exit options panel opens.
                    string str = "<color='#FF0000'>本局结束后将自动退出</color>";
                    UIManager.ShowTipPanel(str, () => { setAutoQuitStatus(false); }, null, false, true, "取消退出", "知道了");
                }
                else if (WorldManager.IsAutoChange)
                {
                    string str = "<color='#FF0000'>本局结束后将自动换桌</color>";
                    UIManager.ShowTipPanel(str, () => { setAutoChangeGame(false); }, null, false, true, "取消换桌", "知道了");
                }
                else
                {
                    popExitOptTips();
                }
                break;
            // Every other mode uses the generic quit path.
            default:                                                                            //退出游戏解散房间
                normalQuitGame();
                break;
        }
    }

    void normalQuitGame()
    {
        // Tries the most direct exit first. A lone player in a room still in ready status leaves
        // at once. In allowQuit status or while watching, the player leaves at once unless an auto
        // quit is already set, in which case only a tip shows. Otherwise it uses the same
        // pending-flag dialogs and exit options as team mode.
        if (WorldManager.singleton.RoomCurPlayerNum == 1 && WorldManager.singleton.RoundGameStatus == EnumGameStatus.ready)
        {
            WorldManager.singleton.reqQuitGame(EnumQuitOptType.immediateQuit);
        }
        else if (WorldManager.singleton.RoundGameStatus == EnumGameStatus.allowQuit || MainPlayer.singleton.isWatch)
        {
            if (WorldManager.HasAutoQuitGame())
            {
                TipsManager.Instance.showTips("结算完将自动退出比赛");
            }
            else
            {
                WorldManager.singleton.reqQuitGame(EnumQuitOptType.immediateQuit);
            }
        }
        else if (WorldManager.IsAutoQuit)
        {
            string str = "<color='#FF0000'>本局结束后将自动退出</color>";
            UIManager.ShowTipPanel(str, () => { setAutoQuitStatus(false); }, null, false, true, "取消退出", "知道了");
        }
        else if (WorldManager.IsAutoChange)
        {
            string str = "<color='#FF0000'>本局结束后将自动换桌</color>";
            UIManager.ShowTipPanel(str, () => { setAutoChangeGame(false); }, null, false, true, "取消换桌", "知道了");
        }
        else
        {
            popExitOptTips();
        }
    }

    void popExitOptTips()                                                                                       //显示退出选项界面
    {
        UIManager.PopPanel<PanelBattleExitTips>(null, false);
    }

    void showSettlePayChipAction()
    {
        // Team and stage modes run WorldManager's per-player payout; any other mode flies the pot
        // to the winner.
        switch (WorldManager.GameMode)
        {
            case EnumGameMode.team:
                WorldManager.showPayChipAction();
                break;
            case EnumGameMode.stage:
                WorldManager.showPayChipAction();
                break;
            default:
                showPotPayChipToPlayer();
                break;
        }
    }

    void onShowPayChipActionEndHandler(EnumPayChipEndType payChipEndType)
    {
        // After the payLeapard animation ends, the normal settlement payout starts next.
        if (payChipEndType == EnumPayChipEndType.payLeapard)
        {
            showSettlePayChipAction();
            m_scriptFloatFrame.showTipsFrame();
        }
        else if (payChipEndType == EnumPayChipEndType.payPlayer)
        {
            // After the player payout, the round closes: the paying flag clears, ranks and point
            // displays reset, and players who quit are processed. Non-single modes then show the
            // settlement panel, streak tips, record points and team or stage rewards.
            WorldManager.ISPAYCHIPING = false;

            WorldManager.updatePlayerChipRank();
            m_scriptGameInfo.showDicePoint();
            m_scriptGameInfo.showPotInfo(-1);
            m_scriptGameInfo.showTeamPointInfo(false, false);
            m_scriptGameInfo.showTotalDicePoint();

            WorldManager.dealQuitPlayerAfterRoundSettle();

            if (!WorldManager.CheckGameMode(EnumGameMode.single))
            {
                WorldManager.showGameSettlePanel();
                WorldManager.showTeamKeepWinTips();
                WorldManager.showRecordPoint();
                //show获得活跃度
                if (WorldManager.CheckGameMode(EnumGameMode.team))
                {
                    if (WorldManager.singleton.gameData != null)
                    {
                        int round = WorldManager.singleton.gameData.nTodayTeamRound;
                        int roundLimit = Configtb_system_param.TeamRoundLimitGetPoint;
                        var vip = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
                        // The daily round limit for earning team score grows by the VIP line's
                        // countCredit; without a VIP line nothing is added.
                        roundLimit += (vip == null ? 0 : vip.countCredit);

                        if (round <= roundLimit)
                        {
                            int win = MainPlayer.singleton.data.nConWins;
                            int winRate = Configtb_system_param.TeamWinBaseScore;
                            int winRateMax = Configtb_system_param.TeamWinMaxScore;
                            // Score is streak plus base minus one, capped at the max. With base 2
                            // and max 5, a 3-win streak gives 4, and a 5-win streak gives 6,
                            // capped to 5.
                            int point = win + winRate - 1;
                            if (point > winRateMax)
                            {
                                point = winRateMax;
                            }

                            // The effect and chat line need a streak of at least one and an active
                            // main player; a streak of one uses the plain win message.
                            if (win > 0 && MainPlayer.singleton.isActive)
                            {
                                m_scriptGameInfo.showGetTeamScoreEffect(point);
                                if (win == 1)
                                {
                                    Singleton<ChatModel>.Instance.MockRecMsg(string.Format("比赛胜利获得{0}团队积分", point));
                                }
                                else
                                {
                                    Singleton<ChatModel>.Instance.MockRecMsg(string.Format("比赛{0}连胜，获得{1}团队积分", win, point));
                                }
                            }
                        }
                        // In team mode the activity effect plays whether or not score was awarded,
                        // as long as gameData exists.
                        if (MainPlayer.singleton != null)
                        {
                            MainPlayer.singleton.ShowGainActiveEffect();
                        }
                    }
                }
                else if (WorldManager.CheckGameMode(EnumGameMode.stage))
                {
                    if (MainPlayer.singleton != null)
                    {
                        // Stage mode shows stage points for the chips won this round, refreshes
                        // standings, and plays the activity effect two seconds later.
                        MainPlayer.singleton.ShowGainStagePointSystemSettle(true, WorldManager.SelfWinChip);
                    }
                    
                    //局结束时更新player排名信息
                    WorldManager.singleton.UpdatePlayerStage();

                    TimerManager.SetTimeOut(2f, () =>
                    {
                        if (MainPlayer.singleton != null)
                        {
                            MainPlayer.singleton.ShowGainActiveEffect();
                        }
                    });
                    
                }
            }
            // Runs after every payPlayer end, single mode included.
            UpdateRecordPoint();
        }
    }

    void setAutoChangeGame(bool isAuto)
    {
      
        // Sends a request only when the flag changes: turning it off sends cacelQuit, turning it
        // on sends autoQuit, and repeating the current value sends nothing. Auto change uses the
        // same request types as auto quit.
        if (WorldManager.IsAutoChange && !isAuto)
        {
            WorldManager.singleton.reqQuitGame(EnumQuitOptType.cacelQuit);
        }
        else if (!WorldManager.IsAutoChange && isAuto)
        {
            WorldManager.singleton.reqQuitGame(EnumQuitOptType.autoQuit);
        }

        WorldManager.IsAutoChange = isAuto;
        if (isAuto)
        {
            m_autoQuitTips.TrySetActive(true);
            m_autoQuitTips.transform.Find("Text").GetComponent<Text>().text = "本局结算\n自动换桌";
        }
        else
        {
            m_autoQuitTips.TrySetActive(false);
        }
    }

    void setAutoQuitStatus(bool isAuto)             
    {
        // Same transition rule as setAutoChangeGame, applied to IsAutoQuit.
        if (WorldManager.IsAutoQuit && !isAuto)
        {
            WorldManager.singleton.reqQuitGame(EnumQuitOptType.cacelQuit);
        }
        else if (!WorldManager.IsAutoQuit && isAuto)
        {
            WorldManager.singleton.reqQuitGame(EnumQuitOptType.autoQuit);
        }

        // The flag is stored before the IsVoteOut check, so it changes even while a kick is
        // pending, but the label keeps the kick notice.
        WorldManager.IsAutoQuit = isAuto;

        if (WorldManager.IsVoteOut) return;  

        if (isAuto)
        {
            m_autoQuitTips.TrySetActive(true);
            m_autoQuitTips.transform.Find("Text").GetComponent<Text>().text = "本局结算\n自动退出";
        }
        else
        {
            m_autoQuitTips.TrySetActive(false);
        }
    }

    void setVoteQuitStatus(bool quit)               
    {
        // Stores the vote-out flag and shows or hides the shared label; no server request is sent.
        WorldManager.IsVoteOut = quit;

        if (quit)
        {
            m_autoQuitTips.TrySetActive(true);
            m_autoQuitTips.transform.Find("Text").GetComponent<Text>().text = "本局结束\n将被驱逐";
        }
        else
        {
            m_autoQuitTips.TrySetActive(false);                           
        }
    }

    void checkAutoQuit()                                                                                        //检查是否请求退出游戏
    {
        // Runs when the round reaches allowQuit; with auto quit set, the quit request goes out at
        // once.
        if (WorldManager.singleton.RoundGameStatus == EnumGameStatus.allowQuit && WorldManager.IsAutoQuit)         //自动退出
        {
            WorldManager.singleton.reqQuitGame(EnumQuitOptType.immediateQuit);
        }
    }

    void onShowResultEndHandler()
    {
        // Calls the no-argument open and call tip methods. Then it starts either the payLeapard
        // reward payout with its tip, or goes straight to the normal payout.
        m_scriptFloatFrame.showPlayerOpenTips();
        m_scriptFloatFrame.showPlayerCallPoint();
        if (WorldManager.showLeapardRewardPayChipAction())
        {
            m_scriptFloatFrame.showTipsFrame(EnumTipsFrameType.leopard);
        }
        else
        {
            showSettlePayChipAction();
        }
    }

    void showPotPayChipToPlayer()
    {
        // A winner id of 0 means there is no winner and nothing happens. Otherwise the pot flies
        // to the winner's seat, then the pot display is set to 0 and its effect turned off.
        ulong playerId = WorldManager.getWinPlayerId();
        if (playerId == 0)
            return;

        m_scriptGameInfo.showTotalDicePoint();

        int gameIndex = (int)WorldManager.singleton.getGameIndexByPlayerID(playerId);
        m_scriptFloatFrame.showPayPotChipToPlayer(gameIndex, m_scriptGameInfo.getPotChipPosList());

        m_scriptGameInfo.showPotInfo(0);
        m_scriptGameInfo.showPotEffect(false);
    }

    void onShowTatalPointNumHandler(int num, int point, uint sex = 1, int type = 0)
    {
        if (m_scriptGameInfo != null)
        {
            m_scriptGameInfo.showTotalDicePoint(num, point, sex, type);
        }
    }

    void onShowPayChipAction(List<PayChipPos> payList, int times, EnumPayChipEndType payChipEndType, List<GainChipPos> gainList)
    {
        if (m_scriptFloatFrame != null)
        {
            m_scriptFloatFrame.showChipPayAction(payList, times, payChipEndType, gainList);
        }
    }

    void onClickBtnTestStatusHandler(GameObject target, PointerEventData eventData)                  
    {
        NetLayer.TestCloseReConnet();
    }

    void onRoundTurnCallingHandler(ulong playerId)
    {
        // Reacts only to the local player's turn and only when RoomCurDiceNum is not 0; it also
        // closes an open help panel.
        if (playerId == PlayerSystem.PlayerID && WorldManager.singleton.RoomCurDiceNum != 0 && m_scriptFloatFrame != null)    
        {
            m_scriptFloatFrame.showTipsFrame(EnumTipsFrameType.yourturn);

            if (UIManager.IsOpen<PanelHelp>())
            {
                UIManager.GetPanel<PanelHelp>().HidePanel(false);
            }
        }
    }

    void onGameStatusHandler(EnumGameStatus gameStatus)
    {
        // Maps each round phase to view changes. Shaking resets the round view and starts the dice
        // animation. addDouble and calling set every player's status. Guessing opens the guess
        // panel for eligible active players. End closes the guess panel. allowQuit checks auto
        // quit. Other statuses do nothing.
        switch (gameStatus)
        {
            case EnumGameStatus.shaking:                                                                        //摇骰子状态
                initRoundView();
                m_scriptFloatFrame.showTipsFrame(EnumTipsFrameType.begin);
                WorldManager.singleton.shakeDice();                                                               //播放摇色子动画
                WorldManager.singleton.resetStatus();
                break;
            case EnumGameStatus.addDouble:                                                                      //投注阶段
                WorldManager.singleton.setStatus(EnumPlayerStatus.adding);                                                   //设置状态
                m_scriptFloatFrame.showTipsFrame(EnumTipsFrameType.addantes);
                break;
            case EnumGameStatus.calling:                                                                        //喊点阶段
                WorldManager.singleton.setStatus(EnumPlayerStatus.waiting);
                MainPlayer.singleton.addAntesTimeOutDeal();
                break;
            case EnumGameStatus.guessing:                                                                       //竞猜阶段
                
                if (WorldManager.singleton.isCanJoinGuess(PlayerSystem.PlayerID) && MainPlayer.singleton.isActive)
                {
                    UIManager.PopPanel<PanelBattleGuess>(new object[] { WorldManager.singleton.OpenInfo });
                    //显示竞猜模块引导
                    GuideManager.ShowPanelGuideMini(EnumMiniGuideId.tipsGuess);
                }

                m_scriptFloatFrame.showTipsFrame(EnumTipsFrameType.guessing);
                break;
            case EnumGameStatus.end:                                                                            //开奖
                //关闭竞猜模块引导
                GuideManager.HidePanelGuideMiniByType(EnumMiniGuideId.tipsGuess);

                if (UIManager.IsOpen<PanelBattleGuess>())
                {
                    UIManager.GetPanel<PanelBattleGuess>().HidePanel(false);
                }

                if (WorldManager.singleton.OpenInfo != null)
                {
                    m_scriptFloatFrame.showTipsFrame();
                }
                break;
            case EnumGameStatus.allowQuit:
                checkAutoQuit();
                break;
        }
    }

    void initRoundView()
    {
        // Clears both helpers for a new round; each is skipped if not created.
        if (m_scriptGameInfo != null)
        {
            m_scriptGameInfo.resetInfo();
        }

        if (m_scriptFloatFrame != null)
        {
            m_scriptFloatFrame.resetTips();
        }
    }

    void onShowOpenTips(int num, Vector3 pos)
    {
        if (m_scriptFloatFrame != null)
        {
            m_scriptFloatFrame.showPlayerOpenTips(num, pos);
        }
    }

    void onShowCallPoint(int num, int point, Vector3 pos)
    {
        if (m_scriptFloatFrame != null)
        {
            // The call bubble is placed one unit right of the seat position. The dice point
            // display gets the called count and face, how many of that face the local player
            // holds, and how many players are not out.
            m_scriptFloatFrame.showPlayerCallPoint(num, point, pos + new Vector3(1f, 0f, 0f));
            m_scriptGameInfo.showDicePoint(num, point, WorldManager.singleton.getSelfPointNum(point), WorldManager.singleton.countPlayerNumExceptOut());
            m_scriptGameInfo.setTeamPointInfoPos(false);
        }

        MainPlayer.singleton.CheckBreakOneTips();
    }

    void showPlayerHidePanelDeal(bool isHide)
    {
        // True hides the four main groups; false shows them and reopens chat.
        m_playerList.TrySetActive(!isHide);                      
        m_mainPlayer.TrySetActive(!isHide);                    
        m_topFrame.TrySetActive(!isHide);                      
        m_gameInfo.TrySetActive(!isHide);                      
        if (!isHide)
        {
            UIManager.PopPanel<PanelChat>(null, false);
        }
    }

    public override void OnShow()
    {
        // Runs each time the panel opens. setAutoQuitStatus(false) sends cacelQuit if an auto quit
        // was left set, and setVoteQuitStatus(false) then clears the kick state and hides the
        // shared label.
        setAutoQuitStatus(false);                   
        setVoteQuitStatus(false);

        // The invite button shows only outside the guide, and only in team or stage mode or when
        // Driver.show_login is set.
        if ((!GuideManager.IsGuiding() &&
            (WorldManager.CheckGameMode(EnumGameMode.team)
            || WorldManager.CheckGameMode(EnumGameMode.stage)
            || Driver.show_login)) == true)
        {
            m_btnInvite.gameObject.TrySetActive(true);
        }
        else
            m_btnInvite.gameObject.TrySetActive(false);

        // A room in ready status gets a fresh view; any other status means a round is already
        // running, so reconnectDeal rebuilds it.
        if (WorldManager.singleton.RoundGameStatus == EnumGameStatus.ready)
        {
            showPlayerHidePanelDeal(false);
            initRoundView();        
        }
        else
        {
            UIManager.PopPanel<PanelChat>(null,false);
            reconnectDeal();        
        }

        if (GuideManager.IsGuiding())
        {
            // During the guide, guide_enter_battle_end is dispatched one second later and the quit
            // button is hidden.
            TimerManager.SetTimeOut(1.0f,()=>
            {
                GameDispatcher.Dispatch("guide_enter_battle_end");
            });
            m_btnQuit.TrySetActive(false);
        }

        // Single mode requests no round reward, which matches UpdateRoundReward hiding the box
        // there.
        if (!WorldManager.CheckGameMode(EnumGameMode.single))
        {
            WorldManager.singleton.reqRoundReward();
        }


        GuideManager.ShowPanelGuideMini(EnumMiniGuideId.tipsRule);
        UpdateRoundReward(WorldManager.singleton.round_award); 
        UpdateRecordPoint();
    }

    void reconnectDeal()
    {
        // Resets the view and refreshes the game status. End and allowQuit show the next-round tip
        // with 8 as its value, guessing shows it with 11, and any other phase shows team point
        // info, repositioned once someone has called.
        initRoundView();                                                     
        WorldManager.updateGameStatus();

        if (WorldManager.singleton.RoundGameStatus == EnumGameStatus.end ||
           WorldManager.singleton.RoundGameStatus == EnumGameStatus.allowQuit)
        {
            m_scriptFloatFrame.showTipsFrame(EnumTipsFrameType.text, "{0}秒后开始下一局", 8);
        }
        else if (WorldManager.singleton.RoundGameStatus == EnumGameStatus.guessing)
        {
            m_scriptFloatFrame.showTipsFrame(EnumTipsFrameType.text, "{0}秒后开始下一局", 11);
        }
        else
        {
            if (m_scriptGameInfo != null)
            {
                m_scriptGameInfo.showTeamPointInfo(true, false);
                if (WorldManager.singleton.RoomCurCalledPlayer != 0)
                {
                    m_scriptGameInfo.setTeamPointInfoPos(false);
                }
            }
        }
    }

    public void quietReconnectDeal()
    {
        // Reconnects without reopening the panel: hides all seats, rebinds every player, then
        // reruns reconnectDeal.
        hideOtherPlayerList();
        bindPlayerData();
        reconnectDeal();
    }

    public override void OnHide()
    {

    }

    public override void OnBack()
    {

    }

    public override void OnDestroy()
    {
        // Removes the shake listener added in InitEvent.
        DeviceInductor.instance.RemoveShakeListener(shakeDeviceHandler);
    }

    public override void Update()
    {
        if (m_scriptFloatFrame != null)
        {
            // The float frame has no update loop of its own, so this panel drives it every frame.
            m_scriptFloatFrame.Update();
        }
        clickTime += Time.deltaTime;
        // The record-point timer ticks once more than a second has built up, then clickTime
        // restarts from zero.
        if (clickTime > 1.0f)
        {
            clickTime = 0;
            if (WorldManager.singleton.gameData.nRecordPointRemainTime > 0)
            {
                WorldManager.singleton.gameData.nRecordPointRemainTime--;
                UpdateRecordPoint();
            }
        }
        //Rotate the shine
        if (IsOpen() && isShowShine)
        {
            // The shine turns one degree per frame while the panel is open and isShowShine is set.
            m_goShine.transform.rotation = Quaternion.Euler(0f, 0f, m_goShine.transform.rotation.eulerAngles.z - 1f);
        }
    }

    public void UpdateRecordPoint()
    {
        // Does nothing before Init has cached the texts, or without gameData.
        if (m_txtRecordNum == null || m_txtRecordTime == null)
            return;
        if (WorldManager.singleton.gameData == null)
            return;

        int num = WorldManager.singleton.gameData.nRecordPointTimes;
        int time = WorldManager.singleton.gameData.nRecordPointRemainTime;

        // The count and background show only for a nonzero count, and the time only for nonzero
        // time; counts above 99 read "99+", so 150 shows "99+".
        m_txtRecordNum.gameObject.TrySetActive(num != 0);
        m_txtRecordTime.gameObject.TrySetActive(time != 0);
        m_goRecordBg.TrySetActive(num != 0);

        if (time != 0)
        {
            m_txtRecordTime.text = TimeUtil.FormatTime(time);
        }

        if (num != 0)
        {
            m_txtRecordNum.text = (num > 99) ? "99+" : num.ToString();
        }
    }

    /// <summary>
    /// 更新局奖励
    /// </summary>
    /// <param name="value"></param>
    public void UpdateRoundReward(rec_get_round_award_inf value)
    {
        // The box is hidden in single mode, during the guide, and when there is no data or nTotal
        // is 0, so the ratio below never divides by zero.
        if (WorldManager.CheckGameMode(EnumGameMode.single)||GuideManager.IsGuiding())
        {
            _reward_box.gameObject.TrySetActive(false);
        }
        else if (value != null && value.nTotal > 0)
        {
            _reward_box.gameObject.TrySetActive(true);
            Image box = _reward_box.GetComponent<Image>();
            if (value.nCur >= value.nTotal)
            {
                // The sound plays only while the sprite is still the unfinished box, so it sounds
                // once when the target is first reached, not on every refresh.
                if (box.sprite.name == "item_box_1")
                {
                    AudioManager.PlayUISound("gameReward");
                }
                box.sprite = ResourceManager.LoadSprite("Common", "item_box_2");
                m_goShine.TrySetActive(true);
                isShowShine = true;
            }
            else
            {
                box.sprite = ResourceManager.LoadSprite("Common", "item_box_1");
                m_goShine.TrySetActive(false);
                isShowShine = false;
            }
            // The mask shrinks as progress grows: 3 of 10 rounds gives 1 - 0.3 = 0.7, and at or
            // past the target the fill is 0 or less.
            _reward_box.transform.Find("Image").GetComponent<Image>().fillAmount = 1 - (float)value.nCur / (float)value.nTotal;
            Text text = _reward_box.transform.Find("Text").GetComponent<Text>();
            // Green once complete; the label reads like "3/10".
            text.color = value.nCur >= value.nTotal ? Color.green : Color.white;
            text.text = value.nCur.ToString() + "/" + value.nTotal; ;
        }
        else
        {
            _reward_box.gameObject.TrySetActive(false);
        }

    }

    #region  Protobuf档同步过来的

    void Rec_get_round_award_inf(rec_get_round_award_inf rmo)
    {
        // Reply to the award info request. It returns on a failed code or with no main player;
        // otherwise it redraws from WorldManager's stored round_award rather than from this
        // message.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode))
        {
            return;
        }
        if (MainPlayer.singleton == null)
        {
            return;
        }
        UpdateRoundReward(WorldManager.singleton.round_award);
    }

    void Rec_fetch_round_award(rec_fetch_round_award rmo)
    {
        // Reply to a payout request. Shows the reward text and plays the reward tween from the box
        // position. The size tier comes from the amount: under 1000 is little, 5000 or more is
        // more, and anything between, such as 3000, is middle. It then asks for fresh award info
        // so the box updates.
        if (!ProtoBufUtil.CheckNcode(rmo.nCode))
        {
            return;
        }
        Driver.SendLogServer(3418, "领取牌局奖励");

        if (WorldManager.singleton.round_award != null)
        {
            TDGameReward cfg = ConfigManager.GetConfig<Configtb_game_reward>().GetLine(WorldManager.singleton.round_award.nAwardID);
            if (cfg != null)
            {
                string str = string.Format("今日比赛满{0}局，获得<color='#FFEC95'>{1}金豆</color>奖励", cfg.number, cfg.reward);
                TipsManager.Instance.showTips(str);
                Singleton<ChatModel>.Instance.MockRecMsg(str);
                var type = EnumAmountType.middle;
                if (cfg.reward < 1000)
                {
                    type = EnumAmountType.little;
                }
                else if (cfg.reward >= 5000)
                {
                    type = EnumAmountType.more;
                }
                MainPlayer.singleton.PlayRoundRewardTween(_reward_box.transform.position, type);
            }
        }

        WorldManager.singleton.reqRoundReward();
    }

    void Rec_vote_kick_out(rec_vote_kick_out rmo)
    {
        // Only the result code is checked for these two replies; the second passes false as the
        // extra argument.
        ProtoBufUtil.CheckNcode(rmo.nCode);
    }

    void Rec_vote(rec_vote rmo)
    {
        ProtoBufUtil.CheckNcode(rmo.nCode, false);
    }

    void Rec_vote_notify(rec_vote_notify rmo)
    {
        // Clears the stored target first, so a notice for a player not found leaves _vote_target
        // null and the later vote result is ignored. Active players other than the starter and the
        // target get a dialog whose confirm sends a yes vote; it also receives
        // Configtb_system_param.VoteCD.
        _vote_target = null;
        CPlayerInf target = WorldManager.singleton.GetPlayerInfoWithPlayID(rmo.nTarget);
        if (target == null)
            return;
        _vote_target = target;
        CPlayerInf player = WorldManager.singleton.GetPlayerInfoWithPlayID(rmo.nPlayer);
        string msg = string.Format("【{0}】发起了对【{1}】的驱逐投票。", player != null ? player.nName : "玩家", target.nName);
        UIManager.ShowTv(msg);
        Singleton<ChatModel>.Instance.MockRecMsg(msg);
        if (rmo.nPlayer != PlayerSystem.PlayerID && rmo.nTarget != PlayerSystem.PlayerID && MainPlayer.singleton.isActive)
        {
            UIManager.ShowTipPanel(string.Format("是否同意将【{0}】驱逐出本场游戏？\n", target.nName), () =>
            {
                 WorldManager.singleton.reqVote(true);
            },
             null, false, true, "同意", "弃权", Configtb_system_param.VoteCD);
        }
    
    }


    void Rec_vote_msg(rec_vote_msg rmo)
    {
        string tip = "";
        // nOpt 1 means a forced kick; any other value is a vote result. A forced success plays the
        // target's kick effect, puts the local player in vote-out state if targeted, and updates
        // the kicker's counters. A vote result relies on _vote_target from Rec_vote_notify.
        if (rmo.nOpt == 1)//强制
        {
            if (rmo.nRet)
            {
                CPlayerInf player = WorldManager.singleton.GetPlayerInfoWithPlayID(rmo.nPlayerID);
                CPlayerInf target = WorldManager.singleton.GetPlayerInfoWithPlayID(rmo.nTargetID);
                if (rmo.nTargetID == PlayerSystem.PlayerID)
                {
                    setVoteQuitStatus(true);
                    MainPlayer.singleton.ShowKickOut();
                }
                else
                {
                    BasePlayer p = WorldManager.singleton.GetPlayerWithHashId(rmo.nTargetID);
                    if (p is OtherPlayer)
                        (p as OtherPlayer).ShowKickOut();
                }

                if (rmo.nPlayerID == PlayerSystem.PlayerID)//自己
                {
                    TipsManager.Instance.showTips("驱逐成功");
                    Configtb_vipLine vip = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
                    // A forced kick first uses the VIP allowance (nVipKick below countForce); once
                    // that is used up, or with no VIP line, the daily counter nToayVoteForce is
                    // raised.
                    if (vip != null && PlayerSystem.playerData.nVipKick < vip.countForce)
                    {
                        PlayerSystem.playerData.nVipKick++;
                    }
                    else
                    {
                        PlayerSystem.playerData.nToayVoteForce++;
                    }
                }
                else if (rmo.nTargetID == PlayerSystem.PlayerID)
                {
                    tip = string.Format("您已被 {0} 强制驱逐，本局结束时将自动退出", player.nName);
                    TipsManager.Instance.showTips(tip);
                }
                // Reassigned here so every viewer gets the same ticker and chat line.
                tip = string.Format("{0} 已经被 {1} 强制驱逐", target.nName, player.nName);
                UIManager.ShowTv(tip);
                Singleton<ChatModel>.Instance.MockRecMsg(tip);
            }
        }
        else//投票
        {
            if (_vote_target == null)//_vote_target为空不可能到这里，到这里是过了半数了
                return;
            if (rmo.nRet)
            {
                if (_vote_target.nPlayerID == PlayerSystem.PlayerID)
                {
                    setVoteQuitStatus(true);
                    MainPlayer.singleton.ShowKickOut();
                }
                else
                {
                    BasePlayer p = WorldManager.singleton.GetPlayerWithHashId(_vote_target.nPlayerID);
                    if (p is OtherPlayer)
                        (p as OtherPlayer).ShowKickOut();
                }
                // nCnt is the yes-vote count reported with the result.
                tip = string.Format("共有{0}名玩家同意驱逐，超过半数，驱逐成功，【{1}】将在本局结束时离开。",
                    rmo.nCnt, _vote_target != null ? _vote_target.nName : "???");
                UIManager.ShowTv(tip);
                Singleton<ChatModel>.Instance.MockRecMsg(tip);
            }
            else
            {
                tip = string.Format("共有{0}名玩家同意驱逐，未超过半数，驱逐失败。", rmo.nCnt);
                UIManager.ShowTv(tip);
                Singleton<ChatModel>.Instance.MockRecMsg(tip);
            }
        }

    }

    void Rec_notify_interacting(rec_notify_interacting rmo)
    {
        // If the local player sent or received the action, the social record model is notified.
        if (WorldManager.singleton.GetPlayerWithHashId(rmo.nTo).playerId == MainPlayer.singleton.playerId ||
            WorldManager.singleton.GetPlayerWithHashId(rmo.nFrom).playerId == MainPlayer.singleton.playerId)
        {
            Singleton<ModelReqManager>.Instance.Notify(ModelReqManager.ModelType.SocialRecord);
        }
        BasePlayer target_player = WorldManager.singleton.GetPlayerWithHashId(rmo.nTo);
        if (target_player != null&&target_player.data!=null)
        {
            int faceId = 0;
            // Action 1 marks nFlower and uses face 10, running ShowCharmActivy when the target is
            // the local player. Action 2 marks nDirty and uses face 9. Other values keep face 0.
            if (rmo.nAct == 1)
            {
                target_player.data.nFlower = true;
                faceId = 10;
                //如果是自己
                if (target_player == MainPlayer.singleton)
                {
                    //弹框
                    MainPlayer.singleton.ShowCharmActivy();
                }
            }
            if (rmo.nAct == 2)
            {
                target_player.data.nDirty = true;
                faceId = 9;
            }
            // The face appears 0.8 seconds later and lasts 3 seconds.
            TimerManager.SetTimeOut(0.8f, () =>
            {
                target_player.ActionShowFace(faceId, 3.0f);
            });
            
            var fromP=WorldManager.singleton.GetPlayerWithHashId(rmo.nFrom);
            // The resource flies from the sender's seat, or from the origin when the sender is not
            // found; the chat line is added only when both players have data.
            UIManager.ShowResFlyPanel(rmo.nAct == 2 ? EnumMoney.DIE : EnumMoney.FLOWER, target_player.GetPayChipPos(), fromP!=null?fromP.GetPayChipPos(): Vector3.zero, EnumAmountType.one);
            if(target_player != null && target_player.data != null && fromP!=null && fromP.data!=null)
                Singleton<ChatModel>.Instance.MockRecMsg(string.Format(rmo.nAct == 2 ? "【{0}】向【{1}】丢出了一坨粑粑！" : "【{0}】向【{1}】赠送了一朵鲜花！", fromP.data.nName, target_player.data.nName));
        }
    }

    #endregion
}
