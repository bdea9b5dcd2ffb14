/*
 * Shows a player's social interaction log as a small, collapsed list of recent names or as an
 * expanded panel with three tabbed grids. Rec_get_interact_list fills the shared _intercat_data
 * list from a server reply, sorts it newest first and caches it. OnShow either requests fresh data
 * or reuses that cache. UpdateMinFrame and UpdateMaxFrame then render the same list: the first
 * keeps one row per uid, the second filters by the selected type tab and filter tab. Clicking a
 * row in either view opens PanelPersonalHomePage for that uid.
 */
using protobuf;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;
using DG.Tweening;

public class PanelSocialRecord : BasePanel
{
    #region enum
    /// <summary>
    /// Which of the two frames is visible; ShowFrameType keeps exactly one of FrameMin and FrameMax
    /// active.
    /// </summary>
    public enum EnumFrameType
    {
        minFrame = 1,
        maxFrame = 2,
    }
    /// <summary>
    /// The values 1 and 2 match the type tags Rec_get_interact_list gives to its two server lists.
    /// UpdateMaxFrame treats record (3), or no selected tab (0), as "show every type".
    /// </summary>
    public enum EnumContentType
    {
        enemy = 1,
        friend,
        record,
    }
    #endregion
    #region member
    private GameObject m_btnClose;
    private GameObject m_btnExtend;
    private GameObject m_frameMin;
    private GameObject m_frameMax;
    /// <summary>
    /// Container for the collapsed list. Its first child is the row template that UpdateMinFrame
    /// clones.
    /// </summary>
    private Transform m_min_gd;

    private GameObject m_goGridEnemy;
    private DataGrid m_gridEnemy;
    private GameObject m_itemEnemy;

    private GameObject m_goGridRecord;
    private DataGrid m_gridRecord;
    private GameObject m_itemRecord;

    private GameObject m_goGridFriend;
    private DataGrid m_gridFriend;
    private GameObject m_itemFriend;

    /// <summary>
    /// Shown only when the current grid has no rows; UpdateMaxFrame picks its text per tab.
    /// </summary>
    private Text _tips_txt;

    private ToggleGroup _type_selector;
    private ToggleGroup _filter_selector;

    /// <summary>
    /// All interaction entries, newest first once filled by Rec_get_interact_list. It is the single
    /// source for both frames and the object stored in the SocialModel cache.
    /// </summary>
    private List<CDIntercatData> _intercat_data = new List<CDIntercatData>();
    #endregion
    #region class
    #region Item Class
    /// <summary>
    /// Row in the enemy grid. It fills its widgets from the CDIntercatData that the DataGrid
    /// assigns as render data.
    /// </summary>
    public class ItemSocialEnemy : ItemRender
    {
        private Image m_imgRoleIcon;
        private Text m_txtName;
        private Text m_txtDec;
        private Text m_txtCup;
        private Image m_imgSex;
        private GameObject m_btnPublish;
        public PanelSocialRecord.CDIntercatData data { get { return m_renderData as PanelSocialRecord.CDIntercatData; } }
        /// <summary>
        /// Caches child widgets by fixed prefab paths, so a renamed child in the prefab fails here.
        /// The publish button is hidden for every row.
        /// </summary>
        public override void Awake()
        {
            var go = transform;

            m_imgRoleIcon = go.Find("RoleIcon/ImgRoleIcon").GetComponent<Image>();
            m_txtName = go.Find("TxtPlayer").GetComponent<Text>();
            m_txtDec = go.Find("TxtDec").GetComponent<Text>();
            m_btnPublish = go.Find("BtnPublish").gameObject;
            m_txtCup = go.Find("CupInfo/Text").GetComponent<Text>();
            m_imgSex = go.Find("ImgSex").GetComponent<Image>();

            ExtendFuncHelper.TrySetActive(m_btnPublish.gameObject, false);
        }

