/*
 * Finishes the step when the player clicks or presses a configured target, with no visuals of its
 * own. DoGuide looks the target up, and Update keeps retrying while it is missing. AddClickEvent
 * subscribes OnTargetClick according to the completion type, and EndGuide removes the same
 * subscription.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 新手点击指引
/// </summary>
class GuideClick : BaseGuide
{
    Transform m_tranTarget = null;

    protected override void DoGuide()
    {
        if (m_config == null) { return; }

        m_tranTarget = GetTarget();
        if (m_tranTarget != null)
        {
            AddClickEvent();
        }
    }

    /// <summary>
    /// Only MouseClick and MouseDown are handled. Any other completion type hooks nothing, so input
    /// cannot finish the step.
    /// </summary>
    void AddClickEvent()
    {
        if (m_config.CompleteType == GuideCompleteType.MouseClick)//鼠标点击完成
        {
            UGUIClickHandler.Get(m_tranTarget).onPointerClick += OnTargetClick;
        }
        else if (m_config.CompleteType == GuideCompleteType.MouseDown)//鼠标按下完成
        {
            UGUIUpDownHandler.Get(m_tranTarget).onPointerDown += OnTargetClick;
        }
    }

    void OnTargetClick(GameObject target, PointerEventData eventData)
    {
        CompleteGuide();
    }

    protected override void EndGuide()
    {
        if (m_tranTarget != null)
        {
            if (m_config.CompleteType == GuideCompleteType.MouseClick)
            {
                UGUIClickHandler handler = UGUIClickHandler.Get(m_tranTarget);
                handler.onPointerClick -= OnTargetClick;
                // The click handler component is removed once this was its last listener.
                if (handler.IsEmpty()) { handler.RemoveAllHandler(); }
            }
        }
        if (m_tranTarget != null)
        {
            if (m_config.CompleteType == GuideCompleteType.MouseDown)
            {
                UGUIUpDownHandler.Get(m_tranTarget).onPointerDown -= OnTargetClick;
            }
        }
        m_tranTarget = null;
    }

    protected override void Update()
    {
        if (m_tranTarget == null)
        {
            m_tranTarget = GetTarget();
            if (m_tranTarget != null)
            {
                AddClickEvent();
            }
        }
    }
}
