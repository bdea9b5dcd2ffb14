/*
 * Shows a quick-buy popup that lists the mall entries for one item type, with the player's diamond
 * balance and a VIP discount line at the top. The item type comes from the first panel parameter.
 * Init finds the prefab nodes and registers ItemBuyQuick to draw each grid element. OnShow fills
 * the grid from MallModel. Each row handles its own buy click: it checks the balance, asks for
 * confirmation and calls MallModel.ReqBuyItem. The balance and VIP text are redrawn whenever the
 * mainplayer_info_change event fires.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using protobuf;

public class PanelBuyItemQuick : BasePanel
{

    GameObject m_btnClose;
    GameObject m_goGrid;
    DataGrid m_grid;
    GameObject m_item;

    Text m_txtFlower;
    Text m_txtBean;
    Text m_txtDiamond;
    Text m_txtMedal;

    Text m_vipTxt;

    /// <summary>
    /// Root of the diamond block; it carries the diamond mini-tip, and its child BtnAdd opens
    /// recharge.
    /// </summary>
    GameObject m_goCoin;//砖石
    GameObject m_btnDiamondAdd; //砖石 加
    public PanelBuyItemQuick()
    {
        SetPanelPrefabPath("UI/Mall/PanelBuyItemQuick");
        AddPreLoadRes("UI/Mall/PanelBuyItemQuick", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    public override void Init()
    {
        m_btnClose          = m_tran.Find("frame/btnClose").gameObject;
        m_goGrid            = m_tran.Find("frame/Content/Grid").gameObject;
        m_grid              = GameObjectHelper.GetComponent<DataGrid>(m_goGrid);
        m_item              = m_tran.Find("frame/Content/Grid/Item").gameObject;
        // The template row under Grid is hidden and handed to the grid together with the
        // ItemBuyQuick type that draws each data element.
        m_item.TrySetActive(false);
        m_grid.SetItemRender(m_item, typeof(ItemBuyQuick));

        m_txtDiamond     = m_tran.Find("frame/Diamond/Text").GetComponent<Text>();

        m_goCoin         = m_tran.Find("frame/Diamond").gameObject;

        m_btnDiamondAdd  = m_tran.Find("frame/Diamond/BtnAdd").gameObject;

        m_vipTxt            = m_tran.Find("frame/vip_txt").GetComponent<Text>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
        UGUIClickHandler.Get(m_btnDiamondAdd).onPointerClick += onClickBtnDiamondAddHandler;
        // When the diamond block asks for its mini-tip content, the diamond tip is returned and
        // the GameObject argument is ignored.
        MiniTipsManager.get(m_goCoin).miniTipsDataFunc = miniTipsDataFuncDiamond;
        // Keeps the diamond count and VIP line current while the panel is open.
        AddEventListener("mainplayer_info_change", onMainPlayerInfoChangeHandler);

    }

    public MiniTipsData miniTipsDataFuncDiamond(GameObject go)
    {
        return GameConst.GetResMiniTipsData(EnumMoney.diamond);
    }

    private void onMainPlayerInfoChangeHandler()
    {
        showResInfo();
    }

    private void onClickBtnDiamondAddHandler(GameObject target, PointerEventData eventData)
    {
       // 行为日志++点击购买砖石
        Driver.SendLogServer(3421, "点击购买钻石行为");

        // With the server recharge flag off, the player gets the not-supported tip instead of the
        // recharge panel.
        if (!GlobalConfig.serverValue.recharge_open)
        {
            UISystem.ShowUnRechargeTips();
        }
        else
        {
            UIManager.PopPanel<PanelRecharge>(null, true, null, LayerType.POP, 0.75f);
        }

    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    public override void OnShow()
    {
        showResInfo();
        if (m_params != null && m_params.Length != 0)
        {
            // The first parameter must be a boxed EnumItemType (or its underlying integer type),
            // otherwise the unboxing cast throws.
            EnumItemType type = (EnumItemType)m_params[0];
            showViewList(type);
        }
        else
        {
            // Without parameters the panel closes itself at once; showResInfo has already run and
            // the open log below is still sent.
            HidePanel();
        }

        // 行为日志++打开记牌快捷购买
        Driver.SendLogServer(3956, "打开记牌快捷购买");
    }

    private void showViewList(EnumItemType itemType)
    {
        List<Configtb_mallLine> data = Singleton<MallModel>.Instance.GetMallCofigByItemType(itemType);
        // The list is copied into an array because the grid takes an array of row data.
        m_grid.Data = data.ToArray();
    }

    /// <summary>
    /// 显示PlayerData中大部分有用数据
    /// </summary>
    void showResInfo()
    {
        if (PlayerSystem.playerData == null)
        {
            // Without player data the texts keep whatever they showed before.
            return;
        }
        if (PlayerSystem.playerData.nVip > 0)
        {
            var vipInfo = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
            // Example: if GetSellOff returns 0.8, the line shows the VIP level name followed by
            // 8折.
            this.m_vipTxt.text = string.Format("{0}享受部分商品{1}折优惠", vipInfo.name, PlayerSystem.GetSellOff()*10);
        }
        else
        {
            this.m_vipTxt.text = "贵族可享受部分商品折扣";
        }
        // Concatenating with an empty string turns the diamond count into text.
        m_txtDiamond.text   = PlayerSystem.playerData.nCurDiamond + "";
    }

    /// <summary>
    /// 购买 牌座、色盅、骰子
    /// </summary>
    /// <param name="data"></param>
    void Rec_buy_tool(rec_buy_tool data)
    {
        // Only a reply whose nCode passes CheckNcode shows the success tip and refreshes the
        // balance.
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            TipsManager.Instance.showTips("购买成功");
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
    /// Grid row for one Configtb_mallLine: it shows the icon, the name, a price with an optional
    /// struck-through original price, and a buy button.
    /// </summary>
    public class ItemBuyQuick : ItemRender
    {
        Image m_imgIcon;
        GameObject m_btnRent;
        Text m_txtRent;

        Configtb_mallLine m_cfg;
        Image m_imgMoney;
        GameObject m_goMore;
        Text m_txtDec;
        Text m_txtName;


        Text m_oldPrice;

        /// <summary>
        /// Strike line drawn over m_oldPrice; updateView sizes it to the old price's width.
        /// </summary>
        RectTransform m_lineImg;
        public override void Awake()
        {
            Transform tran = transform;
            m_imgIcon = tran.Find("Icon").GetComponent<Image>();
            m_txtRent = tran.Find("BtnRent/Text").GetComponent<Text>();
            m_btnRent = tran.Find("BtnRent").gameObject;
            m_imgMoney = tran.Find("BtnRent/Icon").GetComponent<Image>();
            m_txtDec = tran.Find("More/Text").GetComponent<Text>();
            m_goMore = tran.Find("More").gameObject;
            // The click is registered once and reads m_cfg at click time, so it acts on whatever
            // data the row was last given.
            UGUIClickHandler.Get(m_btnRent).onPointerClick += onClickBtnRentHandler;

            m_txtName = tran.Find("TxtName").GetComponent<Text>();
            m_lineImg = tran.Find("BtnRent/oldprice/lineImg").GetComponent<RectTransform>();
            m_oldPrice = tran.Find("BtnRent/oldprice").GetComponent<Text>();
        }

        void onClickBtnRentHandler(GameObject target, PointerEventData eventData)
        {
            var cost = m_cfg.cost;
            // A discount value of 1 marks the entry as discountable. Example: cost 99 with a
            // sell-off of 0.8 gives CeilToInt(79.2) = 80, so fractions round up.
            if (m_cfg.discount == 1)
            {
                cost = Mathf.CeilToInt(m_cfg.cost * PlayerSystem.GetSellOff());
            }
            // Defaults to the diamond icon tag; the bean case swaps in the bean tag.
            string mesStr = "{@@,icon_diamond}";

            // Only bean and diamond balances are checked here; other money types go straight to
            // confirmation.
            switch ((EnumMallMoneyType)m_cfg.moneyType)
            {
                case EnumMallMoneyType.bean:
                    mesStr = "{@@,icon_bean}";
                    if (cost > PlayerSystem.playerData.nBeans)
                    {
                        // When beans are short, confirming the tip opens PanelBuyBean, and the
                        // return stops the purchase.
                        UIManager.ShowTipPanel("您的金豆不足，是否前往兑换？", () =>
                        {
                            UIManager.PopPanel<PanelBuyBean>(null,true,null,LayerType.POP,0.75f);
                        }, null, true, true, "去兑换", "知道了");
                        return;
                    }
                    break;
                case EnumMallMoneyType.diamond:
                    if (cost > PlayerSystem.playerData.nCurDiamond)
                    {
                        // When diamonds are short, confirming the tip logs the click and then
                        // opens recharge or shows the unsupported message, depending on
                        // recharge_open.
                        UIManager.ShowTipPanel("您的钻石不足，是否前往兑换？", () =>
                        {
                            // 行为日志++点击购买砖石
                            Driver.SendLogServer(3421, "点击购买钻石行为");
                            if (!GlobalConfig.serverValue.recharge_open)
                            {
                                TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                            }
                            else
                            {
                                UIManager.PopPanel<PanelRecharge>(null, true, null, LayerType.POP, 0.75f);
                            }
                        }, null, true, true, "去兑换", "知道了");
                        return;
                    }
                    break;
            }
            var tmpname = MyUtil.FomatStringColor(m_cfg.name, "#ee5c63");
            // Placeholder {1} is the colored item name and {0} is the cost followed by the icon
            // tag, for example 80 followed by the diamond tag.
            UIManager.ShowTipPanel(string.Format("购买【{1}】需要花费{0}，\n确定购买？", cost + mesStr, tmpname), () =>
            {
                // The buy request is sent only when the player confirms.
                Singleton<MallModel>.Instance.ReqBuyItem(m_cfg.id);
            }, null, true, true);
        }

        /// <summary>
        /// Vertical position given to the price text when the old price is shown above it; because
        /// the field is static, every row uses the same value.
        /// </summary>
        public static float Price = -8;

        protected override void OnSetData(object data)
        {
            // Data that is not a Configtb_mallLine becomes null, and updateView then leaves the
            // row unchanged.
            m_cfg = data as Configtb_mallLine;
            updateView();
        }

        void updateView()
        {
            if (m_cfg == null)
            {
                return;
            }
            Configtb_itemLine lineItem = ConfigManager.GetConfig<Configtb_item>().GetLine(m_cfg.itemId);

            #region 物品头像
            ExtendFuncHelper.SetSprite(m_imgIcon, ResourceManager.LoadDiceIcon(lineItem.Icon));

            m_imgIcon.SetNativeSize();
            #endregion 物品头像


            #region 按钮币种
            // Coin, flower, medal and bean set the currency icon; any other money type leaves the
            // sprite as it already is.
            switch ((EnumMallMoneyType)m_cfg.moneyType)
            {
                case EnumMallMoneyType.coin:
                    ExtendFuncHelper.SetSprite(m_imgMoney, ResourceManager.LoadMoneyIcon(EnumMoney.coin));

                    break;
                case EnumMallMoneyType.flower:
                    ExtendFuncHelper.SetSprite(m_imgMoney, ResourceManager.LoadMoneyIcon(EnumMoney.flower));
                    break;
                case EnumMallMoneyType.medal:
                    ExtendFuncHelper.SetSprite(m_imgMoney, ResourceManager.LoadMoneyIcon(EnumMoney.medal));
                    break;
                case EnumMallMoneyType.bean:
                    ExtendFuncHelper.SetSprite(m_imgMoney, ResourceManager.LoadMoneyIcon(EnumMoney.bean));
                    break;
                default:
                    break;
            }
            m_imgMoney.SetNativeSize();
            #endregion 按钮币种

            m_txtName.text = m_cfg.name;
            // The original price is shown only when the player has a VIP level and the entry is
            // discountable.
            if (PlayerSystem.playerData.nVip>0 && m_cfg.discount == 1)
            {
                float discount = PlayerSystem.GetSellOff();
                m_oldPrice.gameObject.TrySetActive(true);
                m_oldPrice.text = m_cfg.cost.ToString();
                // The strike line is 10 wider than the old price text and 2 high; for example, a
                // 40-wide price gives a 50×2 line.
                m_lineImg.sizeDelta = new Vector2(m_oldPrice.preferredWidth+10,2 );
                // Moves the current price down to Price so that it and the old price do not
                // overlap; the else branch resets it to 0.
                m_txtRent.transform.localPosition = new Vector2(m_txtRent.transform.localPosition.x,Price);
                // Uses the same round-up as the click handler, so the shown price matches the cost
                // in the confirmation dialog.
                m_txtRent.text = Mathf.CeilToInt(m_cfg.cost * discount) + "";
            }
            else
            {
                m_oldPrice.gameObject.TrySetActive(false);
                m_txtRent.transform.localPosition = new Vector2(m_txtRent.transform.localPosition.x, 0);
                m_txtRent.text = m_cfg.cost + "";
            }
        }
    }
}
