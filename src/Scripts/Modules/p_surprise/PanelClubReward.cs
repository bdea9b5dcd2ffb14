/*
 * Shows the club activity reward panel: the club's total activity, the player's own activity, chat
 * and match counters, the reward amount and a claim button. OnShow asks ClubModel for activity
 * info and fills the team-bonus text from Configtb_activity straight away. When an info reply
 * arrives, Rec_get_activity_inf stores it in m_dataInf and ShowViewInfo draws the panel from it. A
 * claim goes through onClickBtnDrawHandler, which sends a request only while nRewardSta is 1.
 * Rec_get_activity_reward then marks the reward as taken, shows the gained beans and clears the
 * ClubReward bubble, which is also refreshed on each show and on every "ui_bubble_change" event.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelClubReward : BasePanel {
    private Text m_txtClubActive;
    private Text m_txtBean;
    private GameObject m_btnHelp;
    private GameObject m_btnDraw;
    private Text m_txtSelfActive;
    private Text m_txtFightActive;
    private Text m_txtChatActive;
    private Text m_txtTeamAdd;
    private Text m_txtChatAdd;
    private Text m_txtFight;
    private GameObject m_goBubble;

    /// <summary>
    /// Last activity-info reply that passed CheckNcode; ShowViewInfo and the draw handler read it,
    /// and Rec_get_activity_reward changes its nRewardSta in place.
    /// </summary>
    private protobuf.rec_get_activity_inf m_dataInf;

    public PanelClubReward() {
        SetPanelPrefabPath("UI/Club/PanelClubReward");
        AddPreLoadRes("UI/Club/PanelClubReward", EResType.UI);
        this.SetPanelLoadNoMask(true);
    }

    public override void Init() {
        m_txtBean = this.m_tran.Find("frame/ClubInfo/TxtBean").GetComponent<Text>();
        m_txtChatActive = this.m_tran.Find("frame/ClubInfo/TxtActiveChat").GetComponent<Text>();
        m_txtChatAdd = this.m_tran.Find("frame/ClubInfo/TxtChatAdd").GetComponent<Text>();
        m_txtClubActive = this.m_tran.Find("frame/ClubInfo/TxtActive").GetComponent<Text>();
        m_txtFightActive = this.m_tran.Find("frame/ClubInfo/TxtActiveFight").GetComponent<Text>();
        m_txtSelfActive = this.m_tran.Find("frame/ClubInfo/TxtActiveSelf").GetComponent<Text>();
        m_txtTeamAdd = this.m_tran.Find("frame/ClubInfo/TxtTeamAdd").GetComponent<Text>();
        m_btnDraw = this.m_tran.Find("frame/ClubInfo/BtnDraw").gameObject;
        m_goBubble = this.m_tran.Find("frame/ClubInfo/BtnDraw/Bubble").gameObject;
        m_btnHelp = this.m_tran.Find("frame/ClubInfo/BtnHelp").gameObject;
        m_txtFight = this.m_tran.Find("frame/ClubInfo/TxtFight").GetComponent<Text>();
    }

    public override void InitEvent() {
        UGUIClickHandler.Get(m_btnHelp).onPointerClick += onClickBtnHelpHandler;
        UGUIClickHandler.Get(m_btnDraw).onPointerClick += onClickBtnDrawHandler;

        // Keeps the red-dot bubble on the draw button in step with BubbleManager each time the
        // panel hears "ui_bubble_change".
        AddEventListener("ui_bubble_change", UpdateBubble);
    }

    void UpdateBubble() {
        bool isbubble = BubbleManager.HasBubble("ClubReward");
        ExtendFuncHelper.TrySetActive(m_goBubble, isbubble);

    }

    void onClickBtnDrawHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
        // Status 1 is the only state that sends a claim request; with any other value the click
        // does nothing.
        if (m_dataInf.nRewardSta == 1) {
            Singleton<ClubModel>.Instance.ReqGetActivityReward();
        }
    }

    void onClickBtnHelpHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
        UIManager.PopPanel<PanelClubRewardRules>(null, true, null);
    }

    void onClickBtnBackHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
        HidePanel();
    }

    public override void OnShow() {
        Singleton<ClubModel>.Instance.ReqGetActivityInf();
        Configtb_activity config = ConfigManager.GetConfig<Configtb_activity>();
        string teamInfo = "";
        int rewardLineNum = config.m_dataArr.Length;
        // The last config row is written first, then rows 0 to n-2 in order, so with three rows
        // the text lists row 2, row 0, row 1. Placeholder {1} takes activity[0] (win), {2} takes
        // activity[1] (loss) and {3} takes fund, which is why the argument order differs from the
        // order of the placeholders in the text.
        teamInfo += string.Format("队伍中同俱乐部玩家{0}人：胜利+{1}活跃度,{3}基金/失败+{2}活跃度；\n", config.m_dataArr[(rewardLineNum - 1)].number, config.m_dataArr[(rewardLineNum - 1)].activity[0], config.m_dataArr[(rewardLineNum - 1)].activity[1], config.m_dataArr[(rewardLineNum - 1)].fund);
        for (int i = 0; i < rewardLineNum - 1; i++) {
            Configtb_activityLine line = config.m_dataArr[i];
            teamInfo += string.Format("队伍中同俱乐部玩家{0}人：胜利+{1}活跃度,{3}基金/失败+{2}活跃度；\n", line.number, line.activity[0], line.activity[1], line.fund);
        }

        teamInfo += "(敌方有同俱乐部成员则无法获得，会长/副会长有少量活跃度加成)";
        m_txtTeamAdd.text = teamInfo;

        UpdateBubble();
    }

    void Rec_get_activity_inf(protobuf.rec_get_activity_inf data) {
        // Only a reply whose nCode passes CheckNcode replaces m_dataInf and refreshes the view; a
        // failed reply leaves the old data on screen.
        if (ProtoBufUtil.CheckNcode(data.nCode)) {

            this.m_dataInf = data;
            ShowViewInfo();
            Driver.SendLogServer(3937, "领取活跃度奖励");
        }
    }

    void Rec_get_activity_reward(protobuf.rec_get_activity_reward data) {
        if (ProtoBufUtil.CheckNcode(data.nCode)) {
            // Setting status 2 here lets the ShowViewInfo call below hide the amount behind
            // "?????" and switch the draw button without waiting for a new info reply. It also
            // stops later clicks from sending another claim.
            this.m_dataInf.nRewardSta = 2;

            // The amount shown comes from nMyReward in the earlier info reply, not from the reward
            // reply.
            UIManager.ShowGetItemPanel(EnumMoney.bean, m_dataInf.nMyReward);
            UISystem.UpdateResViewByHand(false, EnumMoney.bean, 0, new Vector3());
            ShowViewInfo();

            // 红点去掉
            PlayerSystem.playerData.nActReward = false;
            // Clears both the player-data flag and the "ClubReward" bubble, so the red dot goes
            // away after a successful claim.
            BubbleManager.SetBubble("ClubReward", false);
        }
    }


    void ShowViewInfo() {
        // The amount is revealed only while status is 1; status 2, set after claiming, and any
        // other value show the placeholder.
        if (m_dataInf.nRewardSta == 1) { // 已结算
            m_txtBean.text = MyUtil.FomatStringNum(m_dataInf.nMyReward);
        } else {
            m_txtBean.text = "?????";
        }

        // The chat activity shown is world chat activity and club chat activity added together.
        m_txtChatActive.text = (m_dataInf.nChatAct + m_dataInf.nGangChatAct).ToString();
        m_txtChatAdd.text = "玩家参与世界聊天，每次可获得" + Configtb_system_param.WorldChatActiveAdd + "活跃度，每天可获得" + MyUtil.FomatStringColor(m_dataInf.nChatActCnt + "/" + Configtb_system_param.WorldChatActiveTime, "#ee5c63") + "次。";
        m_txtChatAdd.text += "\n" + "玩家参与俱乐部聊天，每次可获得" + Configtb_system_param.ClubChatActiveAdd + "活跃度，每天可获得" + MyUtil.FomatStringColor(m_dataInf.nGangChatActCnt + "/" + Configtb_system_param.ClubChatActiveTime, "#ee5c63") + "次。";

        m_txtClubActive.text = m_dataInf.nTotal.ToString();
        m_txtFightActive.text = m_dataInf.nPlayAct.ToString();
        m_txtSelfActive.text = m_dataInf.nMyAct.ToString();

        // The daily match limit is the system base plus the VIP line's countCredit. With a base of
        // 5 and countCredit 2, the text reads "n/7(其中额外2次)". A missing VIP line or a countCredit
        // of 0 adds nothing and leaves out the bracket note.
        int gainFightCount = Configtb_system_param.ClubFightActiveTime;
        Configtb_vipLine vipLine = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
        gainFightCount += vipLine == null ? 0 : vipLine.countCredit;
        string vipExtra = "";
        if (vipLine != null && vipLine.countCredit > 0) {
            vipExtra = "(其中额外" + vipLine.countCredit + "次)";
        }
        m_txtFight.text = "同个俱乐部的玩家，组队参与比赛可获得活跃度，每天可获得" + MyUtil.FomatStringColor(m_dataInf.nPlayerActCnt + "/" + gainFightCount + vipExtra, "#ee5c63") + "次。";

        // The two SetGoGrayShader calls differ only by the extra true argument. Which one runs
        // depends on whether status is 1, the same state in which a click sends a claim.
        if (m_dataInf.nRewardSta == 1) {
            MyUtil.SetGoGrayShader(m_btnDraw);
        } else {
            MyUtil.SetGoGrayShader(m_btnDraw, true);
        }
    }

    public override void OnHide() {

    }

    public override void OnBack() {

    }

    public override void OnDestroy() { }

    public override void Update() {

    }


}
