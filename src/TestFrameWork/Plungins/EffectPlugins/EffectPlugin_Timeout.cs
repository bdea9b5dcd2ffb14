/*
 * Times an effect's lifetime. Play starts the tick at zero and enables the component, and Update
 * adds each frame's time. Once the tick reaches lifeTime, Complete calls the registered callback
 * with this GameObject and the effect ID, then stops ticking while the component stays enabled. A
 * lifeTime of 0 never completes. SetTimeoutCallBack disables the component until Play is called.
 */
using UnityEngine;

public class EffectPlugin_Timeout : MonoBehaviour
{
    public float lifeTime = 2f;
    System.Action<GameObject, string> m_funCallBack = null;
    string m_strEffectID = null;
    float m_fTick = 0f;
    bool m_bPlayinging = false;

    public void Reset()
    {
        m_bPlayinging = false;
    }

    public float tickTime
    {
        get { return m_fTick; }
    }

    public void Play()
    {
        m_bPlayinging = true;
        m_fTick = 0;
        enabled = true;
    }

    public void Stop()
    {
        m_bPlayinging = false;
        enabled = false;
    }

    public void SetTimeoutCallBack(System.Action<GameObject, string> callBack, string effectID = "")
    {
        m_funCallBack = callBack;
        m_strEffectID = effectID;
        this.enabled = false;
    }

    void Complete()
    {
        if (m_funCallBack != null)
            m_funCallBack(gameObject, m_strEffectID);

        m_bPlayinging = false;
    }

    void Update()
    {
        if (m_bPlayinging && lifeTime != 0f)
        {
            m_fTick += Time.deltaTime;
            if (m_fTick >= lifeTime)
            {
                Complete();
            }         
        }
    }
}
