/*
 * Declares a login reward row keyed by id; unlike most tables here its constructor is public.
 */
using System;


/// <summary>
/// 此类是系统自动生成的代码，请勿修改
/// 访问数据快捷方式(value为数据所对应的int类型的KeyField变量)：Configtb_login_reward.Instance.GetLine(value)
/// </summary>
[Serializable]
public class TDLoginReward
{
	public int id;	// id
	public int[] reward;	// {{material_id,value}{material_id,value}}
	public string icon;	// icon string
}
public class Configtb_login_reward  : ConfigBase<TDLoginReward>
{
	public Configtb_login_reward()
        : base( "id" )
	{
	}
}
