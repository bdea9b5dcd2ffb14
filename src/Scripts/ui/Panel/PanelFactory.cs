using protobuf;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 银行(铸币工厂)主界面：页签切换 铸币(PanelFactoryCasting)/兑换金豆(PanelFactoryFurnace)，
/// 打开 银行信息(PanelFactoryInfo)、记录(PanelFactoryRecord)、清理(PanelFactoryClean)，修复被破坏的银行
/// </summary>
public class PanelFactory : BasePanel
{
    enum EnumFactoryTabType
    {
        none = 0,
        casting = 1,
        furnace = 2,
    }

    private GameObject m_btnBack;
    private GameObject m_btnList;
    private EnumFactoryTabType m_curType;

    private Text m_txtLevel;
    private GameObject m_btnInfo;
    private GameObject m_btnRecord;
    private GameObject m_btnClean;
    private GameObject m_clean_bubble;
    private GameObject m_btnFix;
    private Text m_txtFixCost;

    public PanelFactory()
    {
        SetPanelPrefabPath("UI/Factory/PanelFactory");
        AddPreLoadRes("UI/Factory/PanelFactory", EResType.UI);
        AddPreLoadRes("Atlas/Factory", EResType.Atlas);
    }

    public override void Init()
    {
        m_btnBack = m_tran.Find("frame/btnBack").gameObject;
        m_btnList = m_tran.Find("frame/btn_list").gameObject;
        m_txtLevel = m_tran.Find("frame/TxtLevel").GetComponent<Text>();
        m_btnInfo = m_tran.Find("frame/BtnInfo").gameObject;
        m_btnRecord = m_tran.Find("frame/BtnRecord").gameObject;
        m_btnClean = m_tran.Find("frame/BtnClean").gameObject;
        m_clean_bubble = m_tran.Find("frame/BtnClean/Bubble").gameObject;
        m_btnFix = m_tran.Find("frame/BtnFix").gameObject;
        m_txtFixCost = m_tran.Find("frame/BtnFix/Text").GetComponent<Text>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnBack).onPointerClick += onClickBtnBackHandler;
        for (int i = 0, max = m_btnList.transform.childCount; i < max; i++)
        {
            UGUIClickHandler.Get(m_btnList.transform.GetChild(i)).onPointerClick += onClickBtnTabHandler;
        }
        UGUIClickHandler.Get(m_btnInfo).onPointerClick += onClickBtnInfoHandler;
        UGUIClickHandler.Get(m_btnRecord).onPointerClick += onClickBtnRecordHandler;
        UGUIClickHandler.Get(m_btnClean).onPointerClick += onClickBtnCleanHandler;
        UGUIClickHandler.Get(m_btnFix, 1f).onPointerClick += onClickBtnFixHandler;

        AddEventListener("factory_get_info_update", updateView);
        AddEventListener("ui_bubble_change", UpdateBubble);
    }

    private void onClickBtnTabHandler(GameObject target, PointerEventData eventData)
    {
        showSelectTab((EnumFactoryTabType)int.Parse(target.name));
    }

    private void showSelectTab(EnumFactoryTabType type)
    {
        if (m_curType == type)
        {
            return;
        }
        m_curType = type;

        if (type != EnumFactoryTabType.none)
        {
            m_btnList.transform.Find((int)type + "").GetComponent<Toggle>().isOn = true;
        }

        BasePanel panel = UIManager.GetPanel<PanelFactoryCasting>();
        if (panel != null)
        {
            panel.HidePanel();
        }
        panel = UIManager.GetPanel<PanelFactoryFurnace>();
        if (panel != null)
        {
            panel.HidePanel();
        }

        switch (type)
        {
            case EnumFactoryTabType.casting:
                UIManager.PopPanel<PanelFactoryCasting>(null, false, null, LayerType.ContentPop);
                break;
            case EnumFactoryTabType.furnace:
                UIManager.PopPanel<PanelFactoryFurnace>(null, false, null, LayerType.ContentPop);
                break;
        }
    }

    private void onClickBtnInfoHandler(GameObject target, PointerEventData eventData)
    {
        if (Singleton<FactoryModel>.Instance.factoryData == null)
        {
            return;
        }
        UIManager.PopPanel<PanelFactoryInfo>(null, true, this);
    }

    private void onClickBtnRecordHandler(GameObject target, PointerEventData eventData)
    {
        UIManager.PopPanel<PanelFactoryRecord>(null, true, this);
    }

    private void onClickBtnCleanHandler(GameObject target, PointerEventData eventData)
    {
        UIManager.PopPanel<PanelFactoryClean>(null, true, this);
    }

    //修复被破坏的银行
    private void onClickBtnFixHandler(GameObject target, PointerEventData eventData)
    {
        rec_get_factroy_inf info = Singleton<FactoryModel>.Instance.factoryData;
        if (info == null || info.nDamage == 0)
        {
            return;
        }
        if (PlayerSystem.playerData.nBeans < info.nFixCost)
        {
            UIManager.ShowTipPanel(string.Format("修复银行需要花费{0}金豆。您的金豆不足，是否前往兑换金豆？", info.nFixCost), () =>
            {
                if (!GlobalConfig.serverValue.recharge_open)
                {
                    TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                    return;
                }
                UIManager.PopPanel<PanelBuyBean>();
            }, null, true, true, "兑换金豆", "知道了");
            return;
        }
        UIManager.ShowTipPanel(string.Format("银行已被破坏{0}%，是否花费{1}金豆进行修复？", info.nDamage, info.nFixCost), () =>
        {
            Singleton<FactoryModel>.Instance.factoryFix();
        });
    }

    void Rec_factory_fix(rec_factory_fix data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            TipsManager.Instance.showTips("修复成功");
            Singleton<FactoryModel>.Instance.getFactoryInfo();
        }
    }

    private void UpdateBubble()
    {
        ExtendFuncHelper.TrySetActive(m_clean_bubble, BubbleManager.HasBubble("FactoryClean"));
    }

    private void updateView()
    {
        if (!IsOpen())
        {
            return;
        }
        rec_get_factroy_inf info = Singleton<FactoryModel>.Instance.factoryData;
        if (info == null)
        {
            m_txtLevel.text = "";
            m_btnFix.TrySetActive(false);
            return;
        }
        m_txtLevel.text = "LV" + info.nLevel;
        m_btnFix.TrySetActive(info.nDamage > 0);
        m_txtFixCost.text = info.nFixCost.ToString();
    }

    private void onClickBtnBackHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel(false);
    }

    public override void OnShow()
    {
        UIManager.PopPanel<PanelResInfo>(null, false, null, LayerType.ContentPop);
        UIManager.HidePanelHall();

        //进入银行时刷新信息，并刷新收取和清理的红点
        Singleton<FactoryModel>.Instance.check_mask |= 3u;
        Singleton<FactoryModel>.Instance.getFactoryInfo();
        Singleton<FactoryModel>.Instance.GetCleanList();

        updateView();
        UpdateBubble();

        m_curType = EnumFactoryTabType.none;
        showSelectTab(EnumFactoryTabType.casting);
    }

    public override void OnHide()
    {
        showSelectTab(EnumFactoryTabType.none);
        UIManager.BackToPanelHall();
        if (UIManager.IsOpen<PanelResInfo>())
        {
            UIManager.GetPanel<PanelResInfo>().HidePanel(false);
        }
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
