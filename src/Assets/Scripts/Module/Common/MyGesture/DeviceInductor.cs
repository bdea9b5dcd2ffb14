/*
 * Detects device shakes from the accelerometer during battle and notifies registered listeners,
 * and controls screen auto-rotation. Each frame, Update follows the X and Y acceleration and
 * counts reversals between extremes that span at least ShakeAclSpan. When either axis reaches
 * ShakeCountSpan, it fires the shake event. All counts are cleared every ShakeTimeSpan seconds.
 * The component creates itself on first access of instance and survives scene loads. Guide steps
 * subscribe through AddShakeListener and remove themselves with RemoveShakeListener.
 */
using UnityEngine;
using System;

/*
 * 设备传感器
 * 用于获取设备的倾摇等情况
 *
 */
public class DeviceInductor : MonoBehaviour
{
    private static DeviceInductor _instance = null;

    private float m_aclYCur;
    private float m_aclYMin;
    private float m_aclYMax;
    private float m_aclYLast;
    private float m_aclYCount;
    private float m_aclXCur;
    private float m_aclXMin;
    private float m_aclXMax;
    private float m_aclXLast;
    private float m_aclXCount;

    public static DeviceInductor instance
    {
        get
        {
            if (_instance == null)
            {
                // The first access creates a host GameObject and keeps it across scene loads.
                _instance = new GameObject("DeviceInductor").AddComponent<DeviceInductor>();
                DontDestroyOnLoad(_instance.gameObject);
            }
            return _instance;
        }
    }

    private event Action _shake_handler = null;
    
    public static bool IsShowACL = false;
    /// <summary>
    /// Defaults: a swing counts when it spans at least 0.6 g, and three swings on one axis inside a
    /// one-second window make a shake.
    /// </summary>
    public static float ShakeAclSpan = 0.6f;
    public static float ShakeTimeSpan = 1f;
    public static float ShakeCountSpan = 3f;

    /// <summary>
    /// 设备摇晃调用：检查到加速度感应器中x、y轴有加速变化则判断设备摇晃
    /// 在设备摇晃时会调用处于_shake_handler中的方法
    /// </summary>
    private float clickTime;

    /// <summary>
    /// This flag tracks whether LockScreenRotate has disabled auto-rotation. Init clears it.
    /// </summary>
    private static bool _locked_screen = false;

    /// <summary>
    /// 开始前需要初始化
    /// </summary>
    public static void Init()
    {
        //get the right screen orientation
        _locked_screen = false;
        // Auto-rotation is allowed, limited to the two landscape directions.
        Screen.orientation = ScreenOrientation.AutoRotation;
        //屏幕始终只有横屏显示
        Screen.autorotateToLandscapeLeft = true;
        Screen.autorotateToLandscapeRight = true;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
    }

    /// <summary> 判断是否已经固定屏幕旋转方向 </summary>
    public static bool LockScreen { get { return _locked_screen; } }

    /// <summary> 让设备震动一段时间，安卓平台下需要VIBRATE权限 </summary>
    public void Vibrate()
    {
        Handheld.Vibrate();
    }

    public void InvokeShake()
    {
        Logger.Log("[DeviceInductor]: InvokeShake()");
        if (_shake_handler != null)
        {
            _shake_handler();
        }
    }
    public void AddShakeListener(Action handler)
    {
        // Removing the handler before adding it means a handler registered twice is still called
        // only once per shake.
        _shake_handler -= handler;
        _shake_handler += handler;
    }
    public void RemoveShakeListener(Action handler)
    {
        _shake_handler -= handler;
    }

    /// <summary>
    /// 切换横竖屏模式
    /// 只用在游戏开始前调用
    /// </summary>
    public void LockScreenRotate(bool locked = false)
    {
        Logger.Log("[DeviceInductor]: LockScreenRotate(" + locked + "), _locked_screen=" + _locked_screen + ", orientation=" + Screen.orientation + ", deviceOrientation=" + Input.deviceOrientation + ", acceleration=" + Input.acceleration);
        // A call that asks for the current state returns early and leaves the orientation settings
        // untouched.
        if (_locked_screen == locked)
        {
            return;
        }
        _locked_screen = locked;
        // Locking clears every auto-rotate direction. Unlocking restores landscape-only
        // auto-rotation, the same as Init.
        if (_locked_screen)
        {
            //固定方向
            Screen.autorotateToLandscapeLeft = false;
            Screen.autorotateToLandscapeRight = false;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        }
        else
        {
            //允许自由旋转
            Screen.orientation = ScreenOrientation.AutoRotation;
            Screen.autorotateToLandscapeLeft = true;
            Screen.autorotateToLandscapeRight = true;
            Screen.autorotateToPortrait = false;
            Screen.autorotateToPortraitUpsideDown = false;
        }
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (IsShowACL)
        {
            Logger.Log("acceleration>> " + Input.acceleration.ToString());
        }

        //游戏没有开始
        if (!UIManager.IsBattle())
        {
            return;
        }

        m_aclYCur = Input.acceleration.y;       //y轴加速度
        // A swing counts when the direction reverses at a recorded extreme and the old max-to-min
        // span is large enough. Example with span 0.6, starting from zeros: y goes 0.5, then -0.3,
        // then 0.4. At -0.3 the span is 0.5, so no count. At 0.4, last equals min, the span is 0.5
        // minus -0.3, which is 0.8, so the count becomes 1.
        if (m_aclYCur > m_aclYLast)
        {
            if (m_aclYLast == m_aclYMin && Mathf.Abs(m_aclYMax - m_aclYMin) >= ShakeAclSpan)
            {
                m_aclYCount++;
            }
            m_aclYMax = m_aclYCur;
        }
        else if (m_aclYCur < m_aclYLast)
        {
            if (m_aclYLast == m_aclYMax && Mathf.Abs(m_aclYMax - m_aclYMin) >= ShakeAclSpan)
            {
                m_aclYCount++;
            }
            m_aclYMin = m_aclYCur;
        }
        m_aclYLast = m_aclYCur;

        m_aclXCur = Input.acceleration.x;       //x轴加速度
        if (m_aclXCur > m_aclXLast)
        {
            if (m_aclXLast == m_aclXMin && Mathf.Abs(m_aclXMax - m_aclXMin) >= ShakeAclSpan)
            {
                m_aclXCount++;
            }
            m_aclXMax = m_aclXCur;
        }
        else if (m_aclXCur < m_aclXLast)
        {
            if (m_aclXLast == m_aclXMax && Mathf.Abs(m_aclXMax - m_aclXMin) >= ShakeAclSpan)
            {
                m_aclXCount++;
            }
            m_aclXMin = m_aclXCur;
        }
        m_aclXLast = m_aclXCur;

        // The counts reset right after firing, so one burst of shaking fires once rather than
        // every frame.
        if (m_aclYCount >= ShakeCountSpan || m_aclXCount >= ShakeCountSpan)
        {
            InvokeShake();      //设备摇晃，调用摇晃后的事件
            m_aclYCount = 0;
            m_aclXCount = 0;
        }

        // The windows are fixed, not sliding. With defaults, three qualifying swings must land
        // between two resets, one second apart, or they are lost.
        clickTime += Time.deltaTime;
        if (clickTime > ShakeTimeSpan)
        {
            clickTime = 0f;
            m_aclYCount = 0;
            m_aclXCount = 0;
        }
    }
}
