/*
 * Shows a selectable list of players to ask for factory help and sends the chosen uids. OnShow
 * reads the help-list response and a request type from the panel parameters, fills the DataGrid
 * with ItemRequest rows and shows the remaining request count. Clicking a row flips its selection,
 * and the grid's onItemSelected callback recounts every selected row, deselecting that row when
 * the count goes past the remaining quota. The send button collects the selected uids again and
 * passes them to FactoryModel.askForHelp, then hides the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelRequest : BasePanel {
    /// <summary>
    /// One grid row. It holds a player's uid and a selection flag that is shown by swapping the add
    /// and hook icons.
    /// </summary>
    public class ItemRequest : ItemRender {
        private Image m_imgRoleIcon;
        private Image m_imgSex;
        private Text m_txtName;
        private Text m_txtDec;
        private GameObject m_goAdd;
        private GameObject m_goHook;

        private bool m_isSelect;

        private string m_uid;

        public override void Awake() {
            Transform rootTrans = this.transform;
            this.m_imgRoleIcon = rootTrans.Find("RoleIcon/ImgRoleIcon").GetComponent<Image>();
            this.m_imgSex = rootTrans.Find("sex").GetComponent<Image>();
            this.m_txtName = rootTrans.Find("TxtPlayer").GetComponent<Text>();
            this.m_txtDec = rootTrans.Find("TxtDec").GetComponent<Text>();
            this.m_goAdd = rootTrans.Find("ImgAdd").gameObject;
            this.m_goHook = rootTrans.Find("ImgHook").gameObject;

            // The whole row is the click target, so tapping anywhere on it flips the selection.
            UGUIClickHandler.Get(base.gameObject).onPointerClick += this.onClickItemHandler;
        }

        private void onClickItemHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
            this.setSelect(!m_isSelect);
        }

        /// <summary>
        /// The add icon means unselected and the hook icon means selected. The two are always set
        /// to opposite states.
        /// </summary>
        public void setSelect(bool isSelect) {
            this.m_isSelect = isSelect;
            if (this.m_isSelect) {
                ExtendFuncHelper.TrySetActive(this.m_goAdd, false);
                ExtendFuncHelper.TrySetActive(this.m_goHook, true);
            }
            else {
                ExtendFuncHelper.TrySetActive(this.m_goAdd, true);
                ExtendFuncHelper.TrySetActive(this.m_goHook, false);
            }
        }

        public bool isSelect {
            get {
                return this.m_isSelect;
            }
        }

        public string uid {
            get {
                return this.m_uid;
            }
        }

        protected override void OnSetData(object data) {
            // Clears the selection first so a reused row never carries a tick over to new data.
            // Data of any other type leaves the previous uid and labels in place.
            setSelect(false);
            if (data is protobuf.CFactoryHelpInf) {
                var itemData = data as protobuf.CFactoryHelpInf;

                m_uid = itemData.nUID;
                m_txtName.text = itemData.nName;
                // For example, nLevel 12 shows as "LV.12".
                m_txtDec.text = "LV." + itemData.nLevel;
                ExtendFuncHelper.SetSprite(m_imgRoleIcon, ResourceManager.LoadRoleIcon((ulong)itemData.nIcon, itemData.nSex), "");
                // Resizes the icon to the loaded sprite's own pixel size.
                m_imgRoleIcon.SetNativeSize();
                ExtendFuncHelper.SetSprite(m_imgSex, ResourceManager.LoadSexIcon(itemData.nSex, itemData.nGirlPrivil), "");
            }
        }
    }

    //Transform
    private GameObject m_btnClose;
    private GameObject m_item;
    private GameObject m_content;
    private DataGrid m_dataGrid;

    private GameObject m_btnSend;

    private Text m_txtRemain;
    private Text m_txtDec;
    private Text m_txtTips;
    private Button m_btnLink;
    /// <summary>
    /// Set from the second panel parameter in OnShow. Only the factory type fills the list and the
    /// remain label.
    /// </summary>
    private EnumPanelRequestType m_type;
    /// <summary>
    /// Help requests still allowed (nLeft from the response) and the configured maximum, shown
    /// together as remain/max.
    /// </summary>
    private int m_remainTime = 0;
    private int m_maxTime = 0;

    public PanelRequest() {
        SetPanelPrefabPath("UI/Social/PanelRequest");
        AddPreLoadRes("UI/Social/PanelRequest", EResType.UI);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelLoadNoMask(true);
        SetTextureMask(true);
    }

    public override void Init() {
        this.m_btnClose = this.m_tran.Find("frame/btnClose").gameObject;
        this.m_item = this.m_tran.Find("frame/Content/DataGrid/Item").gameObject;
        ExtendFuncHelper.TrySetActive(this.m_item, false);
        this.m_content = this.m_tran.Find("frame/Content/DataGrid").gameObject;
        this.m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_content);
        // Every row cloned from the hidden template is driven by ItemRequest.
        m_dataGrid.SetItemRender(m_item, typeof(PanelRequest.ItemRequest));
        this.m_txtRemain = this.m_tran.Find("frame/TxtRemain").GetComponent<Text>();
        this.m_txtDec = this.m_tran.Find("frame/TxtDec").GetComponent<Text>();
        this.m_btnSend = this.m_tran.Find("frame/BtnRequest").gameObject;
        this.m_txtTips = this.m_tran.Find("frame/tips_txt").GetComponent<Text>();
        this.m_btnLink = this.m_tran.Find("frame/tips_txt/Button").GetComponent<Button>();
        this.m_dataGrid.onItemSelected = this.onItemSelected;
        this.m_dataGrid.autoSelectFirst = false;
    }

    /// <summary>
    /// Recounts all selected rows instead of keeping a running total. With 3 requests left, a
    /// maximum of 5 and 2 rows selected, the label reads 1/5. With 2 left and 3 selected, 2-3 is
    /// negative, so the label is left unchanged and the row behind renderData is deselected.
    /// </summary>
    private void onItemSelected(object renderData) {
        var selectList = getRequestUidList();
        if (this.m_remainTime - selectList.Count >= 0) {
            this.m_txtRemain.text = String.Format("剩余求助次数：{0}/{1}", m_remainTime - selectList.Count, m_maxTime);
            return;
        }
        // Finds the row by the position of its data in Data, which assumes ItemRenders is in the
        // same order as Data.
        var index = DataHelper.ToList<object>(m_dataGrid.Data).IndexOf(renderData);
        (m_dataGrid.ItemRenders[index] as ItemRequest).setSelect(false);
        TipsManager.Instance.showTips("选择的好友已经到上限");
    }

    public override void InitEvent() {
        UGUIClickHandler.Get(this.m_btnClose).onPointerClick += this.onClickBtnCloseHandler;
        UGUIClickHandler.Get(this.m_btnSend).onPointerClick += this.onClickBtnSendHandler;
        UGUIClickHandler.Get(m_btnLink.gameObject).onPointerClick += OnLinkBtnClick;
    }

    /// <summary>
    /// Closes this panel, then opens PanelSocial.
    /// </summary>
    private void OnLinkBtnClick(GameObject target, UnityEngine.EventSystems.PointerEventData evt) {
        HidePanel();
        UIManager.ShowPanel<PanelSocial>();
    }

    private void onClickBtnSendHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
        var selectList = getRequestUidList();
        // The quota is checked first, then an empty selection. Only a non-empty selection within
        // m_remainTime is sent.
        if (selectList.Count > m_remainTime) {
            TipsManager.Instance.showTips("您已经达到请求上限");
            return;
        }
        if (selectList.Count == 0) {
            TipsManager.Instance.showTips("请选择要发送请求的好友");
            return;
        }
        Singleton<FactoryModel>.Instance.askForHelp(selectList);
        this.HidePanel();
    }

    
    private void onClickBtnCloseHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
        this.HidePanel();
    }

    public override void OnShow() {
        // Needs both the response (index 0) and the request type (index 1). With fewer parameters
        // the panel keeps whatever it showed last.
        if (m_params.Length < 2) {
            return;
        }
        m_type = (EnumPanelRequestType)m_params[1];
        switch (m_type) {
            case EnumPanelRequestType.factory:
                var data = (protobuf.rec_get_help_list)m_params[0];
                m_dataGrid.Data = data.nHelpList.ToArray();
                m_remainTime = data.nLeft;
                m_maxTime = Configtb_system_param.FactoryHelpRequestLimit;
                showRemainInfo();
                m_txtDec.text = "请求好友清洁您的银行！";
                // The tip, with its button leading to the social panel, is visible only when the
                // response lists no helpers.
                ExtendFuncHelper.TrySetActive(m_txtTips.gameObject, data.nHelpList.Count == 0);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Returns the uids of the selected rows in ItemRenders order. An empty Data returns an empty
    /// list right away, and renders that are not ItemRequest are skipped.
    /// </summary>
    private List<string> getRequestUidList() {
        var uidList = new List<string>();
        if (m_dataGrid.Data.Length == 0) {
            return uidList;
        }
        foreach (ItemRender render in m_dataGrid.ItemRenders) {
            var item = render as ItemRequest;
            if (item != null && item.isSelect) {
                uidList.Add(item.uid);
            }
        }
        return uidList;
    }

    /// <summary>
    /// Only the factory type writes the label. Pet and any other type leave it unchanged.
    /// </summary>
    private void showRemainInfo() {
        switch (m_type) {
            case EnumPanelRequestType.factory:
                m_txtRemain.text = String.Format("剩余求助次数：{0}/{1}", m_remainTime, m_maxTime);
                break;
            case EnumPanelRequestType.pet:
            default:
                return;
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
}
