using System;


#region FIELD EXPLANATION
// FIELD NAME                        DESCRIPTION
//=======================================================================
// level                             階等
// exp_level                         經驗上限
// energy_limit                      精力上限 
// compensation                      單局游戏补偿财富值 
#endregion

/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_level.Instance.GetLine(value)
/// </summary>
[Serializable]
public class TDLevel
{
	public int level;	// 階等
	public int exp_level;	// 經驗上限
	public int energy_limit;	// 精力上限 
	public int compensation;	// 單局游戏补偿财富值 
}
/// <summary>
/// Rows are keyed by level itself, so the level number is the lookup value and no separate id
/// exists.
/// </summary>
public class Configtb_level : ConfigBase<TDLevel>
{
	Configtb_level()
	:base( "level" )
	{
	}
}
