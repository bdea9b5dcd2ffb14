/*
 * Holds one static table of integer bubble counts keyed by string, shared by every caller; setters
 * store or overwrite a count and, unless told not to, dispatch "ui_bubble_change" so listeners can
 * refresh, while getters read a missing key as zero.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// 气泡管理
/// </summary>
class BubbleManager
{
    static Dictionary<string, int> m_dic = new Dictionary<string, int>();

    public static void SetBubble(string key, int num, bool isDispatchEvent = true)
    {
        if (!m_dic.ContainsKey(key))
        {
            m_dic.Add(key, num);
        }
        else
        {
            m_dic[key] = num;
        }

        if (isDispatchEvent)
        {
            GameDispatcher.Dispatch("ui_bubble_change");
        }
    }

    public static void SetBubble(string key, bool one, bool isDispatchEvent = true)
    {
        SetBubble(key, one ? 1 : 0, isDispatchEvent);
    }

    public static int GetBubble(string key)
    {
        if (m_dic.ContainsKey(key))
        {
            return m_dic[key];
        }
        return 0;
    }

    public static bool HasBubble(string key)
    {
        return GetBubble(key) > 0;
    }

    /// <summary>
    /// True when any key that parses as an integer, such as "12" but not "mail", holds a count
    /// above zero; an empty table gives false.
    /// </summary>
    public static bool isActivityFrameHasBubble()
    {
        string[] keys = new string[m_dic.Keys.Count];
        m_dic.Keys.CopyTo(keys, 0);
        foreach (var key in keys)
        {
            int tmp;
            if (int.TryParse(key, out tmp))
            {
                if (HasBubble(key))
                {
                    return true;
                }
                continue;
            }
        }
        return false;
    }
}
