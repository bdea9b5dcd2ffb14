/*
 * Keeps a registry of message handlers keyed by string and calls every handler for a key when that
 * key is dispatched. The table is created lazily on the first AddMsgHandler, so Remove and
 * Dispatch do nothing until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseMsgProxy  
{
    protected Dictionary<string, List<MsgHandler>> m_msgHandlerList;
    public BaseMsgProxy() { }

    public void Init()
    {  
    }

    /// <summary>
    /// A handler is stored at most once per key, so adding the same handler twice still gives one
    /// call per dispatch.
    /// </summary>
    public void AddMsgHandler(string key, MsgHandler handler)
    {
        if(m_msgHandlerList == null)
        {
            m_msgHandlerList = new Dictionary<string, List<MsgHandler>>();
        }
        
        if(!m_msgHandlerList.ContainsKey(key))
        {
            m_msgHandlerList[key] = new List<MsgHandler>();
        }
        List<MsgHandler> hanlderList = m_msgHandlerList[key];
        if (!hanlderList.Contains(handler))
        {
            hanlderList.Add(handler);
        }
    }

    public void RemoveMsgHandler(string key, MsgHandler handler)
    {
        if (m_msgHandlerList == null)
        {
            return;
        }

        if (m_msgHandlerList.ContainsKey(key))
        {
            List<MsgHandler> hanlderList = m_msgHandlerList[key];

            if (hanlderList.Contains(handler))
            {
                hanlderList.Remove(handler);
            }
        }
    }

    public void Dispatch(string key, CDict data)
    {
        if (m_msgHandlerList == null)
        {
            return;
        }

        if (m_msgHandlerList.ContainsKey(key))
        {
            // Dispatch iterates over a copy of the list, so handlers that add or remove handlers
            // during the call do not change the current round.
            List<MsgHandler> hanlderList = new List<MsgHandler>(m_msgHandlerList[key]);

            for (int i = 0; i < hanlderList.Count; i++ )
            {
                hanlderList[i](data);
            }
        }
    }

    public delegate void MsgHandler(CDict data);
}
