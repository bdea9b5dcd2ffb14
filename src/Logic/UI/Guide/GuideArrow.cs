/*
 * Shows an animated arrow sprite with a tip text next to a configured UI target, and finishes the
 * step when the player acts on that target. DoGuide starts an asynchronous sprite load. OnLoaded
 * builds the arrow under the target, or keeps it hidden under the root canvas until Update finds
 * the target, and then AddClickEvent hooks the completion event. The mask completion types also
 * put a dimming mask over the screen and move the target under it. The fields that save the
 * target's old parent, sibling index and layout component states let EndGuide undo all of that.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// 新手箭头表现
/// </summary>
class GuideArrow : BaseGuide
{
    /// <summary>
    /// Holder for the arrow and the tip text. It is parented to the target so it follows it, and
    /// destroying it in EndGuide removes both children.
    /// </summary>
    GameObject m_goRoot = null;

    /// <summary>
    /// Null until GetTarget finds the target, and Update keeps retrying while it stays null.
    /// </summary>
    Transform m_tranTarget = null;

    Image m_imgArrow = null;

    Image m_imgMask = null;

    /// <summary>
    /// Where the target sat before a mask completion type moved it under m_imgMask. EndGuide
    /// reparents it back here.
    /// </summary>
    private Transform m_oldTargetParent;

    /// <summary>
    /// Enabled states of the parent's layout components from before AddClickEvent switched them
    /// off, so EndGuide restores the old values rather than forcing the components on.
    /// </summary>
    private bool m_oldTargetParentGridLayoutGroupEnable;
    private bool m_oldTargetParentContentSizeFitterEnable;
    private int m_oldSiblingIndex;

    /// <summary>
    /// Looked up on the target's parent only when that parent has a GridLayoutGroup, and left null
    /// otherwise, so EndGuide then skips restoring them.
    /// </summary>
    private GridLayoutGroup m_targetParentGridLayoutGroup;
    private ContentSizeFitter m_targetParentContentSizeFitter;

    /// <summary>
    /// Only starts the load; everything else happens in OnLoaded once the sprite arrives.
    /// </summary>
    protected override void DoGuide()
    {
        ResourceManager.LoadSprite("Guide", "guideArrow", OnLoaded);
    }

    void OnLoaded(Sprite sprite)
    {
        // The load is asynchronous, so the guide may have no config by the time it returns, and
        // then nothing is built.
        if (m_config == null) { return; }

        m_tranTarget = GetTarget();
        m_goRoot = new GameObject("imgGuide_" + m_config.GuideId);
        // With the target known, the root follows it. Otherwise the root waits hidden under the
        // root canvas, and Update reparents and shows it once GetTarget succeeds.
        if (m_tranTarget != null)
        {
            m_goRoot.transform.SetParent(m_tranTarget, false);
        }
        else
        {
            m_goRoot.transform.SetParent(UIManager.m_rootCanvas, false);
            m_goRoot.TrySetActive(false);
        }
        // Only x and y of the config Position are read, used as an offset from the root's anchors
        // inside its parent.
        RectTransform rect = m_goRoot.AddComponent<RectTransform>();
        rect.anchoredPosition = new Vector2(m_config.Position.x, m_config.Position.y);
        m_goRoot.transform.localScale = m_config.Scale;

        m_imgArrow = new GameObject("imgArrow").AddComponent<Image>();
        m_imgArrow.rectTransform.SetParent(m_goRoot.transform, false);
        //加载目标图片
        m_imgArrow.SetSprite(sprite);
        // Native size gives the arrow the sprite's pixel size. The config's anchors and rotation
        // then place and turn it within the root, and Update animates its anchoredPosition from
        // here on.
        m_imgArrow.SetNativeSize();
        m_imgArrow.rectTransform.anchorMin = m_config.AnchorMin;
        m_imgArrow.rectTransform.anchorMax = m_config.AnchorMax;
        m_imgArrow.rectTransform.localEulerAngles = m_config.Rotation;

        //加载文本
        Text text = MyUtil.CreateText(m_goRoot.transform, new Vector2(0, 23), 18, new Color32());
        text.gameObject.name = "txtTip";
        // The text is stretched over the whole root (anchors 0 to 1, zero sizeDelta) and shifted
        // 23 units up. Overflow lets a long tip run past the root's width instead of wrapping.
        text.rectTransform.anchorMin = Vector2.zero;
        text.rectTransform.anchorMax = Vector2.one;
        text.rectTransform.anchoredPosition = new Vector2(0, 23);
        text.rectTransform.sizeDelta = Vector2.zero;
        text.alignment = TextAnchor.UpperCenter;
        text.text = m_config.Content;
        text.horizontalOverflow = HorizontalWrapMode.Overflow;
      

        // Events are hooked here only when the target already exists; otherwise Update calls
        // AddClickEvent once the target appears.
        if (m_tranTarget != null)
        {
            AddClickEvent();
        }
    }

    /// <summary>
    /// Targets inside a grid layout take a deferred path. First the grid, and any ContentSizeFitter
    /// on the same parent, are switched off, which stops them repositioning the parent's children
    /// while the guide runs. Their previous enabled states are kept for EndGuide.
    /// </summary>
    void AddClickEvent()
    {
        if (m_tranTarget.parent.GetComponent<GridLayoutGroup>())
        {
            const float delay = 0.001f;
            TimerManager.SetTimeOut(delay, () =>
            {
                m_targetParentGridLayoutGroup = m_tranTarget.parent.GetComponent<GridLayoutGroup>();
                if(m_targetParentGridLayoutGroup != null)
                {
                    m_oldTargetParentGridLayoutGroupEnable = m_targetParentGridLayoutGroup.enabled;
                    m_targetParentGridLayoutGroup.enabled = false;
                }

                m_targetParentContentSizeFitter = m_tranTarget.parent.GetComponent<ContentSizeFitter>();
                if(m_targetParentContentSizeFitter != null)
                {
                    m_oldTargetParentContentSizeFitterEnable = m_targetParentContentSizeFitter.enabled;
                    m_targetParentContentSizeFitter.enabled = false;
                }

                AddClickEventDirect();
            },false);
            // Returns so that the direct hook-up happens only once, from inside the timer
            // callback.
            return;
        }

        AddClickEventDirect();
    }

    /// <summary>
    /// Subscribes OnTargetClick to the event that matches the config's completion type. Plain
    /// MouseClick and MouseDown only listen. The four mask types also listen, but additionally
    /// bring up the full-screen mask and lift the target above it. Any other completion type
    /// subscribes to nothing here.
    /// </summary>
    void AddClickEventDirect()
    {
        // A plain click step hides any mask this instance still holds, so the target is not
        // covered.
        if (m_imgMask != null && m_config.CompleteType == GuideCompleteType.MouseClick)
        {
            m_imgMask.gameObject.TrySetActive(false);
        }
        if (m_config.CompleteType == GuideCompleteType.MouseClick)//鼠标点击完成
        {
            UGUIClickHandler.Get(m_tranTarget).onPointerClick += OnTargetClick;
        }
        else if (m_config.CompleteType == GuideCompleteType.MouseDown)//鼠标按下完成
        {
            UGUIUpDownHandler.Get(m_tranTarget).onPointerDown += OnTargetClick;
        }
        else if (m_config.CompleteType == GuideCompleteType.MaskMouseClick ||
                   m_config.CompleteType == GuideCompleteType.MaskMouseDown ||
                   m_config.CompleteType == GuideCompleteType.MaskDoubleClick ||
                   m_config.CompleteType == GuideCompleteType.MaskDragEnd)
        {
            if (m_config.CompleteType == GuideCompleteType.MaskMouseClick)//鼠标点击完成
            {
                UGUIClickHandler.Get(m_tranTarget).onPointerClick += OnTargetClick;
            }
            else if (m_config.CompleteType == GuideCompleteType.MaskMouseDown)//鼠标按下完成
            {
                UGUIUpDownHandler.Get(m_tranTarget).onPointerDown += OnTargetClick;
            }
            else if (m_config.CompleteType == GuideCompleteType.MaskDoubleClick)
            {
                UGUIClickHandler.Get(m_tranTarget).onDoublePointerClick += OnTargetClick;
            }
            else if (m_config.CompleteType == GuideCompleteType.MaskDragEnd)
            {
                UGUIDragHandler.Get(m_tranTarget).onEndDrag += OnTargetClick;
            }

            // The mask is built once per instance and then reused. It stretches over the whole
            // guide layer, is pushed to the first sibling there, is black with the config's
            // MaskAlpha, and gets its own Canvas and SortingOrderRenderer to control draw order.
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

                var canvas = m_imgMask.gameObject.AddMissingComponent<Canvas>();
                canvas.overridePixelPerfect = true;
                canvas.pixelPerfect = true;
                m_imgMask.gameObject.AddComponent<SortingOrderRenderer>();
            }

            // Saved before the move, so EndGuide can put the target back in the same parent and
            // the same slot.
            m_oldSiblingIndex = m_tranTarget.GetSiblingIndex();
            m_oldTargetParent = m_tranTarget.parent;

            m_imgMask.gameObject.TrySetActive(true);
            m_imgMask.rectTransform.anchoredPosition = Vector2.zero;
            const float delay = 0.001f;
            // After a short delay the target is reparented under the mask, keeping its world
            // position, so it draws on top of the dimmed layer. Sorting orders are then rebuilt
            // for the new hierarchy.
            TimerManager.SetTimeOut(delay, () =>
            {
                m_tranTarget.SetParent(m_imgMask.rectTransform, true);
                SortingOrderRenderer.RebuildAll();
            },false);
        }
    }
    /// <summary>
    /// One handler serves every event type. The event arguments are ignored, and any trigger
    /// completes the step.
    /// </summary>
    void OnTargetClick(GameObject target, PointerEventData eventData)
    {
        CompleteGuide();
    }

    /// <summary>
    /// Unsubscribes by the same completion type, destroys the arrow root, moves the target back,
    /// restores the layout components and then destroys the mask. The target has to leave the mask
    /// before the mask is destroyed, or it would be destroyed along with it as a child.
    /// </summary>
    protected override void EndGuide()
    {
        if (m_tranTarget != null)
        {
            if (m_config.CompleteType == GuideCompleteType.MouseClick || m_config.CompleteType == GuideCompleteType.MaskMouseClick)
            {
                UGUIClickHandler handler = UGUIClickHandler.Get(m_tranTarget);
                handler.onPointerClick -= OnTargetClick;
                // Removes the click handler component entirely when no other listener remains on
                // it.
                if (handler.IsEmpty()) { handler.RemoveAllHandler(); }
            }
        }
        if (m_tranTarget != null)
        {
            if (m_config.CompleteType == GuideCompleteType.MouseDown || m_config.CompleteType == GuideCompleteType.MaskMouseDown)
            {
                UGUIUpDownHandler.Get(m_tranTarget).onPointerDown -= OnTargetClick;
            }
            else if (m_config.CompleteType == GuideCompleteType.MaskDoubleClick)
            {
                UGUIClickHandler.Get(m_tranTarget).onDoublePointerClick -= OnTargetClick;
            }
            else if (m_config.CompleteType == GuideCompleteType.MaskDragEnd)
            {
                UGUIDragHandler.Get(m_tranTarget).onEndDrag -= OnTargetClick;
            }
        }

        if (m_goRoot != null)
        {
            GameObject.Destroy(m_goRoot);
        }

        if (m_oldTargetParent != null && m_tranTarget != null)
        {
            // The parent is restored before the sibling index, because the index refers to the old
            // parent's children.
            m_tranTarget.SetParent(m_oldTargetParent, true);
            m_tranTarget.SetSiblingIndex(m_oldSiblingIndex);
        }

        if(m_targetParentGridLayoutGroup != null)
        {
            m_targetParentGridLayoutGroup.enabled = m_oldTargetParentGridLayoutGroupEnable;
        }

        if(m_targetParentContentSizeFitter != null)
        {
            m_targetParentContentSizeFitter.enabled = m_oldTargetParentContentSizeFitterEnable;
        }

        if (m_imgMask != null)
        {
            GameObject.Destroy(m_imgMask.gameObject);
        }

        // Cleared so that no field still points at the destroyed objects or the released target.
        m_imgMask = null;
        m_oldTargetParent = null;
        m_goRoot = null;
        m_tranTarget = null;
    }

    /// <summary>
    /// Runs each frame. It animates the arrow, retries finding a missing target, and hides the mask
    /// while the target is inactive.
    /// </summary>
    protected override void Update()
    {
        if (m_imgArrow)
        {
            // MoveDirect 1 uses SizeDelta as a range: y climbs 3 units a frame and jumps back to
            // SizeDelta.x once it passes SizeDelta.y. With SizeDelta (0, 30) the arrow goes 0, 3,
            // ..., 30, 33, then back to 0. A zero SizeDelta leaves the arrow still.
            if (m_config.MoveDirect == 1) //上下
            {
                if (m_config.SizeDelta != Vector2.zero)
                {
                    Vector2 vct2 = m_imgArrow.rectTransform.anchoredPosition;
                    if (vct2.y > m_config.SizeDelta.y)
                    {
                        vct2.y = m_config.SizeDelta.x;
                        m_imgArrow.rectTransform.anchoredPosition = vct2;
                    }
                    else
                    {
                        m_imgArrow.rectTransform.anchoredPosition = vct2 + new Vector2(0, 3);
                    }
                }
            }
            else if (m_config.Rotation.z == 0 || m_config.Rotation.z == 180)//竖直朝向时上下
            {
                // Otherwise the arrow bobs along the axis it points on: up and down for a rotation
                // z of 0 or 180, and left and right for any other angle. It swings 10 units each
                // way at 8 radians a second, about 0.79 s per cycle.
                m_imgArrow.rectTransform.anchoredPosition = new Vector2(0, 10 * Mathf.Sin(Time.time * 8));
            }
            else//左右
            {
                m_imgArrow.rectTransform.anchoredPosition = new Vector2(10 * Mathf.Sin(Time.time * 8), 0);
            }

            // Late-target path. Once the target is found, the hidden root is moved under it,
            // shown, and its events are hooked, the same as when the target existed at load time.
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
                // An inactive target receives no pointer events, so the mask is hidden instead of
                // blocking the screen.
                m_imgMask.gameObject.TrySetActive(false);
            }
        }
        else if (m_imgArrow == null && !ReferenceEquals(m_imgArrow, null))
        {
            // The arrow compares equal to null without being a true null reference, which is the
            // state of a destroyed Unity object. The reference is cleared and the whole build runs
            // again through DoGuide.
            m_imgArrow = null;
            DoGuide();
        }
    }
}
