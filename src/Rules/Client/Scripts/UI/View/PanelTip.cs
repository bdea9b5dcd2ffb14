/*
 * Modal confirm dialog configured by a TipPanelParams passed as the first parameter. OnShow copies
 * the message, which buttons are visible, their layout and their labels from that object. OK and
 * Cancel run the matching callback and then close through UIManager.HideTipPanel. Update runs an
 * optional countdown that appends the remaining seconds to one button's label and presses that
 * button at zero. OnHide clears the data and the countdown so the next show starts fresh.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;

public class PanelTip : BasePanel
{
    TipPanelParams m_data = null;

    IconText m_content;
    RectTransform m_tranOk;
    RectTransform m_tranCancel;
    RectTransform m_tranBtnClose;

    IconText m_txtOk;
    IconText m_txtCancel;

    /// <summary>
    /// Default labels, used when the label in the params is null or empty.
    /// </summary>
    const string m_strDefaultOk = "确定";
    const string m_strDefaultCancel = "取消";

    float m_countDownSec;
    /// <summary>
    /// True puts the countdown on OK, so it confirms automatically when time runs out; false puts
    /// it on Cancel.
    /// </summary>
    bool m_secRight;

    public PanelTip()
    {
        SetPanelPrefabPath("UI/Common/PanelTip");
        AddPreLoadRes("UI/Common/PanelTip", EResType.UI);

        //相同层级面板切换动画使用
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween); 

        //添加黑色mask
        SetTextureMask(true);
    }

    public override void Init()
    {
        m_content = m_tran.Find("frame/Text").gameObject.AddMissingComponent<IconText>();
        m_tranOk = m_tran.Find("frame/btnOk").GetComponent<RectTransform>();
        m_tranCancel = m_tran.Find("frame/btnCancel").GetComponent<RectTransform>();
        m_tranBtnClose = m_tran.Find("frame/btnClose").GetComponent<RectTransform>();

        m_txtOk = m_tran.Find("frame/btnOk/Text").gameObject.AddMissingComponent<IconText>();
        m_txtCancel = m_tran.Find("frame/btnCancel/Text").gameObject.AddMissingComponent<IconText>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_tranOk).onPointerClick += OnOkClick;
        UGUIClickHandler.Get(m_tranCancel).onPointerClick += OnCancelClick;
        // The close button hides the dialog without running either callback.
        UGUIClickHandler.Get(m_tranBtnClose).onPointerClick += (target, eventData) => {
            UIManager.HideTipPanel();
        };
    }

    void OnOkClick(GameObject target, PointerEventData eventData)
    {
        // Does nothing when no valid params were set, for example a click arriving after OnHide
        // has cleared m_data.
        if (m_data == null)
            return;
        if (m_data.onOk != null)
            m_data.onOk();
        UIManager.HideTipPanel();
    }

    void OnCancelClick(GameObject target, PointerEventData eventdata)
    {
        if (m_data == null)
            return;
        if (m_data.onCancel != null)
            m_data.onCancel();
        UIManager.HideTipPanel();
    }

    public override void OnShow()
    {
        // With missing or wrong-typed params, only the message is emptied; the buttons, labels and
        // m_data are left as they were.
        if (m_params == null || m_params.Length == 0 || (!(m_params[0] is TipPanelParams)))
        {
            m_content.text = "";
            
            return;
        }

        m_data = m_params[0] as TipPanelParams;
        m_countDownSec = m_data.countDownSec;

        m_content.text = m_data.message;
        m_tranCancel.gameObject.TrySetActive(m_data.showCancel);
        m_tranBtnClose.gameObject.TrySetActive(m_data.showCloseBtn);

        m_secRight = m_data.secRight;

        // 确认和取消按钮的偏移
        if (!m_data.showCancel)
        {
            // 居中
            m_tranOk.SetUILocation(m_tranOk.parent, 0f);
        }
        else
        {
            // With both buttons showing, they sit symmetrically at +165 and -165. Both are placed
            // relative to the OK button's parent.
            m_tranOk.SetUILocation(m_tranOk.parent, 165f);
            m_tranCancel.SetUILocation(m_tranOk.parent, -165f);
        }

        m_txtOk.text = !string.IsNullOrEmpty(m_data.okLabel) ? m_data.okLabel : m_strDefaultOk;
        m_txtCancel.text = !string.IsNullOrEmpty(m_data.cancelLabel) ? m_data.cancelLabel : m_strDefaultCancel;
    }
    
    public override void OnHide()
    {
        m_params = null;
        m_data = null;
        m_countDownSec = 0f;
        // 重置掉 Destroy 属性
        DontDestroyOnLoad = false;
    }

    public override void OnBack()
    {
        
    }

    public override void OnDestroy()
    {
        
    }

    public override void Update()
    {
        // Example: with countDownSec 5 and secRight true, the first frame shows "确定(5秒)" because
        // CeilToInt(4.98) is 5. When the value reaches 0 or below, the label shows "(0秒)" and
        // OnOkClick(null, null) runs onOk and closes the dialog.
        if (m_countDownSec > 0)
        {
            m_countDownSec -= Time.deltaTime;
            if (m_secRight)
            {
                m_txtOk.text = (m_data.okLabel ?? m_strDefaultOk) + string.Format("({0}秒)", m_countDownSec >= 0 ? Mathf.CeilToInt(m_countDownSec).ToString() : "0");
            }
            else
            {
                m_txtCancel.text = (m_data.cancelLabel ?? m_strDefaultCancel) + string.Format("({0}秒)", m_countDownSec >= 0 ? Mathf.CeilToInt(m_countDownSec).ToString() : "0");
            }
            if (m_countDownSec <= 0)
            {
                // Without data, the dialog is closed directly, since there is no callback to run.
                if (m_data == null)
                {
                    HidePanel();
                }
                else if (m_secRight)
                    OnOkClick(null, null);
                else
                    OnCancelClick(null, null);
            }
        }
    }
}


/// <summary>
/// Plain data bag for PanelTip. A countDownSec of 0 or less turns the countdown off, and null or
/// empty labels fall back to the defaults.
/// </summary>
public class TipPanelParams
{
    public string message;
    public Action onOk;
    public Action onCancel;
    public bool showCancel;
    public bool showCloseBtn;
    public string okLabel;
    public string cancelLabel;
    public float countDownSec;
    public bool secRight;
}
