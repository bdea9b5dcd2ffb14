/*
 * Shows the bank's level, damage, fix cost, pollution and experience progress, read from
 * FactoryModel each time the panel opens; the close button hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using UnityEngine.EventSystems;

public class PanelFactoryInfo : BasePanel
{
    private GameObject m_btnClose;
    private Scrollbar m_scrollbar;
    private Text m_txtExp, m_txtLevel;
    private Text m_txtFix, m_txtPollution, m_txtDestroy;
    public PanelFactoryInfo()
    {
        SetPanelPrefabPath("UI/Factory/PanelFactoryInfo");

        AddPreLoadRes("UI/Factory/PanelFactoryInfo", EResType.UI);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);

        SetTextureMask(true);
    }

    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_scrollbar = m_tran.Find("frame/Info/LvScrollBar").GetComponent<Scrollbar>();
        m_txtExp = m_tran.Find("frame/Info/TxtExp").GetComponent<Text>();
        m_txtDestroy = m_tran.Find("frame/Info/Destroy/Text").GetComponent<Text>();
        m_txtFix = m_tran.Find("frame/Info/Mend/Text").GetComponent<Text>();
        m_txtLevel = m_tran.Find("frame/Info/TextLevel").GetComponent<Text>();
        m_txtPollution = m_tran.Find("frame/Info/Clean/Text").GetComponent<Text>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
    }

    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    /// <summary>
    /// Values are read from the FactoryModel singleton on every show, so the panel reflects
    /// whatever that model last held.
    /// </summary>
    public override void OnShow()
    {
        var info = Singleton<FactoryModel>.Instance.factoryData;
        m_txtLevel.text = "LV" + info.nLevel;
        m_txtDestroy.text = string.Format("破坏程度：{0}%", info.nDamage);
        m_txtFix.text = info.nFixCost.ToString();
        m_txtPollution.text = info.nPollute.ToString();

        int next = Singleton<FactoryModel>.Instance.getNextLevelExp();
        // At level 5 the exp fraction is replaced by a fixed label. The scrollbar below is still
        // sized from the exp ratio.
        if (info.nLevel == 5)
            m_txtExp.text =  "已满级";
        else
            m_txtExp.text = info.nExp + "/" + next;

        // Guards the division: when the next-level exp is 0, the bar stays empty. Otherwise the
        // size is nExp / next, so 30 of 120 gives 0.25.
        if (next == 0)
        {
            m_scrollbar.size = 0;
            return;
        }
        m_scrollbar.size = (float)info.nExp / next;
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
