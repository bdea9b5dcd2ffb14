using UnityEngine;

/// <summary>
/// 界面特效：异步加载 UIEffect/特效名 预制件，实例化到指定节点下播放。
/// 加载完成前 m_goEffect 为空，期间的播放、隐藏、销毁在加载完成后生效。
/// </summary>
public class UIEffect
{
    private const string EFFECT_DIR = "UIEffect/";

    // 特效实例
    public GameObject m_goEffect;

    private Transform m_parent;
    private Vector3 m_pos;
    private float m_time;       // 存在时长，<=0 一直存在
    private bool m_loop;
    private bool m_show = true;
    private bool m_destroyed;

    public static UIEffect ShowEffect(Transform parent, string name)
    {
        return Create(parent, name, 0f, Vector3.zero, false);
    }

    public static UIEffect ShowEffect(Transform parent, string name, bool loop)
    {
        return Create(parent, name, 0f, Vector3.zero, loop);
    }

    public static UIEffect ShowEffect(Transform parent, string name, Vector3 pos)
    {
        return Create(parent, name, 0f, pos, false);
    }

    /// <param name="time">存在时长（秒），到时销毁；<=0 一直存在</param>
    /// <param name="pos">在父节点下的本地坐标</param>
    public static UIEffect ShowEffect(Transform parent, string name, float time, Vector3 pos)
    {
        return Create(parent, name, time, pos, false);
    }

    private static UIEffect Create(Transform parent, string name, float time, Vector3 pos, bool loop)
    {
        UIEffect effect = new UIEffect();
        effect.m_parent = parent;
        effect.m_pos = pos;
        effect.m_time = time;
        effect.m_loop = loop;
        ResourceManager.LoadUIEffect(EFFECT_DIR + name, effect.OnLoaded);
        return effect;
    }

    private void OnLoaded(GameObject prefab)
    {
        if (m_destroyed || prefab == null || m_parent == null)
        {
            return;
        }
        m_goEffect = Object.Instantiate(prefab);
        m_goEffect.name = prefab.name;
        m_goEffect.transform.SetParent(m_parent, false);
        m_goEffect.transform.ResetLocal();
        m_goEffect.transform.localPosition = m_pos;
        m_goEffect.ApplyLayer(m_parent.gameObject.layer);
        // 粒子按界面层级排序，显示在所在界面之上
        m_goEffect.AddMissingComponent<SortingOrderRenderer>();
        if (m_time > 0)
        {
            Object.Destroy(m_goEffect, m_time);
        }
        if (m_show)
        {
            Play(m_loop);
        }
        else
        {
            m_goEffect.TrySetActive(false);
        }
    }

    /// <summary>
    /// 显示并从头播放，loop 为 true 时强制循环，否则按特效自身设置
    /// </summary>
    public void Play(bool loop = false)
    {
        m_show = true;
        m_loop = loop;
        if (m_goEffect == null)
        {
            return;
        }
        m_goEffect.TrySetActive(true);
        ParticleSystem[] particles = m_goEffect.GetComponentsInChildren<ParticleSystem>(true);
        for (int i = 0; i < particles.Length; i++)
        {
            if (loop)
            {
                particles[i].loop = true;
            }
            particles[i].Stop();
            particles[i].Play();
        }
    }

    public void Hide()
    {
        m_show = false;
        if (m_goEffect != null)
        {
            m_goEffect.TrySetActive(false);
        }
    }

    public void Destroy()
    {
        m_destroyed = true;
        if (m_goEffect != null)
        {
            Object.Destroy(m_goEffect);
        }
        m_goEffect = null;
    }
}
