using System.Collections.Generic;

/// <summary>
/// 启动器交给游戏的全局数据
/// </summary>
public static class Global
{
    /// <summary>
    /// 启动器传入的参数表（版本文件表、更新地址、预览服开关等）
    /// </summary>
    public static Dictionary<string, object> Dic = new Dictionary<string, object>();
    /// <summary>
    /// 当前资源版本号
    /// </summary>
    public static string currentVersion = "";
    /// <summary>
    /// 安装包版本号
    /// </summary>
    public static string appVersion = "";
}
