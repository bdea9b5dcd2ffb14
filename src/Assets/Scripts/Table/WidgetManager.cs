/*
 * Pools table widget GameObjects by name in static collections shared by every WidgetManager.
 * Attaching reuses a pooled widget or loads the prefab asynchronously, then parents it under the
 * player and records it per instance. Detaching returns it to the pool and parks it under the
 * scene's reclaim root. ReleaseAllRes destroys every widget ever loaded and empties the pools.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

class Widget
{
    public string name;
    public GameObject gameObject;
    public Transform transform { get { return gameObject.transform; } }

    public void SetParent(Transform parent)
    {
        if (gameObject != null)
        {
            gameObject.transform.SetParent(parent);
        }
    }
}

class WidgetManager
{
    private BasePlayer m_player;
    /// <summary>
    /// Widgets currently attached to this manager's player, at most one per name.
    /// </summary>
    private Dictionary<string, Widget> m_kdicWidget = new Dictionary<string, Widget>();
    //资源对象池
    private static Dictionary<string, List<Widget>> m_dicWidgetCache = new Dictionary<string, List<Widget>>();

    //总资源缓存记录表，可在CacheManager中一键清空和销毁
    private static List<Widget> m_listAllWidget = new List<Widget>();

    public WidgetManager(BasePlayer player)
    {
        m_player = player;
    }

    /// <summary>
    /// With an asynchronous load, the widget is registered only when loading finishes. Attaching a
    /// name that is already registered makes Dictionary.Add throw.
    /// </summary>
    public void AttachWidget(string name)
    {
        GetWidget(name, delegate (Widget widget)
        {
            widget.SetParent(m_player.transform);
            widget.transform.localPosition = Vector3.zero;
            widget.transform.localScale = Vector3.one;
            m_kdicWidget.Add(name, widget);
        });    
    }

    public void DetachWidget(string name)
    {
        Widget widget = null;
        if (m_kdicWidget.TryGetValue(name, out widget))
        {
            Deactive(widget);
            m_kdicWidget.Remove(name);
        }
        else
        {
            Logger.Error("DetachWidget 【" + name + "】 err, 挂件不存在");
        }
    }

    public void DetachAllWidget()
    {
        foreach (Widget widget in m_kdicWidget.Values)
        {
            Deactive(widget);
        }
        m_kdicWidget.Clear();
    }

    /// <summary>
    /// Takes the most recently pooled widget (last in, first out) and calls back at once. With an
    /// empty pool, it loads the prefab and calls back later; if the load yields null, it never
    /// calls back, so nothing is attached.
    /// </summary>
    static void GetWidget(string name, Action<Widget> funLoaded)
    {
        List<Widget> kPool = null;
        m_dicWidgetCache.TryGetValue(name, out kPool);
        if (kPool == null)
        {
            kPool = new List<Widget>();
            m_dicWidgetCache.Add(name, kPool);
        }
        Widget widget = null;
        int index = kPool.Count - 1;
        if (index != -1)
        {
            widget = kPool[index];
            kPool.RemoveAt(index);
            if (funLoaded != null)
            {
                funLoaded(widget);
            }           
        }
        else
        {
            string path = PathHelper.GetWidgetPath(name);

            //资源异步加载回调
            Action<GameObject, uint> func = delegate (GameObject go, uint crc)
            {
                if (go == null)
                {
                    return;
                }
                widget = new Widget();
                widget.name = name;

                widget.gameObject = go;

                m_listAllWidget.Add(widget);

                if (funLoaded != null)
                {
                    funLoaded(widget);
                }
            };

            ResourceManager.LoadBattlePrefab(path, func, EResType.Battle, false, false);
        }
    }

    /// <summary>
    /// The widget is added to the pool even when its GameObject is null. Without a reclaim root, it
    /// is unparented and moved to a fixed far position instead.
    /// </summary>
    static void Deactive(Widget widget)
    {
        if (widget == null)
        {
            return;
        }
        List<Widget> kPool = null;       
        m_dicWidgetCache.TryGetValue(widget.name, out kPool);
        if (kPool == null)
        {
            kPool = new List<Widget>();
            m_dicWidgetCache.Add(widget.name, kPool);
        }

        //将预设放入对象缓存池
        kPool.Add(widget);
        if (widget.gameObject != null)
        {
            //将不需要的对象隐藏，然后统一管理
            if (SceneManager.singleton.reclaimRoot != null)
            {
                widget.SetParent(SceneManager.singleton.reclaimRoot);
                widget.transform.localPosition = Vector3.zero;
            }
            else
            {
                widget.SetParent(null);
                widget.transform.localPosition = new Vector3(4399f, 4399f);
            }
        }
    }

    /// <summary>
    /// Clears both static tables after destroying, so later attaches load fresh prefabs.
    /// </summary>
    public static void ReleaseAllRes()
    {
        foreach (Widget p in m_listAllWidget)
        {
            if (p != null)
                UnityEngine.Object.Destroy(p.gameObject);
        }

        m_listAllWidget.Clear();
        m_dicWidgetCache.Clear();
    }
}
