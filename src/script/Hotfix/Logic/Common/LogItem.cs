/*
 * Keeps the latest log messages in a static queue capped at logMaxCount, alongside static switches
 * for showing, filtering and scrolling a log view.
 */
using System.Collections.Generic;
using UnityEngine;

public class LogItem
{
	public static bool isOpen = false;
    public static bool isShow = false;
    public static bool isShowDetail = false;
    public static bool isRegis = false;
    public static bool isShowLogType = true;
    public static bool isShowWarningType = false;
    public static bool isShowErrorType = true;
    public static string filterText = "";
    public static Vector2 scrollPos = new Vector2 (0, 0);
    public const int logMaxCount = 100;
    public static Queue<LogItem> logQueue = new Queue<LogItem> (logMaxCount);

    /// <summary>
    /// Matches the (message, stack trace, LogType) shape of Unity's log callback; the oldest
    /// entries are dropped once more than 100 are held.
    /// </summary>
    public static void HandleLog (string str, string stack, LogType type)
    {
        LogItem item = new LogItem { content = str, statck = stack, type = type };
        logQueue.Enqueue (item);
        while (logQueue.Count > logMaxCount)
            logQueue.Dequeue ();
    }
    public string content;
    public string statck;
    public LogType type;

}
