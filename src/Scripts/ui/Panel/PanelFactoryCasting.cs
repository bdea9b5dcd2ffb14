/*
 * Shows the factory's casting workshop slots as a grid, with a popup for choosing a casting type
 * and a button that collects cached gold. updateView reads factoryData from the FactoryModel
 * singleton. getItemFactoryCastingData turns the server slot list and the system parameters into
 * display entries, and the main DataGrid draws each entry with ItemFactoryCasting. A ready slot's
 * put button sends "factory_work_space_put_bean" with its position, and the panel opens the
 * ItemTypeSelect popup beside it. Choosing an option checks the bank level and bean cost, and may
 * warn about pollution, before calling beginMint. Init must run before InitEvent, because
 * InitEvent hooks up m_goTypeSelect and m_btnGet.
 */
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using System;

public class PanelFactoryCasting : BasePanel {
    /// <summary>
    /// Display states of a slot. working, wait and free come from the server's nSta; ready marks
    /// the first free slot; close is a slot locked behind a bank level; add is the next slot that
    /// can be bought.
    /// </summary>
    public enum WorkShopStatus {
        working,
        ready,
        wait,
        free,
        close,
        add,
    }

    /// <summary>
    /// One grid entry. For close, limitLevel is the bank level needed; for add, it is the price,
    /// checked against nGold. Close and add entries have no data.
    /// </summary>
    public class ItemFactoryCastingData {
        public WorkShopStatus status;
        public int limitLevel;
        public CFactoryMintInf data;
    }

    /// <summary>
    /// Draws one slot by showing only the tip group that matches its status. A working slot also
    /// counts its remaining seconds down locally in Update.
    /// </summary>
    public class ItemFactoryCasting:ItemRender {
        GameObject m_itemBg;
        GameObject m_tipBuy;
        Text m_txtTipBuy;
        GameObject m_tipOpen;
        Text m_txtTipOpen;
        GameObject m_tipStatus;
        Text m_txtTipStatus;
        Text m_txtTipStatus1;
        Text m_txtGetNum;
        GameObject m_tipPut;
        GameObject m_btnPut;
        GameObject m_btnBuy;
        Text m_txtServer;
        GameObject m_tipFree;
        ItemFactoryCastingData m_itemData;
        Configtb_casting_workshopLine m_cfg;
        Image m_imgRole;
        Image m_imgType;
        /// <summary>
        /// Remaining seconds for the local countdown; -1 means this entry has no countdown.
        /// </summary>
        int m_leftTime = -1;
        /// <summary>
        /// Frame time added up since the last one-second tick.
        /// </summary>
        float clickTime;

        public override void Awake() {
            Transform t = transform;
            m_tipBuy = t.Find("TipBuy").gameObject;
            m_txtTipBuy = t.Find("TipBuy/Text").GetComponent<Text>();
            m_btnBuy = t.Find("TipBuy/BtnBuy").gameObject;

            m_tipStatus = t.Find("TipStatus").gameObject;
            m_txtTipStatus = t.Find("TipStatus/Text").GetComponent<Text>();
            m_txtTipStatus1 = t.Find("TipStatus/TextTip").GetComponent<Text>();
            m_txtGetNum = t.Find("TipStatus/TextGet").GetComponent<Text>();

            m_tipOpen = t.Find("TipOpen").gameObject;
            m_txtTipOpen = t.Find("TipOpen/Text").GetComponent<Text>();

            m_btnPut = t.Find("TipPut/BtnPut").gameObject;
            m_tipPut = t.Find("TipPut").gameObject;
            m_txtServer = t.Find("TipPut/TxtServer").GetComponent<Text>();

            m_tipFree = t.Find("TipFree").gameObject;

            m_itemBg = t.Find("Bg").gameObject;
            m_imgRole = t.Find("Bg/RoleIcon").GetComponent<Image>();
            m_imgType = t.Find("Bg/ImgType").GetComponent<Image>();
            
            // Handlers are attached once in Awake, while OnSetData may run many times on the same
            // render.
            UGUIClickHandler.Get(m_btnPut).onPointerClick += onClickBtnPutHandler;
            UGUIClickHandler.Get(m_btnBuy).onPointerClick += onClickBtnBuyHandler;
        }

