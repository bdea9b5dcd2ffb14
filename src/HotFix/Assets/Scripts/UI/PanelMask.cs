using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 遮罩界面：等待网络回复/加载资源时挡住操作，显示提示文字和转圈图标
/// 由UIManager.ShowMask(message, clearTime)打开，HideMask或超时关闭
/// </summary>
public class PanelMask : BasePanel
{
    private Text m_txtMessage;
    private Transform m_tranLoading;

    public PanelMask()
    {
        SetPanelPrefabPath("UI/Common/PanelMask");
        AddPreLoadRes("UI/Common/PanelMask", EResType.UI);
        DontDestroyOnLoad = true;
        //遮罩自身加载时不能再弹遮罩
        SetPanelLoadNoMask(true);
    }

    public override void Init()
    {
        m_txtMessage = m_tran.Find("Text").GetComponent<Text>();
        m_tranLoading = m_tran.Find("imgLoading");
    }

    public override void InitEvent()
    {
    }

    public override void OnShow()
    {
        string message = HasParams() ? m_params[0] as string : null;
        m_txtMessage.text = message ?? "";
        ExtendFuncHelper.TrySetActive(m_txtMessage.gameObject, !string.IsNullOrEmpty(message));
        m_tranLoading.localRotation = Quaternion.identity;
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

    public override void Update()
    {
        m_tranLoading.Rotate(0, 0, -360 * Time.deltaTime * 2);
    }
}
