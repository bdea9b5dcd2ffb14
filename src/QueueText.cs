/// <summary>
/// 弹幕文本
/// </summary>
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Text))]
public class QueueText : MonoBehaviour
{
    /// <summary>
    /// Most lines kept on screen; extras are dropped oldest first.
    /// </summary>
    public int MaxList = 5;
    public float PopTime = 3f;

    Text m_text;
    Queue<string> m_msgList = new Queue<string>();
    /// <summary>
    /// float.MaxValue means idle, with no pop scheduled.
    /// </summary>
    float m_waitTime = float.MaxValue;

    void Awake()
    {
        m_text = GetComponent<Text>();
    }

    void Start()
    {
        m_text.text = string.Empty;
    }

    void ShowText()
    {
        if (m_msgList.Count > MaxList)
        {
            // Trimming restarts the timer, so the surviving oldest line gets a full PopTime.
            m_waitTime = Time.time + PopTime;
            while (m_msgList.Count > MaxList) m_msgList.Dequeue();
        }
        m_text.text = string.Join("\n", m_msgList.ToArray());
    }

    void Update()
    {
        float time = Time.time;
        if (time >= m_waitTime)
        {
            if (m_msgList.Count > 0) m_msgList.Dequeue();
            // Adding to the previous deadline keeps a steady cadence, e.g. with PopTime 3 lines
            // pop 3, 6 and 9 s after the first push.
            if (m_msgList.Count > 0) m_waitTime += PopTime;
            else m_waitTime = float.MaxValue;

            ShowText();
        }
    }

    public void PushMsg(string msg, params object[] args)
    {
        // Formats only when args are given, so braces in a message without args are shown as they
        // are.
        if (args.Length > 0) msg = string.Format(msg, args);
        m_msgList.Enqueue(msg);
        if (m_waitTime >= float.MaxValue) m_waitTime = Time.time + PopTime;
        ShowText();
    }
}
