using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 本地缓存数据，按登录账号区分，保存在PlayerPrefs中
/// <para>值可带过期时间戳（秒，0为永不过期），过期后读取为空并删除</para>
/// </summary>
public class ShareCacheData : Singleton<ShareCacheData>
{
    private class CacheItem
    {
        public string value;
        public ulong expireStamp;
    }

    private string m_account = "";
    private Dictionary<string, CacheItem> m_cacheDic = new Dictionary<string, CacheItem>();

    /// <summary>
    /// 切换到账号的缓存
    /// </summary>
    public void Init(string account)
    {
        m_account = account ?? "";
        m_cacheDic.Clear();
    }

    public string GetObjStr(string key)
    {
        CacheItem item = GetItem(key);
        return item != null ? item.value : null;
    }

    /// <param name="expireStamp">过期时间戳（秒），0为永不过期</param>
    /// <param name="save">是否马上写盘</param>
    public void SetObjStr(string key, string value, ulong expireStamp = 0, bool save = false)
    {
        CacheItem item = new CacheItem { value = value, expireStamp = expireStamp };
        m_cacheDic[key] = item;
        PlayerPrefs.SetString(GetPrefsKey(key), item.expireStamp + ":" + item.value);
        if (save)
        {
            PlayerPrefs.Save();
        }
    }

    public int GetInt(string key)
    {
        int value = 0;
        int.TryParse(GetObjStr(key), out value);
        return value;
    }

    public void SetInt(string key, int value)
    {
        SetObjStr(key, value.ToString());
    }

    public void Clear(string key)
    {
        m_cacheDic.Remove(key);
        PlayerPrefs.DeleteKey(GetPrefsKey(key));
    }

    /// <summary>
    /// 写盘；指定key时先把该项的缓存值重新写入
    /// </summary>
    public void Flush(string key = null)
    {
        CacheItem item;
        if (key != null && m_cacheDic.TryGetValue(key, out item))
        {
            PlayerPrefs.SetString(GetPrefsKey(key), item.expireStamp + ":" + item.value);
        }
        PlayerPrefs.Save();
    }

    private CacheItem GetItem(string key)
    {
        CacheItem item;
        if (!m_cacheDic.TryGetValue(key, out item))
        {
            string prefsKey = GetPrefsKey(key);
            if (!PlayerPrefs.HasKey(prefsKey))
                return null;

            string str = PlayerPrefs.GetString(prefsKey);
            int index = str.IndexOf(':');
            item = new CacheItem();
            if (index < 0 || !ulong.TryParse(str.Substring(0, index), out item.expireStamp))
            {
                item.value = str;
            }
            else
            {
                item.value = str.Substring(index + 1);
            }
            m_cacheDic[key] = item;
        }

        if (item.expireStamp > 0 && (ulong)TimeUtil.GetNowTimeStamp() >= item.expireStamp)
        {
            Clear(key);
            return null;
        }
        return item;
    }

    private string GetPrefsKey(string key)
    {
        return "share_cache_" + m_account + "_" + key;
    }
}