        /// <summary>
        /// Reads the record through the data property (m_renderData) instead of the parameter, and
        /// leaves the row unchanged if it is not a CDIntercatData. The role icon depends on both
        /// icon id and sex.
        /// </summary>
        protected override void OnSetData(object data)
        {
            CDIntercatData dataItem = this.data;
            if (dataItem == null)
            {
                return;
            }

            ExtendFuncHelper.SetSprite(m_imgRoleIcon, ResourceManager.LoadRoleIcon(dataItem.icon, (int)dataItem.sex));
            ExtendFuncHelper.SetSprite(m_imgSex, ResourceManager.LoadSexIcon((int)dataItem.sex));
            m_imgSex.SetNativeSize();
            m_txtName.text = dataItem.name;
            m_txtCup.text = dataItem.cup.ToString();
            m_txtDec.text = dataItem.GetActLog();
        }
    }
    #endregion
    #region CDIntercatData
    /// <summary>
    /// One interaction entry parsed from an '@'-separated string. Type 1 marks entries from the
    /// server's nice list and type 2 entries from its hate list.
    /// </summary>
    public class CDIntercatData
    {

        public int type;
        public string uid;
        public string name;
        public int sex;
        public ulong icon;
        public int cup;
        public long time;
        public int act;
        public string val1;
        public string val2;
        public CDIntercatData(string json, int type)
        {
            this.type = type;
            if (!string.IsNullOrEmpty(json))
            {
                var values = json.Split('@');
                uid = values[0];
                name = values[1];
                // Sex is parsed as a float and truncated, so "1.0" becomes 1. TryParse writes 0 on
                // failure, so an unparsable field yields 0 rather than the initial 1.
                float float_sex = 1;
                float.TryParse(values[2], out float_sex);
                sex = (int)float_sex;
                ulong.TryParse(values[3], out icon);

                int.TryParse(values[4], out cup);
                long.TryParse(values[5], out time);
                int.TryParse(values[6], out act);
                if (values.Length > 7)
                {
                    val1 = values[7];
                }
                if (values.Length > 8)
                {
                    val2 = values[8];
                }
            }
        }

        /// <summary>
        /// Maps act 1 through 10 to a display sentence. Acts 2 and 4 insert val1 (and val2 for act
        /// 2), acts 3 and 10 insert the entry's own name, and act 8 inserts
        /// Configtb_system_param.EnergyPerGet. Any other act returns an empty string.
        /// </summary>
        public string GetActLog()
        {
            string log = "";
            switch (act)
            {
                case 1:
                    log = "向您扔了1坨粑粑！";
                    break;
                case 2:
                    log = string.Format("打砸了您，抢夺{0}点券并造成{1}%破坏！", val1, val2);
                    break;
                case 3:
                    log = string.Format("您抵御了【{0}】的攻击，没有造成损失！", name);
                    break;
                case 4:
                    log = string.Format("偷取了{0}金豆！", val1);
                    break;
                case 5:
                    log = "对您发起了通缉！";
                    break;
                case 6:
                    log = "向您赠送1朵玫瑰！";
                    break;
                case 7:
                    log = "在幸运大转盘中向您赠送了1个随机礼包！";
                    break;
                case 8:
                    log = string.Format("向您赠送了{0}点能量！", Configtb_system_param.EnergyPerGet);
                    break;
                case 9:
                    log = "帮助您清洁了1坨粑粑！";
                    break;
                case 10:
                    log = string.Format("您抵御了【{0}】的偷取，没有造成损失！", name);
                    break;
            }
            return log;
        }
    }
    #endregion
    #region ItemSocialFriend
    /// <summary>
    /// Row in the friend grid. The follow button and the tip text are hidden in Awake, so only the
    /// chat button receives clicks by default.
    /// </summary>
    public class ItemSocialFriend : ItemRender
    {
        private Image m_imgRoleIcon;
        private Text m_txtName;
        private Text m_txtDec;
        private Text m_txtCup;
        private Text m_txtTip;
        private Image m_imgSex;
        private GameObject m_btnChat;
        private GameObject m_btnAttention;
        public PanelSocialRecord.CDIntercatData data { get { return m_renderData as PanelSocialRecord.CDIntercatData; } }
        public override void Awake()
        {
            var go = transform;

            m_imgRoleIcon = go.Find("RoleIcon/ImgRoleIcon").GetComponent<Image>();
            m_txtName = go.Find("TxtPlayer").GetComponent<Text>();
            m_txtDec = go.Find("TxtDec").GetComponent<Text>();
            m_btnChat = go.Find("BtnChat").gameObject;
            m_btnAttention = go.Find("BtnAttention").gameObject;
            m_txtCup = go.Find("CupInfo/Text").GetComponent<Text>();
            m_txtTip = go.Find("tip_txt").GetComponent<Text>();
            m_imgSex = go.Find("ImgSex").GetComponent<Image>();

            UGUIClickHandler.Get(m_btnAttention).onPointerClick += OnFollowBtnClick;
            // The extra 1f argument to UGUIClickHandler.Get applies only to the chat button, not
            // to the follow button.
            UGUIClickHandler.Get(m_btnChat, 1f).onPointerClick += OnChatBtnClick;

            ExtendFuncHelper.TrySetActive(m_btnAttention.gameObject, false);
            ExtendFuncHelper.TrySetActive(m_txtTip.gameObject, false);
        }

