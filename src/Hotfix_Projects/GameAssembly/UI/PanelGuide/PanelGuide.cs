/*
 * Shows one step of a guided tutorial and a start-of-tutorial choice. PanelGuide takes a BaseGuide
 * as its first show parameter, fills the title, content, award marker and Skip button from that
 * guide's config, and keeps the guide for its button handlers. Next completes the guide, first
 * loading battle resources behind a progress bar for two kinds of step. Skip hides the panel,
 * records the team guide as done and destroys the guide. PanelGuideAsk offers two buttons; both
 * record the "Battle" chapter, but one starts that chapter by name and the other starts guide id
 * 3.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class PanelGuide : BasePanel {
    /// <summary>
    /// These ids are compared with GuideManager.CurGuideId() and config ids; TeamGuideId changes
    /// what Next and Skip do and whether Skip is shown.
    /// </summary>
    public static int NewHandGuideId = 1;  //主公新手引导
    public static int TeamGuideId = 201;//组队引导

    private Text m_txtName;
    private Text m_txtContent;
    private Button m_btnSkip;
    private Button m_btnNext;
    private GameObject m_goAward;

    /// <summary>
    /// Set only in OnShow from m_params[0]. The click handlers dereference it without a null check,
    /// so they rely on OnShow having received a BaseGuide.
    /// </summary>
    private BaseGuide m_guide;

    public PanelGuide() {
        SetPanelPrefabPath("UI/Guide/PanelGuide");

        AddPreLoadRes("UI/Guide/PanelGuide", EResType.UI);
    }

    public override void Init() {
        m_txtName = m_tran.Find("frame/txtName").GetComponent<Text>();
        m_txtContent = m_tran.Find("frame/txtContent").GetComponent<Text>();
        m_btnSkip = m_tran.Find("frame/btnSkip").GetComponent<Button>();
        m_btnNext = m_tran.Find("frame/btnNext").GetComponent<Button>();
        m_goAward = m_tran.Find("frame/award").gameObject;
    }

    public override void InitEvent() {
        UGUIClickHandler.Get(m_btnNext.gameObject).onPointerClick += OnNextBtnClick;
        UGUIClickHandler.Get(m_btnSkip.gameObject).onPointerClick += OnSkipBtnClick;
    }

    protected virtual void OnNextBtnClick(GameObject target, PointerEventData eventData) {
        //引导临时UI提示界面（如火烧连营第一步）点击下一步之后一次性即加载完战斗界面，测试反馈客户端在体验的时候会切UI，下个页面按服务器指定的数据加载
        if (m_guide.Config.LogEventId == 3511 || m_guide.Config.GuideId == TeamGuideId) {
            // Used when the step's LogEventId is 3511 or it is the team guide. CompleteGuide runs
            // only in the loader's callback, so the guide advances after these battle atlases and
            // panels have loaded.
            List<ResourceItem> loadRes = new List<ResourceItem>{
                new ResourceItem("Atlas/Battle", EResType.Atlas),
                new ResourceItem("Atlas/Chat", EResType.Atlas),
                new ResourceItem("UI/Battle/PanelBattle", EResType.UI),
                new ResourceItem("UI/Battle/PanelBattleTipsWin", EResType.UI),
                new ResourceItem("UI/Battle/PanelBattleTipsLose", EResType.UI),
                new ResourceItem("UI/Battle/PanelBattleShowPlayer", EResType.UI)
                };
            UIManager.ShowLoadingWithProBar(loadRes, () => {
                m_guide.CompleteGuide();
            });
        } else {
            m_guide.CompleteGuide();
        }
    }

    protected virtual void OnSkipBtnClick(GameObject target, PointerEventData eventData) {
        //跳过就直接消除面板
        if (!UIManager.IsBattle()) {
            // The panel is hidden here only outside battle.
            HidePanel(false);
        }

        if (GuideManager.CurGuideId() == TeamGuideId) {
            // CurGuideId is read before DestroyGuide runs, so the team guide is flagged as done
            // while it is still current.
            GuideManager.SetTeamHasGuided(true);
        }

        string skipName = m_guide.Config.SkipToChapterName;
        GuideManager.DestroyGuide(true);
    }

    public override void OnShow() {
        if (!HasParams())
            return;
        // The `as` cast yields null for a non-BaseGuide parameter; OnShow then returns and leaves
        // the earlier texts and m_guide unchanged.
        m_guide = m_params[0] as BaseGuide;
        if (m_guide == null) {
            return;
        }

        m_txtName.text = m_guide.Config.Title;
        // The literal two backslashes followed by n in config text become a real line break.
        m_txtContent.text = m_guide.Config.Content.Replace("\\\\n", "\n");
        // The award object's visibility follows the config flag on every show.
        ExtendFuncHelper.TrySetActive(m_goAward, m_guide.Config.ShowAward);

        // The content text is forced to top-left alignment each time the panel is shown.
        m_txtContent.alignment = TextAnchor.UpperLeft;

        //跳过 第二个引导--   和   首次组队引导   需要出现
        if ((PlayerPrefs.GetInt(PlayerSystem.GetNewHandSign) == 1 && GuideManager.CurGuideId() == 2)
            || GuideManager.CurGuideId() == TeamGuideId) {
            // Skip is offered when the PlayerPrefs value under PlayerSystem.GetNewHandSign is 1
            // and guide 2 is current, or when the team guide is current; any other step hides it.
            ExtendFuncHelper.TrySetActive(m_btnSkip.gameObject, true);
        } else {
            ExtendFuncHelper.TrySetActive(m_btnSkip.gameObject, false);
        }
    }

    public override void OnHide() {

    }

    public override void OnBack() {

    }

    public override void OnDestroy() {

    }

    public override void Update() {

    }
}

/// <summary>
/// 开始新手引导面板
/// </summary>
public class PanelGuideAsk : BasePanel {
    private Button m_btnNew;
    private Button m_btnOld;

    public PanelGuideAsk() {
        SetPanelPrefabPath("UI/Guide/PanelGuideAsk");

        AddPreLoadRes("UI/Guide/PanelGuideAsk", EResType.UI);
    }

    public override void Init() {
        m_btnNew = m_tran.Find("btnNew").GetComponent<Button>();
        m_btnOld = m_tran.Find("btnOld").GetComponent<Button>();
    }

    public override void InitEvent() {
        UGUIClickHandler.Get(m_btnNew.gameObject).onPointerClick += OnClickNew;
        UGUIClickHandler.Get(m_btnOld.gameObject).onPointerClick += OnClickOld;
    }

    public override void OnShow() {

    }

    public override void OnHide() {

    }

    public override void OnBack() {

    }

    public override void OnDestroy() {

    }

    public override void Update() {

    }

    /// <summary>
    /// Hides the panel first, then starts the guide chapter named "Battle".
    /// </summary>
    void OnClickOld(GameObject target, PointerEventData eventdata) {
        HidePanel(false);
        GuideManager.StartChapterName("Battle");
        GlobalConfig.clientValue.guideChapterName = "Battle";
    }

    /// <summary>
    /// Starts guide id 3 directly instead of the named chapter, but records the same "Battle"
    /// chapter name in the client config.
    /// </summary>
    void OnClickNew(GameObject target, PointerEventData eventData) {
        HidePanel(false);
        GuideManager.StartGuideId(3);
        GlobalConfig.clientValue.guideChapterName = "Battle";
    }
}
