/*
 * Plays the UI effect named by the config Body on the guide target, with the config Time floored
 * at 0 and the config Position as offset. If the target is missing at start, Update retries each
 * frame. EndGuide destroys the effect.
 */
using UnityEngine;


class GuideUIEffect : BaseGuide
{
    UIEffect m_uiEffect;
    Transform m_tranTarget;
    protected override void DoGuide()
    {
        m_tranTarget = GetTarget();
        if (m_tranTarget != null)
        {
            m_uiEffect = UIEffect.ShowEffect(m_tranTarget, m_config.Body, Mathf.Max(0, m_config.Time), m_config.Position);
        }
    }

    protected override void EndGuide()
    {
        if (m_uiEffect != null)
        {
            m_uiEffect.Destroy();
        }
        m_uiEffect = null;
    }

    protected override void Update()
    {
        if (m_tranTarget == null)
        {
            m_tranTarget = GetTarget();
            if (m_tranTarget != null)
            {
                m_uiEffect = UIEffect.ShowEffect(m_tranTarget, m_config.Body, Mathf.Max(0, m_config.Time), m_config.Position);
            }
        }
    }
}