        void onClickBtnBuyHandler(GameObject target, PointerEventData eventData) {
            // For an add entry limitLevel is the price. Gold is checked only inside the confirm
            // callback, so a shortfall shows a tip and no request is sent.
            UIManager.ShowTipPanel(string.Format("您确定花费{0}点券开启1个新的接待窗口吗？", m_itemData.limitLevel), () =>
            {
                if (m_itemData.limitLevel > PlayerSystem.playerData.nGold)
                {
                    TipsManager.Instance.showTips("点券不足");
                    return;
                }
                AudioManager.PlayUISound("factoryFix");
                Singleton<FactoryModel>.Instance.buyMint();
            });
        }

        void onClickBtnPutHandler(GameObject target,PointerEventData eventData) {
            // Sends the button's world position so the panel can place the type popup next to this
            // slot.
            GameDispatcher.Dispatch("factory_work_space_put_bean", m_btnPut.transform.position);
        }

        protected override void OnSetData(object data) {
            // Resets the countdown and hides every tip group, so a reused render keeps no state
            // from its last entry.
            m_itemData = data as ItemFactoryCastingData;
            m_leftTime = -1;
            m_tipOpen.TrySetActive(false);
            m_tipPut.TrySetActive(false);
            m_tipStatus.TrySetActive(false);
            m_tipBuy.TrySetActive(false);
            m_tipFree.TrySetActive(false);

            switch (m_itemData.status) {
                case WorkShopStatus.add:
                    m_tipBuy.TrySetActive(true);
                    m_txtTipBuy.text = string.Format("{0}", m_itemData.limitLevel);
                    ExtendFuncHelper.SetSprite(m_imgRole, ResourceManager.LoadSprite("Factory", "manager_0"));
                    ExtendFuncHelper.SetSprite(m_imgType, ResourceManager.LoadSprite("Factory", "managerTitle0"));
                    MyUtil.SetGoGrayShader(m_itemBg, true);
                    break;
                case WorkShopStatus.close:
                    m_tipOpen.TrySetActive(true);
                    m_txtTipOpen.text = string.Format("银行{0}级开启", m_itemData.limitLevel);
                    ExtendFuncHelper.SetSprite(m_imgRole, ResourceManager.LoadSprite("Factory", "manager_0"));
                    ExtendFuncHelper.SetSprite(m_imgType, ResourceManager.LoadSprite("Factory", "managerTitle0"));
                    MyUtil.SetGoGrayShader(m_itemBg, true);
                    break;
                case WorkShopStatus.free:
                    m_tipFree.TrySetActive(true);
                    ExtendFuncHelper.SetSprite(m_imgRole, ResourceManager.LoadSprite("Factory", "manager_0"));
                    ExtendFuncHelper.SetSprite(m_imgType, ResourceManager.LoadSprite("Factory", "managerTitle0"));
                    m_imgType.SetNativeSize();
                    MyUtil.SetGoGrayShader(m_itemBg, false);
                    break;
                case WorkShopStatus.ready:
                    m_tipPut.TrySetActive(true);
                    m_txtServer.text = string.Format("手续费：{0}%", Singleton<FactoryModel>.Instance.getServerCost());
                    ExtendFuncHelper.SetSprite(m_imgRole, ResourceManager.LoadSprite("Factory", "manager_0"));
                    ExtendFuncHelper.SetSprite(m_imgType, ResourceManager.LoadSprite("Factory", "managerTitle0"));
                    m_imgType.SetNativeSize();
                    MyUtil.SetGoGrayShader(m_itemBg, false);
                    break;
                // Covers working and wait, the only statuses that carry server data. Their config
                // line is looked up by nMintLvl.
                default:
                    m_tipStatus.TrySetActive(true);

                    m_cfg = ConfigManager.GetConfig<Configtb_casting_workshop>().GetLine(m_itemData.data.nMintLvl);

                    if (m_itemData.status == WorkShopStatus.working) {
                        m_leftTime = m_itemData.data.nLeftTime;

                        m_txtTipStatus1.text = "办理中";

                        // Picks the format mode from the server value, so 5400 seconds uses mode 2
                        // and 1800 uses mode 1.
                        if (m_itemData.data.nLeftTime > 3600) {
                            m_txtTipStatus.text = string.Format("{0}", TimeUtil.FormatTime(m_leftTime, 2, false));
                        }
                        else {
                            m_txtTipStatus.text = string.Format("{0}", TimeUtil.FormatTime(m_leftTime, 1, false));
                        }
                    }
                    else {
                        m_txtTipStatus1.text = "等待中";
                        // A waiting slot shows the configured duration, casting_option[2], instead
                        // of a countdown.
                        m_txtTipStatus.text = string.Format("{0}h", TimeUtil.FormatTime(m_cfg.casting_option[2], 2, false));
                    }

                    // casting_option[1] is the same value the type popup shows as coin.
                    m_txtGetNum.text = "" + m_cfg.casting_option[1];
                    MyUtil.SetGoGrayShader(m_itemBg, false);
                    ExtendFuncHelper.SetSprite(m_imgRole, ResourceManager.LoadSprite("Factory", m_cfg.managerIcon));
                    ExtendFuncHelper.SetSprite(m_imgType, ResourceManager.LoadSprite("Factory", m_cfg.typeIcon));
                    m_imgType.SetNativeSize();
                    break;
            }
        }

