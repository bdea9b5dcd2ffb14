/*
 * Shows a small read-only card for one club and lets the player apply to join it. OnShow takes the
 * club ID from the first panel parameter and requests that club's info. Rec_gang_info stores a
 * successful reply in m_clubData, and showViewInfo copies it into the labels. The join button
 * works from that stored reply, so it does nothing until a reply has arrived. Rec_join_gang closes
 * the panel when a join reply comes back.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using DG.Tweening;
using protobuf;

public class PanelClubInfoMini : BasePanel {
    /// <summary>
    /// Holds the last successful reply whose nGangInf was present; it is null until then, which the
    /// join handler checks.
    /// </summary>
    rec_gang_info m_clubData;

    Image m_imgIcon;
    Text m_txtNo;
    Text m_txtName;
    Text m_txtChair;
    Text m_txtMember;
    Text m_txtNotice;
    GameObject m_btnJoin;
    GameObject m_btnClose;

    public PanelClubInfoMini()
        : base() {
        SetPanelPrefabPath("UI/Club/PanelClubInfoMini");
        AddPreLoadRes("UI/Club/PanelClubInfoMini", EResType.UI);

        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
    }

    public override void Init() {
        m_imgIcon = m_tran.Find("frame/ClubInfo/ClubIcon/Icon").GetComponent<Image>();
        m_txtNo = m_tran.Find("frame/ClubInfo/TextList/ItemNo/Text").GetComponent<Text>();
        m_txtName = m_tran.Find("frame/ClubInfo/TextList/ItemName/Text").GetComponent<Text>();
        m_txtChair = m_tran.Find("frame/ClubInfo/TextList/ItemChair/Text").GetComponent<Text>();
        m_txtMember = m_tran.Find("frame/ClubInfo/TextList/ItemMember/Text").GetComponent<Text>();
        m_btnJoin = m_tran.Find("frame/BtnJoin").gameObject;
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_txtNotice = m_tran.Find("frame/ClubInfo/Notice/TxtNotice").GetComponent<Text>();
    }

    public override void InitEvent() {
        UGUIClickHandler.Get(m_btnJoin).onPointerClick += onClickBtnJoinHandler;
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
    }

    void onClubInfoDataUpdateHandler() {
        showViewInfo();
    }

    void onClickBtnJoinHandler(GameObject target, PointerEventData eventData) {
        // The checks run in order: data loaded, player not already in a club (non-zero ClubId),
        // club not full. Only after all three pass is the request sent.
        if (ClubModel.CheckOpen()) {
            if (m_clubData == null || m_clubData.nGangInf == null) return;
            if (ClubModel.ClubId != 0) {
                TipsManager.Instance.showTips("已有俱乐部，不能申请");
                return;
            }
            // Full means the two counts are exactly equal. For example, 30 of 30 blocks the
            // request and 29 of 30 lets it through.
            if (m_clubData.nGangInf.nMemCount == m_clubData.nGangInf.nMaxMemCount) {
                TipsManager.Instance.showTips("俱乐部已满");
                return;
            }
            Singleton<ClubModel>.Instance.ReqJoinGang(m_clubData.nGangInf.nGangID, false);
        }
    }

    void onClickBtnCloseHandler(GameObject target, PointerEventData eventData) {
        HidePanel();
    }

    void onClickBtnBackHandler(GameObject target, PointerEventData eventData) {
        HidePanel();
    }

    public override void OnShow() {
        // At least one parameter is required; with none, the panel closes without sending a
        // request.
        if (m_params == null || m_params.Length == 0) {
            HidePanel();
            return;
        }
        // The parameter goes through ToString and then ulong.Parse, so its text must be an
        // unsigned integer.
        ulong clubID = ulong.Parse(m_params[0].ToString());
        Singleton<ClubModel>.Instance.ReqGangInfo(clubID);
    }

    void Rec_gang_info(rec_gang_info data) {
        if (ProtoBufUtil.CheckNcode(data.nCode)) {
            // A successful reply without club details counts as a disbanded club. A tip is shown,
            // the panel closes, and m_clubData keeps its previous value.
            if (data.nGangInf == null) {
                TipsManager.Instance.showTips("俱乐部已经被解散");
                HidePanel();
                return;
            }
            m_clubData = data;
            showViewInfo();
        }
    }

    void Rec_join_gang(rec_join_gang data) {
        // Closes whatever the reply's code is.
        HidePanel();
    }

    void showViewInfo() {
        m_txtChair.text = MyUtil.CutString(m_clubData.nGangInf.nLeaderName, 10, true, "…");
        // Members are shown as current/max, for example "12/30".
        m_txtMember.text = m_clubData.nGangInf.nMemCount + "/" + m_clubData.nGangInf.nMaxMemCount;
        m_txtName.text = m_clubData.nGangInf.nGangName;
        m_txtNo.text = m_clubData.nGangInf.nGangID + "";
        m_txtNotice.text = m_clubData.nGangInf.nGangNotice;
    }

    public override void OnHide() {

    }

    public override void OnBack() {

    }
    public override void OnDestroy() {
    }

    public override void Update() {

    }
}
