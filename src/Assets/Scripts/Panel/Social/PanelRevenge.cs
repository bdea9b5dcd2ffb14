/*
 * Lets the player pick a revenge target from two tabs: tab 1 lists players who acted against them
 * (ItemRevenge rows) and tab 2 lists friends (ItemRevengeFriend rows). OnShow may build a random
 * target from a rec_get_destory_target_inf parameter, then force-selects tab 1, which clears both
 * grids and asks SocialModel for the revenge list. Rec_get_revenge_list and Rec_get_friend_list
 * take the responses, drop any entry matching the random target, sort by nNice from highest to
 * lowest and fill the grids. The random target is put back only at the top of the revenge list.
 * Clicking a row's button dispatches panel_revenge_select_player_uid with that uid and closes the
 * panel.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PanelRevenge : BasePanel {
    /// <summary>
    /// Row for a player from the revenge list. It shows their last action and a count for each
    /// action type.
    /// </summary>
    public class ItemRevenge : ItemRender {
        private Image m_imgRoleIcon;
        private Text m_txtName;
        private Text m_txtDec;
        private GameObject m_btnSelect;
        private Text m_txtBtn;
        private Image m_imgBtn;
        private Text m_txtSteal;
        private Text m_txtDestroy;
        private Text m_txtShit;

        private string m_uid;

        public override void Awake() {
            Transform rootTrans = this.transform;
            this.m_imgRoleIcon = rootTrans.Find("RoleIcon/ImgRoleIcon").GetComponent<Image>();
            this.m_txtName = rootTrans.Find("TxtPlayer").GetComponent<Text>();
            this.m_txtDec = rootTrans.Find("TxtDec").GetComponent<Text>();
            this.m_btnSelect = rootTrans.Find("BtnRevenge").gameObject;
            this.m_txtBtn = rootTrans.Find("BtnRevenge/Text").GetComponent<Text>();
            this.m_imgBtn = rootTrans.Find("BtnRevenge").GetComponent<Image>();
            this.m_txtSteal = rootTrans.Find("ImgSteal/Text").GetComponent<Text>();
            this.m_txtShit = rootTrans.Find("ImgShit/Text").GetComponent<Text>();
            this.m_txtDestroy = rootTrans.Find("ImgDestroy/Text").GetComponent<Text>();
            UGUIClickHandler.Get(this.m_btnSelect).onPointerClick += this.onClickBtnSelectHandler;
        }

        private void onClickBtnSelectHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
            // Sends the chosen uid as an event, then closes the panel if it is open.
            GameDispatcher.Dispatch("panel_revenge_select_player_uid", m_uid);
            if (UIManager.IsOpen<PanelRevenge>()) {
                UIManager.GetPanel<PanelRevenge>().HidePanel();
            }
        }

        protected override void OnSetData(object data) {
            var itemData = data as protobuf.CRevengeObjInf;
            this.m_uid = itemData.nUID;
            ExtendFuncHelper.SetSprite(m_imgRoleIcon, ResourceManager.LoadRoleIcon((ulong)itemData.nIcon, itemData.nSex), "");
            m_txtName.text = itemData.nName;

            // "-1" marks the random target built in OnShow. It gets a random description from
            // REVENGE_RANDOM_DEC and the Button_p_s button style.
            if (itemData.nLastAct == "-1") {
                int index = UnityEngine.Random.Range(0, GameConst.REVENGE_RANDOM_DEC.Length);
                m_txtDec.text = GameConst.REVENGE_RANDOM_DEC[index];
                m_txtBtn.text = "随机";
                ExtendFuncHelper.SetSprite(m_imgBtn, ResourceManager.LoadSprite("Common", "Button_p_s"));
                m_txtBtn.color = new Color(229 / 255.0F, 234f / 255.0F, 1f);
            }
            else {
                m_txtBtn.text = "打砸";
                m_txtBtn.color = new Color(1f, 254f / 255.0F, 248f / 255.0F);
                // Loads the sprite only when the current one differs, because reused rows may
                // already show it.
                if (m_imgBtn.sprite.name != "button_O_s") {
                    ExtendFuncHelper.SetSprite(m_imgBtn, ResourceManager.LoadSprite("Common", "button_O_s"));
                }
                // nLastAct is an action code, optionally followed by '-' and a value. "2-500"
                // splits into "2" and "500" and reports that 500 gold beans were stolen. Codes
                // other than 1, 2 and 3 fall back to a random description.
                var objArr = itemData.nLastAct.Split('-');
                switch (objArr[0]) {
                    case "1":
                        m_txtDec.text = "给您丢了一坨粑粑";
                        break;
                    case "2":
                        m_txtDec.text = String.Format("偷取了{0}金豆", objArr[1]);
                        break;
                    case "3":
                        m_txtDec.text = "打砸了您的银行";
                        break;
                    default:
                        int index = UnityEngine.Random.Range(0, GameConst.REVENGE_RANDOM_DEC.Length);
                        m_txtDec.text = GameConst.REVENGE_RANDOM_DEC[index];
                        break;
                }
            }
            
            // nAct holds counts by position: index 0 for the shit label, 1 for steal and 2 for
            // destroy. Positions the list does not reach show 0, so nAct [4, 1] gives shit 4,
            // steal 1 and destroy 0.
            var count = itemData.nAct.Count;
            if (count >= 3) {
                this.m_txtDestroy.text = itemData.nAct[2] + "";
            }
            else {
                m_txtDestroy.text = "0";
            }
            if (count >= 2) {
                this.m_txtSteal.text = itemData.nAct[1] + "";
            }
            else {
                m_txtSteal.text = "0";
            }
            if (count >= 1) {
                this.m_txtShit.text = itemData.nAct[0] + "";
            }
            else {
                m_txtShit.text = "0";
            }
        }
    }
    /// <summary>
    /// Row for a friend. Its button behaves like ItemRevenge's, but it shows friendliness instead
    /// of the last action.
    /// </summary>
    public class ItemRevengeFriend : ItemRender {
        private Image m_imgRoleIcon;
        private Text m_txtName;
        private Text m_txtDec;
        private GameObject m_btnSelect;
        private Text m_txtBtn;
        private Image m_imgBtn;

        private string m_uid;

        public override void Awake() {
            Transform rootTrans = this.transform;
            this.m_imgRoleIcon = rootTrans.Find("RoleIcon/ImgRoleIcon").GetComponent<Image>();
            this.m_txtName = rootTrans.Find("TxtPlayer").GetComponent<Text>();
            this.m_txtDec = rootTrans.Find("TxtDec").GetComponent<Text>();
            this.m_btnSelect = rootTrans.Find("BtnRevenge").gameObject;
            this.m_txtBtn = rootTrans.Find("BtnRevenge/Text").GetComponent<Text>();
            this.m_imgBtn = rootTrans.Find("BtnRevenge").GetComponent<Image>();
            UGUIClickHandler.Get(this.m_btnSelect).onPointerClick += this.onClickBtnSelectHandler;
        }

        private void onClickBtnSelectHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
            GameDispatcher.Dispatch("panel_revenge_select_player_uid", m_uid);
            if (UIManager.IsOpen<PanelRevenge>()) {
                UIManager.GetPanel<PanelRevenge>().HidePanel();
            }
        }

        protected override void OnSetData(object data) {
            var itemData = data as protobuf.CFriendObjInf;
            this.m_uid = itemData.nUID;
            ExtendFuncHelper.SetSprite(m_imgRoleIcon, ResourceManager.LoadRoleIcon(itemData.nIcon, itemData.nSex), "");
            m_txtName.text = itemData.nName;
            // An nNice of int.MaxValue marks an entry to show as the random choice with a random
            // description. Any other value is shown as friendliness, so 35 gives "友好度35".
            if (itemData.nNice == int.MaxValue) {
                this.m_txtBtn.text = "随机";
                ExtendFuncHelper.SetSprite(m_imgBtn, ResourceManager.LoadSprite("Common", "Button_p_s"));
                m_txtBtn.color = new Color(229 / 255.0F, 234f / 255.0F, 1f);
                int index = UnityEngine.Random.Range(0, GameConst.REVENGE_RANDOM_DEC.Length);
                m_txtDec.text = GameConst.REVENGE_RANDOM_DEC[index];
            }
            else {
                m_txtDec.text = String.Format("友好度{0}", itemData.nNice);
                m_txtBtn.text = "打砸";
                m_txtBtn.color = new Color(1f, 254f / 255.0F, 248f / 255.0F);
                if (m_imgBtn.sprite.name != "button_O_s") {
                    ExtendFuncHelper.SetSprite(m_imgBtn, ResourceManager.LoadSprite("Common", "button_O_s"));
                }
            }
        }
    }
    

    //Transform
    private GameObject m_btnClose;

    private GameObject m_frameContent1;
    private GameObject m_item1;
    private GameObject m_content1;
    private DataGrid m_dataGrid1;


    private GameObject m_frameContent2;
    private GameObject m_item2;
    private GameObject m_content2;
    private DataGrid m_dataGrid2;

    private GameObject m_tabBtn;
    /// <summary>
    /// The tab currently shown: 1 for the revenge list, 2 for friends. selectTabBtn compares
    /// against it to skip reselecting the same tab.
    /// </summary>
    private int m_selectType = 1;

    /// <summary>
    /// Random target for the current showing, or null. Matching entries are removed from incoming
    /// lists, and it is placed first in the revenge list.
    /// </summary>
    private protobuf.CRevengeObjInf m_randomData;

    public PanelRevenge() {
        SetPanelPrefabPath("UI/Social/PanelRevenge");
        AddPreLoadRes("UI/Social/PanelRevenge", EResType.UI);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelLoadNoMask(true);
        SetTextureMask(true);
    }

    public override void Init() {
        this.m_btnClose = this.m_tran.Find("frame/btnClose").gameObject;

        this.m_item1 = this.m_tran.Find("frame/Content/DataGrid/Item").gameObject;
        ExtendFuncHelper.TrySetActive(this.m_item1, false);
        this.m_content1 = this.m_tran.Find("frame/Content/DataGrid").gameObject;
        this.m_dataGrid1 = GameObjectHelper.GetComponent<DataGrid>(m_content1);
        m_dataGrid1.SetItemRender(m_item1, typeof(PanelRevenge.ItemRevenge));

        this.m_frameContent1 = this.m_tran.Find("frame/Content").gameObject;

        this.m_item2 = this.m_tran.Find("frame/Content1/DataGrid/Item").gameObject;
        ExtendFuncHelper.TrySetActive(this.m_item2, false);
        this.m_content2 = this.m_tran.Find("frame/Content1/DataGrid").gameObject;
        this.m_dataGrid2 = GameObjectHelper.GetComponent<DataGrid>(m_content2);
        m_dataGrid2.SetItemRender(m_item2, typeof(PanelRevenge.ItemRevengeFriend));
        this.m_frameContent2 = this.m_tran.Find("frame/Content1").gameObject;
        this.m_tabBtn = this.m_tran.Find("frame/TabBtn").gameObject;
    }

    public override void InitEvent() {
        UGUIClickHandler.Get(this.m_btnClose).onPointerClick += this.onClickBtnCloseHandler;
        int count = m_tabBtn.transform.childCount;
        for (int i = 0; i < count; i++) {
            // Each tab child must be named with its tab number, because the click handler parses
            // the GameObject name with Int32.Parse. A non-numeric name throws FormatException.
            UGUIClickHandler.Get(m_tabBtn.transform.GetChild(i)).onPointerClick += this.onClickTabBtnHandler;
        }
    }

    private void onClickTabBtnHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
        var index = Int32.Parse(target.name);
        this.selectTabBtn(index);
    }
    private void onClickBtnCloseHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
        this.HidePanel();
    }

    /// <summary>
    /// Clicking the current tab does nothing. isForce bypasses that check and empties both grids,
    /// so the next selection of either tab requests fresh data.
    /// </summary>
    private void selectTabBtn(int type, bool isForce = false) {
        if (type == m_selectType && isForce == false) {
            return;
        }
        if (isForce) {
            this.m_dataGrid1.Data = new object[] { };
            m_dataGrid2.Data = new object[] { };
        }
        this.m_selectType = type;
        // Turns on the matching Toggle so the tab visuals also follow a selection made in code.
        m_tabBtn.transform.Find(type + "").GetComponent<Toggle>().isOn = true;

        // A type other than 1 or 2 hides both content frames and requests nothing.
        ExtendFuncHelper.TrySetActive(this.m_frameContent1, type == 1);
        ExtendFuncHelper.TrySetActive(this.m_frameContent2, type == 2);
        switch (type) {
            case 1:
                // Data is requested only while the grid is empty, so switching back to a filled
                // tab reuses its rows.
                if (m_dataGrid1.Data == null || m_dataGrid1.Data.Length == 0) {
                    Singleton<SocialModel>.Instance.Req_get_revenge_list();
                }
                break;
            case 2:
                if (m_dataGrid2.Data == null || m_dataGrid2.Data.Length == 0) {
                    Singleton<SocialModel>.Instance.Req_get_friend_list();
                }
                break;
            default:
                break;
        }
    }

    public override void OnShow() {
        this.m_randomData = null;
        // Only a rec_get_destory_target_inf parameter copies its icon, name, sex and uid. nLastAct
        // "-1" is what makes ItemRevenge render it as the random entry.
        if (m_params.Length > 0 && m_params[0] != null) {
            this.m_randomData = new protobuf.CRevengeObjInf();
            if (this.m_params[0] is protobuf.rec_get_destory_target_inf) {
                var protoData = (protobuf.rec_get_destory_target_inf)m_params[0];
                this.m_randomData.nIcon = protoData.nIcon;
                this.m_randomData.nName = protoData.nName;
                this.m_randomData.nSex = protoData.nSex;
                this.m_randomData.nUID = protoData.nUID;
                this.m_randomData.nLastAct = "-1";
            }
        }
        // Forced so that both grids are cleared and the revenge list is requested on every show,
        // even when tab 1 was already selected.
        selectTabBtn(1, true);

        
    }

    /// <summary>
    /// A response whose nCode fails CheckNcode is ignored, and the grid stays as it was.
    /// </summary>
    private void Rec_get_revenge_list(protobuf.rec_get_revenge_list data) {
        if (ProtoBufUtil.CheckNcode(data.nCode, true)) {
            if (this.m_randomData != null) {
                int count = data.nRevengeList.Count;
                // Removes only the first entry with the random target's uid. The break also stops
                // the loop from indexing past the shortened list.
                for (int i = 0; i < count; i++) {
                    if (data.nRevengeList[i].nUID == this.m_randomData.nUID) {
                        data.nRevengeList.RemoveAt(i);
                        break;
                    }
                }
            }
            // Higher nNice comes first, so nNice 5, 9, 2 becomes 9, 5, 2. List.Sort is not stable,
            // so rows with equal nNice may come back in any order.
            data.nRevengeList.Sort((a, b) => {
                if (a.nNice < b.nNice) {
                    return 1;
                }
                if (a.nNice == b.nNice) {
                    return 0;
                }
                return -1;
            });
            // Inserted after sorting so the random target stays at the top whatever its nNice.
            if (m_randomData != null) {
                data.nRevengeList.Insert(0, m_randomData);
            }

            this.m_dataGrid1.Data = data.nRevengeList.ToArray();
        }
    }
    
    /// <summary>
    /// Uses the same filtering and descending nNice sort as the revenge list, but does not add the
    /// random target back.
    /// </summary>
    private void Rec_get_friend_list(protobuf.rec_get_friend_list data) {
        if (ProtoBufUtil.CheckNcode(data.nCode, true)) {
            if (data.nFriendList != null && this.m_randomData != null) {
                var count = data.nFriendList.Count;
                for (int i = 0; i < count; i++) {
                    if (data.nFriendList[i].nUID == this.m_randomData.nUID) {
                        data.nFriendList.RemoveAt(i);
                        break;
                    }
                }
            }
            data.nFriendList.Sort((a, b) => {
                if (a.nNice < b.nNice) {
                    return 1;
                }
                if (a.nNice == b.nNice) {
                    return 0;
                }
                return -1;
            });

            m_dataGrid2.Data = data.nFriendList.ToArray();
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
