/*
 * Shows a tooltip image with a title and content from the guide config, attached under the guide's
 * target. The background sprite loads through a callback, so nothing is built until OnLoaded runs.
 * If the target isn't found at that point, the tip sits hidden under the root canvas. Update then
 * polls GetTarget each frame, reparents the tip under the target once it appears and shows it.
 * EndGuide destroys the tip.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

class GuideTip : BaseGuide
{
    GameObject m_goRoot;
    Transform m_tranTarget;
    protected override void DoGuide()
    {
        ResourceManager.LoadSprite("Guide", "guideTipBg", new System.Action<Sprite>(OnLoaded));
    }

    void OnLoaded(Sprite sprite)
    {
        // If the config is gone by the time the sprite arrives, nothing is built.
        if (m_config == null)
        {
            return;
        }
        m_tranTarget = GetTarget();
        m_goRoot = new GameObject("imgGuide_" + m_config.GuideId);
        Image imgRoot = m_goRoot.AddComponent<Image>();
        imgRoot.SetSprite(sprite);
        if (m_tranTarget != null)
        {
            imgRoot.rectTransform.SetParent(m_tranTarget, false);
        }
        else
        {
            m_goRoot.transform.SetParent(UIManager.m_rootCanvas, false);
            m_goRoot.TrySetActive(false);
        }
        // The image takes the sprite's own size before the configured anchors and offset place it
        // relative to its parent.
        imgRoot.SetNativeSize();
        imgRoot.rectTransform.anchorMin = m_config.AnchorMin;
        imgRoot.rectTransform.anchorMax = m_config.AnchorMax;
        imgRoot.rectTransform.anchoredPosition = new Vector2(m_config.Position.x, m_config.Position.y);

        //标题
        Text text = MyUtil.CreateText(imgRoot.rectTransform, new Vector2(0, -32f), 18, new Color32(180, 252, 255, 255), null, TextAnchor.UpperLeft);
        text.gameObject.name = "txtTitle";
        // These anchors stretch the title across the top edge with a fixed height of 32.
        text.rectTransform.anchorMin = new Vector2(0, 1f);
        text.rectTransform.anchorMax = Vector2.one;
        text.rectTransform.sizeDelta = new Vector2(0, 32f);
        text.alignment = TextAnchor.MiddleCenter;
        text.text = m_config.Title;

        //内容
        Text textContent = MyUtil.CreateText(imgRoot.rectTransform, new Vector2(5, -5f), 18, new Color32(), null, TextAnchor.UpperLeft);
        textContent.gameObject.name = "txtContent";
        textContent.rectTransform.anchorMin = Vector2.zero;
        // The content fills the region from the bottom-left up to 98% of the width and 71% of the
        // height. A sizeDelta of (-30, -10) shrinks it 30 units narrower and 10 units shorter than
        // that.
        textContent.rectTransform.anchorMax = new Vector2(0.98f, 0.71f);
        textContent.rectTransform.sizeDelta = new Vector2(-30, -10);
        textContent.alignment = TextAnchor.UpperLeft;
        textContent.text = m_config.Content;
    }

    protected override void EndGuide()
    {
        if(m_goRoot != null)
        {
            GameObject.Destroy(m_goRoot);
        }
        m_goRoot = null;
        m_tranTarget = null;
    }

    /// <summary>
    /// This runs only while a tip exists and has no target. Once the target appears, the tip moves
    /// under it and becomes visible.
    /// </summary>
    protected override void Update()
    {
        if (m_goRoot == null)
        {
            return;
        }
        if (m_tranTarget == null)
        {
            m_tranTarget = GetTarget();
            if (m_tranTarget != null)
            {
                m_goRoot.transform.SetParent(m_tranTarget, false);
                m_goRoot.TrySetActive(true);
            }
        }
    }
}