        protected override void OnSetData(object data)
        {
            CDIntercatData dataItem = this.data;
            if (dataItem == null)
            {
                return;
            }
            ExtendFuncHelper.SetSprite(m_imgRoleIcon, ResourceManager.LoadRoleIcon(dataItem.icon, (int)dataItem.sex));
            ExtendFuncHelper.SetSprite(m_imgSex, ResourceManager.LoadSexIcon((int)dataItem.sex));
            m_imgSex.SetNativeSize();
            m_txtName.text = dataItem.name;
            m_txtCup.text = dataItem.cup.ToString();
            m_txtDec.text = dataItem.GetActLog();
        }

        /// <summary>
        /// Sends a follow request for this row's uid with the argument 1. It does nothing before
        /// data is assigned.
        /// </summary>
        private void OnFollowBtnClick(GameObject target, PointerEventData eventData)
        {
            if (this.data == null)
            {
                return;
            }
            SocialModel.Instance.Req_follow(this.data.uid, 1);
        }

        private void OnChatBtnClick(GameObject target, PointerEventData eventData)
        {
            if (this.data == null)
            {
                return;
            }
        }
    }
    #endregion
    #region ItemSocialRecord
    /// <summary>
    /// Row in the record grid. It differs from the enemy row by also showing a date.
    /// </summary>
    public class ItemSocialRecord : ItemRender
    {
        private Image m_imgRoleIcon;
        private Text m_txtName;
        private Text m_txtDec;
        private Text m_txtDate;
        private Text m_txtCup;
        private Image m_imgSex;
        public PanelSocialRecord.CDIntercatData data { get { return m_renderData as PanelSocialRecord.CDIntercatData; } }
        public override void Awake()
        {
            var go = transform;

            m_imgRoleIcon = go.Find("RoleIcon/ImgRoleIcon").GetComponent<Image>();
            m_txtName = go.Find("TxtPlayer").GetComponent<Text>();
            m_txtDec = go.Find("TxtDec").GetComponent<Text>();

            m_txtCup = go.Find("CupInfo/Text").GetComponent<Text>();
            m_imgSex = go.Find("ImgSex").GetComponent<Image>();
            m_txtDate = go.Find("TxtDate").GetComponent<Text>();
        }

        protected override void OnSetData(object data)
        {
            CDIntercatData dataItem = this.data;
            if (dataItem == null)
            {
                return;
            }

            ExtendFuncHelper.SetSprite(m_imgRoleIcon, ResourceManager.LoadRoleIcon(dataItem.icon, (int)dataItem.sex));
            ExtendFuncHelper.SetSprite(m_imgSex, ResourceManager.LoadSexIcon((int)dataItem.sex));
            m_imgSex.SetNativeSize();
            m_txtName.text = dataItem.name;
            m_txtCup.text = dataItem.cup.ToString();
            m_txtDec.text = dataItem.GetActLog();
            // The time is narrowed to uint before TimeUtil converts it, then formatted as
            // two-digit year/month/day.
            m_txtDate.text = TimeUtil.GetTime((uint)dataItem.time).ToString("yy/MM/dd");
        }
    }
    #endregion
    #endregion
    #region init
    /// <summary>
    /// Registers the prefab and preloads the role-icon atlas, which the row renders use for
    /// portraits. The panel loads without a mask.
    /// </summary>
    public PanelSocialRecord()
    {
        SetPanelPrefabPath("UI/Social/PanelSocialRecord");
        AddPreLoadRes("Atlas/RoleIcon", EResType.Atlas);
        AddPreLoadRes("UI/Social/PanelSocialRecord", EResType.UI);
        SetPanelLoadNoMask(true);
    }

