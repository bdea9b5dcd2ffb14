using System.Collections.Generic;
using protobuf;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 俱乐部成员：成员列表(会长/副会长可任命、转让、踢出) 和 入会申请列表(会长/副会长可同意、拒绝)
/// </summary>
public class PanelClubMember : BasePanel
{
    private GameObject m_tabList;
    private GameObject m_applyTab;
    private GameObject m_apply_bubble;

    private GameObject m_goMember;
    private Text m_txtMemberCount;
    private DataGrid m_gridMember;

    private GameObject m_goApply;
    private DataGrid m_gridApply;
    private GameObject m_tipsNoApply;

    private EnumClubMemTabType m_curType;

    public PanelClubMember()
    {
        SetPanelPrefabPath("UI/Club/PanelClubMember");
        AddPreLoadRes("UI/Club/PanelClubMember", EResType.UI);

        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        m_tabList = m_tran.Find("frame/tab_list").gameObject;
        m_applyTab = m_tran.Find("frame/tab_list/2").gameObject;
        m_apply_bubble = m_tran.Find("frame/tab_list/2/Bubble").gameObject;

        m_goMember = m_tran.Find("frame/Member").gameObject;
        m_txtMemberCount = m_tran.Find("frame/Member/TxtCount").GetComponent<Text>();
        m_gridMember = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/Member/Content/DataGrid").gameObject);
        GameObject itemMember = m_tran.Find("frame/Member/Content/DataGrid/Item").gameObject;
        itemMember.TrySetActive(false);
        m_gridMember.SetItemRender(itemMember, typeof(ItemClubMember));
        m_gridMember.autoSelectFirst = false;

        m_goApply = m_tran.Find("frame/Apply").gameObject;
        m_gridApply = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/Apply/Content/DataGrid").gameObject);
        GameObject itemApply = m_tran.Find("frame/Apply/Content/DataGrid/Item").gameObject;
        itemApply.TrySetActive(false);
        m_gridApply.SetItemRender(itemApply, typeof(ItemClubApply));
        m_gridApply.autoSelectFirst = false;
        m_tipsNoApply = m_tran.Find("frame/Apply/TxtTipsNo").gameObject;
    }

    public override void InitEvent()
    {
        for (int i = 0, max = m_tabList.transform.childCount; i < max; i++)
        {
            UGUIClickHandler.Get(m_tabList.transform.GetChild(i)).onPointerClick += onClickBtnTabHandler;
        }
        AddEventListener("ui_bubble_change", UpdateBubble);
        AddEventListener("club_change_deal", onClubChangeDealHandler);
    }

    private void onClickBtnTabHandler(GameObject target, PointerEventData eventData)
    {
        showSelectTab((EnumClubMemTabType)int.Parse(target.name));
    }

    private static bool IsManager()
    {
        return ClubModel.ClubDuty == EnumClubDuty.leader || ClubModel.ClubDuty == EnumClubDuty.secLeader;
    }

    private void showSelectTab(EnumClubMemTabType type)
    {
        //只有会长和副会长能处理申请
        if (type == EnumClubMemTabType.apply && !IsManager())
        {
            type = EnumClubMemTabType.member;
        }
        m_curType = type;
        m_tabList.transform.Find((int)type + "").GetComponent<Toggle>().isOn = true;
        m_goMember.TrySetActive(type == EnumClubMemTabType.member);
        m_goApply.TrySetActive(type == EnumClubMemTabType.apply);

        if (type == EnumClubMemTabType.member)
        {
            Singleton<ClubModel>.Instance.ReqGetGangMem();
        }
        else
        {
            if (BubbleManager.HasBubble("ClubApplyNew"))
            {
                BubbleManager.SetBubble("ClubApplyNew", false, true);
            }
            Singleton<ClubModel>.Instance.ReqQangApplyMsg();
        }
    }

    private void UpdateBubble()
    {
        ExtendFuncHelper.TrySetActive(m_apply_bubble, IsManager() && BubbleManager.HasBubble("ClubApplyNew"));
    }

    //自己的职位变化
    private void onClubChangeDealHandler()
    {
        if (!IsOpen())
        {
            return;
        }
        m_applyTab.TrySetActive(IsManager());
        UpdateBubble();
        showSelectTab(m_curType);
    }

    public override void OnShow()
    {
        m_gridMember.Data = new object[0];
        m_gridApply.Data = new object[0];
        m_txtMemberCount.text = "";
        m_tipsNoApply.TrySetActive(false);
        m_applyTab.TrySetActive(IsManager());
        UpdateBubble();
        showSelectTab(EnumClubMemTabType.member);
    }

