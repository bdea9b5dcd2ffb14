/*
 * Shows a game-rules tips panel: a looping tab list of rule entries and a text area for the
 * selected rule's tips. Selecting a tab passes the row's ruleTips text to the static SetContent,
 * which finds the panel instance through UIManager and writes the text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

using protobuf;
using DG.Tweening;

/// <summary>
/// 关于游戏规则的tips
/// </summary>
public class PanelRuleTips : BasePanel
{
    private Text m_content;//内容文本
    private DataGrid m_TabList;
    private GameObject m_tabContent;
    private GameObject m_item0;
    public PanelRuleTips()
    {
        SetPanelPrefabPath("UI/Common/PanelRuleTips");
        AddPreLoadRes("UI/Common/PanelRuleTips", EResType.UI);
        AddPreLoadRes("Atlas/QuickStart", EResType.Atlas);
    }

    public override void Init()
    {
        m_content = this.m_tran.Find("contentScroll/content").GetComponent<Text>();
        m_tabContent = m_tran.Find("TabList/Content").gameObject;
        m_item0 = m_tran.Find("TabList/Content/ItemBtnTab").gameObject;
        // The DataGrid is created at runtime on the tab content object and renders each row by
        // cloning ItemBtnTab as a RuleTabRender.
        m_TabList = m_tabContent.AddComponent<DataGrid>();
        m_TabList.useLoopItems = true;
        m_TabList.SetItemRender(m_item0, typeof(RuleTabRender));
        m_TabList.onItemSelected += OnItemSelected;
    }

    void OnItemSelected(object renderData)
    {
        // Rows that are not ConfigRuleTipeLine are ignored, leaving the previous text shown.
        ConfigRuleTipeLine line = renderData as ConfigRuleTipeLine;
        if (line != null)
        {
            SetContent(line.ruleTips);
        }
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(this.m_tran.Find("BtnClose")).onPointerClick += this.ClickClose;
    }
    void ClickClose(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }
    public override void OnShow()
    {
        List<ConfigRuleTipeLine> data = new List<ConfigRuleTipeLine>();
        m_TabList.Data = data.ToArray();
        m_TabList.Select(0);
    }

    public override void OnHide()
    {
    }

    /** 设置tips内容
     */
    public static void SetContent(string content)
    {
        PanelRuleTips p = UIManager.GetPanel<PanelRuleTips>();
        // Does nothing when UIManager has no instance of this panel.
        if (p != null)
            p.m_content.text = content;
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
