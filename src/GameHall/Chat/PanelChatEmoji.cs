/*
 * Shows a pop-up grid of emoji items next to a spot the caller gives, and reports which item was
 * picked. OnShow places the frame using its optional parameters and scales it in. InitEvent gives
 * a click handler to each child already in the content list. A click on one of them calls
 * MotionSelected with '#' plus the child's name, and a click on the touch area hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

internal class PanelChatEmoji : BasePanel
{
    private static Sprite _motion_texture;

    private Vector2 _pivot;
    private Vector3 _position;
    private Vector2 _offset;

    private Transform _touch_area;
    public Transform frame_trans;
    public Transform motion_list;
    
    public PanelChatEmoji()
    {
        SetPanelPrefabPath("UI/Chat/ChatEmojiList");

        AddPreLoadRes("Atlas/Chat", EResType.Atlas);
        AddPreLoadRes("UI/Chat/ChatEmojiList", EResType.UI);

        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        _touch_area = transform.Find("Image");
        frame_trans = m_tran.Find("frame");
        motion_list = m_tran.Find("frame/motion_list/content");
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_touch_area.gameObject).onPointerClick += OnTouchClick;
        for (var i = 0; i < motion_list.childCount; i++)
        {
            var item = motion_list.GetChild(i);
            // Only children that exist when InitEvent runs get a handler here.
            UGUIClickHandler.Get(item.gameObject).onPointerClick += OnMotionClick;
        }
    }

    public override void OnShow()
    {
        _pivot = Vector2.zero;
        _offset = Vector2.zero;
        _position = Vector3.zero;

        if (HasParams())
        {
            // The parameters are optional and positional: [0] is a world position, [1] an offset
            // in local space and [2] the frame's pivot. Any missing one stays zero.
            _position = m_params.Length > 0 ? (Vector3) m_params[0] : Vector3.zero;
            _offset = m_params.Length > 1 ? (Vector2) m_params[1] : Vector2.zero;
            _pivot = m_params.Length > 2 ? (Vector2) m_params[2] : Vector2.zero;
        }

        var frame_rect = frame_trans.GetComponent<RectTransform>();
        frame_rect.pivot = _pivot;
        // The world position is set before the offset is added to localPosition, so the offset
        // moves the frame along its parent's axes after it has been placed.
        frame_trans.position = _position;
        frame_trans.localPosition += (Vector3)_offset;

        // Pop-in: the scale starts at 0.2 and grows to 1 over 0.3 seconds, easing out.
        frame_trans.localScale = Vector3.one * 0.2f;
        TweenScale.Begin(frame_trans.gameObject, 0.3f, Vector3.one).method = UITweener.Method.EaseOut;
    }

    private void OnTouchClick(GameObject target, PointerEventData evt)
    {
        HidePanel(false);
    }

    private void OnMotionClick(GameObject target, PointerEventData eventData)
    {
        // A char plus a string concatenates, so a child named "12" yields "#12".
        var szName = '#' + target.name;
        if (MotionSelected != null)
        {
            MotionSelected(szName);
        }
    }

    /// <summary>
    /// The caller sets this; a pick does nothing while it is null.
    /// </summary>
    public Action<string> MotionSelected;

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
