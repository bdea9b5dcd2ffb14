using System;


#region FIELD EXPLANATION
// FIELD NAME                        DESCRIPTION
//=======================================================================
// id                                id
// content                           广播内容
// times                             广播次数
#endregion

/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_notice.Instance.GetLine(value)
/// </summary>
[Serializable]
public class Configtb_noticeLine
{
	public int id;	// id
	public string content;	// 广播内容
	public int times;	// 广播次数
}
/// <summary>
/// Keyed by id; times is only stored here, and nothing in this class counts or sends broadcasts.
/// </summary>
public class Configtb_notice : ConfigBase<Configtb_noticeLine>
{
	Configtb_notice()
	:base( "id" )
	{
	}
}