    /// <summary>
    /// The collapse button is the BtnExtend inside FrameMax, while m_btnExtend is the BtnExtend
    /// inside FrameMin. Both are found by path.
    /// </summary>
    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/FrameMax/BtnExtend").gameObject;
        m_btnExtend = m_tran.Find("frame/FrameMin/BtnExtend").gameObject;
        m_frameMax = m_tran.Find("frame/FrameMax").gameObject;
        m_frameMin = m_tran.Find("frame/FrameMin").gameObject;
        m_min_gd = m_tran.Find("frame/FrameMin/Content");

        m_goGridEnemy = m_tran.Find("frame/FrameMax/EnemyContent").gameObject;
        m_gridEnemy = GameObjectHelper.GetComponent<DataGrid>(m_goGridEnemy.transform.Find("Content/DataGrid").gameObject);
        m_itemEnemy = m_tran.Find("frame/FrameMax/EnemyContent/Content/DataGrid/Item").gameObject;
        // Each grid's template Item is hidden and registered as the prototype for its render
        // class. autoSelectFirst is cleared on all three grids, whose selection InitEvent routes
        // to OnItemClick.
        ExtendFuncHelper.TrySetActive(m_itemEnemy.gameObject, false);
        m_gridEnemy.SetItemRender(m_itemEnemy, typeof(ItemSocialEnemy));
        m_gridEnemy.autoSelectFirst = false;

        m_goGridRecord = m_tran.Find("frame/FrameMax/RecordContent").gameObject;
        m_gridRecord = GameObjectHelper.GetComponent<DataGrid>(m_goGridRecord.transform.Find("Content/DataGrid").gameObject);
        m_itemRecord = m_tran.Find("frame/FrameMax/RecordContent/Content/DataGrid/Item").gameObject;
        ExtendFuncHelper.TrySetActive(m_itemRecord.gameObject, false);
        m_gridRecord.SetItemRender(m_itemRecord, typeof(ItemSocialRecord));
        m_gridRecord.autoSelectFirst = false;

        m_goGridFriend = m_tran.Find("frame/FrameMax/FriendContent").gameObject;
        m_gridFriend = GameObjectHelper.GetComponent<DataGrid>(m_goGridFriend.transform.Find("Content/DataGrid").gameObject);
        m_itemFriend = m_tran.Find("frame/FrameMax/FriendContent/Content/DataGrid/Item").gameObject;
        ExtendFuncHelper.TrySetActive(m_itemFriend.gameObject, false);
        m_gridFriend.SetItemRender(m_itemFriend, typeof(ItemSocialFriend));
        m_gridFriend.autoSelectFirst = false;

        _tips_txt = m_tran.Find("frame/FrameMax/Tips").GetComponent<Text>();

