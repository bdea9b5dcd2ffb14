/*
 * Shows a sliced dialog box with a character image and content text next to the guide target. For
 * the MaskMouseClick and ShakeDevice completion types it also adds a full-screen dimming mask on
 * the guide layer and lifts the target onto that mask. The guide then completes on a mask click or
 * on a device shake. Before lifting the target it records the target's parent, its sibling index
 * and any parent layout components. EndGuide uses those records to put the target back. Update
 * handles the one-second click delay and late-appearing targets.
 */
using System;
using UnityEngine;
using UnityEngine.UI;


class GuideTipPanel : BaseGuide
{
    GameObject m_goRoot;
    Transform m_tranTarget;
    Image m_imgMask;
    /// <summary>
    /// These fields record the state the target had before the guide changed it, so EndGuide can
    /// restore the parent, the sibling order and the enabled flags of the parent's layout
    /// components.
    /// </summary>
    GridLayoutGroup m_targetParentGridLayoutGroup;
    ContentSizeFitter m_targetParentContentSizeFitter;
    bool m_oldTargetParentGridLayoutGroupEnable;
    bool m_oldTargetParentContentSizeFitterEnable;
    int m_oldSiblingIndex;
    Transform m_oldTargetParent;
    Text m_tipsClick;
    /// <summary>
    /// This flag becomes true one second after the tip is built. Only MaskMouseClick starts that
    /// countdown, and until then mask clicks are ignored.
    /// </summary>
    bool m_isCanClick;

    protected override void DoGuide()
    {
        ResourceManager.LoadSprite("Guide", "buide_bg_s", new System.Action<Sprite>(OnLoaded));
    }

    void OnLoaded(Sprite sprite)
    {
        if (m_config == null)
        {
            return;
        }
        m_tranTarget = GetTarget();
        m_goRoot = new GameObject("imgGuide_" + m_config.GuideId);
        Image imgRoot = m_goRoot.AddComponent<Image>();
        imgRoot.SetSprite(sprite);
        // With no target, the root stays at the scene root until the mask or a late-found target
        // adopts it.
        if (m_tranTarget != null)
        {
            imgRoot.rectTransform.SetParent(m_tranTarget, false);
        }
        // The sliced sprite is stretched to 400×200 without distorting its borders.
        imgRoot.type = Image.Type.Sliced;
        imgRoot.rectTransform.sizeDelta = new Vector2(400, 200);
        imgRoot.rectTransform.anchorMin = m_config.AnchorMin;
        imgRoot.rectTransform.anchorMax = m_config.AnchorMax;
        imgRoot.rectTransform.anchoredPosition = new Vector2(m_config.Position.x, m_config.Position.y);

        GameObject goGril = new GameObject("sexGirl");
        Image imgGril = goGril.AddComponent<Image>();
        imgGril.SetSprite(ResourceManager.LoadSprite("Guide", "buide_NPC"));
        imgGril.SetNativeSize();
        imgGril.transform.SetParent(imgRoot.transform, false);
        imgGril.transform.localScale = Vector3.one * 0.7f;
        imgGril.rectTransform.anchoredPosition = new Vector2(-314f, -122F);

        //内容
        Text textContent = MyUtil.CreateText(imgRoot.rectTransform, new Vector2(-2, 17f), 26, new Color(151 / 255f, 92 / 255f, 16 / 255f), null, TextAnchor.UpperLeft);
        textContent.gameObject.name = "txtContent";
        textContent.rectTransform.sizeDelta = new Vector2(360, 150);
        textContent.alignment = TextAnchor.MiddleLeft;
        // Config text carries a two-backslash-then-n sequence where a line break belongs. This
        // replaces it with a real newline.
        textContent.text = m_config.Content.Replace("\\\\n", "\n");

        if (m_config.CompleteType == GuideCompleteType.MaskMouseClick)
        {
            //点击屏幕继续
            m_tipsClick = MyUtil.CreateText(imgRoot.rectTransform, new Vector2(117f, -65f), 22, new Color(150 / 255f, 115 / 255f, 70 / 255f), null, TextAnchor.UpperLeft);
            m_tipsClick.gameObject.name = "txtTipsClick";
            m_tipsClick.text = "点击屏幕继续";
            m_tipsClick.rectTransform.sizeDelta = new Vector2(200, 40f);
            m_tipsClick.alignment = TextAnchor.MiddleCenter;
            m_tipsClick.gameObject.TrySetActive(false);
            // This starts the delay that Update checks before enabling clicks and showing the
            // continue hint.
            m_initTime = Time.realtimeSinceStartup;
        }

        // Raycasts are turned off on every graphic in the tip, so it never swallows clicks meant
        // for the mask or the target.
        MyUtil.SetGoIsRaycastTarget(m_goRoot, false);
        AddClickEvent();
    }

