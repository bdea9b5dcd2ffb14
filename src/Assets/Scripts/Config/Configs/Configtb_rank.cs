using System;
using System.Collections.Generic;

/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_rank.Instance.GetLine(value)
/// </summary>
[Serializable]
public class Configtb_rankLine
{
    /// <summary>
    /// 段位等级
    /// </summary>
    public int id;
    /// <summary>
    /// 段位名称
    /// </summary>
    public string name;
    /// <summary>
    /// 晋级所需积分
    /// </summary>
    public int point;
    /// <summary>
    /// 达到该等级一次性奖励  {{1财富值数量,2钻石数量}}
    /// </summary>
    public int[] reach_reward;
    /// <summary>
    /// 胜利奖励财富值
    /// </summary>
    public int charge;
    /// <summary>
    /// 奖励次数
    /// </summary>
    public float count;
    /// <summary>
    /// 前一个等级
    /// </summary>
    public int front;
    /// <summary>
    /// 后一个等级
    /// </summary>
    public int next;
}
public class Configtb_rank : ConfigBase<Configtb_rankLine>
{
    Configtb_rank()
        : base("id")
    {
    }
    /// <summary>
    /// 获取阶段等级列表
    /// </summary>
    /// <param name="level"></param>
    /// <returns></returns>
    public List<Configtb_rankLine> GetStageGradeList(int level)
    {
        List<Configtb_rankLine> list = new List<Configtb_rankLine>();
        int len = m_dataArr.Length;
        for (int i = 0; i < len; i++)
        {
            if (m_dataArr[i].id/100 == level)
            {
                list.Add(m_dataArr[i]);
            }
        }
        return list;
    }
    /// <summary>
    /// 获取阶段段位名称
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public string GetStageName(int id, string def = null)
    {
        // Ids of zero or below skip the lookup; a missing row gives def, or an empty string when
        // def is null.
        Configtb_rankLine line = id > 0 ? GetLine(id) : null;
        return line == null ? (def ?? "") : line.name;
    }

    /// <summary>
    /// Rows must be sorted by ascending point; the last row at or below the given points wins, e.g.
    /// thresholds 0, 100, 300 and 150 points give the 100 row. Points below every threshold still
    /// give the first row.
    /// </summary>
    public int GetStageIdByStagePoint(int point)
    {
        int stageId = m_dataArr[0].id;
        int len = m_dataArr.Length;
        for (var i = 0; i < len; i++)
        {
            if (m_dataArr[i].point > point)
            {
                break;
            }
            stageId = m_dataArr[i].id;
        }
        return stageId;
    }
}
