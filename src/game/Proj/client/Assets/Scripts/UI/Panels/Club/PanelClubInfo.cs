/*
 * Shows a club's details (name, leader, members, notice, fund, daily fee and level) together with
 * a log of club events. OnShow requests both the log and the club info. Rec_gang_info stores the
 * reply, and showViewInfo fills the labels, writes the name into ClubModel.ClubName and shows the
 * edit buttons according to ClubModel.ClubDuty. After a successful name or notice change the log
 * is requested again, and the "club_info_data_updated" event redraws the view from the stored
 * reply.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using DG.Tweening;
using protobuf;

public class PanelClubInfo : BasePanel {
    /// <summary>
    /// The last successful club-info reply; it is null until one arrives. showViewInfo and the help
    /// button both read it.
    /// </summary>
    rec_gang_info m_clubData;

    Image m_imgIcon;
    Text m_txtNo;
    Text m_txtName;
    Text m_txtChair;
    Text m_txtMember;
    /// <summary>
    /// 公告
    /// </summary>
    Text m_txtNotice;
    //基金
    Text m_txtFund;
    //费用
    Text m_txtFee;
    /// <summary>
    /// 编辑公告按钮
    /// </summary>
    GameObject m_btnEditNotice;
    //日志
    DataGrid m_gridLog;
    GameObject m_itemLog;
    //编辑俱乐部名按钮
    GameObject m_btnEditName;
    GameObject m_btnHelp;
    //等级
    Text m_txtLevel;
    Image m_imgLevel;

    public PanelClubInfo()
        : base() {
        SetPanelPrefabPath("UI/Club/PanelClubInfo");
        AddPreLoadRes("UI/Club/PanelClubInfo", EResType.UI);

        SetPanelLoadNoMask(true);
    }

    public override void Init() {
        m_imgIcon = m_tran.Find("frame/ClubInfo/ClubIcon/Icon").GetComponent<Image>();
        m_txtNo = m_tran.Find("frame/ClubInfo/TextList/ItemNo/Text").GetComponent<Text>();
        m_txtName = m_tran.Find("frame/ClubInfo/TextList/ItemName/Text").GetComponent<Text>();
        m_txtChair = m_tran.Find("frame/ClubInfo/TextList/ItemChair/Text").GetComponent<Text>();
        m_txtMember = m_tran.Find("frame/ClubInfo/TextList/ItemMember/Text").GetComponent<Text>();
        m_btnEditNotice = m_tran.Find("frame/ClubInfo/TextList/ItemNotice/BtnEdit").gameObject;
        m_btnEditName = m_tran.Find("frame/ClubInfo/TextList/ItemName/BtnEdit").gameObject;
        m_gridLog = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/Content/DataGrid").gameObject);
        m_itemLog = m_tran.Find("frame/Content/DataGrid/Item").gameObject;
        m_itemLog.TrySetActive(false);
        m_gridLog.SetItemRender(m_itemLog, typeof(ItmeClubLog));
        m_txtNotice = m_tran.Find("frame/ClubInfo/Notice/TxtNotice").GetComponent<Text>();
        m_txtFund = m_tran.Find("frame/ClubInfo/TextList/ItemFund/Text").GetComponent<Text>();
        m_txtFee = m_tran.Find("frame/ClubInfo/TextList/ItemFee/Text").GetComponent<Text>();
        m_btnHelp = m_tran.Find("frame/ClubInfo/TextList/ItemFund/BtnHelp").gameObject;
        m_txtLevel = m_tran.Find("frame/ClubInfo/TxtLevel").GetComponent<Text>();
        m_imgLevel = m_tran.Find("frame/ClubInfo/Lv/ImgLv").GetComponent<Image>();
    }

    public override void InitEvent() {
        UGUIClickHandler.Get(m_btnEditNotice).onPointerClick += onClickNoticeEditHandler;
        UGUIClickHandler.Get(m_btnEditName).onPointerClick += onClickNameEditHandler;
        UGUIClickHandler.Get(m_btnHelp).onPointerClick += onClickBtnHelpHandler;
        AddEventListener("club_info_data_updated", onClubInfoDataUpdateHandler);
    }

    void onClubInfoDataUpdateHandler() {
        // Redraws from the stored reply without requesting new data, so it mainly picks up values
        // read from ClubModel, such as the current duty. It needs m_clubData to be set already.
        showViewInfo();
    }
    //点击提询按钮
    void onClickBtnHelpHandler(GameObject target, PointerEventData eventData) {
        // Passes the club's nFeeDays as the fund rules panel's only parameter; this relies on
        // m_clubData having been set.
        UIManager.PopPanel<PanelClubFundRules>(new object[] { m_clubData.nGangInf.nFeeDays });
    }
    void onClickNameEditHandler(GameObject target, PointerEventData eventData) {
        UIManager.PopPanel<PanelClubEditName>();
    }

    void onClickNoticeEditHandler(GameObject target, PointerEventData eventData) {
        UIManager.PopPanel<PanelClubEditNotice>();
    }

    void onClickBtnBackHandler(GameObject target, PointerEventData eventData) {
        HidePanel();
    }

    public override void OnShow() {
        Singleton<ClubModel>.Instance.ReqGetGangLog();
        // Passes 0 rather than a specific club ID, unlike the mini info panel, which passes the ID
        // it was opened with.
        Singleton<ClubModel>.Instance.ReqGangInfo(0);
    }

    void Rec_gang_info(rec_gang_info data) {
        if (ProtoBufUtil.CheckNcode(data.nCode)) {
            m_clubData = data;
            showViewInfo();
        }
    }

    void Rec_change_gang_name(rec_change_gang_name data) {
        // On success only the log is requested again, so the change shows up as a new log row.
        if (ProtoBufUtil.CheckNcode(data.nCode, false)) {
            Singleton<ClubModel>.Instance.ReqGetGangLog();
        }
    }
    void Rec_change_gang_notice(rec_change_gang_notice data) {
        if (ProtoBufUtil.CheckNcode(data.nCode, false)) {
            Singleton<ClubModel>.Instance.ReqGetGangLog();
        }
    }

    void Rec_get_gang_log(rec_get_gang_log data) {
        if (ProtoBufUtil.CheckNcode(data.nCode)) {
            // Reverse changes the reply's list in place, so rows appear in the opposite order; for
            // example, a reply of A, B, C is shown as C, B, A.
            data.nGangLog.Reverse();
            m_gridLog.Data = data.nGangLog.ToArray();
        }
    }

    void showViewInfo() {
        // Stores the name in ClubModel.ClubName as well, as shared state outside this panel.
        ClubModel.ClubName = m_clubData.nGangInf.nGangName;
        m_txtChair.text = MyUtil.CutString(m_clubData.nGangInf.nLeaderName, 10, true, "…");
        m_txtMember.text = m_clubData.nGangInf.nMemCount + "/" + m_clubData.nGangInf.nMaxMemCount;
        m_txtName.text = m_clubData.nGangInf.nGangName;
        m_txtNo.text = m_clubData.nGangInf.nGangID + "";
        m_txtNotice.text = m_clubData.nGangInf.nGangNotice;
        // The name edit button is shown only to the leader, and the notice edit button to the
        // leader or secLeader. Other duties see neither button.
        m_btnEditName.TrySetActive(ClubModel.ClubDuty == EnumClubDuty.leader);
        m_btnEditNotice.TrySetActive((ClubModel.ClubDuty == EnumClubDuty.leader) || (ClubModel.ClubDuty == EnumClubDuty.secLeader));
        m_txtFund.text = m_clubData.nGangInf.nFund + "";
        // The fee is shown per day; for example, an nFee of 20 displays "20/天".
        m_txtFee.text = m_clubData.nGangInf.nFee + "/天";
        m_txtLevel.text = "LV." + m_clubData.nGangInf.nGangLevel;
        // The level icon is loaded by name from the "Common" sprites; for example, level 3 loads
        // "goldNO_3".
        m_imgLevel.SetSprite(ResourceManager.LoadSprite("Common", "goldNO_" + m_clubData.nGangInf.nGangLevel));
    }

    public override void OnHide() {

    }

    public override void OnBack() {

    }
    public override void OnDestroy() {
    }

    public override void Update() {

    }

    /// <summary>
    /// 俱乐部日志Item
    /// </summary>
    public class ItmeClubLog : ItemRender {
        private Image m_imgEvent;
        private Text m_txtEvent;
        public override void Awake() {
            m_imgEvent = transform.Find("ImgEvent").GetComponent<Image>();
            m_txtEvent = transform.Find("TxtEvent").GetComponent<Text>();

        }
        protected override void OnSetData(object data) {
            GangLog nData = data as GangLog;
            if (nData != null) {
                // Fee events have their description passed through MyUtil.CutString with a limit
                // of 80 and "…"; other types show the full text. Data that isn't a GangLog leaves
                // the row's previous text unchanged.
                if (nData.nType == (int)EnumClubLogEvent.CLUB_LOG_EVENT_FEE)
                {
                    m_txtEvent.text = MyUtil.CutString(nData.desc, 80, true, "…");
                }
                else {
                    m_txtEvent.text = nData.desc;
                }
            }
        }
    }
}
