/*
 * Runs the bank's exchange furnace: the player picks a casting option to start a run, then
 * collects the beans it caches. The put button opens an option list built from the casting
 * workshop config. Picking an affordable option at or below the bank level calls
 * FactoryModel.beginPot. The nCacheBeans count decides which button works: with beans waiting,
 * only collecting does; with none, only putting does. updateView reruns on show, on the
 * factory_get_info_update event, and after begin and collect responses.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using UnityEngine.EventSystems;

public class PanelFactoryFurnace : BasePanel
{
    GameObject m_btnPut;
    GameObject m_btnGet;
    Text m_txtPutTips;
    Text m_txtServe;
    GameObject m_itemTypeSelect;
    DataGrid m_dataGridTypeSelect;
    GameObject m_contentTypeSelect;
    GameObject m_goTypeSelect;
    Text m_txtCoinInfo;


    /// <summary>
    /// Option row. casting_option[0] is shown as the bean value and [1] as the coin value; [1] is
    /// also what onTypeSelectHandler checks against the player's gold.
    /// </summary>
    public class ItemTypeSelect : ItemRender
    {
        Text m_txtCoin;
        Text m_txtBean;
        Text m_txtTips;
        Text m_txtExp;
        Image m_roleIcon;
        GameObject m_btnBuy;

        public override void Awake()
        {
            var transform = this.transform;
            m_txtBean = transform.Find("TxtBean").GetComponent<Text>();
            m_txtCoin = transform.Find("TxtCoin").GetComponent<Text>();
            m_txtTips = transform.Find("TxtTips").GetComponent<Text>();
            m_txtExp = transform.Find("TxtExp").GetComponent<Text>();
            m_roleIcon = transform.Find("RoleIcon").GetComponent<Image>();
            m_btnBuy = transform.Find("BtnBuy").gameObject;

            UGUIClickHandler.Get(m_btnBuy).onPointerClick += onClickBtnBuyHandler;
        }

        /// <summary>
        /// Rows with fewer than three casting_option entries return before any text is set. Options
        /// above the current bank level are grayed and show their unlock level, but they can still
        /// be clicked; onTypeSelectHandler ignores them.
        /// </summary>
        protected override void OnSetData(object data)
        {
            var type = data as Configtb_casting_workshopLine;
            if (type.casting_option.Length < 3)
                return;

            m_txtBean.text = type.casting_option[0] + "";
            m_txtCoin.text = type.casting_option[1] + "";
            if (type.level > Singleton<FactoryModel>.Instance.factoryData.nLevel)
            {
                MyUtil.SetGoGrayShader(this.gameObject, true);
                m_txtTips.text = string.Format("银行：{0}级开启", type.level);
            }
            else
            {
                MyUtil.SetGoGrayShader(this.gameObject, false);
                m_txtTips.text = "立即完成";
            }

            m_txtExp.text = string.Format("获得：{0}经验值", type.exp_single[1]);
            ExtendFuncHelper.SetSprite(m_roleIcon, ResourceManager.LoadSprite("Factory", type.managerIcon + "_s"));
        }
        /// <summary>
        /// The grid's own click handling is off (useClickEvent is false), so this button is what
        /// selects a row. It passes the row's data to the owner grid's SelectItem, and Init sets
        /// onItemSelected to onTypeSelectHandler.
        /// </summary>
        void onClickBtnBuyHandler(GameObject target, PointerEventData eventData)
        {
            if (m_owner != null)
            {
                m_owner.SelectItem(m_renderData);
            }
        }
    }

    public PanelFactoryFurnace()
    {
        SetPanelPrefabPath("UI/Factory/PanelFactoryFurnace");
        AddPreLoadRes("UI/Factory/PanelFactoryFurnace", EResType.UI);
    }

    public override void Init()
    {
        m_btnPut = m_tran.Find("frame/BtnPut").gameObject;
        m_btnGet = m_tran.Find("frame/CoinBox/BtnGet").gameObject;

        m_txtServe = m_tran.Find("frame/Furnace/TxtServe").GetComponent<Text>();

        m_itemTypeSelect = m_tran.Find("frame/TypeSelect/Content/Grid/Item").gameObject;
        m_itemTypeSelect.TrySetActive(false);
        m_contentTypeSelect = m_tran.Find("frame/TypeSelect/Content").gameObject;
        m_goTypeSelect = m_tran.Find("frame/TypeSelect").gameObject;
        m_goTypeSelect.TrySetActive(false);
        m_dataGridTypeSelect = m_tran.Find("frame/TypeSelect/Content/Grid").gameObject.GetComponent<DataGrid>();
        m_dataGridTypeSelect.SetItemRender(m_itemTypeSelect, typeof(ItemTypeSelect));
        m_dataGridTypeSelect.onItemSelected = onTypeSelectHandler;
        m_dataGridTypeSelect.useClickEvent = false;
        m_dataGridTypeSelect.autoSelectFirst = false;

        m_txtCoinInfo = m_tran.Find("frame/CoinBox/TxtTips").GetComponent<Text>();
        m_txtPutTips = m_tran.Find("frame/BtnPut/Text").GetComponent<Text>();
    }

    /// <summary>
    /// Options above the bank level are ignored without a message. If casting_option[1] exceeds the
    /// player's gold, the picker closes with a tip. Otherwise it closes, plays the work sound, and
    /// starts a run for that option's level.
    /// </summary>
    private void onTypeSelectHandler(object renderData)
    {
        var selectCfg = renderData as Configtb_casting_workshopLine;
        if (Singleton<FactoryModel>.Instance.factoryData.nLevel < selectCfg.level)
        {
            return;
        }
        var needCoin = selectCfg.casting_option[1];
        if (needCoin > PlayerSystem.playerData.nGold)
        {
            m_goTypeSelect.TrySetActive(false);
            TipsManager.Instance.showTips("点券不足");
            return;
        }
        m_goTypeSelect.TrySetActive(false);
        AudioManager.PlayUISound("factoryWork");
        Singleton<FactoryModel>.Instance.beginPot(selectCfg.level);
    }

    /// <summary>
    /// Config lines are read from last to first, so rows appear in reverse config order. Lines with
    /// no casting options are skipped. The content then scales from 0.4 to full size over 0.2
    /// seconds.
    /// </summary>
    private void showSelectType(Vector3 pos)
    {
        m_goTypeSelect.TrySetActive(true);
        m_contentTypeSelect.transform.position = pos;

        Configtb_casting_workshop typeData = ConfigManager.GetConfig<Configtb_casting_workshop>();
        Configtb_casting_workshopLine cfgItem;
        List<Configtb_casting_workshopLine> m_res = new List<Configtb_casting_workshopLine>();
        for (int i = typeData.m_dataArr.Length - 1; i >= 0; i--)
        {
            cfgItem = typeData.m_dataArr[i];
            if (cfgItem.casting_option.Length == 0)
                continue;
            m_res.Add(cfgItem);
        }
        m_dataGridTypeSelect.Data = m_res.ToArray();

        m_contentTypeSelect.transform.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        TweenScale tween = TweenScale.Begin(m_contentTypeSelect, 0.2f, Vector3.one);
        tween.method = UITweener.Method.EaseOut;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnPut).onPointerClick += onClickBtnPutHandler;
        UGUIClickHandler.Get(m_btnGet).onPointerClick += onClickBtnGetHandler;
        // Clicking the picker's root object closes it.
        UGUIClickHandler.Get(m_goTypeSelect).onPointerClick += onCloseSelectTypeHandler;
        AddEventListener("factory_get_info_update", updateView);
    }

    private void onCloseSelectTypeHandler(GameObject target, PointerEventData eventData)
    {
        m_goTypeSelect.TrySetActive(false);
    }

    /// <summary>
    /// Does nothing while nCacheBeans is 0. Otherwise it calls FactoryModel.collecte with 2.
    /// </summary>
    private void onClickBtnGetHandler(GameObject target, PointerEventData eventData)
    {
        if (Singleton<FactoryModel>.Instance.factoryData.nCacheBeans == 0)
        {
            return;
        }
        Singleton<FactoryModel>.Instance.collecte(2);
    }

    /// <summary>
    /// Putting is blocked while beans are still cached. The picker opens at a fixed offset from the
    /// put button.
    /// </summary>
    private void onClickBtnPutHandler(GameObject target, PointerEventData eventData)
    {
        if (Singleton<FactoryModel>.Instance.factoryData.nCacheBeans != 0)
        {
            return;
        }

        showSelectType(m_btnPut.transform.position + new Vector3(10f, 3.5f, 0));
    }

    void Rec_begin_pot(rec_begin_pot data)
    {
        updateView();
    }

    void Rec_factory_collecte(rec_factory_collecte data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            updateView();
            // The bean display is refreshed from the get button's position, and only after a
            // successful collect.
            UISystem.UpdateResViewByHand(true, EnumMoney.bean, 10, m_btnGet.transform.position);
        }
    }

    public override void OnShow()
    {
        updateView();
    }

    /// <summary>
    /// Returns early when the panel is not open or the factory data is null. The two buttons' gray
    /// states are opposites: with beans cached, get is active and put is gray with a busy label; at
    /// 0 it is the reverse.
    /// </summary>
    private void updateView()
    {
        if (!IsOpen())
        {
            return;
        }
        if (Singleton<FactoryModel>.Instance.factoryData == null)
        {
            return;
        }

        var beans = Singleton<FactoryModel>.Instance.factoryData.nCacheBeans;
        m_txtCoinInfo.text = string.Format("{0}", beans);

        m_txtServe.text = "无需手续费";
        MyUtil.SetGoGrayShader(m_btnGet, beans == 0);

        MyUtil.SetGoGrayShader(m_btnPut, beans != 0);
        m_txtPutTips.text = (beans != 0) ? "兑换中" : "兑换金豆";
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
