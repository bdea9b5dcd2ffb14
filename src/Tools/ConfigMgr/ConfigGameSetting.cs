/*
 * Table of game tuning values loaded through ConfigBase with no key column.
 */
using UnityEngine;

/// <summary>
/// 游戏中的策划参数表
/// <para>如果参数有前缀，那么游戏中访问的时候自动去掉前缀</para>
/// </summary>
public class ConfigGameSetting : ConfigBase<ConfigGameSettingLine>
{
	private ConfigGameSetting() : base()
	{
		
	}
}
