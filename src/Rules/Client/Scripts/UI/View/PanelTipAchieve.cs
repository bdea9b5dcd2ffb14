/*
 * Queues achievement ids and shows them as timed tips. OnShow fills achieveList from the panel
 * parameters, and showTips can append more ids later. While UIManager.IsBattle() is true, Update
 * adds frame time to curTime; when curTime reaches SHOW_TIME (1.5) it removes the head of the
 * queue and hides the panel once the queue is empty. Shortly before that, the background slides to
 * PointEnd. Outside battle, a click on ClickBg removes the head, slides the background out, and
 * then hides the panel or moves on to the next tip.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using DG.Tweening;

public class PanelTipAchieve : BasePanel
{
    /// <summary>奖励名称</summary>
    Text m_txtName;
    /// <summary>奖励详情</summary>
    Text m_txtDec;
    /// <summary>提示间隔时间</summary>
    private float SHOW_TIME = 1.5f;

    /// <summary>需提示列表</summary>
    private List<int> achieveList;
    /// <summary>计时器</summary>
    private float curTime;
    /// <summary>是否直接消失</summary>
    private bool isDisappear = false;

    FPSTween m_fpsTween;

    GameObject m_tipsPanel;
    Vector3 m_pointStart;
    Vector3 m_pointEnd;
    Vector3 m_pointMiddle;
    GameObject m_ClickBg;


    public PanelTipAchieve()
    {
        SetPanelPrefabPath("UI/Common/PanelTipAchieve");
        AddPreLoadRes("UI/Common/PanelTipAchieve", EResType.UI);

        DontDestroyOnLoad = true;
    }

    public override void Init()
    {
        achieveList = new List<int>();
        m_txtName = m_tran.Find("background/TextName").GetComponent<Text>();
        m_txtDec = m_tran.Find("background/TextDec").GetComponent<Text>();

        // Evaluated once, in Init: mouse input is enabled only if the panel is created outside
        // battle.
        EnableMouseEvent = !UIManager.IsBattle();

        m_tipsPanel = m_tran.Find("background").gameObject;
        m_fpsTween = m_tipsPanel.AddComponent<FPSTween>();

        // These world positions are captured once, in Init, and become the slide targets for
        // FPSTween.
        m_pointStart = m_tran.Find("PointBegin").position;
        m_pointEnd = m_tran.Find("PointEnd").position;
        m_pointMiddle = m_tipsPanel.transform.position;

        m_tipsPanel.transform.Find("UI_chengjiudacheng_guang").gameObject.AddComponent<SortingOrderRenderer>();

        m_ClickBg = m_tran.Find("ClickBg").gameObject;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_ClickBg).onPointerClick += onClickBgHandler;
    }

    private void onClickBgHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        clickCloseDeal();
    }

    private void clickCloseDeal()
    {
        m_ClickBg.TrySetActive(false);
        // The tip being closed is the head of the queue.
        achieveList.RemoveAt(0);

        // A 0.1 slide to the end point; once it finishes, the panel hides if the queue is empty
        // and otherwise continues with the next tip.
        m_fpsTween.TweenPosition(0.1f, m_pointEnd.x, m_pointEnd.y, m_pointEnd.z, () =>
        {
            m_tipsPanel.TrySetActive(false);
            if (achieveList.Count == 0)
            {
                HidePanel();
            }
            else
            {
                showTipsInfo();
            }
        });
    }

    public override void OnShow()
    {
        achieveList.Clear();
        // An empty parameter array means there is nothing to show, so the panel hides itself.
        if (m_params.Length == 0)
        {
            HidePanel();
            return;
        }

        foreach (object info in m_params)
        {
            // Each parameter is unboxed as int; a parameter of any other type throws
            // InvalidCastException.
            achieveList.Add((int)info);
        }

        curTime = 0;
        showTipsInfo();
    }
    
    /// <summary>
    /// Appends to the queue that is already showing. Before Init the list is null, so the id is
    /// dropped.
    /// </summary>
    public void showTips(int achieveId)
    {
        if (achieveList != null)
        {
            achieveList.Add(achieveId);
        }
    }

    public override void OnHide()
    {

    }

    public override void OnBack()
    {

    }

    public override void OnDestroy()
    {

    }

    /// <summary>
    /// 展示提示信息
    /// </summary>
    private void showTipsInfo()
    {
        if (achieveList.Count == 0)
        {
            return;
        }
    }

    /// <summary>
    /// 更新
    /// </summary>
    public override void Update()
    {
        if (achieveList != null && achieveList.Count != 0)
        {
            // Outside battle the timer does not advance, so tips remain until they are clicked
            // away.
            if (!UIManager.IsBattle())
            {
                return;
            }
            curTime += Time.deltaTime;
            // With SHOW_TIME 1.5, the head is removed and curTime is reset to 0 once 1.5 has
            // accumulated.
            if (curTime >= SHOW_TIME)
            {
                achieveList.RemoveAt(0);
                if (achieveList.Count == 0)
                {
                    HidePanel();
                }
                else
                {
                    showTipsInfo();
                }
                curTime = 0;
            }

            //不要直接关闭了，需要有动态效果的
            if (!isDisappear)
            {
                // The slide-out starts when 0.2 or less remains, e.g. at curTime 1.3. isDisappear
                // stops it from restarting on later frames.
                if (SHOW_TIME - curTime <= 0.2f)
                {
                    isDisappear = true;
                    m_fpsTween.TweenPosition(0.1f, m_pointEnd.x, m_pointEnd.y, m_pointEnd.z, () =>
                    {
                        m_tipsPanel.TrySetActive(false);
                    });
                }
            }

        }
    }
}
