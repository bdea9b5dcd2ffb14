/*
 * Hosts the club screen. A row of tab toggles, named by the integer values of EnumClubTabType,
 * switches which of four content panels is popped into the ContentPop layer. OnShow asks ClubModel
 * for club info, takes the tab from the first panel parameter or defaults to info, hides the hall
 * outside battle, and refreshes the red-dot bubbles. OnHide switches to the none tab, which hides
 * every content panel, and returns to the hall. The exit button asks for confirmation and sends a
 * quit request, except for a leader.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 俱乐部
/// </summary>
public class PanelClub : BasePanel
{
    private GameObject m_btnBack;
    private GameObject m_btnList;
    /// <summary>
    /// showSelectTab returns early when asked for the current tab, so OnShow resets this to none to
    /// make sure the chosen tab is popped again.
    /// </summary>
    private EnumClubTabType m_curType;

    //申请红点
    private GameObject m_apply_bubble;
    private GameObject m_reward_bubble;

    //退出
    private GameObject m_btnExit;
    public PanelClub()
    {
        SetPanelPrefabPath("UI/Club/PanelClub");

        AddPreLoadRes("UI/Club/PanelClub", EResType.UI);
    }

    public override void Init()
    {
        m_btnBack = m_tran.Find("frame/btnBack").gameObject;
        m_btnList = m_tran.Find("frame/btn_list").gameObject;
        m_apply_bubble = m_tran.Find("frame/btn_list/2/Bubble").gameObject;
        m_reward_bubble = m_tran.Find("frame/btn_list/3/Bubble").gameObject;
        m_btnExit = m_tran.Find("frame/btnExit").gameObject;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnBack).onPointerClick += onClickBtnBackHandler;

        for (int i = 0, max = m_btnList.transform.childCount; i < max; i++)
        {
            // The tab handler parses the clicked child's name with int.Parse, so every child of
            // btn_list must be named by an integer tab value.
            UGUIClickHandler.Get(m_btnList.transform.GetChild(i)).onPointerClick += onClickBtnTabHandler;
        }

        AddEventListener("ui_bubble_change", UpdateBubble);

        UGUIClickHandler.Get(m_btnExit).onPointerClick += onClickbtnExitHandler;
    }

    private void UpdateBubble()
    {
        bool hasBubble = BubbleManager.HasBubble("ClubApplyNew");
        // Each bubble is shown only while BubbleManager reports its key; this runs on open and on
        // every "ui_bubble_change" event.
        ExtendFuncHelper.TrySetActive(m_apply_bubble, hasBubble);

        hasBubble = BubbleManager.HasBubble("ClubReward");
        ExtendFuncHelper.TrySetActive(m_reward_bubble, hasBubble);
    }

    private void onClickBtnTabHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        int type = int.Parse(target.name);
        showSelectTab((EnumClubTabType)type);
    }

    private void showSelectTab(EnumClubTabType type)
    {
        if (m_curType == type)
        {
            return;
        }
        m_curType = type;

        if (type != EnumClubTabType.none)
        {
            // Ticking the toggle from code keeps the highlighted tab in step when the tab comes
            // from OnShow parameters and not from a click.
            m_btnList.transform.Find((int)type + "").GetComponent<Toggle>().isOn = true;
        }

        // All four content panels are hidden before the switch, so only the chosen one stays up;
        // for none only the hiding happens.
        BasePanel panel = null;

        panel = UIManager.GetPanel<PanelClubInfo>();
        if (panel != null)
        {
            panel.HidePanel();
        }
        panel = UIManager.GetPanel<PanelClubReward>();
        if (panel != null)
        {
            panel.HidePanel();
        }
        panel = UIManager.GetPanel<PanelClubMember>();
        if (panel != null)
        {
            panel.HidePanel();
        }
        panel = UIManager.GetPanel<PanelClubDevelop>();
        if (panel != null)
        {
            panel.HidePanel();
        }

        switch (type)
        {
            case EnumClubTabType.info:
                UIManager.PopPanel<PanelClubInfo>(null, false, null, LayerType.ContentPop);
                break;
            case EnumClubTabType.member:
                UIManager.PopPanel<PanelClubMember>(null, false, null, LayerType.ContentPop);
                break;
            case EnumClubTabType.reward:
                UIManager.PopPanel<PanelClubReward>(null, false, null, LayerType.ContentPop);
                break;
            case EnumClubTabType.develop:
                UIManager.PopPanel<PanelClubDevelop>(null, false, null, LayerType.ContentPop);
                break;
        }
    }

    private void onClickbtnExitHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // A leader gets a plain notice and no request is sent.
        if (ClubModel.ClubDuty == EnumClubDuty.leader)
        {
            UIManager.ShowTipPanel("会长无法退出俱乐部，请先转让职位。", null, null, true, false);
            return;
        }
        UIManager.ShowTipPanel(MyUtil.FomatStringColor("退出俱乐部活跃度将被清零，是否执意退出？", "'#FF0000'"), () =>
            {
                // The request goes out only from the confirm callback of the tip panel.
                Singleton<ClubModel>.Instance.ReqQuitGang(0, 0);
            },null,true , true,  "执意退出", "我再想想");
    }

    //退出社团
    private void Rec_quit_gang(protobuf.rec_quit_gang data)
    {
        // Acts only on a success code and while this panel is open; nOpt 0 hides the club panel,
        // clears the personal club info and shows a tip.
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            if (IsOpen() == false) return;
            if (data.nOpt == 0)
            {
                BasePanel panel = UIManager.GetPanel<PanelClub>();
                if (panel != null)
                {
                    panel.HidePanel();
                }
                ClubModel.ClearPersonClubInfo();

                TipsManager.Instance.showTips("成功退出");
            }
        }
    }

    private void onClickBtnBackHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        HidePanel();
    }
    public override void OnShow()
    {
        Singleton<ClubModel>.Instance.ReqGangInfo(0);

        m_curType = EnumClubTabType.none;
        EnumClubTabType type = EnumClubTabType.info;
        // m_params[0] must be a boxed tab value, as PanelClubCreate passes EnumClubTabType.info;
        // otherwise info is used.
        if (m_params != null)
        {
            if (m_params.Length > 0) type = (EnumClubTabType)(m_params[0]);
        }

        //暂时上线大厅隐藏
        if (UIManager.IsBattle() == false)
        {
            UIManager.HidePanelHall();
        }
        showSelectTab(type);

        UpdateBubble();
    }
    public override void OnHide()
    {
        // Going through showSelectTab with none hides whichever content panel is open and leaves
        // m_curType at none for the next OnShow.
        showSelectTab(EnumClubTabType.none);
        if (UIManager.IsBattle() == false)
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

    public override void Update()
    {
    }
}
