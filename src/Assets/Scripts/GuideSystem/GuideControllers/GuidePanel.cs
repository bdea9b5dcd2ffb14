/*
 * Shows the guide as a PanelGuide that receives this guide as its argument, on the Guide layer
 * with the configured mask alpha, and hides it when the guide ends.
 */
using UnityEngine;
using UnityEngine.UI;

class GuidePanel : BaseGuide
{
    BasePanel m_panel;
    protected override void DoGuide()
    {
        m_panel = UIManager.PopPanel<PanelGuide>(new object[] { this }, true, null, LayerType.Guide, m_config.MaskAlpha);
    }

    protected override void EndGuide()
    {
        if (m_panel != null)
        {
            m_panel.HidePanel(false);
        }
        m_panel = null;
    }

    protected override void Update()
    {
    }
}
