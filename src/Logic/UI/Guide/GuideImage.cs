/*
 * Shows a guide image loaded from the config's Body, placed inside a target found by name, and
 * completes when that image is clicked. MaskMouseClick also builds a dimming mask, puts it inside
 * the target and moves the image under it. MoveDirect -1 makes the image pulse in Update.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 新手图片指引
/// </summary>
class GuideImage : BaseGuide
{
    GameObject m_go = null;
    Image m_imgMask = null;

    protected override void DoGuide()
    {
        ResourceManager.LoadSprite("Guide", m_config.Body, OnLoaded);
    }

    void OnLoaded(Sprite sprite)
    {
        if (m_config == null) { return; }

        m_go = new GameObject("imgGuide_" + m_config.GuideId);
        Image imgGuide = m_go.AddComponent<Image>();
        imgGuide.SetSprite(sprite);
        // GameObject.Find matches only active objects, by name or path. With no match the error is
        // logged and m_go stays unparented, though EndGuide still destroys it.
        GameObject goTarget = GameObject.Find(m_config.Target);
        Transform tranTarget = goTarget != null ? goTarget.transform : null;
        if (tranTarget == null)
        {
            Logger.Error("指引目标不存在");
            return;
        }
        imgGuide.rectTransform.SetParent(tranTarget, false);
        imgGuide.rectTransform.anchorMin = m_config.AnchorMin;
        imgGuide.rectTransform.anchorMax = m_config.AnchorMax;
        imgGuide.rectTransform.anchoredPosition = new Vector2(m_config.Position.x, m_config.Position.y);


        // A zero SizeDelta means native sprite size. Any other value makes the image a sliced
        // sprite of that size, with MaskAlpha reused as its alpha.
        if (m_config.SizeDelta == Vector2.zero)
        {
            imgGuide.SetNativeSize();
        }
        else
        {
            imgGuide.type = Image.Type.Sliced;
            imgGuide.rectTransform.sizeDelta = m_config.SizeDelta;
            imgGuide.color = new Color(1,1,1,m_config.MaskAlpha);
        }

        if (m_config.CompleteType == GuideCompleteType.MouseClick)//鼠标点击完成
        {
            // These anonymous delegates cannot be unsubscribed; they go away with the handler on
            // m_go when m_go is destroyed.
            UGUIClickHandler.Get(m_go).onPointerClick += delegate (GameObject param0, PointerEventData param1) {
                CompleteGuide();
            };
        }
        else if (m_config.CompleteType == GuideCompleteType.MaskMouseClick)
        {
            UGUIClickHandler clickHandler = UGUIClickHandler.Get(m_go);
            clickHandler.onPointerClick += delegate (GameObject param0, PointerEventData param1) {
                CompleteGuide();
            };

            if (m_imgMask == null)
            {
                m_imgMask = new GameObject("Guide_mask").AddComponent<Image>();
                m_imgMask.rectTransform.SetParent(UIManager.m_guideLayer, false);
                m_imgMask.gameObject.layer = GameSetting.LAYER_VALUE_UI;
                m_imgMask.rectTransform.SetAsFirstSibling();
                m_imgMask.rectTransform.anchorMin = Vector2.zero;
                m_imgMask.rectTransform.anchorMax = Vector2.one;
                m_imgMask.rectTransform.anchoredPosition = Vector2.zero;
                m_imgMask.rectTransform.sizeDelta = Vector2.zero;
                m_imgMask.color = new Color(0, 0, 0, m_config.MaskAlpha);
            }

            // The mask moves from the guide layer into the target, keeping its world rect, and the
            // image moves into the mask, so destroying the mask also takes the image with it.
            m_imgMask.rectTransform.SetParent(tranTarget, true);
            imgGuide.rectTransform.SetParent(m_imgMask.rectTransform, true);
        }
    }

    protected override void EndGuide()
    {
        // When a mask exists the image is its child, so destroying the mask already removes the
        // image; the second Destroy covers the case with no mask.
        if (m_imgMask != null)
        {
            GameObject.Destroy(m_imgMask.gameObject);
        }

        if (m_go != null)
        {
            GameObject.Destroy(m_go);
        }
        m_go = null;
    }

    protected override void Update()
    {
        if (m_config == null) { return; }
        // MoveDirect -1 pulses the x and y scale between 0.9 and 1.1 at 8 radians a second.
        if (m_config.MoveDirect == -1)
        {
            if (m_go != null)
            {
                float d = 0.1f * Mathf.Sin(Time.time * 8);
                m_go.transform.localScale = new Vector3(1 + d, 1 + d, 1);
            }
        }
    }
}