        /// <summary>
        /// Counts m_leftTime down by one per elapsed second, but only for working slots and only
        /// while it is above 0. It never reloads the server value.
        /// </summary>
        public void Update() {
            if (m_itemData == null) {
                return;
            }

            if (m_itemData.status == WorkShopStatus.working && m_leftTime > 0) {
                clickTime += Time.deltaTime;
                // The time past one second is thrown away, so each tick fires on the first frame
                // after a full second.
                if (clickTime > 1) {
                    clickTime = 0;
                    m_leftTime--;

                    // Tests the original nLeftTime, not the shrinking m_leftTime. The format mode
                    // chosen at OnSetData therefore stays the same for the whole countdown.
                    if (m_itemData.data.nLeftTime > 3600) {
                        m_txtTipStatus.text = string.Format("{0}", TimeUtil.FormatTime(m_leftTime, 2, false));
                    }
                    else {
                        m_txtTipStatus.text = string.Format("{0}", TimeUtil.FormatTime(m_leftTime, 1, false));
                    }
                }
            }
        }
    }

    /// <summary>
    /// Draws one casting option in the popup. BtnBuy passes this render's data to the owning grid's
    /// SelectItem, and the panel handles it through onItemSelected.
    /// </summary>
    public class ItemTypeSelect : ItemRender {
        Text m_txtCoin;
        Text m_txtBean;
        Text m_txtTips;
        Text m_txtExp;
        Image m_roleIcon;
        GameObject m_btnBuy;

        public override void Awake() {
            Transform t = transform;
            m_txtBean = t.Find("TxtBean").GetComponent<Text>();
            m_txtCoin = t.Find("TxtCoin").GetComponent<Text>();
            m_txtTips = t.Find("TxtTips").GetComponent<Text>();
            m_txtExp = t.Find("TxtExp").GetComponent<Text>();
            m_roleIcon = t.Find("RoleIcon").GetComponent<Image>();
            m_btnBuy = t.Find("BtnBuy").gameObject;
            UGUIClickHandler.Get(m_btnBuy).onPointerClick += onClickBtnBuyHandler;
        }

        void onClickBtnBuyHandler(UnityEngine.GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
            if (m_owner != null) {
                m_owner.SelectItem(m_renderData);
            }
        }