        _type_selector = m_tran.Find("frame/FrameMax/TabBtnHorizontal").GetComponent<ToggleGroup>();
        _filter_selector = m_tran.Find("frame/FrameMax/TabBtnVertial").GetComponent<ToggleGroup>();
    }

    /// <summary>
    /// Every child of both tab groups triggers UpdateMaxFrame. Only the first collapsed-list row is
    /// wired here; UpdateMinFrame wires each clone it creates.
    /// </summary>
    public override void InitEvent()
    {
        m_gridRecord.onItemSelected = OnItemClick;
        m_gridEnemy.onItemSelected = OnItemClick;
        m_gridFriend.onItemSelected = OnItemClick;

        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
        UGUIClickHandler.Get(m_btnExtend).onPointerClick += onClickBtnExtendHandler;

        for (int i = 0; i < _type_selector.transform.childCount; ++i)
        {
            UGUIClickHandler.Get(_type_selector.transform.GetChild(i)).onPointerClick += OnTabTypeClick;
        }
        for (int i = 0; i < _filter_selector.transform.childCount; ++i)
        {
            UGUIClickHandler.Get(_filter_selector.transform.GetChild(i)).onPointerClick += OnTabTimeClick;
        }
        UGUIClickHandler.Get(m_min_gd.GetChild(0)).onPointerClick += OnClickMinListItem;
    }

    /// <summary>
    /// Opens the personal home page keyed by uid, passing 0 as the numeric part of the KeyValue.
    /// Rows without a uid are ignored.
    /// </summary>
    private void OnItemClick(object render_data)
    {
        CDIntercatData cDIntercatData = (render_data as CDIntercatData);
        if (cDIntercatData != null && !string.IsNullOrEmpty(cDIntercatData.uid))
        {
            UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(0, cDIntercatData.uid) }, true);
        }
    }
    #endregion
    #region event
    private void OnTabTypeClick(GameObject target, PointerEventData evt)
    {
        UpdateMaxFrame();
    }
    private void OnTabTimeClick(GameObject target, PointerEventData evt)
    {
        UpdateMaxFrame();
    }

    private void onClickBtnExtendHandler(GameObject target, PointerEventData eventData)
    {
        ShowFrameType(EnumFrameType.maxFrame);
    }
    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        ShowFrameType(EnumFrameType.minFrame);
    }
    #endregion
    #region logic
    /// <summary>
    /// Returns without changes when the panel has no transform yet. Unknown values fall through to
    /// the default case and leave both frames as they are.
    /// </summary>
    public void ShowFrameType(EnumFrameType type)
    {
        if (this.transform == null)
        {
            return;
        }
        switch (type)
        {
            default:
                break;
            case EnumFrameType.minFrame:
                {
                    ExtendFuncHelper.TrySetActive(m_frameMax, false);
                    ExtendFuncHelper.TrySetActive(m_frameMin, true);
                }
                break;
            case EnumFrameType.maxFrame:
                {
                    ExtendFuncHelper.TrySetActive(m_frameMax, true);
                    ExtendFuncHelper.TrySetActive(m_frameMin, false);
                }
                break;
        }
    }

    /// <summary>
    /// Always starts collapsed. When ModelReqManager.Enquire returns true a fresh list is
    /// requested. Otherwise the cached list, if any, is rendered directly, with the newest entry's
    /// type passed as the initial filter.
    /// </summary>
    public override void OnShow()
    {
        ShowFrameType(EnumFrameType.minFrame);
        if (ModelReqManager.Instance.Enquire(ModelReqManager.ModelType.SocialRecord))
        {
            SocialModel.Instance.Req_interact_list();
        }
        else
        {
            var result = SocialModel.Instance.GetCache(ModelReqManager.ModelType.SocialRecord.ToString());
            if (result != null)
            {
                _intercat_data = (List<CDIntercatData>)result;
                UpdateMinFrame();
                UpdateMaxFrame(_intercat_data.Count > 0 ? _intercat_data[0].type : 0);
            }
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
    /// Builds the collapsed list from the first entry seen per uid, which is the newest one because
    /// the data is sorted by descending time. Each row's GameObject name stores the uid for
    /// OnClickMinListItem.
    /// </summary>
    private void UpdateMinFrame()
    {
        List<string> uids = new List<string>();
        List<CDIntercatData> data = new List<CDIntercatData>();
        foreach (var item in _intercat_data)
        {
            if (uids.IndexOf(item.uid) == -1)
            {
                uids.Add(item.uid);
                data.Add(item);
            }
        }

        var item_pb = m_min_gd.GetChild(0).gameObject;

        // Rows processed = data count, raised to the current child count and capped at 4. With 1
        // child and 6 uids, 4 rows are shown. With 0 uids the template is still processed, then
        // hidden.
        int count = Mathf.Clamp(data.Count, m_min_gd.childCount, 4);

        for (int i = 0; i < count; ++i)
        {
            RectTransform item;
            if (i < m_min_gd.childCount)
            {
                item = ExtendFuncHelper.GetRectTransform(m_min_gd.GetChild(i).gameObject);
            }
            else
            {
                item = ExtendFuncHelper.GetRectTransform(UIHelper.Instantiate(item_pb));
                item.SetParent(m_min_gd, false);
                // Clones are stacked downward by their own height, so row i sits at y = -i ×
                // height.
                item.anchoredPosition = new Vector2(item.anchoredPosition.x, -i * item.sizeDelta.y);
                UGUIClickHandler.Get(item).onPointerClick += OnClickMinListItem;
            }
            if (i < data.Count)
            {
                ExtendFuncHelper.TrySetActive(item.gameObject, true);
                item.name = data[i].uid;
                Text txt = item.Find("Text").GetComponent<Text>();
                txt.text = MyUtil.CutString(data[i].name, 10, true);
            }
            else
            {
                // Unused rows get an "Item_" name so that a click on them is ignored, even if they
                // were visible before.
                item.name = "Item_" + i;
                ExtendFuncHelper.TrySetActive(item.gameObject, false);
            }
        }
    }

    /// <summary>
    /// The uid is read back from the clicked row's name. Template-style names are skipped so that
    /// hidden or empty rows open nothing.
    /// </summary>
    private void OnClickMinListItem(GameObject target, PointerEventData evt)
    {
        var peer_uid = target.name;
        if (!string.IsNullOrEmpty(peer_uid) && !peer_uid.StartsWith("Item_"))
        {
            UIManager.PopPanel<PanelPersonalHomePage>(new object[] { new KeyValue<ulong, string>(0, peer_uid) }, true);
        }
    }

    /// <summary>
    /// The type tab and filter tab are read from the ToggleGroups, whose toggle names must parse as
    /// integers. A positive filter_value argument instead forces the filter tabs so that only the
    /// toggle with that name is on.
    /// </summary>
    private void UpdateMaxFrame(int filter_value = 0)
    {
        int content_type = 0;
        foreach (Toggle toggle in _type_selector.ActiveToggles())
        {
            if (toggle.isOn)
            {
                content_type = int.Parse(toggle.name);
                break;
            }
        }

        if (filter_value > 0)
        {
            foreach (Toggle toggle in _filter_selector.GetComponentsInChildren<Toggle>())
            {
                if (toggle.name == filter_value.ToString())
                {
                    toggle.isOn = true;
                }
                else
                {
                    toggle.isOn = false;
                }
            }
        }
        else
        {
            foreach (Toggle toggle in _filter_selector.ActiveToggles())
            {
                if (toggle.isOn)
                {
                    filter_value = int.Parse(toggle.name);
                    break;
                }
            }
        }
        // Shows one of the three grids and sets the empty-list tip. The enemy tip text also
        // depends on whether the filter is 1.
        DataGrid data_grid = null;
        if (content_type == 1)
        {
            ExtendFuncHelper.TrySetActive(m_goGridEnemy, false);
            ExtendFuncHelper.TrySetActive(m_goGridFriend, true);
            ExtendFuncHelper.TrySetActive(m_goGridRecord, false);
            data_grid = m_gridFriend;
            _tips_txt.text = "暂无玩家示好！";
        }
        else if (content_type == 2)
        {
            ExtendFuncHelper.TrySetActive(m_goGridEnemy, true);
            ExtendFuncHelper.TrySetActive(m_goGridFriend, false);
            ExtendFuncHelper.TrySetActive(m_goGridRecord, false);
            data_grid = m_gridEnemy;
            _tips_txt.text = filter_value == 1 ? "本周暂无恶人上榜！" : "暂无恶人上榜！";
        }
        else
        {
            ExtendFuncHelper.TrySetActive(m_goGridEnemy, false);
            ExtendFuncHelper.TrySetActive(m_goGridFriend, false);
            ExtendFuncHelper.TrySetActive(m_goGridRecord, true);
            data_grid = m_gridRecord;
            _tips_txt.text = "暂无记录";
        }
        List<CDIntercatData> list = new List<CDIntercatData>();
        foreach (CDIntercatData item in _intercat_data)
        {
            // An entry passes when its type equals the selected tab or the tab is record/none, and
            // when the filter is 0 or equals its type. For example, the record tab with filter 2
            // shows only hate-list entries.
            if (item.type == content_type || content_type == (int)EnumContentType.record || content_type == 0)
            {
                if (filter_value == 0 || item.type == filter_value)
                {
                    list.Add(item);
                }
            }
        }
        data_grid.Data = list.ToArray();

        ExtendFuncHelper.TrySetActive(_tips_txt.gameObject, list.Count == 0);
    }
    #endregion
    #region Protocal
    /// <summary>
    /// Rebuilds the whole list from the reply, tagging nice-list strings with 1 and hate-list
    /// strings with 2. It then sorts by descending time, redraws both frames and stores the list in
    /// the SocialModel cache that OnShow reads.
    /// </summary>
    private void Rec_get_interact_list(rec_get_interact_list rmo)
    {
        _intercat_data.Clear();
        foreach (var item in rmo.nInteractNiceList)
        {
            _intercat_data.Add(new CDIntercatData(item, 1));
        }
        foreach (var item in rmo.nHateList)
        {
            _intercat_data.Add(new CDIntercatData(item, 2));
        }
        _intercat_data.Sort((a, b) =>
        {
            return (int)(b.time - a.time);
        });
        UpdateMinFrame();
        UpdateMaxFrame(_intercat_data.Count > 0 ? _intercat_data[0].type : 0);
        SocialModel.Instance.SetCache(ModelReqManager.ModelType.SocialRecord.ToString(), _intercat_data);
    }
    #endregion
}