    void Rec_get_gang_mem(rec_get_gang_mem data)
    {
        if (!ProtoBufUtil.CheckNcode(data.nCode))
        {
            return;
        }
        List<GangMemInf> list = new List<GangMemInf>(data.nGangMemInf);
        //职位高的在前，同职位活跃度高的在前
        list.Sort((a, b) =>
        {
            if (a.nDuty != b.nDuty)
            {
                return a.nDuty - b.nDuty;
            }
            return b.nActive - a.nActive;
        });
        m_gridMember.Data = list.ToArray();
        rec_gang_info info = Singleton<ClubModel>.Instance.ClubInfo;
        if (info != null && info.nGangInf != null)
        {
            m_txtMemberCount.text = list.Count + "/" + info.nGangInf.nMaxMemCount;
        }
        else
        {
            m_txtMemberCount.text = list.Count + "";
        }
    }

    void Rec_gang_apply_msg(rec_gang_apply_msg data)
    {
        if (!ProtoBufUtil.CheckNcode(data.nCode))
        {
            return;
        }
        m_gridApply.Data = data.nApplyMsg.ToArray();
        m_tipsNoApply.TrySetActive(data.nApplyMsg.Count == 0);
    }

    void Rec_gang_agree_apply(rec_gang_agree_apply data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            removeApply(data.nPlayerID);
            TipsManager.Instance.showTips("已同意入会申请");
        }
    }

    void Rec_gang_refuse_apply(rec_gang_refuse_apply data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            removeApply(data.nPlayerID);
        }
    }

    private void removeApply(ulong playerId)
    {
        object[] temData = m_gridApply.Data;
        for (int i = 0; i < temData.Length; i++)
        {
            if (((ApplyMsg)temData[i]).nPlayerId == playerId)
            {
                m_gridApply.Data = MyUtil.ArrayDelete(temData, i);
                break;
            }
        }
        m_tipsNoApply.TrySetActive(m_gridApply.Data.Length == 0);
    }

    void Rec_gang_change_duty(rec_gang_change_duty data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            TipsManager.Instance.showTips("设置成功");
            Singleton<ClubModel>.Instance.ReqGetGangMem();
        }
    }

    //踢出成员
    void Rec_quit_gang(rec_quit_gang data)
    {
        if (data.nOpt != 0 && ProtoBufUtil.CheckNcode(data.nCode))
        {
            Singleton<ClubModel>.Instance.ReqGetGangMem();
        }
    }

    public override void OnHide()
    {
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

    /// <summary>
    /// 成员状态文字
    /// </summary>
    private static string GetStatusDesc(GangMemInf data)
    {
        switch (data.nSta)
        {
            case -2:
                return "排位赛";
            case -1:
                return "团队模式·" + (data.nLv == 2 ? "高级场" : "初级场");
            case 1:
                return "锦标赛比赛中";
            case 2:
                return "个人模式·" + (data.nLv == 3 ? "高级场" : (data.nLv == 2 ? "初级场" : "新手场"));
            case 3:
                return "在线";
        }
        return SocialModel.GetOfflineDesc(data.nSta);
    }

    /// <summary>
    /// 俱乐部成员Item
    /// </summary>
    public class ItemClubMember : ItemRender
    {
        RoleHeadItem m_imgRole;
        Image m_imgSex;
        Text m_txtName;
        Text m_txtLevel;
        Text m_txtDuty;
        Text m_txtActive;
        Text m_txtStatus;
        GameObject m_btnOpt;
        GangMemInf m_data;

        public override void Awake()
        {
            m_imgRole = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("RoleIcon").gameObject);
            m_imgSex = transform.Find("ImgSex").GetComponent<Image>();
            m_txtName = transform.Find("TxtName").GetComponent<Text>();
            m_txtLevel = transform.Find("TxtLevel").GetComponent<Text>();
            m_txtDuty = transform.Find("TxtDuty").GetComponent<Text>();
            m_txtActive = transform.Find("TxtActive").GetComponent<Text>();
            m_txtStatus = transform.Find("TxtStatus").GetComponent<Text>();
            m_btnOpt = transform.Find("BtnOpt").gameObject;

            UGUIClickHandler.Get(m_imgRole.gameObject).onPointerClick += onClickRoleIconHandler;
            UGUIClickHandler.Get(m_btnOpt).onPointerClick += onClickBtnOptHandler;
        }

        protected override void OnSetData(object data)
        {
            m_data = data as GangMemInf;
            if (m_data == null)
            {
                return;
            }
            m_imgRole.data = new CDRoleHead(m_data.nIcon, m_data.nSex, m_data.nStage);
            m_imgSex.SetSprite(ResourceManager.LoadSexIcon(m_data.nSex, m_data.nGirlPrivil));
            m_imgSex.SetNativeSize();
            //VIP名字为红色
            m_txtName.text = m_data.nVip > 0 ? MyUtil.FomatStringColor(m_data.nName, "'#FF0000'") : m_data.nName;
            m_txtLevel.text = "LV." + m_data.nLevel;
            m_txtDuty.text = ClubModel.GetClubDutyName((EnumClubDuty)m_data.nDuty);
            m_txtActive.text = m_data.nActive + "";
            m_txtStatus.text = GetStatusDesc(m_data);
            m_btnOpt.TrySetActive(getOptMenu().Length > 0);
        }

        bool IsSelf()
        {
            return PlayerSystem.playerData != null && PlayerSystem.playerData.nUID == m_data.nUID;
        }

        /// <summary>
        /// 会长可任命/撤销副会长、转让会长、踢出；副会长可踢出普通成员
        /// </summary>
        ItemDropInfo[] getOptMenu()
        {
            List<ItemDropInfo> menu = new List<ItemDropInfo>();
            if (m_data == null || IsSelf())
            {
                return menu.ToArray();
            }
            EnumClubDuty duty = (EnumClubDuty)m_data.nDuty;
            if (ClubModel.ClubDuty == EnumClubDuty.leader)
            {
                if (duty == EnumClubDuty.secLeader)
                {
                    menu.Add(new ItemDropInfo { subtype = "10", label = "撤销副会长" });
                }
                else
                {
                    menu.Add(new ItemDropInfo { subtype = "2", label = "任命副会长" });
                }
                menu.Add(new ItemDropInfo { subtype = "1", label = "转让会长" });
                menu.Add(new ItemDropInfo { subtype = "kick", label = "踢出俱乐部" });
            }
            else if (ClubModel.ClubDuty == EnumClubDuty.secLeader && duty == EnumClubDuty.member)
            {
                menu.Add(new ItemDropInfo { subtype = "kick", label = "踢出俱乐部" });
            }
            return menu.ToArray();
        }

        void onClickRoleIconHandler(GameObject target, PointerEventData eventData)
        {
            if (m_data == null || IsSelf())
            {
                return;
            }
            UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(m_data.nPlayerId, m_data.nUID) }, true);
        }

        void onClickBtnOptHandler(GameObject target, PointerEventData eventData)
        {
            ItemDropInfo[] menu = getOptMenu();
            if (menu.Length == 0)
            {
                return;
            }
            UIManager.ShowDropList(menu, onOptItemClick, null, m_btnOpt.transform, new Vector2(-20f, 0f), UIManager.Direction.Left, 180f, 52f, true, false);
        }

        void onOptItemClick(ItemDropInfo value)
        {
            if (m_data == null)
            {
                return;
            }
            ulong playerId = m_data.nPlayerId;
            string name = MyUtil.FomatStringColor(m_data.nName, "#ee5c63");
            if (value.subtype == "kick")
            {
                UIManager.ShowTipPanel(string.Format("确定将【{0}】踢出俱乐部？", name), () =>
                {
                    Singleton<ClubModel>.Instance.ReqQuitGang(1, playerId);
                }, null, true, true);
            }
            else if (value.subtype == "1")
            {
                UIManager.ShowTipPanel(string.Format("确定将会长转让给【{0}】？", name), () =>
                {
                    Singleton<ClubModel>.Instance.ReqGangChangeDuty(playerId, (int)EnumClubDuty.leader);
                }, null, true, true);
            }
            else
            {
                Singleton<ClubModel>.Instance.ReqGangChangeDuty(playerId, int.Parse(value.subtype));
            }
        }
    }

    /// <summary>
    /// 入会申请Item
    /// </summary>
    public class ItemClubApply : ItemRender
    {
        RoleHeadItem m_imgRole;
        Image m_imgSex;
        Text m_txtName;
        Text m_txtLevel;
        GameObject m_btnAgree;
        GameObject m_btnRefuse;
        ApplyMsg m_data;

        public override void Awake()
        {
            m_imgRole = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("RoleIcon").gameObject);
            m_imgSex = transform.Find("ImgSex").GetComponent<Image>();
            m_txtName = transform.Find("TxtName").GetComponent<Text>();
            m_txtLevel = transform.Find("TxtLevel").GetComponent<Text>();
            m_btnAgree = transform.Find("BtnAgree").gameObject;
            m_btnRefuse = transform.Find("BtnRefuse").gameObject;

            UGUIClickHandler.Get(m_btnAgree, 1f).onPointerClick += onClickBtnAgreeHandler;
            UGUIClickHandler.Get(m_btnRefuse, 1f).onPointerClick += onClickBtnRefuseHandler;
        }

        protected override void OnSetData(object data)
        {
            m_data = data as ApplyMsg;
            if (m_data == null)
            {
                return;
            }
            m_imgRole.data = new CDRoleHead(m_data.nIcon, m_data.nSex);
            m_imgSex.SetSprite(ResourceManager.LoadSexIcon(m_data.nSex, m_data.nGirlPrivil));
            m_imgSex.SetNativeSize();
            m_txtName.text = m_data.nName;
            m_txtLevel.text = "LV." + m_data.nLevel;
        }

        void onClickBtnAgreeHandler(GameObject target, PointerEventData eventData)
        {
            if (m_data != null)
            {
                Singleton<ClubModel>.Instance.ReqGangAgreeApply(m_data.nPlayerId);
            }
        }

        void onClickBtnRefuseHandler(GameObject target, PointerEventData eventData)
        {
            if (m_data != null)
            {
                Singleton<ClubModel>.Instance.ReqGangRefuseApply(m_data.nPlayerId);
            }
        }
    }
}