    /// <summary>
    /// A value of -1 means no click delay is pending.
    /// </summary>
    float m_initTime = -1;

    void AddClickEvent()
    {
        if (m_config.CompleteType != GuideCompleteType.MaskMouseClick && m_config.CompleteType != GuideCompleteType.ShakeDevice)
        {
            return;
        }
        // When the target sits in a grid, the parent's GridLayoutGroup and ContentSizeFitter are
        // switched off first, after a short timeout, and their old enabled states are saved.
        // Pulling the target out then doesn't make the layout rearrange the remaining items.
        if (m_tranTarget != null && m_tranTarget.parent.GetComponent<GridLayoutGroup>())
        {
            TimerManager.SetTimeOut(0.001f, () =>
            {
                m_targetParentGridLayoutGroup = m_tranTarget.parent.GetComponent<GridLayoutGroup>();
                if (m_targetParentGridLayoutGroup != null)
                {
                    m_oldTargetParentGridLayoutGroupEnable = m_targetParentGridLayoutGroup.enabled;
                    m_targetParentGridLayoutGroup.enabled = false;
                }
                m_targetParentContentSizeFitter = m_tranTarget.parent.GetComponent<ContentSizeFitter>();
                if (m_targetParentContentSizeFitter != null)
                {
                    m_oldTargetParentContentSizeFitterEnable = m_targetParentContentSizeFitter.enabled;
                    m_targetParentContentSizeFitter.enabled = false;
                }
                AddClickEventDirect();
            });
        }
        else
        {
            AddClickEventDirect();
        }
    }

    void AddClickEventDirect()
    {
        if (m_imgMask != null && m_config.CompleteType != GuideCompleteType.MaskMouseClick)
        {
            m_imgMask.gameObject.TrySetActive(false);
        }
        if (m_config.CompleteType == GuideCompleteType.MaskMouseClick || m_config.CompleteType == GuideCompleteType.ShakeDevice)
        {
            // The mask is created only once, so a second call from Update reuses it instead of
            // stacking another one.
            if (m_imgMask == null)
            {
                GameObject goMask = new GameObject("Guide_mask");
                m_imgMask = goMask.AddComponent<Image>();
                m_imgMask.rectTransform.SetParent(UIManager.m_guideLayer, false);
                m_imgMask.gameObject.layer = GameSetting.LAYER_VALUE_UI;
                // The mask stretches over the whole guide layer and goes first in sibling order,
                // so other guide-layer content draws above it. It is black, with the configured
                // alpha.
                m_imgMask.rectTransform.SetAsFirstSibling();
                m_imgMask.rectTransform.anchorMin = Vector2.zero;
                m_imgMask.rectTransform.anchorMax = Vector2.one;
                m_imgMask.rectTransform.anchoredPosition = Vector2.zero;
                m_imgMask.rectTransform.sizeDelta = Vector2.zero;
                m_imgMask.color = new Color(0f, 0f, 0f, m_config.MaskAlpha);
                // The mask gets its own Canvas and a SortingOrderRenderer. RebuildAll runs after
                // anything is moved onto the mask.
                Canvas maskCanvas = goMask.AddMissingComponent<Canvas>();
                maskCanvas.overridePixelPerfect = true;
                maskCanvas.pixelPerfect = true;
                goMask.AddComponent<SortingOrderRenderer>();
            }
            m_imgMask.gameObject.TrySetActive(true);
            m_imgMask.rectTransform.anchoredPosition = Vector2.zero;
            // Shake completion listens to DeviceInductor. Click completion listens on the mask,
            // gated by m_isCanClick.
            if (m_config.CompleteType == GuideCompleteType.ShakeDevice)
            {
                DeviceInductor.instance.AddShakeListener(CompleteGuide);
            }
            else
            {
                UGUIClickHandler.Get(m_imgMask.gameObject).onPointerClick += onClickMaskHandler;
            }
            if (m_tranTarget != null)
            {
                // The original parent and index are saved before the move. After a short timeout
                // the target is reparented onto the mask, keeping its world position, so it
                // appears at the same spot above the dimming. The tip, as the target's child,
                // moves along with it.
                m_tranTarget.gameObject.SetGoIsRaycastTarget(false);
                m_oldSiblingIndex = m_tranTarget.GetSiblingIndex();
                m_oldTargetParent = m_tranTarget.parent;
                TimerManager.SetTimeOut(0.001f, () =>
                {
                    m_tranTarget.SetParent(m_imgMask.rectTransform, true);
                    SortingOrderRenderer.RebuildAll();
                });
            }
            else
            {
                // Without a target, the tip itself is placed on the mask so it shows above the
                // dimming.
                m_goRoot.transform.SetParent(m_imgMask.transform, false);
                SortingOrderRenderer.RebuildAll();
            }
        }
    }

