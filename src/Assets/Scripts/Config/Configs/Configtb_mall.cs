/*
 * Maps shop rows to items: rows are keyed by id, but GetByItemID groups them by itemId on first
 * use and then picks one by money type. The grouping is built once per instance and reused by all
 * later calls.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_mall.Instance.GetLine(value)
/// </summary>
[Serializable]
public class Configtb_mallLine
{
    public int id;
    public int itemId;
    public string name;
    public int type;
    public int saleType;
    public string dec;
    public int number;
    public int moneyType;
    public int date;
    public int cost;
    public int order;
    public int gift;
    public int notice;
    public int renew_time;
    public int discount;
}
public class Configtb_mall : ConfigBase<Configtb_mallLine>
{
    //以道具id为键值
    private Dictionary<int, List<Configtb_mallLine>> _mall_map;

    Configtb_mall()
        : base("id")
    {
    }

    /// <summary>
    /// With type none the first row listed for the item is returned, otherwise the first row whose
    /// moneyType equals the enum's int value. Example: item 5 with rows of moneyType 1 then 2,
    /// asked for a type whose value is 2, gives the second row. An unknown item or no money-type
    /// match gives null.
    /// </summary>
    public Configtb_mallLine GetByItemID(int id, EnumMallMoneyType type = EnumMallMoneyType.none)
    {
        Configtb_mallLine ret = null;
        if (_mall_map == null)
        {
            _mall_map = new Dictionary<int, List<Configtb_mallLine>>();
            for (var i = 0; i < m_dataArr.Length; i++)
            {
                var line = m_dataArr[i];
                if (!_mall_map.ContainsKey(line.itemId))
                {
                    _mall_map[line.itemId] = new List<Configtb_mallLine>();
                }
                // Rows keep table order inside each list, and that order decides which row counts
                // as first.
                _mall_map[line.itemId].Add(line);
            }
        }
        if (_mall_map.ContainsKey(id))
        {
            var origin_lines = _mall_map[id];
            if (origin_lines != null && origin_lines.Count > 0)
            {
                //获取第一条配置
                if (type == EnumMallMoneyType.none)
                {
                    ret = origin_lines[0];
                }
                else
                {
                    int money_type = (int)type;
                    for (int i = 0; i < origin_lines.Count; i++)
                    {
                        if (origin_lines[i].moneyType == money_type)
                        {
                            ret = origin_lines[i];
                            break;
                        }
                    }
                }
            }
        }
        return ret;
    }

}
