using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 把 Unity 日志写入文件: persistentDataPath/log/ 下.
/// Init 后写入 log_启动时间.txt, Redirect(name) 后改写入 name.txt(如登录后按账号分文件)
/// </summary>
public static class WriteLog
{
    private static StreamWriter m_writer;
    private static string m_dir;
    private static bool m_inited;
    private static readonly object m_lock = new object();

    public static void Init()
    {
        if (m_inited)
            return;
        m_inited = true;
        m_dir = Path.Combine(Application.persistentDataPath, "log");
        Open("log_" + DateTime.Now.ToString("yyyyMMdd_HHmmss"));
        Application.logMessageReceived += OnLogMessage;
    }

    /// <summary>
    /// 改写到 name.txt
    /// </summary>
    public static void Redirect(string name)
    {
        if (!m_inited || string.IsNullOrEmpty(name))
            return;
        foreach (char c in Path.GetInvalidFileNameChars())
            name = name.Replace(c, '_');
        Open(name);
    }

    private static void Open(string name)
    {
        lock (m_lock)
        {
            try
            {
                if (m_writer != null)
                {
                    m_writer.Close();
                    m_writer = null;
                }
                Directory.CreateDirectory(m_dir);
                m_writer = new StreamWriter(Path.Combine(m_dir, name + ".txt"), true);
                m_writer.AutoFlush = true;
            }
            catch (Exception)
            {
                m_writer = null;
            }
        }
    }

    private static void OnLogMessage(string condition, string stackTrace, LogType type)
    {
        lock (m_lock)
        {
            if (m_writer == null)
                return;
            m_writer.WriteLine("[{0}][{1}] {2}", DateTime.Now.ToString("HH:mm:ss.fff"), type, condition);
            if (type == LogType.Error || type == LogType.Exception || type == LogType.Assert)
                m_writer.WriteLine(stackTrace);
        }
    }
}
