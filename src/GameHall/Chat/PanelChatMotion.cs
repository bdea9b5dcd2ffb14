/*
 * Shows a pop-up grid of motion icons cut from one sprite sheet, and reports the name of the
 * picked icon. OnShow places the frame and scales it in the same way as the emoji list, then calls
 * UpdateView. UpdateView slices the sheet into 36 tiles of 80 by 80 pixels. For each tile it
 * reuses an existing child of the content list or clones the hidden Render template, and names the
 * item with its code. The sheet sprite is cached in a static field, so the grid is built only
 * while that field is null, and OnDestroy clears it. A click on an item passes its name unchanged
 * to MotionSelected; a click on the touch area hides the panel.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

internal class PanelChatMotion : BasePanel
{
    private static Sprite _motion_texture;

    private Vector2 _pivot;
    private Vector3 _position;
    private Vector2 _offset;

    private Sprite[] _motion_sprites;
    private Transform _touch_area;
    public Transform frame_trans;
    public Transform motion_list;
    private GameObject motion_class;

    public PanelChatMotion()
    {
        SetPanelPrefabPath("UI/Chat/ChatMotionList");

        AddPreLoadRes("Atlas/Chat", EResType.Atlas);
        AddPreLoadRes("UI/Chat/ChatMotionList", EResType.UI);

        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        _touch_area = transform.Find("Image");
        frame_trans = m_tran.Find("frame");
        motion_class = m_tran.Find("frame/motion_list/Render").gameObject;
        // The template is hidden so it never shows up as a grid item; UpdateView clones it for
        // missing slots.
        motion_class.TrySetActive(false);
        motion_list = m_tran.Find("frame/motion_list/content");
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_touch_area.gameObject).onPointerClick += OnTouchClick;
        // Info-change events rerun UpdateView, which does nothing while the static sheet is still
        // cached.
        AddEventListener("mainplayer_info_change", UpdateView);
    }

    public override void OnShow()
    {
        _pivot = Vector2.zero;
        _offset = Vector2.zero;
        _position = Vector3.zero;

        if (HasParams())
        {
            // The same optional positional parameters as the emoji list: world position, local
            // offset and pivot. Missing ones stay zero.
            _position = m_params.Length > 0 ? (Vector3) m_params[0] : Vector3.zero;
            _offset = m_params.Length > 1 ? (Vector2) m_params[1] : Vector2.zero;
            _pivot = m_params.Length > 2 ? (Vector2) m_params[2] : Vector2.zero;
        }

        var frame_rect = frame_trans.GetComponent<RectTransform>();
        frame_rect.pivot = _pivot;
        frame_trans.position = _position;
        frame_trans.localPosition += (Vector3)_offset;

        frame_trans.localScale = Vector3.one * 0.2f;
        TweenScale.Begin(frame_trans.gameObject, 0.3f, Vector3.one).method = UITweener.Method.EaseOut;

        UpdateView();
    }

    private void UpdateView()
    {
        if (_motion_texture == null)
        {
            _motion_texture = ResourceManager.LoadSprite("Chat", "motion");
            _motion_sprites = new Sprite[36];
            for (var i = 0; i < _motion_sprites.Length; i++)
            {
                // The index maps to a 6-column grid: i = 14 gives row 2, col 2, so the tile rect
                // starts at (160, 160) within the sheet.
                var row = i / 6;
                var col = i % 6;
                var rect = new Rect(col*80, row*80, 80, 80);
                // Tile rects are relative to the sheet sprite. Adding its textureRect origin moves
                // them into the atlas texture's pixel space, where y grows upward, so row 0 is the
                // bottom strip.
                rect.position += _motion_texture.textureRect.position;
                _motion_sprites[i] = Sprite.Create(_motion_texture.texture, rect, Vector2.one * 0.5f);
                GameObject item = null;
                if (i < motion_list.childCount)
                {
                    item = motion_list.GetChild(i).gameObject;
                }
                else
                {
                    item = UIHelper.Instantiate(motion_class);
                    item.transform.SetParent(motion_list);
                    item.transform.localScale = Vector3.one;
                    // Only items cloned here get the click handler; InitEvent adds none to
                    // children taken from the prefab.
                    UGUIClickHandler.Get(item).onPointerClick += OnMotionClick;
                }

                item.TrySetActive(true);

                // Row 0 names run from #61 to #66. Rows 1 to 5 join row-1 and col as digits,
                // because + joins strings left to right: row 3, col 4 gives "#24".
                if (row == 0)
                {
                    item.name = "#6" + Mathf.Clamp(col + 1, 1, 6);
                }
                else if (row <= 6)
                {
                    item.name = "#" + (row - 1) + col;
                }
                else
                {
                    item.name = "#" + row + col;
                }
                
                var img = item.transform.Find("emotion").GetComponent<Image>();
                ExtendFuncHelper.SetSprite(img, _motion_sprites[i]);
            }
            // 剩余的隐藏
            for (var i = _motion_sprites.Length; i < motion_list.childCount; i++)
            {
                var item = motion_list.GetChild(i).gameObject;
                item.TrySetActive(false);
            }
        }
    }

    private void OnTouchClick(GameObject target, PointerEventData evt)
    {
        HidePanel(false);
    }

    private void OnMotionClick(GameObject target, PointerEventData eventData)
    {
        var szName = target.name;
        if (MotionSelected != null)
        {
            MotionSelected(szName);
        }
    }

    public Action<string> MotionSelected;

    public override void OnHide()
    {
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
        // Clearing the shared sheet makes the next UpdateView rebuild the sprites and the item
        // names.
        _motion_texture = null;
    }

    public override void Update()
    {
    }
}
