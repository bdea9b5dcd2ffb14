using UnityEngine;

/// <summary>
/// 更新器的资源目录
/// <para>App目录为安装包自带的StreamingAssets，SD目录为可写的持久化目录（下载的资源、缓存等）</para>
/// <para>带Www后缀的为对应的file://地址，供WWW加载</para>
/// </summary>
public static class UpdateWorker
{
    /// <summary>
    /// 下载资源在SD目录下的子目录
    /// </summary>
    public const string ResDir = "Res/";
    /// <summary>
    /// 版本信息（FileList.txt等）所在子目录
    /// </summary>
    public const string InfoDir = "VersionInfo/";

    public static readonly string AppRootPath = Application.streamingAssetsPath + "/";
    public static readonly string AppRootPathWww = "file://" + AppRootPath;
    public static readonly string SdRootPath = Application.persistentDataPath + "/";
    public static readonly string SdRootPathWww = "file://" + SdRootPath;
}
