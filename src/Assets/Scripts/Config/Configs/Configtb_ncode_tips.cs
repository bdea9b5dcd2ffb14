using System;


#region FIELD EXPLANATION
//
// FIELD NAME                        DESCRIPTION
// id                                ID
// debugTips                          测试提示
// officalTips                        线上提示
#endregion
/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_ncode_tips.Instance.GetLine(value)
/// </summary>
[Serializable]
public class Configtb_ncode_tipsLine
{
    public int id;	//ID	
    public string debugTips;	//測試提示	
    public string officalTips;	//线上提示	
}
/// <summary>
/// Each id carries a test text and a live text; this class does not choose between them.
/// </summary>
public class Configtb_ncode_tips : ConfigBase<Configtb_ncode_tipsLine>
{
    Configtb_ncode_tips()
        : base("id")
    {
    }
}
