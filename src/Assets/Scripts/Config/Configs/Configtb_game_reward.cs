using System;


#region FIELD EXPLANATION
//
// FIELD NAME                        DESCRIPTION
// id                                 ID
// number                            編號
// reward                            獎勵金額  
#endregion
/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_game_reward.Instance.GetLine(value)
/// </summary>
[Serializable]
public class TDGameReward
{
	public int id;	// id
	public int number;	// 編號
	public int reward;	// 獎勵金額
}
/// <summary>
/// Lookups go by id only; finding a row by number means scanning every row.
/// </summary>
public class Configtb_game_reward : ConfigBase<TDGameReward>
{
	Configtb_game_reward()
        :base( "id" )
	{
	}
}
