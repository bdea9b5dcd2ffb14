/*
 * Loads encrypted config assets into one dictionary keyed by type name, then looks them up by
 * generic type or by name. LoadAllConfig must have run its callback before any lookup, because the
 * dictionary is created only inside that callback.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ConfigManager
{
    private static Dictionary<string, IConfig> m_configDic;

    public static void LoadAllConfig(Action callBack)
    {
        DateTime n = DateTime.Now;
        
        // The loaded assets arrive in this callback, so the results are only ready when callBack
        // is invoked.
        ResourceManager.LoadConfigs("Config", (UnityEngine.Object[] assets) =>
        {
            m_configDic = new Dictionary<string, IConfig>();
            for (int i = 0; i < assets.Length; i++)
            {
                string key = assets[i].name;
                // An asset is kept only if its name starts with "Config" and resolves to a type
                // with that exact name. Two assets with the same name would make Add throw.
                if (key.StartsWith("Config") && Type.GetType(key) != null)
                {
                    IConfig iConfig = ScriptableObject.CreateInstance(Type.GetType(key)) as IConfig;
                    // Each asset's text is decrypted before the config parses it.
                    string text = AesSecret.DecryptString(assets[i].ToString());
                    iConfig.Load(text);
                    m_configDic.Add(key, iConfig);
                }
            }
            Logger.Log("配置加载时间(ms)：" + (DateTime.Now - n).TotalMilliseconds);
            if (callBack != null)
            {
                callBack();
            }
        });
    }

    public static void SaveConfigToResources<TConfig>() where TConfig : class, IConfig
    {
    }

    public static void SaveAllConfigToResources()
    {
    }

    public static TConfig GetConfig<TConfig>() where TConfig : class, IConfig
    {
        // The lookup key is the type's full name, so a type inside a namespace will not match an
        // asset named without that namespace.
        string key = typeof(TConfig).ToString();
        if (!m_configDic.ContainsKey(key))
        {
            return null;
        }
        return m_configDic[key] as TConfig;
    }

    public static IConfig GetConfig(string configName)
    {
        if (!m_configDic.ContainsKey(configName))
        {
            return null;
        }
        return m_configDic[configName];
    }

    public static void Clear<TConfig>() where TConfig : class, IConfig
    {
        string key = typeof(TConfig).ToString();
        if (m_configDic.ContainsKey(key))
        {
            (m_configDic[key] as IConfig).Clear();
            m_configDic.Remove(key);
        }
    }

    /// <summary>
    /// Each config is cleared, then the same dictionary instance is emptied and kept.
    /// </summary>
    public static void ClearAll()
    {
        if (m_configDic == null)
        {
            return;
        }

        foreach (var item in m_configDic)
        {
            (item.Value as IConfig).Clear();
        }
        m_configDic.Clear();
    }

    public static Dictionary<string, IConfig> ConfigDic
    {
        get
        {
            return m_configDic;
        }
    }
}
