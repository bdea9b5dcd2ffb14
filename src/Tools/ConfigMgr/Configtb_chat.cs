using UnityEngine;

/// <summary>
/// 聊天列表
/// </summary>
public class Configtb_chat : ConfigBase<TDChat>
{
	/// <summary>
	/// Reuses TDChat as the row type, keyed by its int id.
	/// </summary>
	private Configtb_chat() : base("id")
	{
		
	}
}
