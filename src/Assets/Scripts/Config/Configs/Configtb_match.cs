#region FIELD EXPLANATION
//FIELD NAME                        DESCRIPTION
//lvl                                匹配大厅
//sec                                开始匹配时间 单位秒
#endregion
/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_match.Instance.GetLine(value)
/// </summary>
public class Configtb_matchLine
{
    public int lvl;	// 匹配大厅
    public int sec;	// 开始匹配时间 单位秒
}
/// <summary>
/// Keyed by lvl, so each hall has a single row and one start delay in seconds.
/// </summary>
public class Configtb_match : ConfigBase<Configtb_matchLine>
{
    Configtb_match()
        : base("lvl")
    {
    }
}
