using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 这是一个代理窗口，用于实现预加载时候，防止卡界面
/// </summary>
public class PanelLoadingTemp : BasePanel
{
    private Text m_content;
    private Transform m_tranLoading;
    public event Action OnLoadComplete;
    
    public PanelLoadingTemp()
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
        // Spins at -720 degrees per second, matching PanelLoading.
        if (IsOpen()) m_tranLoading.Rotate(0, 0, -360 * Time.deltaTime * 2);
    }
}
