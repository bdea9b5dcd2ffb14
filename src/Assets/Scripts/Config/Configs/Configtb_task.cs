using System;


#region FIELD EXPLANATION
//
// FIELD NAME                        DESCRIPTION
// id                                 ID
// times                             頻率
// reward                            獎勵  
#endregion
/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_task.Instance.GetLine(value)
/// </summary>
[Serializable]
public class TDTask
{
	public int id;	// id
	public int type;	// 類型
	public int order;	// 排序
	public string describe;	// 任务描述
	public int times;	// 頻率
	public int value;	// 目標
	/// <summary>
	/// Stored flat: material id at even indexes, its value at the next index.
	/// </summary>
	public int[] reward;	// 獎勵 {{material_id,value}{material_id,value}}
	public string link;	// 链接 string
}
public class Configtb_task : ConfigBase<TDTask>
{
	public Configtb_task()
	:base( "id" )
	{
	}

}