        protected override void OnSetData(object data) {
            Configtb_casting_workshopLine cfg = data as Configtb_casting_workshopLine;
            // Options with fewer than three values leave the texts unchanged, so a reused render
            // can still show its old values.
            if (cfg.casting_option.Length < 3) {
                return;
            }

            // Bean cost is casting_option[0] raised by the service-fee percent and rounded down.
            // For example, 200 with a 15% fee gives 230.
            m_txtBean.text = "" + Mathf.Floor(cfg.casting_option[0] * (1f + Singleton<FactoryModel>.Instance.getServerCost() / 100f));
            m_txtCoin.text = "" + cfg.casting_option[1];
            // This is overwritten in both branches below.
            m_txtTips.text = string.Format("耗时：{0}小时", TimeUtil.GetHourTime(cfg.casting_option[2]));

            // An option above the bank's level is greyed and shows its unlock level. It can still
            // be clicked, but onTypeSelectHandler ignores it.
            if (cfg.level > Singleton<FactoryModel>.Instance.factoryData.nLevel) {
                MyUtil.SetGoGrayShader(gameObject, true);
                m_txtTips.text = string.Format("银行：{0}级开启", cfg.level);
            }
            else {
                MyUtil.SetGoGrayShader(gameObject, false);
                m_txtTips.text = string.Format("耗时：{0}小时", TimeUtil.GetHourTime(cfg.casting_option[2]));
            }

            m_txtExp.text = string.Format("获得：{0}经验值", cfg.exp_single[0]);
            // Uses the small variant of the manager icon, named with the "_s" suffix.
            ExtendFuncHelper.SetSprite(m_roleIcon, ResourceManager.LoadSprite("Factory", cfg.managerIcon + "_s"));
        }
    }

    DataGrid m_dataGrid;
    GameObject m_content;
    GameObject m_item;

    GameObject m_btnGet;
    Text m_txtCoinNum;

    GameObject m_itemTypeSelect;
    DataGrid m_dataGridTypeSelect;
    GameObject m_contentTypeSelect;
    GameObject m_goTypeSelect;

    /// <summary>
    /// The FactoryModel data object, stored by updateView and read by the collect handlers.
    /// </summary>
    rec_get_factroy_inf m_factoryData;

    public PanelFactoryCasting():base(){
        SetPanelPrefabPath("UI/Factory/PanelFactoryCasting");
        AddPreLoadRes("UI/Factory/PanelFactoryCasting", EResType.UI);
    }

    /// <summary>
    /// Finds the child objects, hides both item templates, and starts with the type popup closed.
    /// Options are chosen only through onTypeSelectHandler.
    /// </summary>
    public override void Init() {
        m_content = m_tran.Find("frame/Content/Grid").gameObject;
        m_item = m_tran.Find("frame/Content/Grid/Item").gameObject;
        m_item.TrySetActive(false);
        m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_content);
        m_dataGrid.SetItemRender(m_item, typeof(ItemFactoryCasting));

        m_txtCoinNum = m_tran.Find("frame/CoinBox/TxtTips").GetComponent<Text>();
        m_btnGet = m_tran.Find("frame/CoinBox/BtnGet").gameObject;

        m_itemTypeSelect = m_tran.Find("frame/TypeSelect/Content/Grid/Item").gameObject;
        m_itemTypeSelect.TrySetActive(false);
        m_contentTypeSelect = m_tran.Find("frame/TypeSelect/Content").gameObject;
        m_goTypeSelect = m_tran.Find("frame/TypeSelect").gameObject;

