using System;
using System.Collections.Generic;

/// <summary>
/// 全局事件派发器
/// <para>以事件名注册监听，同一事件名下可挂不同参数形式的回调，派发时只通知参数形式相同的回调</para>
/// </summary>
public static class GameDispatcher
{
    private static Dictionary<string, List<Delegate>> m_listenerDic = new Dictionary<string, List<Delegate>>();

    public static void AddEventListener(string eventName, EventCallback callBack)
    {
        AddListener(eventName, callBack);
    }

    public static void AddEventListener<T>(string eventName, EventCallback<T> callBack)
    {
        AddListener(eventName, callBack);
    }

    public static void AddEventListener<T1, T2>(string eventName, EventCallback<T1, T2> callBack)
    {
        AddListener(eventName, callBack);
    }

    public static void AddEventListener<T1, T2, T3>(string eventName, EventCallback<T1, T2, T3> callBack)
    {
        AddListener(eventName, callBack);
    }

    public static void AddEventListener<T1, T2, T3, T4>(string eventName, EventCallback<T1, T2, T3, T4> callBack)
    {
        AddListener(eventName, callBack);
    }

    public static void RemoveEventListener(string eventName, EventCallback callBack)
    {
        RemoveListener(eventName, callBack);
    }

    public static void RemoveEventListener<T>(string eventName, EventCallback<T> callBack)
    {
        RemoveListener(eventName, callBack);
    }

    public static void RemoveEventListener<T1, T2>(string eventName, EventCallback<T1, T2> callBack)
    {
        RemoveListener(eventName, callBack);
    }

    public static void RemoveEventListener<T1, T2, T3>(string eventName, EventCallback<T1, T2, T3> callBack)
    {
        RemoveListener(eventName, callBack);
    }

    public static void RemoveEventListener<T1, T2, T3, T4>(string eventName, EventCallback<T1, T2, T3, T4> callBack)
    {
        RemoveListener(eventName, callBack);
    }

    public static void Dispatch(string eventName)
    {
        Delegate[] listeners = GetListeners(eventName);
        for (int i = 0; i < listeners.Length; i++)
        {
            EventCallback callBack = listeners[i] as EventCallback;
            if (callBack != null && IsListening(eventName, callBack))
                callBack();
        }
    }

    public static void Dispatch<T>(string eventName, T arg1)
    {
        Delegate[] listeners = GetListeners(eventName);
        for (int i = 0; i < listeners.Length; i++)
        {
            EventCallback<T> callBack = listeners[i] as EventCallback<T>;
            if (callBack != null && IsListening(eventName, callBack))
                callBack(arg1);
        }
    }

    public static void Dispatch<T1, T2>(string eventName, T1 arg1, T2 arg2)
    {
        Delegate[] listeners = GetListeners(eventName);
        for (int i = 0; i < listeners.Length; i++)
        {
            EventCallback<T1, T2> callBack = listeners[i] as EventCallback<T1, T2>;
            if (callBack != null && IsListening(eventName, callBack))
                callBack(arg1, arg2);
        }
    }

    public static void Dispatch<T1, T2, T3>(string eventName, T1 arg1, T2 arg2, T3 arg3)
    {
        Delegate[] listeners = GetListeners(eventName);
        for (int i = 0; i < listeners.Length; i++)
        {
            EventCallback<T1, T2, T3> callBack = listeners[i] as EventCallback<T1, T2, T3>;
            if (callBack != null && IsListening(eventName, callBack))
                callBack(arg1, arg2, arg3);
        }
    }

    public static void Dispatch<T1, T2, T3, T4>(string eventName, T1 arg1, T2 arg2, T3 arg3, T4 arg4)
    {
        Delegate[] listeners = GetListeners(eventName);
        for (int i = 0; i < listeners.Length; i++)
        {
            EventCallback<T1, T2, T3, T4> callBack = listeners[i] as EventCallback<T1, T2, T3, T4>;
            if (callBack != null && IsListening(eventName, callBack))
                callBack(arg1, arg2, arg3, arg4);
        }
    }

    //================================== private ================================================

    private static void AddListener(string eventName, Delegate callBack)
    {
        if (string.IsNullOrEmpty(eventName) || callBack == null)
            return;

        List<Delegate> list;
        if (!m_listenerDic.TryGetValue(eventName, out list))
        {
            list = new List<Delegate>();
            m_listenerDic.Add(eventName, list);
        }
        //同一回调只注册一次
        if (!list.Contains(callBack))
            list.Add(callBack);
    }

    private static void RemoveListener(string eventName, Delegate callBack)
    {
        if (string.IsNullOrEmpty(eventName) || callBack == null)
            return;

        List<Delegate> list;
        if (m_listenerDic.TryGetValue(eventName, out list))
        {
            list.Remove(callBack);
            if (list.Count == 0)
                m_listenerDic.Remove(eventName);
        }
    }

    //派发时取当前监听列表的副本，回调中增删监听不影响本次派发
    private static Delegate[] GetListeners(string eventName)
    {
        List<Delegate> list;
        if (eventName != null && m_listenerDic.TryGetValue(eventName, out list))
            return list.ToArray();
        return new Delegate[0];
    }

    //本次派发中已被前面的回调移除的监听不再通知
    private static bool IsListening(string eventName, Delegate callBack)
    {
        List<Delegate> list;
        return m_listenerDic.TryGetValue(eventName, out list) && list.Contains(callBack);
    }
}
