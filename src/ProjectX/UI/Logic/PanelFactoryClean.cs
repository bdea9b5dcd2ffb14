/*
 * Shows other players' requests to have their bank cleaned, and lets the player pay beans to clean
 * one entry or all of them at once. OnShow stores the current flower count and asks for the list.
 * The list response fills the DataGrid with CFactoryCleanInf rows drawn by ItemFactoryClean. Each
 * clean is sent as req_factory_clean after a cost confirmation, and its response removes the
 * matching row or clears the grid. A later player update compares the new flower count with the
 * stored one to report the reward.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using UnityEngine.EventSystems;

public class PanelFactoryClean : BasePanel
{
    private GameObject m_btnClose;
    private GameObject m_item;
    private GameObject m_content;
    private DataGrid m_dataGrid;
    private GameObject m_btnOneKey;
    private GameObject m_tipNone;

    /// <summary>
    /// Row renderer for one clean request. It keeps the request's nUID so its own clean button can
    /// send it.
    /// </summary>
    public class ItemFactoryClean : ItemRender
    {
        private Image m_imgRoleIcon;
        private Text m_txtName;
        private Text m_txtDec;
        private GameObject m_btnClean;
        public string m_nUID = null;
        public String nUID {
            get {
                return this.m_nUID;
            }
        }
        /// <summary>
        /// Child widgets are found by fixed paths, so these paths must match the item prefab's
        /// hierarchy.
        /// </summary>
        public override void Awake()
        {
            Transform trans = transform;
            m_imgRoleIcon = trans.Find("RoleIcon/ImgRoleIcon").GetComponent<Image>();
            m_txtName = trans.Find("TxtPlayer").GetComponent<Text>();
            m_txtDec = trans.Find("TxtDec").GetComponent<Text>();
            m_btnClean = trans.Find("BtnClean").gameObject;

            UGUIClickHandler.Get(m_btnClean).onPointerClick += onClickBtnCleanHandler;
        }

        /// <summary>
        /// The confirmation quotes the configured single-clean cost, and the bean balance is
        /// checked only after the player confirms. If beans are short, the player is offered
        /// PanelBuyBean instead, unless server config disables recharge, and no request is sent.
        /// </summary>
        private void onClickBtnCleanHandler(GameObject target, PointerEventData eventData)
        {
            UIManager.ShowTipPanel(string.Format("您是否花费{0}金豆进行清理", Configtb_system_param.FactoryCleanCost), () =>
            {
                if (PlayerSystem.playerData.nBeans < Configtb_system_param.FactoryCleanCost)
                {
                    UIManager.ShowTipPanel("您的金豆不足，是否前往兑换金豆？", () =>
                    {
                        if (!GlobalConfig.serverValue.recharge_open)
                        {
                            TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                            return;
                        }

                        UIManager.PopPanel<PanelBuyBean>();
                    }, 
                    null, true, true, "兑换金豆", "知道了");
                    return;
                }
                // nOnekey false makes Rec_factory_clean remove only the row whose nUID matches
                // this one.
                NetLayer.Send(new req_factory_clean() { nOnekey = false, nUID = this.m_nUID });
            });
        }

        protected override void OnSetData(object data)
        {
            CFactoryCleanInf factoryData = data as CFactoryCleanInf;
            m_nUID = factoryData.nUID;
            m_txtDec.text = "";
            m_txtName.text = string.Format("<color='#FFFEA5'>【{0}】</color>我的银行好脏呀，快来帮我清洁吧", factoryData.nName);
            m_txtDec.gameObject.TrySetActive(false);
        }
    }

    public PanelFactoryClean()
    {
        SetPanelPrefabPath("UI/Factory/PanelFactoryClean");

        AddPreLoadRes("UI/Factory/PanelFactoryClean", EResType.UI);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);

        SetPanelLoadNoMask(true);

        SetTextureMask(true);
    }

    /// <summary>
    /// The template Item is hidden and given to the DataGrid as the row prefab. autoSelectFirst is
    /// off so that filling the grid selects nothing.
    /// </summary>
    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_item = m_tran.Find("frame/Content/DataGrid/Item").gameObject;
        m_item.TrySetActive(false);
        m_content = m_tran.Find("frame/Content/DataGrid").gameObject;
        m_dataGrid = m_content.GetComponent<DataGrid>();
        m_dataGrid.SetItemRender(m_item, typeof(ItemFactoryClean));
        m_btnOneKey = m_tran.Find("frame/BtnOneKey").gameObject;
        m_dataGrid.autoSelectFirst = false;
        m_tipNone = m_tran.Find("frame/TipNone").gameObject;
    }

    private void onSelectItemHandler(object renderdata)
    {
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
        UGUIClickHandler.Get(m_btnOneKey).onPointerClick += onClickBtnOneKeyHandler;
    }

    /// <summary>
    /// The total is the single cost times the number of rows: for example, 3 rows at a cost of 20
    /// need 60 beans. An empty grid does nothing, and a shortfall shows the recharge prompt.
    /// Otherwise, after confirmation, one request with nOnekey true covers every row.
    /// </summary>
    private void onClickBtnOneKeyHandler(GameObject target, PointerEventData eventData)
    {
        if (m_dataGrid.Data.Length == 0)
        {
            return;
        }

        int needBean = Configtb_system_param.FactoryCleanCost * m_dataGrid.Data.Length;
        if (PlayerSystem.playerData.nBeans < needBean)
        {
            UIManager.ShowTipPanel(string.Format("清理需要花费{0}金豆。您的金豆不足，是否前往兑换金豆？", needBean), () =>
            {
                if (!GlobalConfig.serverValue.recharge_open)
                {
                    TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                    return;
                }

                UIManager.PopPanel<PanelBuyBean>();
            }
            , null, true, true, "兑换金豆", "知道了");
            return;
        }

        UIManager.ShowTipPanel(string.Format("您是否花费{0}金豆进行清理", needBean), () =>
        {
            NetLayer.Send(new req_factory_clean() { nOnekey = true });
        });
    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    /// <summary>
    /// Flower count taken at show time. It is the baseline for the reward that Rec_update_player
    /// reports.
    /// </summary>
    uint m_flower = 0;
    public override void OnShow()
    {
        m_flower = PlayerSystem.playerData.nFlower;
        NetLayer.Send(new req_get_clean_list());
    }

    /// <summary>
    /// Only a success code replaces the grid data. An empty list shows the none tip and grays the
    /// one-key button.
    /// </summary>
    void Rec_get_clean_list(rec_get_clean_list data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            m_dataGrid.Data = data.nHelpList.ToArray();
            if (m_dataGrid.Data.Length == 0)
            {
                this.m_tipNone.TrySetActive(true);
                MyUtil.SetGoGrayShader(this.m_btnOneKey, true);
            }
            else
            {
                this.m_tipNone.TrySetActive(false);
                MyUtil.SetGoGrayShader(this.m_btnOneKey, false);
            }
        }
    }

    /// <summary>
    /// A one-key result empties the grid. A single result removes the first row whose nUID matches,
    /// and leaves the grid as it is if nothing matches. In both cases the bean display is then
    /// refreshed.
    /// </summary>
    void Rec_factory_clean(rec_factory_clean data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            if (data.nOnekey)
            {
                m_dataGrid.Data = new object[0];
            }
            else
            {
                var temData = m_dataGrid.Data;
                int len = temData.Length;
                for (int i = 0; i < len; i++)
                {
                    if (((CFactoryCleanInf)temData[i]).nUID == data.nUID)
                    {
                        m_dataGrid.Data = MyUtil.ArrayDelete(temData, i);
                        break;
                    }
                }
            }

            UISystem.UpdateResViewByHand(false, EnumMoney.bean);
        }
    }

    /// <summary>
    /// Only the first FLOWER entry is used. The reward is the new value minus the baseline (12
    /// after 10 shows 2). The baseline then moves to the new value, so the next clean reports only
    /// its own gain.
    /// </summary>
    void Rec_update_player(rec_update_player data)
    {
        foreach (var updateInf in data.nUpdateInf)
        {
            if (updateInf.nType == (uint)EnumUpdatePlayerType.FLOWER)
            {
                TipsManager.Instance.showTips(string.Format("清理成功，获得{0}朵玫瑰", (uint)updateInf.nValue - m_flower));
                m_flower = (uint)updateInf.nValue;
                break;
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
}
