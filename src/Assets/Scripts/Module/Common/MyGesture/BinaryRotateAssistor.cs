/*
 * Computes a rotation sensitivity from a swipe speed with a two-tier linear rule, and draws an
 * on-screen panel for tuning its parameters. Awake copies the values from GlobalConfigs into float
 * fields and matching text forms. OnGUI edits those pairs and writes each changed value back to
 * GlobalConfigs. CalcSensitivity reads the fields, so tuned values take effect at once. The last
 * speed passed in is kept in a static field so the panel can display it.
 */
using UnityEngine;

public class BinaryRotateAssistor : MonoBehaviour
{

    //Variable
    static public float time = float.MaxValue;

    /// <summary>
    /// This holds the last speed given to CalcSensitivity, shared by all instances, for display in
    /// OnGUI.
    /// </summary>
    static float handspeed;

    private readonly Rect AssistorRect = new Rect(5f, 40f, (float)Screen.width, (float)Screen.height); //debug显示界面框

    private float speedX;
    private float speedY;
    private float threshold;
    private float LowSpeed;
    private float LowRatio;
    private float HighSpeed;
    private float HighRatio;
    private float HighTime;

    /// <summary>
    /// The text copies are passed by ref together with the floats, so the panel edits the value as
    /// a string.
    /// </summary>
    private string sSpeedX;
    private string sSpeedY;
    private string sThreshold;
    private string sLowSpeed;
    private string sLowRatio;
    private string sHighSpeed;
    private string sHighRatio;
    private string sHighTime;

    public void Awake()
    {
        speedX = GlobalConfigs.RotateSpeedX;
        speedY = GlobalConfigs.RotateSpeedY;
        threshold = GlobalConfigs.RotateThreshold;
        LowSpeed = GlobalConfigs.RotateLowSpeed;
        LowRatio = GlobalConfigs.RotateLowRatio;
        HighSpeed = GlobalConfigs.RotateHighSpeed;
        HighRatio = GlobalConfigs.RotateHighRatio;
        HighTime = GlobalConfigs.RotateHighTime;

        sThreshold = threshold.ToString();
        sSpeedX = speedX.ToString();
        sSpeedY = speedY.ToString();
        sLowSpeed = LowSpeed.ToString();
        sLowRatio = LowRatio.ToString();
        sHighSpeed = HighSpeed.ToString();
        sHighRatio = HighRatio.ToString();
        sHighTime = HighTime.ToString();
    }

    public float CalcSensitivity(float speed, float fixspeed)
    {
        handspeed = speed;
        // While time stays at float.MaxValue, the time check always passes and only the threshold
        // decides. Example: threshold 10, speed 12, HighSpeed 2, HighRatio 0.5, fixspeed 3 gives 2
        // + 3 × 0.5 = 3.5. With speed 8, LowSpeed 1 and LowRatio 0.2, the result is 1 + 3 × 0.2 =
        // 1.6.
        if (speed >= threshold && Time.time <=  time + HighTime) //根据高速低速区别对待
        {
            return HighSpeed + fixspeed * HighRatio;
        }
        else
        {
            return LowSpeed + fixspeed * LowRatio;
        }
    }

    //DEBUG
    private void OnGUI()
    {
        // The GUI is laid out for an 800×480 screen and scaled to the real one. On a 1600×960
        // screen every control draws at twice the size.
        GUI.matrix = Matrix4x4.Scale(new Vector3((float)Screen.width / 800f, (float)Screen.height / 480f, 1f));
        GUIControls.HorizontalLabel("旋转度V: 若S<T, V=LS+敏感度*LR, 否则, V=HS+敏感度*HR.");
        GUILayout.Space(10f);
        GUIControls.HorizontalLabel("滑动速度S:" + handspeed);
        // When HorizontalGroup returns true, the edited field is copied into GlobalConfigs.
        if (GUIControls.HorizontalGroup("分割值T:", ref threshold, ref sThreshold))
        {
            GlobalConfigs.RotateThreshold = threshold;
        }
        GUILayout.Space(10f * GUIControls.HeightRatio);
        if (GUIControls.HorizontalGroup("敏感度X:", ref speedX, ref sSpeedX))
        {
            GlobalConfigs.RotateSpeedX = speedX;
        }
        if (GUIControls.HorizontalGroup("敏感度Y:", ref speedY, ref sSpeedY))
        {
            GlobalConfigs.RotateSpeedY = speedY;
        }
        GUILayout.Space(10f * GUIControls.HeightRatio);
        if (GUIControls.HorizontalGroup("低速值LS:", ref LowSpeed, ref sLowSpeed))
        {
            GlobalConfigs.RotateLowSpeed = LowSpeed;
        }
        if (GUIControls.HorizontalGroup("低倍数LR:", ref LowRatio, ref sLowRatio))
        {
            GlobalConfigs.RotateLowRatio = LowRatio;
        }
        GUILayout.Space(10f * GUIControls.HeightRatio);
        if (GUIControls.HorizontalGroup("高速值HS:", ref HighSpeed, ref sHighSpeed))
        {
            GlobalConfigs.RotateHighSpeed = HighSpeed;
        }
        if (GUIControls.HorizontalGroup("高倍数HR:", ref HighRatio, ref sHighRatio))
        {
            GlobalConfigs.RotateHighRatio = HighRatio;
        }
        if (GUIControls.HorizontalGroup("有效时间:", ref HighTime, ref sHighTime))
        {
            GlobalConfigs.RotateHighTime = HighTime;
        }
    }

    ///----------func------------

    private void Validate()
    {
        // This re-reads the X and Y sensitivities from GlobalConfigs and refreshes their text
        // forms.
        speedX = GlobalConfigs.RotateSpeedX;
        speedY = GlobalConfigs.RotateSpeedY;
        sSpeedX = speedX.ToString();
        sSpeedY = speedY.ToString();
    }
}
