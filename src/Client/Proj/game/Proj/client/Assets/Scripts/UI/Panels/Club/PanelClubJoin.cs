/*
 * Lists clubs page by page, searches them by ID or by name, and sends a join request for the
 * selected row. Paged replies come through Rec_get_gang_list with real page numbers. Search
 * replies come through Rec_find_gangs and are shown with page and max page 0. So m_page == 0 means
 * "search results are showing", and the arrow and clear buttons use this to go back to page 1 of
 * the normal list. Selecting a grid row sets m_selectData, highlights the matching ItemClubJoin
 * and removes the gray shader from the join button.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using protobuf;

public class PanelClubJoin : BasePanel {
    GameObject m_btnClose;
    InputField m_inputField;
    GameObject m_tipsNoList;
    /// <summary>
    /// DataGrid
    /// </summary>
    DataGrid m_dataGrid;
    GameObject m_item;
    Button m_btnLeft;
    Button m_btnRight;
    GameObject m_btnClear;
    Text m_txtPage;
    Text m_txtNotice;
    GameObject m_btnJoin;
    GameObject m_btnCreate;
    /// <summary>
    /// The row chosen in the grid; while it is null the join button does nothing.
    /// </summary>
    GangInf m_selectData = null;
    List<GangInf> m_gangList = null;
    /// <summary>
    /// The page last shown. It is 0 while search results are displayed and otherwise holds the page
    /// number from the list reply.
    /// </summary>
    int m_page = 1;
    /// <summary>
    /// The highest page from the last list reply; it is 0 after a search.
    /// </summary>
    int m_pageMax = 1;
    Text m_txtClubName;
    /// <summary>
    /// When on, the search text is read as a numeric club ID; when off, it is read as a club name.
    /// </summary>
    Toggle _mode_chk;

    public PanelClubJoin()
        : base() {
        SetPanelPrefabPath("UI/Club/PanelClubJoin");
        AddPreLoadRes("UI/Club/PanelClubJoin", EResType.UI);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    public override void Init() {
        m_btnLeft = m_tran.Find("frame/pre_btn").GetComponent<Button>();
        m_btnRight = m_tran.Find("frame/next_btn").GetComponent<Button>();
        m_txtPage = m_tran.Find("frame/page_txt").GetComponent<Text>();

        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_inputField = m_tran.Find("frame/searchText/InputField").GetComponent<InputField>();

        // InputFieldFix is added here because InitEvent later looks it up on the same object to
        // subscribe to onEndEdit.
        m_inputField.gameObject.AddMissingComponent<InputFieldFix>();

        m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/FrameApply/ContentList/DataGrid").gameObject);
        m_item = m_tran.Find("frame/FrameApply/ContentList/DataGrid/Item").gameObject;
        // The template row stays hidden and serves as the grid's render source for ItemClubJoin
        // rows.
        m_item.TrySetActive(false);
        m_dataGrid.SetItemRender(m_item, typeof(ItemClubJoin));
        m_dataGrid.onItemSelected = onItemSelectHandler;

        m_txtNotice = m_tran.Find("frame/notice/Text").GetComponent<Text>();
        m_btnJoin = m_tran.Find("frame/btnJoin").gameObject;
        m_btnCreate = m_tran.Find("frame/btnCreate").gameObject;

        m_txtClubName = m_tran.Find("frame/TxtName").GetComponent<Text>();
        m_tipsNoList = m_tran.Find("frame/TxtTipsNo").gameObject;
        m_tipsNoList.TrySetActive(true);


        m_btnClear = m_tran.Find("frame/BtnClear").gameObject;
        m_btnClear.TrySetActive(false);

        _mode_chk = transform.Find("frame/mode_chk").GetComponent<Toggle>();
    }

    /// <summary>
    /// 俱乐部列表的选择回调
    /// </summary>
    /// <param name="renderData"></param>
    void onItemSelectHandler(System.Object renderData) {
        // Both labels are cleared first, so a selection that isn't a GangInf leaves them empty and
        // the join button gray.
        m_txtClubName.text = "";
        m_txtNotice.text = "";
        m_selectData = renderData as GangInf;
        if (m_selectData != null) {
            m_txtNotice.text = m_selectData.nGangNotice;
            m_txtClubName.text = m_selectData.nGangName;
            // Each row compares its own ID with the selected one. Only the matching row shows the
            // selected background; every other row hides it.
            foreach (ItemClubJoin item in m_dataGrid.ItemRenders) {
                if (item != null) {
                    item.SetSelectItemBg(m_selectData.nGangID);

                }
            }
            MyUtil.SetGoGrayShader(m_btnJoin, false);
            return;
        }
        MyUtil.SetGoGrayShader(m_btnJoin, true);
    }

    public override void InitEvent() {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnBackHandler;
        UGUIClickHandler.Get(m_btnLeft.gameObject, 0.5f).onPointerClick += onClickBtnLeftHandler;
        UGUIClickHandler.Get(m_btnRight.gameObject, 0.5f).onPointerClick += onClickBtnRightHandler;
        UGUIClickHandler.Get(m_btnCreate).onPointerClick += onClickBtnCreateHandler;
        UGUIClickHandler.Get(m_btnJoin).onPointerClick += onClickBtnJoinHandler;
        // Together with the subscription to OnSearchKeyChanged below, two handlers run when an
        // edit ends. For example, empty text reloads page 1 through OnSubmit, and in ID mode
        // OnSearchKeyChanged also shows the "please enter" tip.
        GameObjectHelper.GetComponent<InputFieldFix>(m_tran.Find("frame/searchText/InputField").gameObject).onEndEdit += OnSubmit;
        UGUIClickHandler.Get(m_btnClear).onPointerClick += onClickBtnClearHandler;

        UGUIClickHandler.Get(_mode_chk.gameObject).onPointerClick += OnModeChkClick;
        m_inputField.gameObject.GetComponent<InputFieldFix>().onEndEdit += OnSearchKeyChanged;
    }

    void OnModeChkClick(GameObject target, PointerEventData evt) {
        // Re-runs the search with the field's current text, using the toggle state as read when
        // the click is handled.
        OnSearchKeyChanged(m_inputField.text);
    }

    void OnSearchKeyChanged(string value) {
        // The text is trimmed before the checks. So " 42 " searches for ID 42 in ID mode, and
        // whitespace-only text counts as empty.
        value = value.Trim();
        if (_mode_chk.isOn) {
            if (value != "") {
                ulong id = 0;
                bool result = false;
                result = ulong.TryParse(value, out id);
                if (!result) {
                    TipsManager.Instance.showTips("输入ID格式错误");
                    return;
                }
                // If the text parses to 0, no request is sent and no tip is shown.
                if (id > 0) {
                    Singleton<ClubModel>.Instance.ReqFindGangs(id, null);
                }
            }
            else {
                TipsManager.Instance.showTips("请输入搜索内容");
            }
        }
        else {
            // In name mode, empty text sends nothing here; reloading the plain list on empty input
            // happens in OnSubmit.
            if (value != "") {
                Singleton<ClubModel>.Instance.ReqFindGangs(0, value.Trim());
            }
        }
    }

    void onClickBtnClearHandler(GameObject target, PointerEventData eventData) {
        // The clear button is hidden first; if the field is already empty, nothing else happens.
        m_btnClear.TrySetActive(false);
        if (string.IsNullOrEmpty(m_inputField.text)) {
            return;
        }
        m_inputField.text = "";
        // Page 1 is reloaded only while search results are showing (m_page 0). On a normal page,
        // clearing only empties the field.
        if (m_page == 0) {
            Singleton<ClubModel>.Instance.ReqGetGangList(1);
        }
    }

    void OnSubmit(string text) {
        // Checks the untrimmed text, so whitespace-only input does not reload the list.
        if (string.IsNullOrEmpty(text)) {
            Singleton<ClubModel>.Instance.ReqGetGangList(1);
        }
    }

    void onClickBtnJoinHandler(GameObject target, PointerEventData eventData) {
        if (m_selectData == null) {
            return;
        }
        // Full means equal counts; for example, 50 of 50 shows the "club is full" tip and sends
        // nothing.
        if (m_selectData.nGangMaxCount == m_selectData.nGangCount) {
            TipsManager.Instance.showTips("俱乐部已满");
            return;
        }
        Singleton<ClubModel>.Instance.ReqJoinGang(m_selectData.nGangID, false);
    }

    void onClickBtnCreateHandler(GameObject target, PointerEventData eventData) {
        UIManager.PopPanel<PanelClubCreate>(null, true, null, LayerType.POP, 0.75f);
    }

    void onClickBtnRightHandler(GameObject target, PointerEventData eventData) {
        // While search results are showing (m_page 0), either arrow returns to page 1 of the list
        // instead of moving.
        if (m_page == 0) {
            Singleton<ClubModel>.Instance.ReqGetGangList(1);
            return;
        }
        // For example, on page 2 of 5 this requests page 3; on page 5 of 5 it shows the last-page
        // tip.
        if (m_page < m_pageMax) {
            Singleton<ClubModel>.Instance.ReqGetGangList(m_page + 1);
        }
        else {
            TipsManager.Instance.showTips("已到最后一页");
        }
    }

    void onClickBtnLeftHandler(GameObject target, PointerEventData eventData) {
        if (m_page == 0) {
            Singleton<ClubModel>.Instance.ReqGetGangList(1);
            return;
        }
        // For example, page 3 requests page 2; page 1 shows the first-page tip.
        if (m_page > 1) {
            Singleton<ClubModel>.Instance.ReqGetGangList(m_page - 1);
        }
        else {
            TipsManager.Instance.showTips("已到第一页");
        }
    }

    void onClickBtnBackHandler(GameObject target, PointerEventData eventData) {
        HidePanel();
    }

    public override void OnShow() {
        // Requests page 1 and sets the page state to 1/1 until the reply arrives, then clears the
        // field and turns ID mode off.
        Singleton<ClubModel>.Instance.ReqGetGangList(1);
        showPageBtnControl();
        m_inputField.text = "";
        _mode_chk.isOn = false;
    }

    void Rec_find_gangs(rec_find_gangs data) {
        if (ProtoBufUtil.CheckNcode(data.nCode)) {
            List<GangInf> gangList = new List<GangInf>();
            // Each result is copied field by field into a new GangInf, so the grid and join
            // handler receive the same type as in the paged list.
            if (data.nGangInf != null && data.nGangInf.Count > 0) {
                // The clear button appears only when a search returns at least one club.
                m_btnClear.TrySetActive(true);
                for (int i = 0, len = data.nGangInf.Count; i < len; i++) {
                    GangInf g = new GangInf();
                    g.nGangCount = data.nGangInf[i].nGangCount;
                    g.nGangID = data.nGangInf[i].nGangID;
                    g.nGangLeaderIcon = data.nGangInf[i].nGangLeaderIcon;
                    g.nGangLeaderName = data.nGangInf[i].nGangLeaderName;
                    g.nGangLeaderPlayerId = data.nGangInf[i].nGangLeaderPlayerId;
                    g.nGangLeaderSex = data.nGangInf[i].nGangLeaderSex;
                    g.nGangLevel = data.nGangInf[i].nGangLevel;
                    g.nGangMaxCount = data.nGangInf[i].nGangMaxCount;
                    g.nGangName = data.nGangInf[i].nGangName;
                    g.nGangNotice = data.nGangInf[i].nGangNotice;
                    gangList.Add(g);
                }
                m_tipsNoList.TrySetActive(false);
            }
            else {
                gangList.Clear();
                TipsManager.Instance.showTips("没有搜索到相关俱乐部");
            }
            // Search results are always shown with page 0 and max 0. The label reads these as
            // "1/1", and the arrows treat them as search mode.
            showDataView(gangList, 0, 0);
        }
    }

    void Rec_get_gang_list(rec_get_gang_list data) {
        if (ProtoBufUtil.CheckNcode(data.nCode)) {
            // The "no clubs" tip is shown when the reply has no list or an empty one.
            m_tipsNoList.TrySetActive(data.nGangInf == null || data.nGangInf.Count == 0);
            showDataView(data.nGangInf, data.nPage, data.nMaxPage);
        }
    }
    /// <summary>
    /// 显示俱乐部列表
    /// </summary>
    /// <param name="nGangInf"></param>
    /// <param name="page"></param>
    /// <param name="pageMax"></param>
    void showDataView(List<GangInf> nGangInf, int page = 1, int pageMax = 1) {
        // A null list is replaced by an empty one, so the grid receives an empty array rather than
        // null.
        if (nGangInf == null) {
            nGangInf = new List<GangInf>();
        }
        m_gangList = nGangInf;
        m_dataGrid.Data = m_gangList.ToArray();
        showPageBtnControl(page, pageMax);
    }
    void showPageBtnControl(int page = 1, int pageMax = 1) {
        m_page = page;
        m_pageMax = pageMax;
        m_txtPage.text = page + "/" + pageMax;
        // A zero page or max replaces the label. For example, (0,0) from a search shows "1/1"
        // instead of "0/0", while m_page and m_pageMax still hold 0.
        if (page == 0 || pageMax == 0) {
            m_txtPage.text = "1/1";
        }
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
    /// 俱乐部列表Item
    /// </summary>
    public class ItemClubJoin : ItemRender {
        Text m_txtName;
        Text m_txtLevel;
        Text m_txtPlayer;
        Text m_txtNum;
        Text m_txtNo;
        RoleHeadItem m_imgRole;
        Image m_imgClub;
        GangInf m_data = null;
        GameObject m_bgUnSelect;
        GameObject m_bgSelect;
        Image m_imgSex;

        public override void Awake() {
            var transform = this.transform;

            m_txtName = transform.Find("TxtName").GetComponent<Text>();
            m_txtLevel = transform.Find("TxtLevel").GetComponent<Text>();
            m_txtPlayer = transform.Find("TxtPlayer").GetComponent<Text>();
            m_txtNum = transform.Find("TxtNum").GetComponent<Text>();
            m_txtNo = transform.Find("TxtNo").GetComponent<Text>();
            m_imgClub = transform.Find("ClubIcon/Icon").GetComponent<Image>();
            m_imgRole = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("RoleIcon").gameObject);
            m_bgUnSelect = transform.Find("BG").gameObject;
            m_bgSelect = transform.Find("Select").gameObject;
            m_imgSex = transform.Find("ImgSex").GetComponent<Image>();
        }

        protected override void OnSetData(object data) {
            m_data = data as GangInf;
            // There is no null check here, so the data passed in must be a GangInf.
            m_txtNo.text = m_data.nGangID + "";

            m_txtName.text = m_data.nGangName;

            m_txtLevel.text = "LV." + m_data.nGangLevel;

            m_txtPlayer.text = m_data.nGangLeaderName;

            m_txtNum.text = m_data.nGangCount + "/" + m_data.nGangMaxCount;

            //设置俱乐部的会长的头像和性别

            SetSelectItemBg();

            m_imgRole.data = new CDRoleHead(m_data.nGangLeaderIcon, m_data.nGangLeaderSex);
            m_txtPlayer.text = m_data.nGangLeaderName;
            m_imgSex.SetSprite(ResourceManager.LoadSexIcon(m_data.nGangLeaderSex, m_data.nGangLeaderGirlPrivil));
            m_imgSex.SetNativeSize();
        }

        public void SetSelectItemBg(ulong id = 0) {
            if (m_data != null) {
                // Shows the selected background only when the given ID equals this row's club ID;
                // it does nothing before any data has been set.
                m_bgSelect.TrySetActive(id == m_data.nGangID);
            }
        }
    }
}
