/*
 * Static switches gate all output to Unity's console. IsShowLog silences Log, Warning, Error and
 * Assert, and IsShowFunCostTime enables named timings kept in a dictionary keyed by name. Init
 * runs once and sets up file logging through WriteLog only if both IsShowLog and IsSaveLog are
 * true at that moment, so set the flags before calling Init.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// 一个统一输出，便捷控制log是否关闭的log类
/// </summary>
class Logger
{
    public static bool IsSaveLog = false;//是否保存log文件
    public static bool IsShowLog = false;//是否显示log
    public static bool IsShowFunCostTime = false;//是否显示函数时间
    static bool m_inited = false;
    static Dictionary<string, DateTime> ms_dicTime = new Dictionary<string, DateTime>();

    public static void Init()
    {
        if (m_inited)
            return;
        m_inited = true;
        if (IsShowLog && IsSaveLog)
        {
            WriteLog.Init();
        }
    }
    public static void Redirect(string name)
    {
        WriteLog.Redirect(name);
    }

    public static void Log(string strMsg, params object[] args)
    {
        if (!IsShowLog)
        {
            return;
        }
        // Format runs only when arguments are given, so a message with braces but no arguments is
        // printed as is.
        if (args.Length > 0)
            strMsg = string.Format(strMsg, args);
        Debug.Log(strMsg);
    }

    public static void Log(string strMsg, UnityEngine.Object context = null, params object[] args)
    {
        if (!IsShowLog)
        {
            return;
        }
        if (args.Length > 0)
            strMsg = string.Format(strMsg, args);
        // A context object lets the console highlight that object when the entry is selected.
        if (context!=null)
        {
            Debug.Log(strMsg, context);
            return;
        }
        Debug.Log(strMsg);
    }

    public static void Warning(string strMsg, UnityEngine.Object context = null)
    {
        if (!IsShowLog)
        {
            return;
        }
        if (context != null)
        {
            Debug.LogWarning(strMsg, context);
            return;
        }
        Debug.LogWarning(strMsg);
    }

    public static void Error(string strMsg, UnityEngine.Object context = null)
    {
        if (!IsShowLog)
        {
            return;
        }
        if (context != null)
        {
            Debug.LogError(strMsg, context);
            return;
        }
        Debug.LogError(strMsg);
    }


    /// <summary>
    /// A failing condition is reported as an error only while IsShowLog is on, and it never throws.
    /// </summary>
    public static void Assert(bool condition, string message)
    {
        if (!IsShowLog)
        {
            return;
        }
        if (!condition)
        {
            Debug.LogError("【Assert】" + message);
        }
    }


    public static void RecordTime(string name)
    {
        if (!IsShowFunCostTime)
        {
            return;
        }
        // Recording a name again overwrites its start time, so only the latest RecordTime counts.
        if (!ms_dicTime.ContainsKey(name))
        {
            ms_dicTime.Add(name, DateTime.Now);
        }
        else
        {
            ms_dicTime[name] = DateTime.Now;
        }
    }


    public static void PrintTime(string name, string msg = "")
    {
        if (!IsShowFunCostTime)
        {
            return;
        }
        DateTime t;
        // A name never recorded leaves t at DateTime.MinValue, so the elapsed time is measured
        // from that. The line goes through Log, so it also needs IsShowLog.
        ms_dicTime.TryGetValue(name, out t);
        Logger.Log("【" + name + "】 花费时间(s):" + (DateTime.Now - t).TotalSeconds + " " + msg);
    }

    public static void LogCostTime(Action fun)
    {
        if (fun == null)
            return;
        // The delegate's method name is the timing key, so nested timings of methods with the same
        // name share one entry.
        if (IsShowFunCostTime)
            RecordTime(fun.Method.Name);
        fun();
        if (IsShowFunCostTime)
            PrintTime(fun.Method.Name);
    }
}
