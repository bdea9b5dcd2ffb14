using System;
using System.Diagnostics;

/// <summary>
/// 平台原生接口（网页平台的脚本调用、设备内存与进程信息）
/// </summary>
public static class PlatformAPI
{
    private const int MB = 1024 * 1024;

    /// <summary>
    /// 调用网页平台的脚本方法；非网页平台没有脚本环境
    /// </summary>
    public static void Call(string method, params object[] args)
    {
        Logger.Log("[PlatformAPI]: Call({0}), 当前平台没有网页脚本环境", method);
    }

    public static string[] GetAllProcessName()
    {
        Process[] processes = Process.GetProcesses();
        string[] names = new string[processes.Length];
        for (int i = 0; i < processes.Length; i++)
        {
            names[i] = processes[i].ProcessName;
        }
        return names;
    }

    /// <summary>
    /// 可用内存（MB）
    /// </summary>
    public static int GetFreeMemory()
    {
        GCMemoryInfo info = GC.GetGCMemoryInfo();
        return (int)((info.TotalAvailableMemoryBytes - info.MemoryLoadBytes) / MB);
    }

    /// <summary>
    /// 本进程占用内存（MB）
    /// </summary>
    public static int GetUsedMemory()
    {
        return (int)(Process.GetCurrentProcess().WorkingSet64 / MB);
    }

    public static bool IsLowMemory()
    {
        GCMemoryInfo info = GC.GetGCMemoryInfo();
        return info.MemoryLoadBytes >= info.HighMemoryLoadThresholdBytes;
    }
}
