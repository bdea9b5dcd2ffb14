/*
 * Draws a non-negative integer as a row of digit images, using sprites named prefix plus digit (0
 * to 9) from an atlas. setStyle loads the ten sprites and stores the layout settings, and
 * assigning value redraws through the private Update, which reuses or creates one Image per digit,
 * hides spare ones and places them by alignment. The class is not a MonoBehaviour, so Update runs
 * only from the value setter; a style change appears on the next assignment to value.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class UIImgNumText
{
    public RectTransform transform;
    public GameObject gameObject;

    public int gap; // 数字间距
    public int align; // 对齐方式：居中0 左边1 右边2
    public int fixed_bit; // 最小位数，默认为0不固定

    public string atlas_name;// 图集 预设名字
    public string sprite_prefix;// 前缀
    private Sprite[] _sprite_list; // '0' - '9'
    private bool _style_updated;

    /// <summary>
    /// 构造方法
    /// </summary>
    /// <param name="atlas">图集名</param>
    /// <param name="parent">UI节点</param>
    /// <param name="pos">位置</param>
    /// <param name="name">预设前名</param>
    public UIImgNumText(Transform parent, string name = null, string atlas = null, int align = 0, int gap = 0, Vector2 pos = default(Vector2), int fixed_bit=0)
    {
        gameObject = new GameObject("UIImgNumText");
        transform = gameObject.AddComponent<RectTransform>();
        transform.sizeDelta = new Vector2(30, 30);

        if (parent != null)
        {
            transform.SetParent(parent, false);
            transform.localScale = Vector3.one;
        }

        // Nothing is drawn until value is assigned, since _value starts at -1.
        setStyle(name, atlas, align,gap,pos, fixed_bit);
    }

    int _value = -1;
    /// <summary>
    /// 设置值
    /// </summary>
    public int value
    {
        set
        {
            if (value < 0)
            {
                return; // 过滤负数
            }

            // _style_updated forces a redraw after setStyle even when the value is unchanged.
            if (_value != value || _style_updated)
            {
                _value = value;
                Update();
            }
        }
        get { return _value; }
    }

    public bool isCountDown { get; set; }

    /// <summary>
    /// 显示隐藏
    /// </summary>
    /// <param name="isShow">true,显示</param>
    public void Show(bool isShow = true)
    {
        ExtendFuncHelper.TrySetActive(gameObject, isShow);
    }

    /// <summary>
    /// 设置样式
    /// </summary>
    /// <param name="name"></param>
    /// <param name="align"></param>
    /// <param name="gap"></param>
    /// <param name="pos"></param>
    public void setStyle(string name = null, string atlas = null, int align = 0, int gap = 0, Vector2 pos = default(Vector2), int fixed_bit=0)
    {
        // Both names are required; otherwise the whole call is ignored, including position and
        // alignment.
        if (string.IsNullOrEmpty(name) || string.IsNullOrEmpty(atlas))
        {
            return;
        }

        transform.anchoredPosition = pos;
        string old_sprite_prefix = sprite_prefix;
        string old_atlas = atlas_name;
        this.sprite_prefix = string.IsNullOrEmpty(name) ? sprite_prefix : name;
        this.atlas_name = string.IsNullOrEmpty(atlas) ? atlas_name : atlas;
        this.align = align;
        this.gap = gap;
        this.fixed_bit = fixed_bit;

        // Sprites are reloaded only when the prefix or atlas changes, or on the first call.
        if (sprite_prefix != old_sprite_prefix || atlas_name != old_atlas || _sprite_list == null)
        {
            _sprite_list = new Sprite[10];
            for (int i = 0; i < _sprite_list.Length; i++)
            {
                _sprite_list[i] = ResourceManager.LoadSprite(atlas_name, sprite_prefix + i);
            }
        }

        _style_updated = true;
    }

    List<Image> _all_bit_list = new List<Image>();
    void Update()
    {
        _style_updated = false;
        if (string.IsNullOrEmpty(atlas_name) || string.IsNullOrEmpty(sprite_prefix))
        {
            return;
        }
        string str = value.ToString();
        int list_count = _all_bit_list.Count;
        // Example: value 7 with fixed_bit 3 gives str "7" and bit_count 3; the first two slots
        // take digit 0 and the last takes 7, showing 007.
        int bit_count = Mathf.Max(str.Length, fixed_bit);

        for (int i = 0; i < bit_count; i++)
        {
            Image image = i >= list_count ? null : _all_bit_list[i];
            if (image == null)
            {
                image = new GameObject("bit_" + i).AddComponent<Image>();
                image.rectTransform.SetParent(transform, false);
                image.rectTransform.localScale = Vector3.one;
                _all_bit_list.Add(image);
            }

            ExtendFuncHelper.TrySetActive(image.gameObject, true);
            int bit = i < bit_count - str.Length ? 0 : int.Parse(str[i - (bit_count - str.Length)].ToString());
            image.SetSprite(_sprite_list[bit]);
            image.SetNativeSize();
        }

        list_count = _all_bit_list.Count;
        // Images left over from longer earlier values are hidden, not destroyed.
        for (int i = bit_count; i < list_count; i++)
        {
            ExtendFuncHelper.TrySetActive(_all_bit_list[i].gameObject, false);
        }

        // Every digit is spaced by the first digit's width plus gap; value is at least 0 here, so
        // at least one image exists.
        float w = (_all_bit_list[0].rectTransform.sizeDelta.x + gap);
        Vector2 pos = Vector2.zero;
        // Example with w 22 and three digits: centered starts at -22 (digits at -22, 0, 22),
        // right-aligned starts at -44 so the last digit sits at 0, and any other align starts at
        // 0.
        if (align == 0)
        {
            pos.x = -w * (bit_count - 1) / 2f;
        }
        else if (align == 2)
        {
            pos.x = -w * (bit_count - 1);
        }

        for (int i = 0; i < bit_count; i++)
        {
            _all_bit_list[i].rectTransform.anchoredPosition = pos;
            pos.x += w;
        }
    }
}
