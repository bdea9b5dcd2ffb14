/*
 * Quality settings table loaded through ConfigBase without a key column.
 */
using UnityEngine;

/// <summary>
/// 游戏画质参数表
/// </summary>
public class ConfigQuality : ConfigBase<ConfigQualityLine>
{
	private ConfigQuality() : base()
	{
		
	}
}
