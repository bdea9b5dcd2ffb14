using UnityEngine;

/// <summary>
/// 座位玩家控制器基类：挂在座位界面上，处理该座位的交互与事件
/// </summary>
public class BasePlayerController : MonoBehaviour
{
    protected BasePlayer m_kPlayer;
    private bool m_compInited;

    protected BasePlayer player { get { return m_kPlayer; } }

    /// <summary>
    /// 绑定座位上的玩家
    /// </summary>
    public virtual void BindPlayer(BasePlayer kBP)
    {
        if (!m_compInited)
        {
            m_compInited = true;
            InitComp();
        }
        RemoveEvent();
        m_kPlayer = kBP;
        InitEevent();
    }

    /// <summary>
    /// 释放
    /// </summary>
    public virtual void Release()
    {
        RemoveEvent();
        m_kPlayer = null;
    }

    protected virtual void InitComp()
    {
    }

    protected virtual void InitEevent()
    {
    }

    protected virtual void RemoveEvent()
    {
    }

    protected virtual void Update()
    {
    }

    protected virtual void OnDestroy()
    {
        RemoveEvent();
    }
}
