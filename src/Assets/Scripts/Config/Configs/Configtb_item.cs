/*
 * Holds item table rows keyed by ID and offers lookups over the loaded array: bonus pairs decoded
 * from a row's JSON content, the head item for a role, and all items of one type. Each lookup
 * scans m_dataArr again on every call, with nothing cached between calls.
 */
using System;
using System.Collections.Generic;
using LitJson;

[Serializable]
public class Configtb_itemLine
{
    public int ID;
    public int Type;
    public int SubType;
    public int DetailType;
    public int show_type;
    public string DispName;
    public string Icon;
    public int value;
    public string content;
    public string EffectType;
    public string Desc;
    public string CanDel;
    public int AddRule;
    public int Use;
    public int ClientAutoUse;
    public int[] OffsetPos; // tganme上宝箱图标的偏移

    /// <summary>
    /// Returns null unless Use is 4 and content parses as a non-empty JSON array, and a parse error
    /// is caught and also gives null. Each element's first and second entries become one pair, so
    /// "[[1,100],[2,5]]" gives (1,100) and (2,5).
    /// </summary>
    public KeyValue<int,int>[] GetBouns()
    {
        KeyValue<int, int>[] boun = null;
        if (Use == 4 && !string.IsNullOrEmpty(content))
        {
            JsonData bonusJS = null;
            try
            {
                bonusJS = JsonMapper.ToObject(content);
            }
            catch (Exception) 
            {
                bonusJS = null;
            }

            if (bonusJS != null && bonusJS.IsArray && bonusJS.Count > 0)
            {
                boun = new KeyValue<int, int>[bonusJS.Count];
                for (int i = 0; i < bonusJS.Count; i++)
                {
                    boun[i] = new KeyValue<int, int>((int)bonusJS[i][0], (int)bonusJS[i][1]);
                }
            }
        }
        return boun;
    }
}

public class Configtb_item : ConfigBase<Configtb_itemLine>
{
    private Configtb_item()
        : base("ID")
    {
    }

    public Configtb_itemLine getHeadConfigByRoleId(int roleId)
    {
        Configtb_itemLine line = null;
        // There is no break, so if several type-6 rows share the roleId the last one in table
        // order wins; null when none match.
        foreach (Configtb_itemLine iter in m_dataArr)
        {
            if (iter.Type == 6 && iter.value == roleId)
            {
                line = iter;
            }
        }
        return line;
    }


    public List<Configtb_itemLine> GetItemsByType(int type)
    {

        List<Configtb_itemLine> list = new List<Configtb_itemLine>();

        for (int i = 0; i < m_dataArr.Length; i++)
        {
            if (m_dataArr[i].Type == type)
            {
                list.Add(m_dataArr[i]);
            }
        }

        return list;

    }

}