        m_goTypeSelect.TrySetActive(false);
        m_dataGridTypeSelect = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/TypeSelect/Content/Grid").gameObject);
        m_dataGridTypeSelect.SetItemRender(m_itemTypeSelect, typeof(ItemTypeSelect));
        m_dataGridTypeSelect.onItemSelected = onTypeSelectHandler;
        m_dataGridTypeSelect.useClickEvent = false;
        m_dataGridTypeSelect.autoSelectFirst = false;
    }

    /// <summary>
    /// Builds the entries in order: the server slots, then close entries, then at most one add
    /// entry. Returns an empty array when there is no factory data.
    /// </summary>
    ItemFactoryCastingData[] getItemFactoryCastingData() {
        List<ItemFactoryCastingData> result = new List<ItemFactoryCastingData>();
        if (m_factoryData != null) {
            ItemFactoryCastingData itemData;
            int n = m_factoryData.nMintInf.Count;
            // Becomes true at the first free slot, which is shown as ready; later free slots stay
            // free. For example, [working, free, free] becomes working, ready, free.
            bool allFree = false;
            int curNum = 0;

            for (int i = 0; i < n; i++) {
                itemData = new ItemFactoryCastingData();
                itemData.data = m_factoryData.nMintInf[i];

                // Any other nSta value leaves status at the enum default, working.
                switch ((EnumFactoryWorkStatus)itemData.data.nSta) {
                    case EnumFactoryWorkStatus.free:
                        if (!allFree) {
                            allFree = true;
                            itemData.status = WorkShopStatus.ready;
                        }
                        else {
                            itemData.status = WorkShopStatus.free;
                        }
                        break;
                    case EnumFactoryWorkStatus.wait:
                        itemData.status = WorkShopStatus.wait;
                        break;
                    case EnumFactoryWorkStatus.working:
                        itemData.status = WorkShopStatus.working;
                        break;
                }

                if (itemData.data.nBuy) {
                    curNum++;
                }

                result.Add(itemData);
            }
            // n now counts only the slots that were not bought, meaning those granted by bank
            // level.
            n = n - curNum;

            List<int> closeLevel = Configtb_system_param.FactoryWorkSpaceLevel;
            List<int> addLevel = Configtb_system_param.FactoryWorkSpaceBuy;

            // Adds a close entry for each level threshold above the bank level, but only while
            // fewer level slots exist than thresholds. For example, thresholds [1,5,10], level 5
            // and two unbought slots give one close entry for level 10.
            if (n < closeLevel.Count) {
                for (int i = 0; i < closeLevel.Count; i++) {
                    if (closeLevel[i] > m_factoryData.nLevel) {
                        itemData = new ItemFactoryCastingData();
                        itemData.status = WorkShopStatus.close;
                        itemData.limitLevel = closeLevel[i];
                        result.Add(itemData);
                    }
                }
            }

            // Offers the next purchase at the price indexed by the count already bought. With one
            // bought and prices [100,200], it shows 200. Nothing is added once every price has
            // been used.
            if (curNum<addLevel.Count) {
                itemData = new ItemFactoryCastingData();
                itemData.status = WorkShopStatus.add;
                itemData.limitLevel = addLevel[curNum];
                result.Add(itemData);
            }
        }
        return result.ToArray();
    }

    void onTypeSelectHandler(object renderData) {
        Configtb_casting_workshopLine cfg = renderData as Configtb_casting_workshopLine;

        // If the bank level is too low it returns right away, and the popup stays open.
        if (Singleton<FactoryModel>.Instance.factoryData.nLevel < cfg.level) {
            return;
        }

        Action action = null;

        // Same formula as ItemTypeSelect's display; an int cast matches floor for non-negative
        // values.
        int cost = (int)(cfg.casting_option[0] * (1f + Singleton<FactoryModel>.Instance.getServerCost() / 100f));
        // The popup closes before either dialog or the mint request.
        m_goTypeSelect.TrySetActive(false);
        // Too few beans opens a dialog. Its confirm opens PanelBuyBean unless recharge_open is off
        // on the server, in which case it only shows a tip.
        if (cost > PlayerSystem.playerData.nBeans) {
            UIManager.ShowTipPanel("您的金豆不足，是否前往兑换金豆？", () =>
            {
                if (!GlobalConfig.serverValue.recharge_open)
                {
                    TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                    return;
                }
                UIManager.PopPanel<PanelBuyBean>();
            }, null, true, true, "兑换金豆", "知道了");
        }
        else {
            // With pollution, the extra percent is the service cost minus FactoryServerBase; for
            // example, 25 minus 15 gives 10. The first callback asks for the help list, and the
            // action passed after it starts the mint anyway.
            if (Singleton<FactoryModel>.Instance.factoryData.nPollute > 0) {
                int procent = Singleton<FactoryModel>.Instance.getServerCost() - Configtb_system_param.FactoryServerBase;
                string tips = string.Format("当前银行污染程度为{0}坨粑粑，需额外支付{1}%手续费，可求助好友进行清理。", Singleton<FactoryModel>.Instance.factoryData.nPollute, procent);

                action = () =>
                {
                    AudioManager.PlayUISound("putBean");
                    // Starts work using the chosen option's level.
                    Singleton<FactoryModel>.Instance.beginMint(cfg.level);
                };

                UIManager.ShowTipPanel(tips, () =>
                {
                    Singleton<FactoryModel>.Instance.getHelpList();
                }, action, false, true, "求助清理", "执意投资");
            }
            else {
                AudioManager.PlayUISound("putBean");
                Singleton<FactoryModel>.Instance.beginMint(cfg.level);
            }
        }
    }

    /// <summary>
    /// Lists the config lines in reverse order and skips those with no casting_option. It places
    /// the content at pos, then scales it up from 0.4 to full size over 0.2 seconds.
    /// </summary>
    void showSelectType(Vector3 pos) {
        m_goTypeSelect.TrySetActive(true);
        m_contentTypeSelect.transform.position = pos;
        Configtb_casting_workshop wsCfg = ConfigManager.GetConfig<Configtb_casting_workshop>();

        Configtb_casting_workshopLine line;
        List<Configtb_casting_workshopLine> list = new List<Configtb_casting_workshopLine>();

        for (int i = wsCfg.m_dataArr.Length - 1; i >= 0; i--) {
            line = wsCfg.m_dataArr[i];
            if (line.casting_option.Length == 0) {
                continue;
            }

            list.Add(line);
        }

        m_dataGridTypeSelect.Data = list.ToArray();
        m_contentTypeSelect.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        TweenScale.Begin(m_contentTypeSelect, 0.2f, Vector3.one).method = UITweener.Method.EaseOut;
    }

    public override void InitEvent() {
        AddEventListener<Vector3>("factory_work_space_put_bean", onFactoryPutBeanHandler);
        // A click on the popup's backdrop object closes it.
        UGUIClickHandler.Get(m_goTypeSelect).onPointerClick += onCloseSelectTypeHandler;

        UGUIClickHandler.Get(m_btnGet).onPointerClick += onClickBtnGetHandler;

        // Any factory info update rebuilds the grid and the coin display.
        AddEventListener("factory_get_info_update", updateView);
        AddEventListener("ui_bubble_change", UpdateBubble);
    }

    void UpdateBubble()
    {
        // Shows the button's marker image while a "FactoryCollect" bubble exists.
        var HasBubble = BubbleManager.HasBubble("FactoryCollect");
        m_btnGet.transform.Find("Image").gameObject.TrySetActive(HasBubble);
    }
    
    void onClickBtnGetHandler(GameObject target,PointerEventData eventData) {
        // Does nothing while no gold is cached; otherwise it asks the model to collect.
        if (m_factoryData.nCacheGold == 0) {
            return;
        }
        Singleton<FactoryModel>.Instance.collecte(1);
    }

    void Rec_factory_collecte(rec_factory_collecte data) {
        // On success it refreshes the coin text and plays the coin resource effect from the
        // collect button.
        if (ProtoBufUtil.CheckNcode(data.nCode, true)) {
            updateCoinInfo();
            UISystem.UpdateResViewByHand(true, EnumMoney.coin, 10, m_btnGet.transform.position);
        }
    }

    void onFactoryPutBeanHandler(Vector3 pos) {
        // Buttons right of x = 5 open the popup 10 units to their left, others 10 units to their
        // right, and both 3.5 units higher. For example, x = 7 places it at x = -3.
        if (pos.x > 5) {
            showSelectType(pos + new Vector3(-10, 3.5f));
        }
        else {
            showSelectType(pos + new Vector3(10, 3.5f));
        }
    }

    void onCloseSelectTypeHandler(GameObject target, PointerEventData eventData) {
        m_goTypeSelect.TrySetActive(false);
    }

    public override void OnShow() {
        // Rebuilds everything on show, since update events received while hidden only refresh
        // m_factoryData.
        updateView();
        UpdateBubble();
    }

    void updateCoinInfo() {
        m_txtCoinNum.text = string.Format("{0}", m_factoryData.nCacheGold);
        // Greys the collect button while nothing is cached.
        MyUtil.SetGoGrayShader(m_btnGet ,m_factoryData.nCacheGold == 0);
    }

    void updateView() {
        // m_factoryData is stored before the IsOpen check, so it stays current even while the
        // panel is hidden.
        m_factoryData = Singleton<FactoryModel>.Instance.factoryData;
        if (m_factoryData == null) {
            return;
        }
        if (!IsOpen()) {
            return;
        }
        m_dataGrid.Data = getItemFactoryCastingData();
        updateCoinInfo();
    }

    public override void OnHide() {
    }

    public override void OnBack() {
    }

    public override void OnDestroy() {

    }

    /// <summary>
    /// No per-frame work happens at panel level; each ItemFactoryCasting runs its own countdown.
    /// </summary>
    public override void Update() {
    }
}
