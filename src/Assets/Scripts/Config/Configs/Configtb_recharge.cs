using System;


#region FIELD EXPLANATION
// FIELD NAME                        DESCRIPTION
//=======================================================================
// id                                ID
// cost                              价格 RMB
// diam                              钻石数量
// icon                              图片名称
#endregion

/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_recharge.Instance.GetLine(value)
/// </summary>
[Serializable]
public class TDRecharge
{
	public int id;	// id
	public int cost;	// 价格(人名币)
	public int diam;	// 钻石
	public string icon;	// 图标
	public int tag;		// 礼盒角标内容
	public int order;	// 礼盒排序
	public string describe;	// 描述文本
	public string product_id;	// 充值ID
	public int first;	// 是否首充
}
/// <summary>
/// Keyed by the int id; product_id is a separate string column with no index, so finding a row by
/// it means scanning.
/// </summary>
public class Configtb_recharge : ConfigBase<TDRecharge>
{
	public Configtb_recharge()
	:base( "id" )
	{
	}
}
