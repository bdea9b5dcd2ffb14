/*
 * Rewrites a Text component's rich text so that two-digit "#nn" codes become emoji images and
 * "<a=key>label</a>" spans become clickable areas. Create replaces each known emoji code with a
 * run of invisible underscores as wide as the emoji, turns links into bracketed labels with a
 * hidden colour-tag marker, and gives "<to>" spans a "＠" prefix. It then regenerates the layout
 * several times: to keep each underscore run on one line, to add line breaks above lines that hold
 * emojis, and to place an Image over each run and an almost transparent clickable Image over each
 * link line. m_motionList and m_link_list fill in text order and are read back by match order.
 * Clicks find their link through the index in the object name.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;
using System;

[RequireComponent(typeof(Text))]
public class MotionText : MonoBehaviour
{
    const string OCCUPY_CHAR = "_";
    /// <summary>
    /// The transparent colour wrapper keeps placeholder underscores invisible while they still take
    /// up layout width.
    /// </summary>
    const string OCCUPY_PRE_STR = "<color=#00000000>";
    const string OCCUPY_SUF_STR = "</color>";
    /// <summary>
    /// Matches only the underscore run inside the transparent wrapper, allowing line breaks beside
    /// the tags, so a match index points at the first underscore.
    /// </summary>
    const string REGEX_MATCH_OCCUPY = @"(?<=<color=#00000000>\n*)_+(?=\n*</color>)";
    /// <summary>
    /// A link marker is a bracket followed by an empty, near-invisible colour tag, as written by
    /// OnMatchLinkKey.
    /// </summary>
    const string REGEX_MATCH_LINK = @"\[<color=#00000100></color>.*?\]";

    /// <summary>
    /// The emoji sheet is static, loaded on first use by GetMotionSprite and shared by all
    /// instances.
    /// </summary>
    static Sprite m_motion_sprite;
    static Sprite m_motion_vip_sprite;

    private readonly List<string> m_motionList = new List<string>();
    private readonly List<GameObject> m_imageList = new List<GameObject>();
    /// <summary>
    /// One entry per link in text order: the key is the link target text and the value holds the
    /// click-area objects built for it.
    /// </summary>
    private readonly List<KeyValue<string, List<GameObject>>> m_link_list = new List<KeyValue<string, List<GameObject>>>();
    private Text m_text;
    /// <summary>
    /// The preferred width of one underscore is measured in Create before any replacement uses it.
    /// </summary>
    private float m_occupyPixelWidth;
    private Action<string> m_OnLinkCallBack;
    private Vector2 m_emo_size;

    public List<KeyValue<string, List<GameObject>>> GetLinkList()
    {
        return m_link_list;
    }

    public void Create(Action<string> link_callback = null, Vector2 emo_size = default(Vector2))
    {
        // ClearLinks sets the callback to null, so the new callback must be stored after it.
        ClearLinks();
        ClearImages();
        m_motionList.Clear();
        m_OnLinkCallBack = link_callback;
        m_emo_size = emo_size;

        m_text = GetComponent<Text>();
        TextGenerator generator = m_text.cachedTextGeneratorForLayout;
        TextGenerationSettings setting = m_text.GetGenerationSettings(m_text.rectTransform.sizeDelta);
        m_occupyPixelWidth = generator.GetPreferredWidth(OCCUPY_CHAR, setting);

        string text = m_text.text;

        // The lookbehind skips a '#' right after '=', so colour values such as color=#00ff00 are
        // not read as emoji codes. OnMatchMotionKey needs m_text, m_occupyPixelWidth and
        // m_emo_size, which is why they are set first.
        text = Regex.Replace(text, @"(?<![=])#(\d\d)", OnMatchMotionKey);
        text = Regex.Replace(text, @"<a=?(.*?)>(.*?)</a>", OnMatchLinkKey);
        text = Regex.Replace(text, @"<to>(.*?)</to>", "＠$1 ");

        // 替换占位符
        m_text.text = text;
        generator.Populate(m_text.text, setting);

        int offset = 0;
        // If a layout line starts inside an underscore run, a break is inserted before its opening
        // tag so the whole run wraps together. offset shifts the match indices, which come from
        // the text as it was before these insertions.
        Match occupyMatch = Regex.Match(m_text.text, REGEX_MATCH_OCCUPY);
        while (occupyMatch.Success)
        {
            int charIndex = occupyMatch.Index + offset;
            var lines = m_text.cachedTextGeneratorForLayout.lines;
            for (int lineIndex = 0; lineIndex < lines.Count; lineIndex++)
            {
                int lineStartIndex = lines[lineIndex].startCharIdx;
                if (lineStartIndex > charIndex && lineStartIndex <= charIndex + occupyMatch.Value.Length)
                {
                    m_text.text = m_text.text.Insert(charIndex - OCCUPY_PRE_STR.Length, "\n");
                    offset += 1;
                    generator.Populate(m_text.text, setting);
                }
            }
            occupyMatch = occupyMatch.NextMatch();
        }

        // 计算高度偏移
        Dictionary<int, float> lineHeightList = new Dictionary<int, float>();
        int motionIndex = 0;
        occupyMatch = Regex.Match(m_text.text, REGEX_MATCH_OCCUPY);
        IList<UILineInfo> lines2 = m_text.cachedTextGeneratorForLayout.lines;
        while (occupyMatch.Success)
        {
            int lineIndex = GetLineIndex(lines2, occupyMatch.Index);
            if (!lineHeightList.ContainsKey(lineIndex))
            {
                lineHeightList[lineIndex] = 0;
            }
            Sprite motionSprite = GetMotionSprite(m_motionList[motionIndex]);
            if (motionSprite != null)
            {
                if (motionSprite.rect.height > lineHeightList[lineIndex])
                {
                    lineHeightList[lineIndex] = m_emo_size != Vector2.zero ? m_emo_size.y : motionSprite.rect.height;
                }
            }

            motionIndex += 1;
            occupyMatch = occupyMatch.NextMatch();
        }

        // 替插换行符
        for (int lineIndex = lines2.Count - 1; lineIndex >= 0; lineIndex--)
        {
            if (lineHeightList.ContainsKey(lineIndex))
            {
                int lineIndex2 = lines2[lineIndex].startCharIdx;
                // One break fewer is added when the line is the first line or already follows a
                // '\n'.
                int ex_offset = (lineIndex2 == 0 || m_text.text[lineIndex2 - 1] == '\n') ? -1 : 0;
                m_text.text = m_text.text.Insert(lineIndex2, GetEnterByHeight(lineHeightList[lineIndex], ex_offset));
            }
        }
        generator.Populate(m_text.text, setting);

        lines2 = generator.lines;
        occupyMatch = Regex.Match(m_text.text, REGEX_MATCH_OCCUPY);
        motionIndex = 0;
        while (occupyMatch.Success)
        {
            // Both character indices are clamped to the last entry of generator.characters.
            int charIndex = occupyMatch.Index >= generator.characters.Count ? generator.characters.Count - 1 : occupyMatch.Index;
            Vector2 start = generator.characters[charIndex].cursorPos / m_text.pixelsPerUnit;

            int charIndex2 = occupyMatch.Index + occupyMatch.Value.Length - 1;
            charIndex2 = charIndex2 >= generator.characters.Count ? generator.characters.Count - 1 : charIndex2;
            Vector2 end = generator.characters[charIndex2].cursorPos / m_text.pixelsPerUnit;

            // x is half the sum of the first underscore's cursor, the last underscore's cursor and
            // one underscore width, which is the middle of the run; y is one font size below the
            // run's cursor.
            CreateMotion(m_motionList[motionIndex], new Vector2(0.5f * (start.x + end.x + m_occupyPixelWidth), start.y - m_text.fontSize));
            occupyMatch = occupyMatch.NextMatch();
            motionIndex += 1;
        }

        // 超链
        if (m_OnLinkCallBack != null)
        {
            var linkMatch = Regex.Match(m_text.text, REGEX_MATCH_LINK);
            var index = 0;
            var parentWidth = m_text.rectTransform.sizeDelta.x;
            var parentOffset = parentWidth * m_text.rectTransform.pivot.x;
            // Link matches and m_link_list entries are paired by order; a link with an empty key
            // gets no click area but still uses up its index.
            while (linkMatch.Success && index < m_link_list.Count)
            {
                var linkInfo = m_link_list[index];
                if (!string.IsNullOrEmpty(linkInfo.key))
                {
                    var lStart = GetLineIndex(lines2, linkMatch.Index);
                    var lEnd = GetLineIndex(lines2, linkMatch.Index + linkMatch.Value.Length - 1);
                    var pStart = generator.characters[linkMatch.Index].cursorPos / m_text.pixelsPerUnit;
                    var pEnd = generator.characters[linkMatch.Index + linkMatch.Value.Length - 1].cursorPos /
                               m_text.pixelsPerUnit;

                    // There is one click area per spanned line: the first starts at the link's
                    // start x, the last ends at its end x, and lines in between span the full
                    // width. Example: width 400 with pivot 0.5 gives parentOffset 200, so a
                    // one-line link from x -50 to 30 is 400 - 150 - 170 = 80 wide.
                    for (var l = lStart; l <= lEnd; l++)
                    {
                        var image = new GameObject("link_" + index).AddComponent<Image>();
                        linkInfo.value.Add(image.gameObject);
                        image.color = new Color(0, 0, 0, 1f / 255f);
                        image.rectTransform.SetParent(transform, false);
                        image.rectTransform.pivot = new Vector2(0f, 1f);
                        var lWidth = parentWidth;
                        if (l == lStart) lWidth -= (parentOffset + pStart.x);
                        if (l == lEnd) lWidth -= (parentWidth - (parentOffset + pEnd.x));
                        image.rectTransform.sizeDelta = new Vector2(Mathf.Max(lWidth, 38), Mathf.Max(lines2[l].height, m_text.fontSize));
                        image.rectTransform.anchorMin = new Vector2(0, 1);
                        image.rectTransform.anchorMax = new Vector2(0, 1);
                        image.rectTransform.localPosition = pStart;
                        UGUIClickHandler.Get(image.gameObject).onPointerClick += OnLinkClick;
                        // The next line's area starts at the left edge of the text rect, one line
                        // height times lineSpacing lower.
                        pStart = new Vector2(-parentOffset, pStart.y - Mathf.Max(lines2[l].height, m_text.fontSize) * m_text.lineSpacing);
                        image.gameObject.AddComponent<Button>();
                    }
                }
                index += 1;
                linkMatch = linkMatch.NextMatch();
            }
        }
    }

    private void OnLinkClick(GameObject target, PointerEventData eventData)
    {
        Logger.Log("点击文本超链接：" + target.name);
        if (m_OnLinkCallBack != null)
        {
            // The number after the last underscore in the object name selects the entry, e.g.
            // "link_2" gives 2.
            int index = int.Parse(target.name.Substring(target.name.LastIndexOf("_") + 1));
            if (index < m_link_list.Count && !string.IsNullOrEmpty(m_link_list[index].key))
            {
                m_OnLinkCallBack.Invoke(m_link_list[index].key);
            }
        }
    }

    private void ClearLinks()
    {
        foreach (var linkInfo in m_link_list)
        {
            foreach (var image in linkInfo.value)
            {
                Destroy(image.gameObject);
            }
            linkInfo.value.Clear();
        }
        m_link_list.Clear();
        m_OnLinkCallBack = null;
    }

    private string OnMatchLinkKey(Match match)
    {
        var content = match.Groups[1].Value;
        m_link_list.Add(new KeyValue<string, List<GameObject>>(content, new List<GameObject>()));
        // Groups[1] is the text after the optional '=' in the opening tag and Groups[2] is the
        // label; the empty colour tag marks the link for REGEX_MATCH_LINK.
        return "[<color=#00000100></color>" + match.Groups[2].Value + "]";
    }

    private string OnMatchMotionKey(Match match)
    {
        var motionKey = match.Groups[1].Value;
        var sprite = GetMotionSprite(motionKey);
        if (sprite != null)
        {
            m_motionList.Add(motionKey);
            // Codes with no sprite are left as written and add nothing to m_motionList.
            return GetOccupyByWidth(m_emo_size != Vector2.zero ? m_emo_size.x : sprite.rect.width);
        }
        else
        {
            return match.Groups[0].Value;
        }
    }

    private Sprite GetMotionSprite(string motionKey)
    {
        if (m_motion_sprite == null)
        {
            m_motion_sprite = ResourceManager.LoadSprite("Chat", "motion");
        }

        var index = 0;
        // A key that does not parse leaves index at 0.
        int.TryParse(motionKey, out index);
        // Example: "23" gives row 3, column 3, a cell at (240, 240); "61" gives row 0, column 0;
        // tens above 6 cap the row at 5.
        var i = index / 10;
        var j = index % 10;

        if (m_motion_sprite != null)
        {
            if (i == 6)
            {
                i = 0;
                j = Mathf.Clamp(j - 1, 0, 5);
            }
            else if (i < 6)
            {
                i = Mathf.Clamp(i + 1, 1, 5);
                j = Mathf.Clamp(j, 0, 5);
            }
            else
            {
                i = Mathf.Min(i, 5);
                j = Mathf.Clamp(j, 0, 5);
            }
            var rect = new Rect(j * 80, i * 80, 80, 80);
            rect.position += m_motion_sprite.textureRect.position;
            // A cell whose right edge passes the sheet's right edge gives null; otherwise each
            // call creates a new Sprite over the sheet's texture.
            if (rect.xMax > m_motion_sprite.textureRect.xMax)
            {
                return null;
            }
            return Sprite.Create(m_motion_sprite.texture, rect, Vector2.one / 2);
        }
        return null;
    }

    private void CreateMotion(string motionKey, Vector2 pos)
    {
        var go = new GameObject("motion" + motionKey);
        var rect = go.AddComponent<RectTransform>();
        rect.SetParent(transform, false);
        rect.anchorMin = new Vector2(0, 1);
        rect.anchorMax = new Vector2(0, 1);
        // The bottom-centre pivot makes the image rise from the position computed in Create,
        // lowered by 2.
        rect.pivot = new Vector2(0.5f, 0f);
        rect.localPosition = pos - new Vector2(0, 2);
        var image = go.AddComponent<Image>();
        image.raycastTarget = false;
        ExtendFuncHelper.SetSprite(image, GetMotionSprite(motionKey));
        if (m_emo_size != Vector2.zero)
        {
            image.rectTransform.sizeDelta = m_emo_size;
        }
        else
        {
            image.SetNativeSize();
        }
        m_imageList.Add(go);
    }

    private string GetOccupyByWidth(float spriteWidth)
    {
        // Example: an 80-wide sprite and a 12-wide underscore at one pixel per unit give 7, which
        // the cap lowers to 5.
        int occupyCount = Mathf.CeilToInt(spriteWidth / (m_occupyPixelWidth / m_text.pixelsPerUnit));
        occupyCount = Mathf.Min(occupyCount, 5); // for rich text <color>: _<color>
        if (occupyCount > 0)
        {
            string result = OCCUPY_PRE_STR;
            for (int i = 0; i < occupyCount; i++)
            {
                result += OCCUPY_CHAR;
            }
            result += OCCUPY_SUF_STR;
            return result;
        }
        else
        {
            return "";
        }
    }

    private string GetEnterByHeight(float spriteHeight, int offset)
    {
        // Example: height 80, font size 24 and lineSpacing 1 give 80 / 30 ≈ 2.67, which rounds to
        // 3 breaks, or 2 with offset -1.
        int enterCount = Mathf.RoundToInt(spriteHeight / (m_text.fontSize * (m_text.lineSpacing + 0.25f)));
        if (enterCount > 0)
        {
            string result = "";
            for (int i = 0; i < enterCount + offset; i++)
            {
                result += "\n";
            }
            return result;
        }
        else
        {
            return "";
        }
    }

    /// <summary>
    /// 通过字符串，得到对应行数
    /// </summary>
    /// <param name="lines"></param>
    /// <param name="charIndex"></param>
    /// <returns></returns>
    private int GetLineIndex(IList<UILineInfo> lines, int charIndex)
    {
        if (lines.Count == 0)
        {
            return 0;
        }

        // 去掉最后一行，方便后续的条件判断
        for (int i = 0; i < lines.Count - 1; i++)
        {
            // Returns the line whose start is at or before charIndex and whose successor starts
            // after it; any index past the last start belongs to the last line.
            if (charIndex >= lines[i].startCharIdx && charIndex < lines[i + 1].startCharIdx)
            {
                return i;
            }
        }
        return lines.Count - 1;
    }

    private void ClearImages()
    {
        for (int i = 0; i < m_imageList.Count; i++)
        {
            Destroy(m_imageList[i]);
        }
    }
}
