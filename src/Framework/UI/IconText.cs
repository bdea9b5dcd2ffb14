using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 图文混排文本：text 中的 {@@,图标名} 或 {@@@,图标名} 显示为 Common 图集中的同名图标。
/// 图标处在文字中占一个字宽（全角空格），图标为子节点 Image，大小与字号相同。
/// </summary>
public class IconText : Text
{
    private static readonly Regex ICON_REG = new Regex(@"\{@@@?,([^}]+)\}");
    private const char ICON_HOLDER = '\u3000';

    private string m_rawText = "";
    private List<Image> m_icons = new List<Image>();

    public override string text
    {
        get { return m_rawText; }
        set
        {
            m_rawText = value ?? "";
            List<string> names = new List<string>();
            List<int> holders = new List<int>();
            int removed = 0;
            base.text = ICON_REG.Replace(m_rawText, m =>
            {
                names.Add(m.Groups[1].Value.Trim());
                holders.Add(m.Index - removed);
                removed += m.Length - 1;
                return ICON_HOLDER.ToString();
            });
            ShowIcons(names, holders);
        }
    }

    /// <param name="holders">各图标占位字符在显示文本中的位置</param>
    private void ShowIcons(List<string> names, List<int> holders)
    {
        IList<UICharInfo> chars = null;
        if (names.Count > 0)
        {
            cachedTextGenerator.Populate(base.text, GetGenerationSettings(rectTransform.rect.size));
            chars = cachedTextGenerator.characters;
        }
        Rect rect = rectTransform.rect;
        for (int i = 0; i < names.Count; i++)
        {
            Image icon;
            if (i < m_icons.Count && m_icons[i] != null)
            {
                icon = m_icons[i];
            }
            else
            {
                icon = new GameObject("icon" + i).AddComponent<Image>();
                icon.gameObject.layer = gameObject.layer;
                icon.raycastTarget = false;
                icon.rectTransform.SetUILocation(transform);
                if (i < m_icons.Count) m_icons[i] = icon; else m_icons.Add(icon);
            }
            icon.SetSprite(ResourceManager.LoadSprite(AtlasName.Common, names[i]));
            icon.rectTransform.sizeDelta = new Vector2(fontSize, fontSize);
            // 放在占位字符处（以文本框左上角为原点）
            Vector2 cursor = holders[i] < chars.Count ? chars[holders[i]].cursorPos : Vector2.zero;
            icon.rectTransform.anchoredPosition = new Vector2(rect.xMin + cursor.x + fontSize * 0.5f, rect.yMax + cursor.y - fontSize * 0.5f);
            icon.gameObject.TrySetActive(true);
        }
        for (int i = names.Count; i < m_icons.Count; i++)
        {
            if (m_icons[i] != null)
            {
                m_icons[i].gameObject.TrySetActive(false);
            }
        }
    }
}
