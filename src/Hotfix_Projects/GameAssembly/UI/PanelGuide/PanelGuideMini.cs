/*
 * Shows a small tip whose text comes from the tb_guide config line for an int id given as the
 * first show parameter. m_guideId holds the id on screen. Switching to a new id or closing reports
 * the previous id to GuideManager as a finished mini guide.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PanelGuideMini : BasePanel
{
    private Text m_txtContent;
    private GameObject m_btnClose;
    private Configtb_guideLine m_guideCfg;
    private int m_guideId;

    public PanelGuideMini() {
        SetPanelPrefabPath("UI/Guide/PanelGuideMini");
        AddPreLoadRes("UI/Guide/PanelGuideMini", EResType.UI);
    }

    public override void Init() {
        m_txtContent = m_tran.Find("frame/Content/txtContent").GetComponent<Text>();
        m_btnClose = m_tran.Find("frame/Content/BtnClose").gameObject;
    }

    public override void InitEvent() {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += OnClickBtnCloseHandler;
    }

    protected virtual void OnClickBtnCloseHandler(GameObject target, PointerEventData eventData) {
        DealMiniGuideFinish(m_guideId);
    }

    public void ShowMiniGuide(int guideId)
    {
        // An id of 0 means close: the current id is marked finished and the panel hides.
        if(guideId == 0)
        {
            DealMiniGuideFinish(m_guideId);
            return;
        }

        // The previous id is finished without hiding so the panel stays open for the new text. On
        // the very first show m_guideId is still 0, so id 0 is what gets reported.
        DealMiniGuideFinish(m_guideId, false);

        m_guideId = guideId;
        m_guideCfg = ConfigManager.GetConfig<Configtb_guide>().GetLine(m_guideId);
        m_txtContent.text = m_guideCfg.Content;

    }

    public override void OnShow()
    {

        if (!HasParams())
            return;

        // An unboxing cast, which throws InvalidCastException if the parameter is not a boxed int.
        var id = (int)m_params[0];

        ShowMiniGuide(id);
    }

    void DealMiniGuideFinish(int guideId , bool isHide = true)
    {
        // isHide is passed on to GuideManager as well as deciding whether the panel hides.
        GuideManager.SetMiniGuided((EnumMiniGuideId)guideId, isHide);

        if (isHide)
            HidePanel(false);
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
