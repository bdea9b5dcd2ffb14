using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 资源加载记录
/// <para>记录一个资源路径的加载状态、加载结果（主资源、全部资源或保留的AssetBundle）以及等待加载完成的回调</para>
/// </summary>
public class ResourceItem
{
    private string m_path;
    private EResType m_type = EResType.None;
    private int m_tag;
    private bool m_saveAssetBundle;
    private EResItemLoadState m_loadState = EResItemLoadState.Wait;

    private UnityEngine.Object m_mainAsset;
    private UnityEngine.Object[] m_assets;
    private AssetBundle m_assetBundle;
    private string m_mainAssetName;

    private List<Action<ResourceItem>> m_callBackList = new List<Action<ResourceItem>>();

    /// <summary>
    /// 加载完成后是否清除记录
    /// </summary>
    public bool IsClearAfterLoaded;
    /// <summary>
    /// 是否需要计算CRC
    /// </summary>
    public bool NeedCRC;
    /// <summary>
    /// AssetBundle文件的CRC
    /// </summary>
    public uint CRC;

    public ResourceItem(string path, bool saveAssetBundle)
    {
        m_path = path;
        m_saveAssetBundle = saveAssetBundle;
    }

    /// <param name="tag">资源标签，见ResTag</param>
    public ResourceItem(string path, EResType type, int tag = 0, bool saveAssetBundle = false)
    {
        m_path = path;
        m_type = type;
        m_tag = tag;
        m_saveAssetBundle = saveAssetBundle;
    }

    public string Path
    {
        get { return m_path; }
    }

    public EResType Type
    {
        get { return m_type; }
    }

    public int Tag
    {
        get { return m_tag; }
    }

    /// <summary>
    /// 是否保留AssetBundle（资源按需从包中读取）
    /// </summary>
    public bool IsSaveAssetBundle
    {
        get { return m_saveAssetBundle; }
    }

    /// <summary>
    /// 已开始加载或已加载完成，出错的资源可再次加载
    /// </summary>
    public bool IsLoaded
    {
        get { return m_loadState == EResItemLoadState.Loading || m_loadState == EResItemLoadState.Completed; }
    }

    public bool IsCompleted
    {
        get { return m_loadState == EResItemLoadState.Completed; }
    }

    public UnityEngine.Object MainAsset
    {
        get
        {
            if (m_mainAsset == null && m_assetBundle != null)
                m_mainAsset = m_assetBundle.LoadAsset(m_mainAssetName);
            return m_mainAsset;
        }
    }

    public UnityEngine.Object[] Assets
    {
        get
        {
            if (m_assets == null && m_assetBundle != null)
                m_assets = m_assetBundle.LoadAllAssets();
            return m_assets;
        }
    }

    /// <summary>
    /// 设置资源类型，None不覆盖已有类型
    /// </summary>
    public void SetType(EResType type)
    {
        if (type != EResType.None)
            m_type = type;
    }

    public void AddTags(int tags)
    {
        m_tag |= tags;
    }

    public bool HasTags(int tags)
    {
        return (m_tag & tags) != 0;
    }

    public void SetLoadState(EResItemLoadState state)
    {
        m_loadState = state;
    }

    public void SetMainAsset(UnityEngine.Object asset)
    {
        m_mainAsset = asset;
    }

    public void SetAssets(UnityEngine.Object[] assets)
    {
        m_assets = assets;
    }

    /// <summary>
    /// 保留AssetBundle，mainAssetName为包中主资源名
    /// </summary>
    public void SetAssetBundle(AssetBundle assetBundle, string mainAssetName)
    {
        m_assetBundle = assetBundle;
        m_mainAssetName = mainAssetName;
        m_mainAsset = null;
        m_assets = null;
    }

    /// <summary>
    /// 按名字和类型取资源（图集中的Sprite、纹理等）
    /// </summary>
    public UnityEngine.Object Load(string name, Type type)
    {
        UnityEngine.Object[] assets = Assets;
        if (assets == null)
            return null;
        for (int i = 0; i < assets.Length; i++)
        {
            UnityEngine.Object asset = assets[i];
            if (asset != null && type.IsInstanceOfType(asset) && string.Equals(asset.name, name, StringComparison.OrdinalIgnoreCase))
                return asset;
        }
        return null;
    }

    public void AddCallBackFunc(Action<ResourceItem> callBack)
    {
        if (callBack != null)
            m_callBackList.Add(callBack);
    }

    /// <summary>
    /// 通知并清空等待中的回调
    /// </summary>
    public void LaunchCallBack()
    {
        if (m_callBackList.Count == 0)
            return;
        Action<ResourceItem>[] arr = m_callBackList.ToArray();
        m_callBackList.Clear();
        for (int i = 0; i < arr.Length; i++)
        {
            arr[i](this);
        }
    }

    /// <summary>
    /// 释放资源
    /// </summary>
    public void Clear(bool unloadAllLoadedObjects)
    {
        if (m_assetBundle != null)
        {
            m_assetBundle.Unload(unloadAllLoadedObjects);
            m_assetBundle = null;
        }
        m_mainAsset = null;
        m_assets = null;
        m_callBackList.Clear();
        m_loadState = EResItemLoadState.Wait;
    }
}
