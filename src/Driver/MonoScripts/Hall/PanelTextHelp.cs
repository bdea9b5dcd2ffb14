/*
 * Shows a rules panel from its prefab with a scale tween and a texture mask. Init looks up the
 * close button and two images, and the only behaviour is that clicking close hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 比赛押金规则界面
/// </summary>
public class PanelTextHelp : BasePanel
{
    #region 脚本工具生成的代码
    private GameObject m_btnClose;
    private Image m_testImg;
    private Image m_testImg2;

    #endregion

    public PanelTextHelp()
    {
        SetPanelPrefabPath("UI/Help/PanelTextHelp");
        AddPreLoadRes("UI/Help/PanelTextHelp", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;

        m_testImg = m_tran.Find("frame/testimg").GetComponent<Image>();
        m_testImg2 = m_tran.Find("frame/testimg2").GetComponent<Image>();
    }

    public override void InitEvent()
    {
        // Closing goes straight to HidePanel, since OnShow has no state to reset.
        UGUIClickHandler.Get(m_btnClose).onPointerClick += delegate(GameObject obj, PointerEventData data)
        {
            HidePanel();
        };
    }

    public override void OnShow()
    {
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
    { }
}
