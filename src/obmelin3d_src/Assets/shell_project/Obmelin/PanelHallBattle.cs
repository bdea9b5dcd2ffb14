/*
 * Drives the hall battle screen: it caches child widgets in Init, wires buttons and event
 * listeners in InitEvent, and refreshes the screen each time OnShow runs. Tournament, team, free,
 * stage and club buttons each check open time, level or guide state before opening the next panel
 * or starting a match. The static open-time tables are loaded once and shared by the open check,
 * the button caption and the tournament start path. OnShow also runs a fixed-priority chain of
 * one-off prompts whose shown state is stored in the shared cache.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core.Easing;
using protobuf;

public class PanelHallBattle : BasePanel {
    private GameObject m_btnPerson;
    private Image m_imgBtnPerson;
    private GameObject m_btnTeam;
    private GameObject m_btnQuick;
    private GameObject m_btnStage;
    private GameObject m_btnFree;
    /// <summary>
    /// Reset to none in OnHide and OnDestroy.
    /// </summary>
    private EnumMatchStatus m_matchSatus = EnumMatchStatus.none;
    private float m_matchTime = 0;
    private GameObject m_funnel;
    private Text m_txtTime;

    private GameObject m_btnWheel;
    private GameObject m_wheel_bubble;
    private GameObject m_btnFactory;
    private GameObject m_factory_bubble;

    private Button m_btnResearch;

    private int m_matchCost;
    private Text m_txtMatchCost;
    private GameObject m_beanIcon;

    /// <summary>
    /// Static, so it is shared by every instance; IsOpenTime reads row 0 as the start and row 1 as
    /// the end, each as hour, minute, second.
    /// </summary>
    private static int[,] LimitTime;
    private static int[,] TeamLimitTime;
    private UIEffect m_btnFreeEffect;
    private UIEffect m_btnSingleEffect;

    private Image m_imgGirl;
    private GameObject m_goTips;
    private Image m_imgTipsBg;
    private Text m_txtTips;

    private EnumSex m_roleSex;

    private GameObject m_btnClub;
    private GameObject m_club_bubble;

    private static bool _team_mode_enable = false;

    public PanelHallBattle() {
        SetPanelPrefabPath("UI/Hall/PanelHallBattle");
        AddPreLoadRes("UI/Hall/PanelHallBattle", EResType.UI);
        AddPreLoadRes("Atlas/RoleAvatar", EResType.Atlas);
    }

    public override void Init() {
        m_btnResearch = m_tran.Find("research_btn").GetComponent<Button>();
        // Stays hidden unless OnShow finds the server research flag on.
        ExtendFuncHelper.TrySetActive(m_btnResearch.gameObject, false);
        m_btnPerson = m_tran.Find("MatchFrame/BtnPerson").gameObject;
        m_btnWheel = m_tran.Find("BtnWheelBonus").gameObject;
        m_wheel_bubble = m_tran.Find("BtnWheelBonus/Bubble").gameObject;
        m_btnFactory = m_tran.Find("BtnCastingFactory").gameObject;
        m_factory_bubble = m_tran.Find("BtnCastingFactory/Bubble").gameObject;
        // Read once here; showSingleOpenTip puts it on the tournament button while the tournament
        // is open.
        m_matchCost = Configtb_system_param.GameMatchCost;
        m_txtMatchCost = m_tran.Find("MatchFrame/BtnPerson/Text").GetComponent<Text>();
        m_beanIcon = m_tran.Find("MatchFrame/BtnPerson/Icon").gameObject;

        m_btnFree = m_tran.Find("MatchFrame/BtnFree").gameObject;
        m_btnTeam = m_tran.Find("MatchFrame/BtnTeam").gameObject;
        m_btnQuick = m_tran.Find("MatchFrame/BtnQuick").gameObject;
        m_btnStage = m_tran.Find("MatchFrame/BtnStage").gameObject;
        m_imgGirl = m_tran.Find("IconGirl").GetComponent<Image>();

        // Only the first Init loads the tables, so later instances reuse whatever was read then.
        if (LimitTime == null) {
            LimitTime = Configtb_system_param.FreeModeOpenTime;
        }
        if (TeamLimitTime == null) {
            TeamLimitTime = Configtb_system_param.TeamModeOpenTime;
        }

        m_goTips = m_tran.Find("Tips").gameObject;
        ExtendFuncHelper.TrySetActive(m_goTips, false);
        m_imgTipsBg = m_tran.Find("Tips/BG").GetComponent<Image>();
        m_txtTips = m_tran.Find("Tips/Text").GetComponent<Text>();

        m_btnClub = m_tran.Find("BtnClub").gameObject;
        m_club_bubble = m_tran.Find("BtnClub/Bubble").gameObject;
    }

    /// <summary>
    /// When hidden and asked to show, a random tip is filled in and a hide is scheduled after three
    /// seconds; a repeat request while it is visible keeps the current text and the pending hide.
    /// </summary>
    void showGameTips(bool isShow = false) {
        if (m_goTips == null)
            return;
        if (m_goTips.activeSelf == false) {
            if (isShow) {
                Configtb_tipsLine tipsLine = Configtb_tips.GetRandomTips();
                if (tipsLine == null) {
                    ExtendFuncHelper.TrySetActive(m_goTips, false);
                } else {
                    m_txtTips.text = tipsLine.Content;
                    Vector2 tm = m_imgTipsBg.rectTransform.sizeDelta;
                    // The background grows to fit the text plus 50 units, e.g. a preferred text
                    // height of 80 gives 130.
                    m_imgTipsBg.rectTransform.sizeDelta = new Vector2(tm.x, m_txtTips.preferredHeight + 50);
                    float tm_time = 3f;
                    TimerManager.SetTimeOut(tm_time, () => { showGameTips(false); });
                }
            }
        }
        ExtendFuncHelper.TrySetActive(m_goTips, isShow);
    }

    private void showMatchTime(int time = -1) {
        if (time == -1) {
            m_txtTime.text = WorldManager.CD_MATCHTIME + "S";
        } else {
            m_txtTime.text = time + "S";
        }
    }

    /// <summary>
    /// 单人匹配按钮状态设置
    /// <param name="isNormal">是:当前回归默认; 否：当前为点击取消状态</param>
    /// </summary>
    void setBtnPersonStatus(bool isNormal = true) {
        if (isNormal) {
            if (m_imgBtnPerson.sprite.name != "art_geren") {
                ExtendFuncHelper.SetSprite(m_imgBtnPerson, ResourceManager.LoadSprite(AtlasName.Hall, "art_geren"));
            }
        } else {
            if (m_imgBtnPerson.sprite.name != "art_quxiao_p") {
                ExtendFuncHelper.SetSprite(m_imgBtnPerson, ResourceManager.LoadSprite(AtlasName.Hall, "art_quxiao_p"));
            }
        }
    }


    public override void InitEvent() {
        UGUIClickHandler.Get(m_btnResearch.gameObject).onPointerClick += OnClickResearchBtn;
        UGUIClickHandler.Get(m_btnQuick, 1.5f).onPointerClick += onClickBtnQuickHandler;
        UGUIClickHandler.Get(m_btnTeam, "soundModeOpen", 1.5f).onPointerClick += onClickBtnTeamHandler;

        UGUIClickHandler.Get(m_btnFree, "soundModeOpen").onPointerClick += onClickBtnFreeHandler;
        UGUIClickHandler.Get(m_btnPerson).onPointerClick += onClickBtnPersonHandler;
        UGUIClickHandler.Get(m_btnWheel).onPointerClick += onClickBtnWheelHandler;
        UGUIClickHandler.Get(m_btnFactory).onPointerClick += onClickBtnFactoryHandler;
        AddEventListener("ui_bubble_change", UpdateBubble);
        AddEventListener("mainplayer_info_change", onMainPlayerInfoChangeHandler);
        UGUIClickHandler.Get(m_imgGirl.gameObject).onPointerClick += onClickBtnGirlHandler;

        AddEventListener<bool>("ui_show_hall_mode_btn", onShowHallModeBtnHandler);
        UGUIClickHandler.Get(m_btnClub).onPointerClick += onClickBtnClubHandler;
        UGUIClickHandler.Get(m_btnStage).onPointerClick += onClickBtnStageHandler;
    }

    /// <summary>
    /// Bound to the "ui_show_hall_mode_btn" event so other code can show or hide the mode buttons.
    /// </summary>
    void onShowHallModeBtnHandler(bool isShow = false) {
        showModeBtn(isShow);
    }

    /// <summary>
    /// Free, team, club and stage buttons always change together; OnShow turns them all on.
    /// </summary>
    void showModeBtn(bool isShow = false) {
        ExtendFuncHelper.TrySetActive(this.m_btnFree, isShow);
        ExtendFuncHelper.TrySetActive(this.m_btnTeam, isShow);
        ExtendFuncHelper.TrySetActive(this.m_btnClub, isShow);
        ExtendFuncHelper.TrySetActive(m_btnStage, isShow);
    }

    /// <summary>
    /// Badges are cleared before the open check, so they clear even when the club feature is
    /// closed. Without a club the "new application" badge is cleared; an existing club clears it
    /// only for plain members.
    /// </summary>
    void onClickBtnClubHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt) {
        if (BubbleManager.HasBubble("ClubApplyAgree")) {
            BubbleManager.SetBubble("ClubApplyAgree", false, true);
        }
        if (ClubModel.ClubId == 0) {
            BubbleManager.SetBubble("ClubApplyNew", false, true);
        } else if (ClubModel.ClubDuty == EnumClubDuty.member && BubbleManager.HasBubble("ClubApplyNew")) {
            BubbleManager.SetBubble("ClubApplyNew", false, true);
        }

        if (!ClubModel.CheckOpen()) {//公会维护中，该功能暂未开放
            return;
        }

        if (ClubModel.ClubId > 0) {
            // Members go straight to the club panel with parameter 2; others get the join popup.
            UIManager.ShowPanel<PanelClub>(new object[] { 2 });
        } else {
            UIManager.PopPanel<PanelClubJoin>(null, true, null, LayerType.POP);
        }
    }

    void onClickBtnGirlHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt) {
        AudioManager.RandomQuickVoie(EnumSex.girl, true, PlayerSystem.playerData.nVoice);
        showGameTips(true);
    }

    void OnClickResearchBtn(GameObject target, UnityEngine.EventSystems.PointerEventData evt) {
        string url = Configtb_system_param.ResearchURL;
        if (!string.IsNullOrEmpty(url)) {
            Application.OpenURL(url);
        }
    }

    /// <summary>
    /// Public entry for the team flow; the handler ignores its null arguments.
    /// </summary>
    public void ClickTeamModeDeal() {
        onClickBtnTeamHandler(null, null);
    }

    /// <summary>
    /// Only builds a fixed two-entry item list and hands it to the get-item display; no request is
    /// sent from here.
    /// </summary>
    private void onClickBtnQuickHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        UIManager.ShowGetItemPanel(new VoGetItem[]
        {
            new VoGetItem {moneyType = EnumMoney.bean, num = 1000},
            new VoGetItem {moneyType = EnumMoney.coin, num = 10999}
        });
    }

    /// <summary>
    /// Gates run in order: server flag, player level, then the guide check, which aborts without a
    /// tip here.
    /// </summary>
    private void onClickBtnStageHandler(GameObject taget, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (!GlobalConfig.serverValue.stage_mode_open)
        {
            TipsManager.Instance.showTips("排位赛暂未开放，敬请期待！");
            return;
        }

        if (PlayerSystem.playerData.nLevel < Configtb_system_param.StageLimitLevel)
        {
            TipsManager.Instance.showTips($"玩家达到{Configtb_system_param.StageLimitLevel}级后才可参加排位赛");
            return;
        }
        if (!GuideManager.CheckTeamGuided())
            return;

        UIManager.ShowPanel<PanelStage>();
    }

    private void onClickBtnTeamHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData){
        ConfirmCreateTeam();
    }

    /// <summary>
    /// Shared by the team button and the OnShow team prompt; the level and guide gates apply to
    /// both. The area popup receives the mode and the world positions of the free, team and stage
    /// buttons.
    /// </summary>
    void ConfirmCreateTeam()
    {
        if (PlayerSystem.playerData.nLevel < Configtb_system_param.TeamLimitLevel)
        {
            TipsManager.Instance.showTips($"玩家达到{Configtb_system_param.TeamLimitLevel}级后才可参加团队战");
            return;
        }

        if (!GuideManager.CheckTeamGuided())
            return;

        UIManager.PopPanel<PanelSelectAreaMini>(new object[] {
            EnumGameMode.team,
            m_btnFree.transform.position,
            m_btnTeam.transform.position,
            m_btnStage.transform.position
        }, false, null);
    }

    /// <summary>
    /// Opens the same area popup as the team flow, with no level or guide gate.
    /// </summary>
    private void onClickBtnFreeHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData){
        UIManager.PopPanel<PanelSelectAreaMini>(new object[] {
            EnumGameMode.free,
            m_btnFree.transform.position,
            m_btnTeam.transform.position,
            m_btnStage.transform.position
        }, false, null);
    }

    /// <summary>
    /// Guide progress is rechecked on player info changes only while this panel is open and no
    /// guide is running.
    /// </summary>
    void onMainPlayerInfoChangeHandler() {
        if (IsOpen()) {
            if (!GuideManager.IsGuiding()) {
                GuideManager.CheckGuided();
            }
        }
    }

    void onClickBtnFactoryHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
        Driver.SendLogServer(3706, "点击银行", new object[0]);
        UIManager.ShowPanel<PanelFactory>();
    }

    void onClickBtnWheelHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
        UIManager.ShowPanel<PanelWheelBonus>();
    }

    private void onClickBtnPersonHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        ClickSingleModeDeal();
    }

    /// <summary>
    /// A cached value of 0, which includes never set, shows the rules popup first and starts the
    /// match from its callback; any other value starts at once.
    /// </summary>
    public void ClickSingleModeDeal() {
        int modeRules = Singleton<ShareCacheData>.Instance.GetInt("mode_pop_personal_rule");
        if (modeRules == 0 || modeRules == 0) {
            UIManager.PopPanel<PanelModeRules>(null, true, null).CallBack = () => { StartPersonMatch(); };
        } else {
            StartPersonMatch();
        }
    }

    private void StartPersonMatch()
    {
        // The open-time gate is skipped while GmManager is enabled; only the level gate still
        // applies.
        if (!IsOpenTime(LimitTime) && !GmManager.enabled)
        {
            // Only the hour column of each row goes into the message.
            TipsManager.Instance.showTips("锦标赛只在" + LimitTime[0,0] + ":00-" + LimitTime[1,0] + ":00期间开启");
            return;
        }

        int limitLevel = Configtb_system_param.FreeLimitLevel;
        if (limitLevel > PlayerSystem.playerData.nLevel)
        {
            TipsManager.Instance.showTips($"等级不足{limitLevel}级不能进入参加锦标赛");
            return;
        }

        startMatch();
    }

    /// <summary>
    /// In client test mode the battle panel is opened locally and the hall hidden, with no server
    /// mode check.
    /// </summary>
    public void startMatch(){
        if (WorldManager.isClientTest) {
            AudioManager.StopBgMusic();
            UIManager.ShowPanel<PanelBattle>();
            var panelHall = UIManager.GetPanel<PanelHall>();
            if (panelHall != null){
                panelHall.HidePanel(false);
            }
            return;
        }

        WorldManager.CheckEnterGameMode(EnumGameMode.single, null, false);
    }

    void cancelMatch(EnumMatchMode type) {
        req_cancel_match req = new req_cancel_match();
        req.nMode = (uint)type;
        NetLayer.Send(req);
    }

    /// <summary>
    /// The club badge lights when any of the three club flags is set.
    /// </summary>
    private void UpdateBubble() {
        bool club_show_bubble = BubbleManager.HasBubble("ClubApplyNew") || BubbleManager.HasBubble("ClubApplyAgree")
                                                                        || BubbleManager.HasBubble("ClubReward");


        ExtendFuncHelper.TrySetActive(this.m_club_bubble, club_show_bubble);
    }


    public override void OnShow() {
        var p = UIManager.GetPanel<PanelHall>();
        if (UIManager.HasPanel<PanelBackground>()) {
            UIManager.GetPanel<PanelBackground>().setupBG("hallBg2");
        }
        MyUtil.SetGoGrayShader(m_btnPerson, false);
        UpdateBubble();
        if (!AudioManager.IsBgMusicPlaying())
            AudioManager.PlayBgMusic("Hall_1");

        GuideManager.CheckGuided();
        showSingleOpenTip();
        UpdateTeamTips(true);
        // Effects are created on the first show and replayed on later shows.
        if (m_btnFreeEffect == null)
        {
            m_btnFreeEffect = UIEffect.ShowEffect(m_btnFree.transform.Find("EffectMask/EffectPos"), "UI_freebtneffect");
        }
        else
        {
            m_btnFreeEffect.Play(false);
        }

        if (m_btnSingleEffect == null)
        {
            m_btnSingleEffect = UIEffect.ShowEffect(m_btnTeam.transform.Find("EffectMask/EffectPos"), "UI_singlebtneffect");
        }
        else
        {
            m_btnSingleEffect.Play(false);
        }
        if (GlobalConfig.serverValue.research_open) {
            ExtendFuncHelper.TrySetActive(m_btnResearch.gameObject, true);
        }

        showAvatarRole();
        if (!UIManager.IsOpen<PanelHallChat>()) {
            UIManager.PopPanel<PanelHallChat>(null, false, this, LayerType.ContentPop);
        }
      
        // The or-then-xor pair clears the suggest bit whatever its state, e.g. mask 0b101 with bit
        // 0b100 becomes 0b001, so suggestions pop once per time the bit is set.
        if ((Singleton<SocialModel>.Instance.opt_mask & (uint)SocialModel.OperationType.suggest_friend) > 0) {
            Singleton<SocialModel>.Instance.opt_mask |= (uint)SocialModel.OperationType.suggest_friend;
            Singleton<SocialModel>.Instance.opt_mask ^= (uint)SocialModel.OperationType.suggest_friend;
            if (Singleton<SocialModel>.Instance.suggest_cache != null
                && Singleton<SocialModel>.Instance.suggest_cache.nFriendList.Count > 0) {
                UIManager.PopPanel<PanelFriendSuggest>(new object[] { Singleton<SocialModel>.Instance.suggest_cache.nFriendList.ToArray() }, true, this);
            };
        }

        showModeBtn(true);
        // After the guide is done, at most one prompt runs per show, in order: request sign data
        // if none is cached, else the one-time profile edit offer, else the one-time team mode
        // invitation.
        if (GuideManager.HasGuided() && PlayerSystem.playerData != null) {
            string sign_data = Singleton<ShareCacheData>.Instance.GetObjStr("sign_got_reward");
            if (string.IsNullOrEmpty(sign_data)) {
                Singleton<TaskModel>.Instance.check_mask |= (uint)TaskModel.CheckType.sign;
                Singleton<TaskModel>.Instance.ReqSignData();
            } else if (!PlayerSystem.playerData.nFirstModify
                       && PlayerSystem.playerData.nLevel >= 2 && Singleton<ShareCacheData>.Instance.GetInt("player_edit_info") == 0) {
                Singleton<ShareCacheData>.Instance.SetInt("player_edit_info", 1);
                // Element 0 picks the unit word (3 and 7 have their own words, any other value
                // uses the default) and element 1 is the amount shown.
                var edit_reward_info = Configtb_system_param.FirstEditInfoReward;
                string itemDescribe = "个金豆";
                if (edit_reward_info[0] == 3) {
                    itemDescribe = "朵玫瑰";
                } else if (edit_reward_info[0] == 7) {
                    itemDescribe = "个钻石";
                }

                UIManager.ShowTipPanel($"现在编辑角色信息可获得{edit_reward_info[1]}{itemDescribe}奖励哦，是否前往？", () => {
                    UIManager.PopPanel<PanelPersonalEdit>(null, true, null);
                });
            }
            else {
                int value = Singleton<ShareCacheData>.Instance.GetInt("enter_team_mode_tips");
                if (PlayerSystem.playerData != null && value ==0 && PlayerSystem.playerData.nLevel >= Configtb_system_param.TeamLimitLevel) {
                    TDGameArea gameLine = ConfigManager.GetConfig<Configtb_game>().GetLine(201);
                    if (gameLine != null && PlayerSystem.playerData.nBeans >= gameLine.condition && !UIManager.IsOpen<PanelTeamRoom>()) {
                        Singleton<ShareCacheData>.Instance.SetInt("enter_team_mode_tips", 1);
                        string msg = $"{MyUtil.FomatStringColor("团队模式", "#ee5c63")}已经开启，快去试试吧！";
                        // The callback rechecks the team room, since one may have opened while the
                        // prompt was up.
                        UIManager.ShowTipPanel(msg, () => {
                                if (UIManager.IsOpen<PanelTeamRoom>()) {
                                    return;
                                }
                                ConfirmCreateTeam();
                                BasePanel panel = UIManager.GetPanel<PanelFriendSuggest>();
                                if (panel != null) {
                                    panel.HidePanel(false);
                                }
                            }, null, true, true, "现在就去", "稍后再去"
                        );
                    }
                }
            }
        }

        // The earn-bean info is checked unless the current game mode is stage.
        if (!WorldManager.CheckGameMode(EnumGameMode.stage))
        {
            PlayerSystem.CheckShowEarnBeanInfo();
        }
        
    }

    private void showAvatarRole() {
    }

    /// <summary>
    /// Clears the background that OnShow set on PanelBackground.
    /// </summary>
    public override void OnHide() {
        if (UIManager.HasPanel<PanelBackground>())
            UIManager.GetPanel<PanelBackground>().setupBG(null);

        m_matchSatus = EnumMatchStatus.none;
    }

    public override void OnBack() { }

    public override void OnDestroy() {
        m_matchSatus = EnumMatchStatus.none;
    }

    /// <summary>
    /// Uses local time on a single day: hours strictly inside the range pass, and the start and end
    /// hours compare minutes then seconds. With {{10,0,0},{22,0,0}}: 15:30 passes, 10:00:30 passes,
    /// 10:00:00 fails, 22:00:00 fails.
    /// </summary>
    bool IsOpenTime(int[,] time_range) {
        System.DateTime time_now = System.DateTime.Now;
        var start_hour = time_range[0, 0];
        var start_minu = time_range[0, 1];
        var start_second = time_range[0, 2];
        var end_hour = time_range[1, 0];
        var end_minu = time_range[1, 1];
        var end_second = time_range[1, 2];
        if (time_now.Hour > start_hour && time_now.Hour < end_hour)
            return true;
        else if (time_now.Hour == start_hour) {
            if (start_minu < time_now.Minute || (start_minu == time_now.Minute && start_second < time_now.Second))
                return true;
        } else if (time_now.Hour == end_hour) {
            if (time_now.Minute < end_minu || (time_now.Minute == end_minu && time_now.Second < end_second))
                return true;
        }
        return false;
    }

    /// <summary>
    /// When closed, the caption is only rewritten while the bean icon is still active, so it
    /// changes on the first closed refresh after an open one.
    /// </summary>
    void showSingleOpenTip() {
        if (IsOpenTime(LimitTime)) {
            m_txtMatchCost.text = "消耗" + m_matchCost;
            ExtendFuncHelper.TrySetActive(m_beanIcon, true);
        } else {
            if (m_beanIcon.activeSelf) {
                m_txtMatchCost.text = LimitTime[0, 0] + ":00-" + LimitTime[1, 0] + ":00开启";
            }
            ExtendFuncHelper.TrySetActive(m_beanIcon, false);
        }
    }

    /// <summary>
    /// Kept in a static field, so the value is shared across instances.
    /// </summary>
    void UpdateTeamTips(bool enable) {
        _team_mode_enable = enable;
    }

    private float clickTime = 0;
    public override void Update() {
        if (IsOpen()) {
            clickTime += Time.deltaTime;
            if (clickTime > 1) {
                clickTime = 0;
            }
        }

    }
}
