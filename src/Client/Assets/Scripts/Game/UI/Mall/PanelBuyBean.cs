/*
 * Panel that sells the mall entries of the BUYBEAN sale category through a grid of ItemBuyBean
 * renders and shows the player's flower, bean, diamond and medal balances. Balances refresh on
 * show and whenever the mainplayer_info_change event fires. Each balance widget supplies its own
 * mini-tip data. Each row shows the item icon, a digit grid for the amount, its price and currency
 * icon, and an optional description. Buying checks the price against the diamond balance, asks for
 * confirmation and sends the request through MallModel. The diamond add button opens the recharge
 * panel only when the server allows recharge.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;


public class PanelBuyBean : BasePanel
{
    private GameObject m_btnClose;
    private GameObject m_goGrid;
    private DataGrid m_grid;
    /// <summary>
    /// Template row that is hidden in Init and handed to the grid, which renders each config line
    /// through ItemBuyBean.
    /// </summary>
    private GameObject m_item;

    private Text m_txtFlower;
    private Text m_txtBean;
    private Text m_txtDiamond;
    private Text m_txtMedal;

    private GameObject m_goFlower;
    private GameObject m_goBean;
    private GameObject m_goCoin;
    private GameObject m_goMedal;

    private GameObject m_btnDiamondAdd;


    public PanelBuyBean()
    {
        SetPanelPrefabPath("UI/Mall/PanelBuyBean");

        AddPreLoadRes("UI/Mall/PanelBuyBean", EResType.UI);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }
    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;

        m_goGrid = m_tran.Find("frame/Content/Grid").gameObject;
        m_grid = GameObjectHelper.GetComponent<DataGrid>(m_goGrid);

        m_item = m_tran.Find("frame/Content/Grid/Item").gameObject;
        m_item.TrySetActive(false);
        m_grid.SetItemRender(m_item, typeof(ItemBuyBean));

        m_txtFlower = m_tran.Find("frame/Flower/Text").GetComponent<Text>();
        m_txtBean = m_tran.Find("frame/Bean/Text").GetComponent<Text>();
        m_txtDiamond = m_tran.Find("frame/Diamond/Text").GetComponent<Text>();
        m_txtMedal = m_tran.Find("frame/Medal/Text").GetComponent<Text>();

        m_goFlower = m_tran.Find("frame/Flower").gameObject;
        m_goBean = m_tran.Find("frame/Bean").gameObject;
        // The diamond widget goes into m_goCoin, which InitEvent pairs with the diamond tip.
        m_goCoin = m_tran.Find("frame/Diamond").gameObject;
        m_goMedal = m_tran.Find("frame/Medal").gameObject;

        m_btnDiamondAdd = m_tran.Find("frame/Diamond/BtnAdd").gameObject;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
        UGUIClickHandler.Get(m_btnDiamondAdd).onPointerClick += onClickBtnDiamondAddHandler;

        // Each balance widget gets a callback that builds its tip on demand from the matching
        // EnumMoney value. The GameObject passed in is not used.
        MiniTipsManager.get(m_goFlower).miniTipsDataFunc = miniTipsDataFuncFlower;
        MiniTipsManager.get(m_goBean).miniTipsDataFunc = miniTipsDataFuncBean;
        MiniTipsManager.get(m_goCoin).miniTipsDataFunc = miniTipsDataFuncDiamond;
        MiniTipsManager.get(m_goMedal).miniTipsDataFunc = miniTipsDataFuncMedal;
        // Keeps the balance texts in step with changes to the player data.
        AddEventListener("mainplayer_info_change", onMainPlayerInfoChangeHandler);
    }

    public MiniTipsData miniTipsDataFuncFlower(GameObject go)
    {
        return GameConst.GetResMiniTipsData(EnumMoney.flower);

    }

    public MiniTipsData miniTipsDataFuncBean(GameObject go)
    {
        return GameConst.GetResMiniTipsData(EnumMoney.bean);
    }
    public MiniTipsData miniTipsDataFuncDiamond(GameObject go)
    {
        return GameConst.GetResMiniTipsData(EnumMoney.diamond);
    }
    public MiniTipsData miniTipsDataFuncMedal(GameObject go)
    {
        return GameConst.GetResMiniTipsData(EnumMoney.medal);
    }


    private void onMainPlayerInfoChangeHandler()
    {
        showResInfo();
    }

    private void onClickBtnDiamondAddHandler(GameObject target, PointerEventData eventData)
    {
        // The tap is logged before the recharge check, so it is recorded even when recharge is
        // closed.
        Driver.SendLogServer(3421, "点击购买钻石行为");
        // When recharge is closed on the server, a notice is shown instead of the recharge panel.
        if (!(GlobalConfig.serverValue.recharge_open))
        {
            UISystem.ShowUnRechargeTips();
            return;
        }
        UIManager.PopPanel<PanelRecharge>(null, true);
    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    public override void OnShow()
    {
        // Balances are drawn first, then the list, which is rebuilt from config on every show.
        showResInfo();
        showViewList();
    }

    private void showViewList()
    {
        // ToArray gives the grid the array form it takes as data.
        List<Configtb_mallLine> lst = MallModel.Instance.GetMallConfigBySaleType(EMallSaleCategory.BUYBEAN);
        m_grid.Data = lst.ToArray();
    }

    private void showResInfo()
    {
        // Until player data exists, the texts keep their prefab values.
        if (PlayerSystem.playerData == null)
        {
            return;
        }
        // Concatenating with an empty string turns each number into text.
        m_txtFlower.text = "" + PlayerSystem.playerData.nFlower;
        m_txtBean.text = "" + PlayerSystem.playerData.nBeans;
        m_txtDiamond.text = "" + PlayerSystem.playerData.nCurDiamond;
        m_txtMedal.text = "" + PlayerSystem.playerData.nMedal;
    }

    /// <summary>
    /// Handles a buy_tool response. On a success code it looks up the mall row by nID and then its
    /// item row, shows the item's value as a bean gain, logs the exchange and refreshes balances. A
    /// missing config row stops it without any message.
    /// </summary>
    private void Rec_buy_tool(protobuf.rec_buy_tool data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            Configtb_mallLine cfg = ConfigManager.GetConfig<Configtb_mall>().GetLine(data.nID);
            if (cfg == null)
            {
                return;
            }

            Configtb_itemLine itemconfig = ConfigManager.GetConfig<Configtb_item>().GetLine(cfg.itemId);
            if (itemconfig == null)
            {
                return;
            }
            UIManager.ShowGetItemPanel(EnumMoney.bean, itemconfig.value);
            Driver.SendLogServer(3304, "兑换金豆");
            showResInfo();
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
    /// One sale row: it keeps the config line it gets from the grid and redraws the icon, currency,
    /// amount digits, price and description from it.
    /// </summary>
    public class ItemBuyBean : ItemRender
    {
        private Image m_imgIcon;
        private GameObject m_btnRent;
        private Text m_txtRent;
        private Configtb_mallLine m_cfg;
        private Image m_imgMoney;
        private GameObject m_goMore;
        private Text m_txtDec;
        private DataGrid m_gridNum;
        private GameObject m_item;

        public override void Awake()
        {
            Transform root = transform;
            m_imgIcon = root.Find("Icon").GetComponent<Image>();
            m_txtRent = root.Find("BtnRent/Text").GetComponent<Text>();
            m_btnRent = root.Find("BtnRent").gameObject;
            m_imgMoney = root.Find("BtnRent/Icon").GetComponent<Image>();
            m_txtDec = root.Find("More/Text").GetComponent<Text>();
            m_goMore = root.Find("More").gameObject;

            m_item = root.Find("NumGrid/Item").gameObject;
            m_item.TrySetActive(false);
            m_gridNum = GameObjectHelper.GetComponent<DataGrid>(root.Find("NumGrid").gameObject);
            // The amount is drawn by a nested grid of ItemNum renders built from this template.
            m_gridNum.SetItemRender(m_item, typeof(ItemNum));

            UGUIClickHandler.Get(m_btnRent).onPointerClick += onClickBtnRentHandler;
        }

        private void onClickBtnRentHandler(GameObject target, PointerEventData eventData)
        {
            // The price is the listed cost, or, when the discount flag is 1, the cost times
            // PlayerSystem.GetSellOff rounded up. For example, cost 100 with a factor of 0.855
            // gives 85.5, which becomes 86.
            int price = m_cfg.cost;
            if (m_cfg.discount == 1)
            {
                price = Mathf.CeilToInt(m_cfg.cost * PlayerSystem.GetSellOff());
            }
            // Inline icon markup appended after the price in the confirmation text.
            string imgStr = "{@@,icon_diamond}";
            // The price is checked against the diamond balance. If the player is short, the dialog
            // offers recharge, and that path logs the tap and shows a tip instead when recharge is
            // closed.
            if (price > PlayerSystem.playerData.nCurDiamond)
            {
                UIManager.ShowTipPanel("您的钻石不足，是否前往兑换？", () =>
                {
                    Driver.SendLogServer(3421, "点击购买钻石行为");
                    if (!(GlobalConfig.serverValue.recharge_open))
                    {
                        TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                        return;
                    }
                    UIManager.PopPanel<PanelRecharge>(null, true);
                }, null, true, true, "去兑换", "知道了");
                return;
            }
            // In the message, {1} is the item name in a color tag and {0} is the price plus the
            // diamond icon. Only confirming sends the buy request for the mall line id, and the
            // balance is not checked again at that point.
            UIManager.ShowTipPanel(string.Format("购买【{1}】需要花费{0}，\n确定购买？", price + imgStr, MyUtil.FomatStringColor(m_cfg.name, "#ee5c63")), () =>
            {
                MallModel.Instance.ReqBuyItem(m_cfg.id);
            });
        }

        protected override void OnSetData(object data)
        {
            // Data that is not a Configtb_mallLine leaves m_cfg null, and updateView then draws
            // nothing.
            m_cfg = data as Configtb_mallLine;
            updateView();
        }

        private void updateView()
        {
            if (m_cfg == null)
            {
                return;
            }
            // The item row found by itemId supplies both the icon and the amount shown in the
            // digit grid.
            Configtb_itemLine gooditem = ConfigManager.GetConfig<Configtb_item>().GetLine(m_cfg.itemId);
            m_imgIcon.SetSprite(ResourceManager.LoadDiceIcon(gooditem.Icon, false));
            m_imgIcon.SetNativeSize();
            // The currency icon is chosen by moneyType; any value not listed keeps the sprite the
            // icon already has.
            switch ((EnumMallMoneyType)m_cfg.moneyType)
            {
                case EnumMallMoneyType.coin:
                    m_imgMoney.SetSprite(ResourceManager.LoadMoneyIcon(EnumMoney.coin));
                    break;
                case EnumMallMoneyType.flower:
                    m_imgMoney.SetSprite(ResourceManager.LoadMoneyIcon(EnumMoney.flower));
                    break;
                case EnumMallMoneyType.medal:
                    m_imgMoney.SetSprite(ResourceManager.LoadMoneyIcon(EnumMoney.medal));
                    break;
                case EnumMallMoneyType.bean:
                    m_imgMoney.SetSprite(ResourceManager.LoadMoneyIcon(EnumMoney.bean));
                    break;
                default:
                    break;
            }
            // The item's value is formatted by FomatStringNum and split into an array, and the
            // digit grid renders one ItemNum per element.
            m_gridNum.Data = MyUtil.SplitStringToObjectArray(MyUtil.FomatStringNum(gooditem.value));

            m_imgMoney.SetNativeSize();
            // Shows the config cost; the discount is applied only when the buy button is pressed.
            m_txtRent.text = "" + m_cfg.cost;
            // An empty description hides the More block, and any other text shows it.
            if (m_cfg.dec == "")
            {
                m_txtDec.text = m_cfg.dec;
                m_goMore.TrySetActive(false);
            }
            else
            {
                m_txtDec.text = m_cfg.dec;
                m_goMore.TrySetActive(true);
            }
        }
    }
}
