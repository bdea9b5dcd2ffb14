/*
 * Keeps one loaded misc table in a static field and reads integer or string constants from it by
 * their Key column.
 */
using UnityEngine;

/// <summary>
/// 游戏中的杂项列表
/// <para>如果参数有前缀，那么游戏中访问的时候自动去掉前缀</para>
/// </summary>
public class ConfigMisc : ConfigBase<ConfigMiscLine>
{
    private ConfigMisc() : base("Key")
	{
		
	}

    private static ConfigMisc msCfg;

    public static void Load()
    {
        msCfg = ConfigManager.GetConfig<ConfigMisc>();
    }

    /// <summary>
    /// Load must run first. A key with no row makes GetLine return null, and reading its value then
    /// throws.
    /// </summary>
    public static int GetInt(string key)
    {
        return msCfg.GetLine(key).ValueInt;
    }

    public static string GetValue(string key)
    {
        return msCfg.GetLine(key).ValueStr;
    }
}
