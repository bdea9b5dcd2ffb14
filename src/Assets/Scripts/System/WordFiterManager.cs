using System;
using System.Collections.Generic;
using System.Text;

/// <summary>
/// 敏感词过滤
/// <para>词表为文本资源，每行一个词：Config/WordFiter 为敏感词，Config/WordFiterCheat 为诈骗、广告类词</para>
/// </summary>
public static class WordFiterManager
{
    private const string FITER_WORD_PATH = "Config/WordFiter";
    private const string CHEAT_WORD_PATH = "Config/WordFiterCheat";

    //按首字（小写）索引的词表，同一首字下长词在前
    private static Dictionary<char, List<string>> m_fiterWords = new Dictionary<char, List<string>>();
    private static Dictionary<char, List<string>> m_cheatWords = new Dictionary<char, List<string>>();

    public static void Init()
    {
        ResourceManager.LoadTextLine(FITER_WORD_PATH, (lines) =>
        {
            m_fiterWords = BuildWordDic(lines);
        });
        ResourceManager.LoadTextLine(CHEAT_WORD_PATH, (lines) =>
        {
            m_cheatWords = BuildWordDic(lines);
        });
    }

    /// <summary>
    /// 过滤敏感词：敏感词的每个字替换为replace，replace为空串时直接去掉敏感词
    /// </summary>
    public static string Fiter(string text, string replace = "*")
    {
        if (string.IsNullOrEmpty(text) || m_fiterWords.Count == 0)
            return text;

        StringBuilder sb = new StringBuilder(text.Length);
        int i = 0;
        while (i < text.Length)
        {
            string word = MatchAt(m_fiterWords, text, i);
            if (word == null)
            {
                sb.Append(text[i]);
                i++;
                continue;
            }
            for (int j = 0; j < word.Length; j++)
            {
                sb.Append(replace);
            }
            i += word.Length;
        }
        return sb.ToString();
    }

    /// <summary>
    /// 是否包含诈骗、广告类词
    /// </summary>
    public static bool isFiterCheat(string text)
    {
        if (string.IsNullOrEmpty(text) || m_cheatWords.Count == 0)
            return false;

        for (int i = 0; i < text.Length; i++)
        {
            if (MatchAt(m_cheatWords, text, i) != null)
                return true;
        }
        return false;
    }

    private static string MatchAt(Dictionary<char, List<string>> wordDic, string text, int index)
    {
        List<string> words;
        if (!wordDic.TryGetValue(char.ToLowerInvariant(text[index]), out words))
            return null;

        for (int i = 0; i < words.Count; i++)
        {
            string word = words[i];
            if (index + word.Length <= text.Length && string.Compare(text, index, word, 0, word.Length, StringComparison.OrdinalIgnoreCase) == 0)
                return word;
        }
        return null;
    }

    private static Dictionary<char, List<string>> BuildWordDic(string[] lines)
    {
        Dictionary<char, List<string>> dic = new Dictionary<char, List<string>>();
        if (lines == null)
            return dic;

        for (int i = 0; i < lines.Length; i++)
        {
            string word = lines[i].Trim();
            if (word.Length == 0)
                continue;

            char key = char.ToLowerInvariant(word[0]);
            List<string> words;
            if (!dic.TryGetValue(key, out words))
            {
                words = new List<string>();
                dic.Add(key, words);
            }
            if (!words.Contains(word))
                words.Add(word);
        }
        foreach (List<string> words in dic.Values)
        {
            words.Sort((a, b) => b.Length.CompareTo(a.Length));
        }
        return dic;
    }
}
