/*
 * Drives the main ranked-match screen from the shared StageModel.Instance.stageData. OnShow asks
 * StageModel for stage info, and Rec_get_stage_inf redraws the whole view through showViewInfo.
 * The buttons do several things: request the top-player rank, open the rank, level and rule
 * panels, create a team, reset win points after a confirmation, or claim the free reward.
 * Rec_reset_stage and Rec_get_stage_free_reward patch stageData locally and update only the
 * widgets affected. Update runs a one-second tick that counts nFinishTick down and adds a small
 * random amount to the shown pool, and it spins the shine each frame while the reward can be
 * claimed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using protobuf;

/// <summary>
/// 排位赛面板
/// </summary>
public class PanelStage : BasePanel
{
    public PanelStage()
    {
        SetPanelPrefabPath("UI/Stage/PanelStage");
        AddPreLoadRes("UI/Stage/PanelStage", EResType.UI);
        AddPreLoadRes("Atlas/Stage", EResType.Atlas);
    }

    private GameObject m_btnBack;
    private GameObject m_btnHero;
    private GameObject m_btnRank;
    private GameObject m_btnStage;
    private GameObject m_btnStart;
    private GameObject m_btnReset;

    private Text m_txtTime;
    /// <summary>
    /// Digit grid that spells out the reward pool, one ItemNumVip per entry.
    /// </summary>
    private DataGrid m_gridNum;
    private GameObject m_item;
    private Text m_txtUpdate;
    private Text m_txtIntro;
    private Image m_imgReward;
    /// <summary>
    /// Its fill amount shows how many free games remain before the reward box can be claimed.
    /// </summary>
    private Image m_imgRewardMask;
    private Image m_imgGrade;
    private Image m_imgGradeNum;

    private RoleHeadItem m_roleHead;
    private Text m_txtPoint;
    private Text m_txtFreeTime;
    private Text m_txtCost;
    private GameObject m_btnHelp;
    /// <summary>
    /// Rotating glow shown only while the free reward is claimable.
    /// </summary>
    private GameObject m_goShine;

    public override void Init()
    {
        m_btnBack = m_tran.Find("frame/back").gameObject;
        m_btnHero = m_tran.Find("frame/BtnHero").gameObject;
        m_btnRank = m_tran.Find("frame/BtnRank").gameObject;
        m_btnReset = m_tran.Find("frame/FrameRight/BtnReset").gameObject;
        m_btnStage = m_tran.Find("frame/FrameRight/BtnStage").gameObject;
        m_btnStart = m_tran.Find("frame/FrameRight/BtnStart").gameObject;
        m_imgGrade = m_tran.Find("frame/FrameRight/ImgGrade").GetComponent<Image>();
        m_imgGradeNum = m_tran.Find("frame/FrameRight/ImgGradeNum").GetComponent<Image>();
        m_imgReward = m_tran.Find("frame/FrameRight/BtnReward").GetComponent<Image>();
        m_imgRewardMask = m_tran.Find("frame/FrameRight/BtnReward/Image").GetComponent<Image>();
        m_txtCost = m_tran.Find("frame/FrameRight/TxtCost").GetComponent<Text>();
        m_txtFreeTime = m_tran.Find("frame/FrameRight/TxtFreeTime").GetComponent<Text>();
        m_txtIntro = m_tran.Find("frame/FrameLeft/TxtIntro").GetComponent<Text>();
        m_txtPoint = m_tran.Find("frame/FrameRight/TxtPoint").GetComponent<Text>();
        m_txtTime = m_tran.Find("frame/FrameLeft/TxtTime").GetComponent<Text>();
        m_txtUpdate = m_tran.Find("frame/FrameLeft/TxtUpdate").GetComponent<Text>();

        m_roleHead = GameObjectHelper.GetComponent<RoleHeadItem>(m_tran.Find("frame/FrameRight/avatar").gameObject);
        m_gridNum = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/FrameLeft/NumGrid").gameObject);
        m_item = m_tran.Find("frame/FrameLeft/NumGrid/Item").gameObject;
        m_item.TrySetActive(false);
        m_gridNum.SetItemRender(m_item, typeof(ItemNumVip));
        m_btnHelp = m_tran.Find("frame/BtnHelp").gameObject;
        m_goShine = m_tran.Find("frame/FrameRight/BtnReward/Shine").gameObject;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnBack).onPointerClick += onClickBtnBackHandler;
        UGUIClickHandler.Get(m_btnHero).onPointerClick += onClickBtnHeroHandler;
        UGUIClickHandler.Get(m_btnRank).onPointerClick += onClickBtnRankHandler;
        UGUIClickHandler.Get(m_btnReset).onPointerClick += onClickBtnResetHandler;
        UGUIClickHandler.Get(m_btnStage).onPointerClick += onClickBtnStageHandler;
        UGUIClickHandler.Get(m_btnStart).onPointerClick += onClickBtnStartHandler;
        UGUIClickHandler.Get(m_imgReward.gameObject).onPointerClick += onClickBtnRewardHandler;
        UGUIClickHandler.Get(m_btnHelp).onPointerClick += onClickBtnHelpHandler;
    }

    private void onClickBtnHelpHandler(GameObject target, PointerEventData eventData)
    {
        UIManager.PopPanel<PanelStageRule>(null, true);
    }

    private void onClickBtnHeroHandler(GameObject target, PointerEventData eventData)
    {
        // Only sends the request; nothing is opened here.
        StageModel.Instance.ReqGetHeroRank();
    }

    private void onClickBtnRankHandler(GameObject target, PointerEventData eventData)
    {
        UIManager.PopPanel<PanelRank>(new object[] { EnumRankType.stage }, true);
    }

    private void onClickBtnResetHandler(GameObject target, PointerEventData eventData)
    {
        // Without stage info there is nothing to check, so the click is ignored.
        if (StageModel.Instance.stageData == null) { return; }
        // A finish tick of zero or less blocks the reset with a tip; Update stops at 0, so the
        // check is reached once the countdown ends.
        if (StageModel.Instance.stageData.nFinishTick <= 0)
        {
            TipsManager.Instance.showTips("赛季结算中，不能重置。");
            return;
        }

        // cost[0] selects the currency label for the prompt (2 picks one label, any other value
        // the other), and cost[1] is the amount shown.
        List<int> cost = Configtb_system_param.StageResetCost;
        int resetPoint = 0;
        // The first line of the rank table gives the point that a reset sets. resetPoint stays 0
        // when that line is null.
        Configtb_rankLine cfgRank = ConfigManager.GetConfig<Configtb_rank>().m_dataArr[0];
        if (cfgRank != null)
        {
            resetPoint = cfgRank.point;
        }
        // Players already at or above that point have nothing to reset. For example, with a target
        // of 100 and 120 win points, the click does nothing.
        if (StageModel.Instance.stageData.nWinPoint >= cfgRank.point)
        {
            return;
        }
        // The reset request is sent only when the player confirms the tip panel.
        UIManager.ShowTipPanel(string.Format("是否花费{0}，将当前胜点重置为{1}", cost[0]==2?(cost[1]+"金豆"):(cost[1]+"钻石"), resetPoint), () =>
        {
            StageModel.Instance.ReqResetStage();

        }, null, false, true);
    }

    private void onClickBtnStageHandler(GameObject target, PointerEventData eventData)
    {
        UIManager.PopPanel<PanelStageLevel>(null, true);
    }

    private void onClickBtnStartHandler(GameObject target, PointerEventData eventData)
    {
        // Both the team guide check and the game-mode entry check must pass before a stage-mode
        // team is requested.
        if (!GuideManager.CheckTeamGuided()) { return; }
        if (WorldManager.CheckEnterGameMode(EnumGameMode.stage, null, false, "", "", true))
        {
            RoomModel.Instance.ReqCreateTeam(0, EnumGameMode.stage);
        }
    }

    private void onClickBtnRewardHandler(GameObject target, PointerEventData eventData)
    {
        if (StageModel.Instance.stageData == null) { return; }
        // When the state is Completed, a click claims the reward. In any other state it only shows
        // how many games are needed.
        if (StageModel.Instance.stageData.nFreeRewardSta == (uint)eStageFreeRewardState.Completed)
        {
            StageModel.Instance.ReqGetStageFreeReward();
            return;
        }
        UIManager.ShowTipPanel(string.Format("{0}{1}{2}", "排位赛满", Configtb_system_param.StageFreeTimes, "局获得奖励\n段位和胜率越高，奖励越多"), null, null, true, false);
    }

    private void onClickBtnBackHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    public override void OnShow()
    {
        // The hall is hidden only outside battle; OnHide returns to the hall under the same check.
        if (!UIManager.IsBattle())
        {
            UIManager.HidePanelHall();
        }
        // The view is drawn only when Rec_get_stage_inf receives the reply, not here.
        StageModel.Instance.ReqGetStageInf();
    }

    private void Rec_get_stage_inf(rec_get_stage_inf data)
    {
        showViewInfo();
    }

    private void Rec_reset_stage(rec_reset_stage data)
    {
        // Nothing changes unless CheckNcode accepts the reply code.
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            // Win points are set locally to the same first-line point that the prompt named, not
            // to a value from the reply.
            int point = 0;
            Configtb_rankLine cfgRank = ConfigManager.GetConfig<Configtb_rank>().m_dataArr[0];
            if (cfgRank != null)
            {
                point = cfgRank.point;
            }
            StageModel.Instance.stageData.nWinPoint = point;
            TipsManager.Instance.showTips("胜点重置成功");
            Driver.SendLogServer(EnumWatchPoint.game_ceram_stage_reset, "排位赛胜点重置");
            m_txtPoint.text = StageModel.Instance.stageData.nWinPoint.ToString();
            // The button is hidden because the points now equal the target, which matches
            // showViewInfo's rule of showing it only below that point.
            m_btnReset.TrySetActive(false);
        }
    }

    private void Rec_get_stage_free_reward(rec_get_stage_free_reward data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            // Marks the reward as Got locally, so a later showViewInfo also keeps the box hidden.
            StageModel.Instance.stageData.nFreeRewardSta = (uint)eStageFreeRewardState.Got;
            m_imgReward.gameObject.TrySetActive(false);
            UIManager.ShowGetItemPanel(EnumMoney.bean, data.nRewardVal);
            Driver.SendLogServer(EnumWatchPoint.game_ceram_stage_get_award, "排位赛领取奖励");
            
        }
    }

    private void showViewInfo()
    {
        // nStage packs grade and level as grade * 100 + level. For example, 305 gives grade 3 and
        // level 5.
        int nGrade = (int)StageModel.Instance.stageData.nStage / 100;
        int nGradeNum = (int)StageModel.Instance.stageData.nStage % 100;

        ExtendFuncHelper.SetSprite(m_imgGrade, ResourceManager.LoadStageTxt(nGrade));
        ExtendFuncHelper.SetSprite(m_imgGradeNum, ResourceManager.LoadStageLv(nGrade, nGradeNum));
        m_imgGrade.SetNativeSize();
        m_imgGradeNum.SetNativeSize();
        m_txtPoint.text = StageModel.Instance.stageData.nWinPoint.ToString();
        int freeTime = Configtb_system_param.StageFreeTimes;
        Configtb_vipLine cfgVip = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
        // The free-game total is the system parameter plus the VIP line's countStage, or plus 0
        // without a VIP line. With 5 and 2, the text reads nFreeTimes/7.
        m_txtFreeTime.text = StageModel.Instance.stageData.nFreeTimes + "/" + (freeTime + (cfgVip == null ? 0 : cfgVip.countStage));
        m_txtIntro.text = "所有参赛玩家所付服务费\n将按一定比例投入奖金池中";
        m_txtUpdate.text = "更新时间";

        int resetPoint = 0;
        Configtb_rankLine cfgRank = ConfigManager.GetConfig<Configtb_rank>().m_dataArr[0];
        if (cfgRank != null)
        {
            resetPoint = cfgRank.point;
        }
        // The reset button appears only while the win points are below the first rank line's
        // point.
        if (StageModel.Instance.stageData.nWinPoint < resetPoint)
        {
            m_btnReset.TrySetActive(true);
        }
        else
        {
            m_btnReset.TrySetActive(false);
        }

        // Got hides the box. Completed shows the open box with an empty mask and the shine. Any
        // other state shows the closed box, masked by progress.
        if (StageModel.Instance.stageData.nFreeRewardSta == (uint)eStageFreeRewardState.Got)
        {
            m_imgReward.gameObject.TrySetActive(false);
        }
        else
        {
            m_imgReward.gameObject.TrySetActive(true);
            if (StageModel.Instance.stageData.nFreeRewardSta == (uint)eStageFreeRewardState.Completed)
            {
                ExtendFuncHelper.SetSprite(m_imgReward, ResourceManager.LoadSprite("Common", "item_box_2"));
                m_imgRewardMask.fillAmount = 0;
                m_goShine.TrySetActive(true);
            }
            else
            {
                ExtendFuncHelper.SetSprite(m_imgReward, ResourceManager.LoadSprite("Common", "item_box_1"));
                // Uses only the base free count, without the VIP bonus. With freeTime 10 and
                // nFreeTimes 4, the fill is 0.6.
                m_imgRewardMask.fillAmount = ((float)(freeTime - StageModel.Instance.stageData.nFreeTimes)) / freeTime;
                m_goShine.TrySetActive(false);
            }
        }
        m_roleHead.data = new CDRoleHead((ulong)StageModel.Instance.stageData.nIcon, StageModel.Instance.stageData.nSex, StageModel.Instance.stageData.nStage);

        showRestTime();
        // The cost text shows the rank line's charge once nTotalFreeStage reaches the base plus
        // VIP free total, and 0 before that. For example, with a total of 7, a value of 7 shows
        // the charge.
        if (PlayerSystem.playerData.nTotalFreeStage >= freeTime + (cfgVip == null ? 0 : cfgVip.countStage))
        {
            // Looks up the rank line by the full packed nStage value, such as 305.
            cfgRank = ConfigManager.GetConfig<Configtb_rank>().GetLine(StageModel.Instance.stageData.nStage);
            m_txtCost.text = cfgRank.charge.ToString();
        }
        else
        {
            m_txtCost.text = "0";
        }
        showRewardPool();
    }

    private void showRewardPool()
    {
        // The pool amount's decimal text is given to SplitStringToObjectArray, and the result
        // feeds the digit grid.
        m_gridNum.Data = MyUtil.SplitStringToObjectArray(StageModel.Instance.stageData.nBeanspool.ToString());
    }

    private void showRestTime()
    {
        m_txtTime.text = "距本赛季结束还有：" + TimeUtil.FormatTime((int)StageModel.Instance.stageData.nFinishTick, 4);
    }

    public override void OnHide()
    {
        if (!UIManager.IsBattle()) 
        {
            UIManager.BackToPanelHall();
        }
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
    }

    /// <summary>
    /// Despite its name, this adds up frame time to make a one-second tick.
    /// </summary>
    private float clickTime = 0;
    public override void Update()
    {
        if (StageModel.Instance.stageData == null) { return; }
        clickTime += Time.deltaTime;
        // Fires only after strictly more than 1 second and then resets to 0, so the extra time is
        // dropped and ticks land a little over a second apart.
        if (clickTime > 1)
        {
            clickTime = 0;
            //倒计时
            if (StageModel.Instance.stageData.nFinishTick > 0)
            {
                // Counts down the shared stage data itself, so the reset handler's finish-tick
                // check sees the same falling value.
                StageModel.Instance.stageData.nFinishTick--;
                showRestTime();
            }

            //奖池累加
            if (StageModel.Instance.stageData.nFinishTick != 0)
            {
                // Random.Range with ints excludes its maximum, so the pool grows by 3 to 9 per
                // tick. It stops growing once nFinishTick reaches 0.
                StageModel.Instance.stageData.nBeanspool = StageModel.Instance.stageData.nBeanspool + (ulong)UnityEngine.Random.Range(3, 10);
                showRewardPool();
            }
        }
        //领取奖励闪动效果
        if (IsOpen() && m_goShine != null)
        {
            // Runs every frame rather than on the tick, turning the glow 1 degree per frame with z
            // decreasing, while the panel is open and the reward is Completed.
            if (StageModel.Instance.stageData.nFreeRewardSta == (uint)eStageFreeRewardState.Completed)
            {
                m_goShine.transform.rotation = Quaternion.Euler(0f, 0f, m_goShine.transform.rotation.eulerAngles.z - 1);
            }
        }
    }
}
