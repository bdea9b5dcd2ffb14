/*
 * Runs a broadcast banner fed by two static queues that any code can fill through AddMsg, even
 * while the panel is hidden. Top messages take priority: each slides into a fixed top bar, stays
 * there, slides out, and three seconds after it started the next message is taken. Ordinary
 * messages scroll right to left one at a time in a separate bar, moved by Update, and the panel
 * hides itself once both queues are empty and nothing is scrolling. isForceNext lets a newly
 * queued top message interrupt the scroll on the next frame, and ClearTv empties both queues.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelTv : BasePanel
{
    /// <summary>
    /// Static, so queued messages outlive panel instances and hides.
    /// </summary>
    private static List<string> m_msgList = new List<string>();
    private static List<string> m_topMsgList = new List<string>();
    /// <summary>
    /// Cleared by ShowNextMsg and checked in Update before the IsOpen test.
    /// </summary>
    public static bool isForceNext = false;

    GameObject m_scrollTV;
    RectTransform m_tranMsg;
    Text m_msg;
    Text m_topMsg;
    GameObject m_topTV;
    Image m_imgTopTvBg;
    
    /// <summary>
    /// True from the moment a scroll message is placed until it has fully left the view; a top
    /// message can pause it without clearing it.
    /// </summary>
    bool m_isScrolling = false;

    public PanelTv()
    {
        SetPanelPrefabPath("UI/Common/PanelTv");

        AddPreLoadRes("UI/Common/PanelTv", EResType.UI);

        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        m_tranMsg = ExtendFuncHelper.GetRectTransform(m_tran.Find("frame/ScrollTV/mask/Text").gameObject);

        m_msg = m_tranMsg.GetComponent<Text>();
        EnableMouseEvent = false;

        m_scrollTV = m_tran.Find("frame/ScrollTV").gameObject;
        m_topTV = m_tran.Find("frame/TopTV").gameObject;
        ExtendFuncHelper.TrySetActive(m_topTV, false);
        m_topMsg = m_tran.Find("frame/TopTV/Text").GetComponent<Text>();

    }

    public override void InitEvent()
    {

    }

    public override void OnShow()
    {
        ShowNextMsg();
    }

    public static void AddMsg(string msg, bool isTopTV = false)
    {
        if (isTopTV)
        {
            // Only the first top message into an empty queue raises the flag; later ones wait
            // their turn behind it.
            if (m_topMsgList.Count == 0)
            {
                isForceNext = true;
            }

            // Each line of a multi-line top message becomes its own top slot with its own
            // three-second showing.
            string[] texts = msg.Split('\n');
            m_topMsgList.AddRange(DataHelper.ToList<string>(texts));
        }
        else
        {
            m_msgList.Add(msg);

            // Keeps at most 10 ordinary messages by dropping the oldest, e.g. the 11th add removes
            // the first.
            if (m_msgList.Count > 10)
            {
                m_msgList.RemoveAt(0);
            }
        }
    }

    void ShowNextMsg()
    {
        isForceNext = false;

        if (m_msgList.Count == 0 && m_topMsgList.Count == 0 && !m_isScrolling)
        {
            HidePanel();
            return;
        }

        if (m_topMsgList.Count != 0)
        {
            ExtendFuncHelper.TrySetActive(m_topTV, true);
            ExtendFuncHelper.TrySetActive(m_scrollTV, false);

            showTopTEffect(m_topMsgList[0]);
            m_topMsgList.RemoveAt(0);
        }
        else
        {
            ExtendFuncHelper.TrySetActive(m_topTV, false);
            ExtendFuncHelper.TrySetActive(m_scrollTV, true);

            // A scroll interrupted by a top message resumes from where it stopped instead of
            // restarting.
            if(m_isScrolling)
            {
                return;
            }

            if (UIManager.IsBattle())
            {
                ExtendFuncHelper.GetRectTransform(m_scrollTV).anchoredPosition3D = new Vector3(0, 342, 0);
            }
            else
            {
                ExtendFuncHelper.GetRectTransform(m_scrollTV).anchoredPosition3D = new Vector3(0, 280, 0);
            }

            m_isScrolling = true;
            m_msg.text = m_msgList[0];
            m_msgList.RemoveAt(0);

            // Starts at x 250 and moves 100 units a second until x reaches -290 minus the text
            // width: a 300-wide text travels 840 units, about 8.4 seconds.
            m_tranMsg.anchoredPosition = new Vector2(250, 0);
        }
    }

    void showTopTEffect(string text)
    {
        Vector3 showPos;
        m_topMsg.text = text;
        showPos = new Vector3(0, 380, 0);

        RectTransform rect = ExtendFuncHelper.GetRectTransform(m_topTV);
        rect.anchoredPosition3D = showPos;

        // Timeline: start at y 380, slide to 342 over 0.5 s, slide back between 2.5 s and 3.0 s,
        // then ShowNextMsg at 3.0 s.
        TweenPosition.Begin(m_topTV, 0.5f, new Vector3(0, 342, 0)).method = UITweener.Method.EaseOut;

        TimerManager.SetTimeOut(2.5f, () =>
        {
            TweenPosition.Begin(m_topTV, 0.5f, showPos).method = UITweener.Method.EaseIn;
        });

        TimerManager.SetTimeOut(3.0f, () =>
        {
            ShowNextMsg();
        });
    }

    public override void OnHide()
    {
        m_params = null;
        m_isScrolling = false;
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
        
    }
    public override void Update()
    {
        // Runs even when the panel is not open, so a queued top message can start the chain.
        if(isForceNext && !m_topTV.activeSelf)
        {
            ShowNextMsg();
            isForceNext = false;
            return;
        }

        if (!IsOpen())
            return;

        // Scrolling freezes while the top bar is showing.
        if (m_topTV.activeSelf)
            return;

        //播放message的第一个元素（移动文字实现）
        m_tranMsg.anchoredPosition += new Vector2(-Time.deltaTime * 100, 0);
        if (m_tranMsg.anchoredPosition.x <= -290 - m_msg.preferredWidth)
        {
            //文本向左走，直至全部消失，直接消失
            m_isScrolling = false;
            ShowNextMsg();
        }
    }

    public static void ClearTv()
    {
        m_msgList.Clear();
        m_topMsgList.Clear();
    }

}