    /// <summary>
    /// Clicks in the first second after the tip appears do nothing.
    /// </summary>
    private void onClickMaskHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (m_isCanClick)
        {
            CompleteGuide();
        }
    }

    /// <summary>
    /// Teardown runs in this order: listeners are unhooked, the tip is destroyed, the target
    /// returns to its old parent, sibling index and raycast state, and the layout components get
    /// their saved enabled flags back. The mask is destroyed last, after the target has left it, so
    /// the target isn't destroyed along with the mask.
    /// </summary>
    protected override void EndGuide()
    {
        if (m_config.CompleteType == GuideCompleteType.MaskMouseClick)
        {
            if (m_imgMask != null)
            {
                UGUIClickHandler.Get(m_imgMask.gameObject).onPointerClick -= onClickMaskHandler;
            }
            if (m_tranTarget != null)
            {
                UGUIClickHandler.Get(m_tranTarget).onPointerClick -= onClickMaskHandler;
            }
        }
        else if (m_config.CompleteType == GuideCompleteType.ShakeDevice)
        {
            DeviceInductor.instance.RemoveShakeListener(CompleteGuide);
        }

        if (m_goRoot != null)
        {
            GameObject.Destroy(m_goRoot);
        }
        // The target is restored only if its parent was recorded, which happens only when it was
        // moved onto the mask.
        if (m_oldTargetParent != null && m_tranTarget != null)
        {
            m_tranTarget.SetParent(m_oldTargetParent, true);
            m_tranTarget.SetSiblingIndex(m_oldSiblingIndex);
            m_tranTarget.gameObject.SetGoIsRaycastTarget(true);
        }
        if (m_targetParentGridLayoutGroup != null)
        {
            m_targetParentGridLayoutGroup.enabled = m_oldTargetParentGridLayoutGroupEnable;
        }
        if (m_targetParentContentSizeFitter != null)
        {
            m_targetParentContentSizeFitter.enabled = m_oldTargetParentContentSizeFitterEnable;
        }
        if (m_imgMask != null)
        {
            GameObject.Destroy(m_imgMask.gameObject);
        }
        m_imgMask = null;
        m_oldTargetParent = null;
        m_goRoot = null;
        m_tranTarget = null;
        m_tipsClick = null;
    }

    protected override void Update()
    {
        // Example: a tip built at realtime 10.0 turns clickable on the first frame after 11.0, say
        // 11.02. Resetting m_initTime to -1 makes this happen once.
        if (m_initTime > 0 && Time.realtimeSinceStartup - m_initTime > 1.0f)
        {
            m_initTime = -1;
            m_isCanClick = true;
            if (m_tipsClick != null)
            {
                m_tipsClick.gameObject.TrySetActive(true);
            }
        }

        if (m_goRoot == null)
        {
            return;
        }
        // A target found late gets the tip and the click and mask setup it missed in OnLoaded.
        if (m_tranTarget == null)
        {
            m_tranTarget = GetTarget();
            if (m_tranTarget != null)
            {
                m_goRoot.transform.SetParent(m_tranTarget, false);
                m_goRoot.TrySetActive(true);
                AddClickEvent();
            }
        }
        else if (m_imgMask && !m_tranTarget.gameObject.activeSelf)
        {
            m_imgMask.gameObject.TrySetActive(false);
        }
    }
}
