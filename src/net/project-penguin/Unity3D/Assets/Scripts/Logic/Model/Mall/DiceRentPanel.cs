/*
 * Shows a rental shop of tools as a grid of server-sent CShopInf entries ordered by the mall
 * config, with the flower, bean, coin and medal balances above the grid. OnShow draws the balances
 * and sends req_get_shop_inf. The reply handler matches the server entries to config lines and
 * fills the grid. Each ItemDiceRent row handles its own rent, use and stop-use clicks. A
 * successful rent reply immediately sends a use request for the rented item, and a successful use
 * reply requests the list again, so the grid is rebuilt after each change. Rented rows count down
 * their remaining time locally.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using protobuf;

public class PanelDiceRent : BasePanel
{

    GameObject m_btnClose;

    GameObject m_goGrid;
    DataGrid m_grid;
    GameObject m_item;

    Text m_txtFlower;
    Text m_txtBean;
    Text m_txtCoin;
    Text m_txtMedal;

    GameObject m_goFlower;
    GameObject m_goBean;
    GameObject m_goCoin;
    GameObject m_goMedal;

    public PanelDiceRent()
    {
        SetPanelPrefabPath("UI/Mall/PanelDiceRent");
        AddPreLoadRes("UI/Mall/PanelDiceRent", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;

        m_goGrid = m_tran.Find("frame/Content/Grid").gameObject;
        m_grid = GameObjectHelper.GetComponent<DataGrid>(m_goGrid);
        m_item = m_tran.Find("frame/Content/Grid/Item").gameObject;
        // The template row is hidden and given to the grid with ItemDiceRent as the renderer for
        // each element.
        m_item.TrySetActive(false);
        m_grid.SetItemRender(m_item, typeof(ItemDiceRent));

        m_txtFlower = m_tran.Find("frame/Flower/Text").GetComponent<Text>();
        m_txtBean = m_tran.Find("frame/Bean/Text").GetComponent<Text>();
        // The coin label shows playerData.nGold.
        m_txtCoin = m_tran.Find("frame/Coin/Text").GetComponent<Text>();
        m_txtMedal = m_tran.Find("frame/Medal/Text").GetComponent<Text>();

        m_goFlower = m_tran.Find("frame/Flower").gameObject;
        m_goBean = m_tran.Find("frame/Bean").gameObject;
        m_goCoin = m_tran.Find("frame/Coin").gameObject;
        m_goMedal = m_tran.Find("frame/Medal").gameObject;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
        // Each currency block supplies its own mini-tip content; the GameObject argument is not
        // used.
        MiniTipsManager.get(m_goFlower).miniTipsDataFunc = miniTipsDataFuncFlower;
        MiniTipsManager.get(m_goBean).miniTipsDataFunc = miniTipsDataFuncBean;
        MiniTipsManager.get(m_goCoin).miniTipsDataFunc = miniTipsDataFuncCoin;
        MiniTipsManager.get(m_goMedal).miniTipsDataFunc = miniTipsDataFuncMedal;

    }

    public MiniTipsData miniTipsDataFuncFlower(GameObject go)
    {
        return GameConst.GetResMiniTipsData(EnumMoney.flower);
    }

    public MiniTipsData miniTipsDataFuncBean(GameObject go)
    {
        return GameConst.GetResMiniTipsData(EnumMoney.bean);
    }

    public MiniTipsData miniTipsDataFuncCoin(GameObject go)
    {
        return GameConst.GetResMiniTipsData(EnumMoney.coin);
    }

    public MiniTipsData miniTipsDataFuncMedal(GameObject go)
    {
        return GameConst.GetResMiniTipsData(EnumMoney.medal);
    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    public override void OnShow()
    {
        showResInfo();
        // Balances come from cached player data at once, while the list arrives later in
        // Rec_get_shop_inf.
        getShopInfo();
    }

    /// <summary>
    /// 显示PlayerData中大部分有用数据
    /// </summary>
    void showResInfo()
    {
        if (PlayerSystem.playerData == null)
        {
            return;
        }
        m_txtFlower.text = PlayerSystem.playerData.nFlower + "";
        m_txtBean.text = PlayerSystem.playerData.nBeans + "";
        m_txtCoin.text = PlayerSystem.playerData.nGold + "";
        m_txtMedal.text = PlayerSystem.playerData.nMedal + "";

    }

    /// <summary>
    /// 租用 牌座、色盅、骰子
    /// </summary>
    /// <param name="data"></param>
    void Rec_buy_tool(rec_buy_tool data)
    {
        // The mall line is looked up from the reply's nID before the code check; its itemId is the
        // tool to put into use.
        Configtb_mallLine mall = ConfigManager.GetConfig<Configtb_mall>().GetLine(data.nID);
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            // 行为日志++租用色盅

            Driver.SendLogServer(3301, "租用色盅");

            // Renting is followed straight away by a use request, so a newly rented tool is
            // applied without a second click.
            req_use_tool req = new req_use_tool();
            req.nToolID = mall.itemId;
            NetLayer.Send(req);
        }
    }

    void Rec_use_tool(rec_use_tool data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            // After use or stop-use succeeds, the whole list is requested again so that the
            // buttons reflect the new state.
            getShopInfo();
        }
    }

    /// <summary>
    /// 请求 牌座、色盅、骰子列表
    /// </summary>
    void getShopInfo()
    {
        NetLayer.Send(new req_get_shop_inf());
    }


    void Rec_get_shop_inf(rec_get_shop_inf data)
    {
        // On a failed code the grid keeps its current data, but the balances below are still
        // redrawn.
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            Configtb_mall mallConfig = ConfigManager.GetConfig<Configtb_mall>();
            if (mallConfig.m_dataArr != null && mallConfig.m_dataArr.Length > 0)
            {
                List<Configtb_mallLine> mallList = new List<Configtb_mallLine>(mallConfig.m_dataArr);
                // Sorts ascending by order. List.Sort is not stable, so lines with equal order may
                // come in either sequence.
                mallList.Sort((a, b) =>
                {
                    if (a.order > b.order)
                    {
                        return 1;
                    }
                    else if (a.order < b.order)
                    {
                        return -1;
                    }
                    else
                    {
                        return 0;
                    }
                });
                List<CShopInf> data2 = new List<CShopInf>();
                for (int i = 0, max = mallList.Count; i < max; i++)
                {
                    // Takes the first server entry whose nID matches this config line. Entries
                    // with no config line are left out. Example: config A(order 1), B(order 2) and
                    // server [B, X, A] give the grid [A, B], with X left in nShopInf.
                    foreach (var item in data.nShopInf)
                    {
                        if (item.nID == mallList[i].id)
                        {
                            data2.Add(item);

                            // Removing the match lets later lines with the same id take a
                            // different entry. The break right after the removal ends the foreach
                            // before the changed list is enumerated again, which would throw.
                            data.nShopInf.Remove(item);
                            break;
                        }
                    }
                }

                m_grid.Data = data2.ToArray();
                // ToArray made a separate array, so clearing the list does not empty the grid
                // data.
                data2.Clear();
                data2 = null;
            }
        }
        // Runs whatever nCode the reply carried.
        showResInfo();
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
    /// Grid row for one CShopInf entry. It shows either a rent button with price and validity, or
    /// use / stop-use buttons with a live countdown of the remaining time.
    /// </summary>
    public class ItemDiceRent : ItemRender
    {
        Image m_imgIcon;
        GameObject m_btnUse;
        GameObject m_btnRent;
        GameObject m_btnUnUse;
        Text m_txtRent;
        Text m_txtTip;

        CShopInf m_data;
        Configtb_mallLine m_cfg;

        Image m_imgMoney;

        Text m_txtName;

        /// <summary>
        /// Seconds gathered since the last countdown step, despite the name; Update drives it.
        /// </summary>
        float clickTime = 0f;

        public override void Awake()
        {
            Transform tran = transform;
            m_imgIcon = tran.Find("Icon").GetComponent<Image>();
            m_txtRent = tran.Find("BtnRent/Text").GetComponent<Text>();
            m_txtTip = tran.Find("TxtTip").GetComponent<Text>();
            m_btnRent = tran.Find("BtnRent").gameObject;
            m_btnUse = tran.Find("BtnUse").gameObject;
            m_imgMoney = tran.Find("BtnRent/Icon").GetComponent<Image>();
            m_btnUnUse = tran.Find("BtnUnUse").gameObject;
            m_txtName = tran.Find("TxtName").GetComponent<Text>();
            UGUIClickHandler.Get(m_btnRent).onPointerClick += onClickBtnRentHandler;
            UGUIClickHandler.Get(m_btnUse).onPointerClick += onClickBtnUseHandler;
            UGUIClickHandler.Get(m_btnUnUse).onPointerClick += onClickBtnUnUseHandler;
        }

        private void onClickBtnUseHandler(GameObject target, PointerEventData eventData)
        {
            req_use_tool req = new req_use_tool();
            // Sends the item id, not the shop entry id.
            req.nToolID = m_data.nItemID;
            NetLayer.Send(req);
        }

        private void onClickBtnUnUseHandler(GameObject target, PointerEventData eventData)
        {
            req_use_tool req = new req_use_tool();
            req.nToolID = m_data.nItemID;
            // nParam 1 marks the request as stop-use; the use button leaves nParam unset.
            req.nParam = 1;
            NetLayer.Send(req);
        }

        private void onClickBtnRentHandler(GameObject target, PointerEventData eventData)
        {
            string type = "";
            // Checks the balance for the row's currency. Beans, flowers and medals report a
            // shortfall through CheckNcode with a fixed code; coins show their own tip.
            switch ((EnumMallMoneyType)m_data.nType)
            {
                case EnumMallMoneyType.bean:
                    if (m_data.nMoney > PlayerSystem.playerData.nBeans)
                    {
                        ProtoBufUtil.CheckNcode(18);
                        return;
                    }
                    type = "金豆";
                    break;
                case EnumMallMoneyType.coin:
                    if (m_data.nMoney > PlayerSystem.playerData.nGold)
                    {
                        TipsManager.Instance.showTips("点券不足");
                        return;
                    }
                    type = "点券";
                    break;
                case EnumMallMoneyType.flower:
                    if (m_data.nMoney > PlayerSystem.playerData.nFlower)
                    {
                        ProtoBufUtil.CheckNcode(26);
                        return;
                    }
                    type = "玫瑰";
                    break;
                case EnumMallMoneyType.medal:
                    if (m_data.nMoney > PlayerSystem.playerData.nMedal)
                    {
                        ProtoBufUtil.CheckNcode(45);
                        return;
                    }
                    type = "勋章";
                    break;
                // Unknown money types skip the balance check and leave the currency label empty.
                default:
                    break;
            }
            // m_cfg comes from updateView; the cost text is the amount followed by the currency
            // label, for example 30金豆.
            UIManager.ShowTipPanel(string.Format("确定租用{0}吗？\n需要花费<color='#FFEC17'>{1}</color>", m_cfg.name, m_data.nMoney + type), () =>
            {
                req_buy_tool req = new req_buy_tool();
                // The buy request carries the shop entry id, which the panel's Rec_buy_tool maps
                // back to a mall line.
                req.nID = m_data.nID;
                NetLayer.Send(req);
            }, null, true, true);
        }

        protected override void OnSetData(object data)
        {
            m_data = data as CShopInf;
            updateView();
        }

        void updateView()
        {
            if (m_data == null)
            {
                return;
            }
            // Without a matching mall line, the row keeps whatever it showed before.
            m_cfg = ConfigManager.GetConfig<Configtb_mall>().GetLine(m_data.nID);
            if (m_cfg == null)
            {
                return;
            }
            Configtb_itemLine lineItem = ConfigManager.GetConfig<Configtb_item>().GetLine(m_cfg.itemId);
            m_txtName.text = lineItem.DispName;
            ExtendFuncHelper.SetSprite(m_imgIcon, ResourceManager.LoadDiceIcon(lineItem.Icon), "");
            m_imgIcon.SetNativeSize();
            // Rented entries hide the rent button and show exactly one of use or stop-use,
            // depending on nUse.
            if (m_data.nBuy)
            {
                m_btnRent.TrySetActive(false);
                m_btnUse.TrySetActive(!m_data.nUse);
                m_btnUnUse.TrySetActive(m_data.nUse);    // 应该是 m_data.nUse 未使用前显示 “使用”按钮  ，使用后显示 “取消使用” 按钮
                m_txtTip.text = string.Format("剩余时间\n<color='#00ff00'>{0}</color>", TimeUtil.FormatTime(m_data.nuseDate, 3, false, 4));
            }
            else
            {
                m_btnRent.TrySetActive(true);
                m_btnUse.TrySetActive(false);
                m_btnUnUse.TrySetActive(false);
                switch ((EnumMallMoneyType)m_data.nType)
                {
                    case EnumMallMoneyType.coin:
                        ExtendFuncHelper.SetSprite(m_imgMoney, ResourceManager.LoadMoneyIcon(EnumMoney.coin), "");
                        break;
                    case EnumMallMoneyType.flower:
                        ExtendFuncHelper.SetSprite(m_imgMoney, ResourceManager.LoadMoneyIcon(EnumMoney.flower), "");
                        break;
                    case EnumMallMoneyType.medal:
                        ExtendFuncHelper.SetSprite(m_imgMoney, ResourceManager.LoadMoneyIcon(EnumMoney.medal), "");
                        break;
                    case EnumMallMoneyType.bean:
                        ExtendFuncHelper.SetSprite(m_imgMoney, ResourceManager.LoadMoneyIcon(EnumMoney.bean), "");
                        break;
                    default:
                        break;
                }
                m_imgMoney.SetNativeSize();
                m_txtRent.text = m_data.nMoney + "";
                // Unrented entries show the rental length as whole days from nDate.
                m_txtTip.text = "有效期" + TimeUtil.GetDayTime(m_data.nDate) + "天";
            }
        }

        void Update()
        {
            // Only rented rows count down.
            if (m_data == null || !m_data.nBuy)
            {
                return;
            }

            // The check comes before adding deltaTime. Example: with frames of 0.4s, clickTime
            // goes 0.4, 0.8, 1.2, and the fourth frame steps and restarts from 0.4. Each step
            // therefore takes just over a second, and any extra fraction is dropped.
            if (clickTime > 1f)
            {
                clickTime = 0f;
                // Decrements the CShopInf object the row holds, so the lowered value stays on that
                // object.
                m_data.nuseDate--;
                if (m_data.nuseDate > 0)
                {
                    m_txtTip.text = string.Format("剩余时间\n<color='#00ff00'>{0}</color>", TimeUtil.FormatTime(m_data.nuseDate, 3, false, 4));
                }
                else if (m_data.nuseDate <= 0)
                {
                    // On expiry the row switches back to the rent view locally, without asking the
                    // server.
                    m_data.nBuy = false;
                    updateView();
                }
            }

            clickTime += Time.deltaTime;
        }
    }
}
