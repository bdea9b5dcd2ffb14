/// <summary>
/// 倒计时文本
/// </summary>
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class TextDownWatch : MonoBehaviour
{
    /// <summary>
    /// Seconds left; the value keeps falling below zero, but the display is clamped at 0.
    /// </summary>
    private float m_fTime;

    Text m_txt;

    void Start()
    {
        m_txt = transform.GetComponent<Text>();
    }

    public float SetTime
    {
        set { m_fTime = value; }
    }
    void Update()
    {
        if (m_txt == null)
        {
            return;
        }

        m_fTime -= Time.deltaTime;
        // The cast truncates, e.g. 4.7 seconds is formatted as 4.
        m_txt.text = TimeUtil.FormatTime((int)Mathf.Max(m_fTime, 0), 1u, false, 4);
    }
}
