/*
 * Shows one of three help pages inside a scale-tweened panel. Init looks up the close button, the
 * free page's scrollbar and the three page roots, and InitEvent wires the close button to
 * HidePanel. Each OnShow hides every page and then activates the one for the game mode given as
 * the first parameter, or the free page when no parameter is given.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PanelHelp : BasePanel
{
    GameObject m_btnClose;
    Scrollbar m_scrollbar;//滚动条

    private GameObject m_helpSingle;
    private GameObject m_helpFree;
    private GameObject m_helpTeam;

    /// <summary>
    /// Sets the prefab path, preloads the prefab as a UI resource, and selects a scale tween and a
    /// texture mask for the panel.
    /// </summary>
    public PanelHelp() 
    {
        SetPanelPrefabPath("UI/Help/PanelHelp");
        AddPreLoadRes("UI/Help/PanelHelp", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_scrollbar = m_tran.Find("frame/HelpFree/VBScrollBar").GetComponent<Scrollbar>();

        m_helpSingle = m_tran.Find("frame/HelpSingle").gameObject;
        m_helpFree = m_tran.Find("frame/HelpFree").gameObject;
        m_helpTeam = m_tran.Find("frame/HelpTeam").gameObject;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
    } 
    //关闭面板
    private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    } 

    public override void OnShow()
    {
        // Every page is hidden first, so a page left active by an earlier show does not stay
        // visible beside the new one.
        ExtendFuncHelper.TrySetActive(m_helpFree, false);
        ExtendFuncHelper.TrySetActive(m_helpSingle, false);
        ExtendFuncHelper.TrySetActive(m_helpTeam, false);

        if (m_params != null && m_params.Length > 0)
        {
            // m_params[0] must be an EnumGameMode. Any mode other than free, single or team leaves
            // all pages hidden.
            EnumGameMode _gameMode = (EnumGameMode)m_params[0];
            switch (_gameMode)
            {
                case EnumGameMode.free:
                    ExtendFuncHelper.TrySetActive(m_helpFree, true);
                    break;

                case EnumGameMode.single:
                    ExtendFuncHelper.TrySetActive(m_helpSingle, true);
                    break;

                case EnumGameMode.team:
                    ExtendFuncHelper.TrySetActive(m_helpTeam, true);
                    break;
            }
        }
        else
        {
            ExtendFuncHelper.TrySetActive(m_helpFree, true);
        }

        // The scrollbar belongs to the free page, so during a guide only that page's scroll is
        // reset to value 0.
        if(GuideManager.IsGuiding())
            m_scrollbar.value = 0;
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
