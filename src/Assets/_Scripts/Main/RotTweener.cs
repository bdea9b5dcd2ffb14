/*
 * Rotates this object's Euler angles toward a target over a given time. Each axis moves at a
 * constant speed along the shorter way round, and the final step is corrected so it lands exactly.
 * A Transform target is re-aimed once per m_interval seconds, restarting the tween from the
 * current angles with the remaining time, so a moving target is followed. One finish callback, set
 * through AddOnFinished, is called when all three axes complete or when a zero-time call snaps
 * into place.
 */
using System;
using UnityEngine;

public class RotTweener : MonoBehaviour
{
    /// <summary>
    /// Seconds between re-aims toward a Transform target.
    /// </summary>
    private const float m_interval = 1.0f;

    private bool m_finishedX = true;
    private bool m_finishedY = true;
    private bool m_finishedZ = true;

    private Transform m_trans;
    private Transform m_target;
    private Action m_onFinished;

    private float m_moveSpeedX;
    private float m_moveSpeedY;
    private float m_moveSpeedZ;

    private float m_targetEulerX;
    private float m_targetEulerY;
    private float m_targetEulerZ;

    private float m_moveAngleX;
    private float m_moveAngleY;
    private float m_moveAngleZ;

    private float m_tweenTime;
    private float m_tick;

    public void TweenRot(float tweenTime, Transform target)
    {
        // Zero time snaps to the target and clears m_target; this is how Update ends the following
        // once the remaining time runs out.
        if (tweenTime == 0)
        {
            m_trans.eulerAngles = target.eulerAngles;
            m_target = null;
            m_tweenTime = 0;
            m_finishedX = true;
            m_finishedY = true;
            m_finishedZ = true;
            if (m_onFinished != null)
            {
                m_onFinished();
            }
            return;
        }
        m_tweenTime = tweenTime;
        m_target = target;

        TweenRot(tweenTime, m_target.eulerAngles);
    }
    public void TweenRot(float tweenTime, Vector3 targetEuler)
    {
        if (tweenTime == 0.0f)
        {
            m_trans.eulerAngles = targetEuler;
            m_finishedX = true;
            m_finishedY = true;
            m_finishedZ = true;
            if (m_onFinished != null)
            {
                m_onFinished();
            }
            return;
        }
        m_finishedX = false;
        m_finishedY = false;
        m_finishedZ = false;
        m_moveAngleX = 0;
        m_moveAngleY = 0;
        m_moveAngleZ = 0;
        // Deltas are the shortest signed turn, so the speeds below can be negative; from 350 to 10
        // over 2 s the delta is 20 and the speed is 10 degrees per second.
        m_targetEulerX = CaculateAngle(targetEuler.x, m_trans.eulerAngles.x);
        m_targetEulerY = CaculateAngle(targetEuler.y, m_trans.eulerAngles.y);
        m_targetEulerZ = CaculateAngle(targetEuler.z, m_trans.eulerAngles.z);
        m_moveSpeedX = m_targetEulerX / tweenTime;
        m_moveSpeedY = m_targetEulerY / tweenTime;
        m_moveSpeedZ = m_targetEulerZ / tweenTime;
    }

    private float CaculateAngle(float targetEuler, float orginEuler)
    {
        // Wraps the difference into [-180, 180]: target 10 and origin 350 give -340, which becomes
        // 20.
        float angle = targetEuler - orginEuler;
        if (angle > 180.0f)
        {
            angle -= 360.0f;
        }
        if (angle < -180.0f)
        {
            angle += 360.0f;
        }
        return angle;
    }

    public void AddOnFinished(Action onFinish)
    {
        // Replaces any earlier callback; only one is held.
        m_onFinished = onFinish;
    }

    void Awake()
    {
        m_trans = this.transform;
    }

    void OnEnable()
    {
        m_trans = this.transform;
        // After OnDisable has zeroed all deltas, the first Update treats each axis as reached and
        // calls the callback without turning.
        m_finishedX = false;
        m_finishedY = false;
        m_finishedZ = false;
    }

    void OnDisable()
    {
        m_moveSpeedX = 0;
        m_moveSpeedY = 0;
        m_moveSpeedZ = 0;
        m_targetEulerX = 0;
        m_targetEulerY = 0;
        m_targetEulerZ = 0;
        m_moveAngleX = 0;
        m_moveAngleY = 0;
        m_moveAngleZ = 0;
        m_finishedX = true;
        m_finishedY = true;
        m_finishedZ = true;
    }

    void Update()
    {
        if (m_target != null)
        {
            // The tick only advances while a Transform is being followed; frames before it reaches
            // m_interval fall through to the normal step.
            m_tick += Time.smoothDeltaTime;
            if (m_tick >= m_interval)
            {
                m_tweenTime -= m_tick;
                m_tick = 0.0f;

                if (m_tweenTime < 0.0f)
                {
                    m_tweenTime = 0.0f;
                }
                TweenRot(m_tweenTime, m_target);
                return;
            }
        }

        if (m_finishedX && m_finishedY && m_finishedZ)
        {
            return;
        }
        float dx = 0.0f;
        float dy = 0.0f;
        float dz = 0.0f;
        if (!m_finishedX)
        {
            dx = Time.smoothDeltaTime * m_moveSpeedX;
            m_moveAngleX += dx;
            // Compared by magnitude because the delta may be negative. The overshoot is taken
            // back, so with target 20, 19.5 already moved and a step of 1, dx becomes 0.5.
            if (Mathf.Abs(m_moveAngleX) >= Mathf.Abs(m_targetEulerX))
            {
                dx -= (m_moveAngleX - m_targetEulerX);
                m_finishedX = true;
            }
        }
        if (!m_finishedY)
        {
            dy = Time.smoothDeltaTime * m_moveSpeedY;
            m_moveAngleY += dy;
            if (Mathf.Abs(m_moveAngleY) >= Mathf.Abs(m_targetEulerY))
            {
                dy -= (m_moveAngleY - m_targetEulerY);
                m_finishedY = true;
            }
        }
        if (!m_finishedZ)
        {
            dz = Time.smoothDeltaTime * m_moveSpeedZ;
            m_moveAngleZ += dz;
            if (Mathf.Abs(m_moveAngleZ) >= Mathf.Abs(m_targetEulerZ))
            {
                dz -= (m_moveAngleZ - m_targetEulerZ);
                m_finishedZ = true;
            }
        }
        // Adds the per-frame deltas to the current angles rather than interpolating from a stored
        // start.
        Vector3 target = m_trans.eulerAngles + new Vector3(dx, dy, dz);
        m_trans.eulerAngles = target;
        if (m_finishedX && m_finishedY && m_finishedZ && m_onFinished != null)
        {
            m_onFinished();
        }
    }
    public Action onFinished
    {
        get
        {
            return m_onFinished;
        }
    }
}
