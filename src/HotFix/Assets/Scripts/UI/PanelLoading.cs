/*
 * Preloads the resource batch passed in its parameters, runs the caller's callback when that batch
 * finishes, and closes itself once every overlapping load has finished, spinning an indicator
 * while open.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 每个场景加载界面的时候强制弹出，等所有资源都被预加载进内存后才关闭
/// </summary>
public class PanelLoading : BasePanel
{
    private Text m_content;
    private Transform m_tranLoading;
    /// <summary>
    /// Shared by all instances: the number of loads started by OnShow that have not yet completed.
    /// </summary>
    private static int m_loadingCount = 0;
    public PanelLoading()
    {
        SetPanelPrefabPath("UI/Common/PanelLoading");
        AddPreLoadRes("UI/Common/PanelLoading", EResType.UI);
    }

    public override void Init()
    {
        m_content = m_tran.Find("Text").GetComponent<Text>();
        m_tranLoading = m_tran.Find("imgLoading");
    }

    public override void InitEvent()
    {
    }

    public override void OnShow()
    {
        if (!HasParams()) return;
        Action callBack = m_params[1] as Action;
        m_loadingCount++;
        // params[0] is the ResourceItem[] to load and params[1] an optional Action; with two
        // overlapping shows the count goes 1, 2, then 1, 0, so only the second completion
        // schedules the hide, 0.5 s later.
        ResourceManager.LoadMulti(m_params[0] as ResourceItem[],null, () =>
        {
            m_loadingCount--;
            if (m_loadingCount <= 0)
                TimerManager.SetTimeOut(0.5f, () => { HidePanel(false); });
            if (callBack != null) callBack();
        });
    }

    public override void OnHide()
    {
        m_params = null;
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
    }

    public override void Update()
    {
        // Rotates -720 degrees per second, two full turns.
        if (IsOpen()) m_tranLoading.Rotate(0, 0, -360 * Time.deltaTime * 2);
    }
}
