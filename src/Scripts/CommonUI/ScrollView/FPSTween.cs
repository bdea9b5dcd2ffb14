/*
 * Moves the attached object's transform in world space toward a target point at a constant speed
 * on each axis, one step per frame. Callers get or add the component with GetTweenPosition, then
 * start a move with TweenPosition or TweenPositionXZ. These store the target and per-second speeds
 * and turn on m_bUpdate. Update then advances the position each frame, using ClampSpeed to trim
 * the final step, and stops and fires the callback once a moving axis reaches its target.
 * Disabling the component cancels a move without calling back.
 */
using UnityEngine;
using System;

public class FPSTween : MonoBehaviour
{

    Transform m_trans;

    /// <summary>
    /// True only while a move is running. Update returns at once when it is false.
    /// </summary>
    bool m_bUpdate = false;
    System.Action m_completeCallBack;

    float m_targetX = 0;
    float m_targetY = 0;
    float m_targetZ = 0;


    /// <summary>
    /// Per-second speeds signed toward the target. A zero speed means that axis does not move and
    /// is ignored by the end check.
    /// </summary>
    float m_speedX = 0;
    float m_speedY = 0;
    float m_speedZ = 0;



    void Awake()
    {
        m_trans = transform;
    }

    void OnDisable()
    {
        m_bUpdate = false;
    }

    public static FPSTween GetTweenPosition(GameObject go)
    {
        if (go==null)
        {
            return null;
        }

        FPSTween _t = go.GetComponent<FPSTween>();

        if (_t==null)
        {
            _t = go.AddComponent<FPSTween>();
        }

        // Set here as well as in Awake, so a tween can start even if Awake has not run yet.
        _t.m_trans = go.transform;

        return _t;
    }

    /// <summary>
    /// 固定位置
    /// </summary>
    /// <param name="duration">行走时间</param>
    /// <param name="callBack">行走结束回调</param>
    public void TweenPosition(float duration, float targetX, float targetY, float targetZ, System.Action callBack = null)
    {
        m_targetX = targetX;
        m_targetY = targetY;
        m_targetZ = targetZ;
        m_completeCallBack = callBack;


        Vector3 vecCurretPos = m_trans.position;

        // With a duration of zero or less, the whole distance is used as the per-second speed. The
        // move then takes about one second instead of jumping.
        if (duration<=0)
        {
            m_speedX = targetX - vecCurretPos.x;
            m_speedY = targetY - vecCurretPos.y;
            m_speedZ = targetZ - vecCurretPos.z;
        }
        else
        {
            m_speedX = (targetX - vecCurretPos.x) / duration;
            m_speedY = (targetY - vecCurretPos.y) / duration;
            m_speedZ = (targetZ - vecCurretPos.z) / duration;
        }

        //如果减去当前位置等于0
        if (m_speedX == 0 && m_speedY == 0 && m_speedZ == 0)
        {
            // Already at the target, so the move is not started and the callback is never invoked.
            m_bUpdate = false;

            return;
        }

        m_bUpdate = true;
    }

    /// <summary>
    /// 固定X Z 坐标
    /// </summary>
    public void TweenPositionXZ(float duration, float targetX, float targetZ, System.Action callBack = null)
    {
        m_targetX = targetX;
        // Y speed is zero, so this target is never reached or checked, and Y stays unchanged.
        m_targetY = float.MaxValue;
        m_targetZ = targetZ;
        m_completeCallBack = callBack;


        Vector3 vecCurretPos = m_trans.position;

        if (duration <= 0)
        {
            m_speedX = targetX - vecCurretPos.x;
            m_speedY = 0;
            m_speedZ = targetZ - vecCurretPos.z;
        }
        else
        {
            m_speedX = (targetX - vecCurretPos.x) / duration;
            m_speedY = 0;
            m_speedZ = (targetZ - vecCurretPos.z) / duration;
        }

        //如果减去当前位置等于0
        if (m_speedX == 0 && m_speedZ == 0)
        {
            m_bUpdate = false;

            return;
        }

        m_bUpdate = true;
    }

    /// <summary>
    /// If this frame's step would cross the target, it is shortened to end there. The step is kept
    /// at least 0.05 in size, though. For example, value 9.98, target 10 and step 0.1 give 0.02,
    /// which is raised to 0.05 and ends at 10.03.
    /// </summary>
    float ClampSpeed(float speed, float value, float targetValue)
    {
        if (speed > 0)
        {
            if (value <= targetValue && value + speed >= targetValue)
            {
                speed = targetValue - value;
                if (speed < 0.05f)
                    speed = 0.05f;
            }
        }
        else if (speed < 0)
        {
            if (value >= targetValue && value + speed <= targetValue)
            {
                speed = targetValue - value;
                if (speed > -0.05f)
                    speed = -0.05f;
            }
        }

        return speed;
    }

    void Update()
    {
        if (!m_bUpdate)
        {
            return;
        }

        // The move ends when any axis with nonzero speed is at or past its target. This is checked
        // at the start of the frame after the last step.
        Vector3 vecCurretPos = m_trans.position;

        //如果超过了，就设置为结束行走
        if ((m_speedX > 0 && vecCurretPos.x >= m_targetX) ||
            (m_speedX < 0 && vecCurretPos.x <= m_targetX) ||
            (m_speedY > 0 && vecCurretPos.y >= m_targetY) ||
            (m_speedY < 0 && vecCurretPos.y <= m_targetY) ||
            (m_speedZ > 0 && vecCurretPos.z >= m_targetZ) ||
              m_speedZ < 0 && vecCurretPos.z <= m_targetZ)
        {
            m_bUpdate = false;

            //回调
            if (m_completeCallBack != null)
            {
                m_completeCallBack();
            }

            return;
        }

        // Time.smoothDeltaTime turns the per-second speed into this frame's step.
        float x = ClampSpeed(m_speedX * Time.smoothDeltaTime, vecCurretPos.x, m_targetX);
        float y = ClampSpeed(m_speedY * Time.smoothDeltaTime, vecCurretPos.y, m_targetY);
        float z = ClampSpeed(m_speedZ * Time.smoothDeltaTime, vecCurretPos.z, m_targetZ);


        Vector3 vecMove = new Vector3(x, y, z);


        m_trans.position = vecCurretPos + vecMove;

    }
}
