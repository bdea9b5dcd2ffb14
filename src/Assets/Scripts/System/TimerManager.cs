using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 定时器管理
/// <para>SetTimeOut 延时执行回调，返回定时器id，可用id或回调本身移除；loop为true时按间隔循环执行直到被移除</para>
/// <para>由Driver每帧调用Update驱动，计时使用Time.time</para>
/// </summary>
public static class TimerManager
{
    private class TimerItem
    {
        public int id;
        public float interval;
        public float endTime;
        public bool loop;
        public Action callBack;
        public Action<object> paramCallBack;
        public object param;
        public bool removed;
    }

    private static List<TimerItem> m_timerList = new List<TimerItem>();
    private static int m_lastId = 0;

    public static void Init()
    {
        m_timerList.Clear();
    }

    /// <summary>
    /// 延时seconds秒后执行回调
    /// </summary>
    public static int SetTimeOut(float seconds, Action callBack, bool loop = false)
    {
        TimerItem item = AddTimer(seconds, loop);
        item.callBack = callBack;
        return item.id;
    }

    /// <summary>
    /// 延时seconds秒后执行带参回调
    /// </summary>
    public static int SetTimeOut(float seconds, Action<object> callBack, object param, bool loop = false)
    {
        TimerItem item = AddTimer(seconds, loop);
        item.paramCallBack = callBack;
        item.param = param;
        return item.id;
    }

    public static void RemoveTimeOut(int id)
    {
        for (int i = m_timerList.Count - 1; i >= 0; i--)
        {
            if (m_timerList[i].id == id)
                RemoveAt(i);
        }
    }

    public static void RemoveTimeOut(Action callBack)
    {
        for (int i = m_timerList.Count - 1; i >= 0; i--)
        {
            if (m_timerList[i].callBack != null && m_timerList[i].callBack == callBack)
                RemoveAt(i);
        }
    }

    public static void RemoveTimeOut(Action<object> callBack)
    {
        for (int i = m_timerList.Count - 1; i >= 0; i--)
        {
            if (m_timerList[i].paramCallBack != null && m_timerList[i].paramCallBack == callBack)
                RemoveAt(i);
        }
    }

    public static void Update()
    {
        if (m_timerList.Count == 0)
            return;

        float now = Time.time;
        //回调中可能增删定时器，遍历副本
        TimerItem[] arr = m_timerList.ToArray();
        for (int i = 0; i < arr.Length; i++)
        {
            TimerItem item = arr[i];
            if (item.removed || now < item.endTime)
                continue;

            if (item.loop)
            {
                item.endTime = now + item.interval;
            }
            else
            {
                item.removed = true;
                m_timerList.Remove(item);
            }

            if (item.callBack != null)
                item.callBack();
            else if (item.paramCallBack != null)
                item.paramCallBack(item.param);
        }
    }

    private static TimerItem AddTimer(float seconds, bool loop)
    {
        TimerItem item = new TimerItem();
        item.id = ++m_lastId;
        item.interval = seconds;
        item.endTime = Time.time + seconds;
        item.loop = loop;
        m_timerList.Add(item);
        return item;
    }

    private static void RemoveAt(int index)
    {
        m_timerList[index].removed = true;
        m_timerList.RemoveAt(index);
    }
}
