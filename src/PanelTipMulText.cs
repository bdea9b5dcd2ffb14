/*
 * Shows a modal tip with a message, an OK button, and optional Cancel and Close buttons, set up by
 * a TipMulTextPanelParams passed as the first show parameter. Init caches the child widgets and
 * the prefab's default button labels, InitEvent wires the buttons, and OnShow reads the
 * parameters, lays out the buttons and applies the labels. OK and Cancel run the matching callback
 * and then hide the panel through UIManager. Update runs an optional on-screen countdown appended
 * to the message, and OnHide clears the parameters so a later show starts fresh.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

class PanelTipMulText : BasePanel
{
    /// <summary>
    /// Set only by OnShow from valid parameters and cleared in OnHide; while it is null, the OK and
    /// Cancel handlers return without hiding the panel.
    /// </summary>
    TipMulTextPanelParams m_data;

    private Text m_content;
    private RectTransform m_tranOk;
    private RectTransform m_tranCancel;
    private RectTransform m_tranBtnClose;

    private Text m_txtOk;
    private Text m_txtCancel;

    /// <summary>
    /// Button labels read from the prefab in Init, used whenever the parameters leave okLabel or
    /// cancelLabel null.
    /// </summary>
    private string m_strDefaultOk;
    private string m_strDefaultCancel;

    /// <summary>
    /// Seconds left on the countdown; Update ticks only while this is above zero.
    /// </summary>
    private float m_countDownSec;

    public PanelTipMulText()
    {
        SetPanelPrefabPath("UI/Common/PanelTipMulText");

        AddPreLoadRes("UI/Common/PanelTipMulText", EResType.UI);
    }

    public override void Init()
    {
        m_content = m_tran.Find("background/TextExp/Text").GetComponent<Text>();
        m_tranOk = m_tran.Find("background/btnOk").GetComponent<RectTransform>();
        m_tranCancel = m_tran.Find("background/btnCancel").GetComponent<RectTransform>();
        m_tranBtnClose = m_tran.Find("background/btnClose").GetComponent<RectTransform>();

        m_txtOk = m_tran.Find("background/btnOk/Text").GetComponent<Text>();
        m_txtCancel = m_tran.Find("background/btnCancel/Text").GetComponent<Text>();

        m_strDefaultOk = m_txtOk.text;
        m_strDefaultCancel = m_txtCancel.text;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_tranOk).onPointerClick += OnOkClick;
        UGUIClickHandler.Get(m_tranCancel).onPointerClick += OnCancelClick;
        // Close hides the panel without calling onOk or onCancel.
        UGUIClickHandler.Get(m_tranBtnClose).onPointerClick += delegate (GameObject param0, UnityEngine.EventSystems.PointerEventData param1) { UIManager.HideTipPanel(); };
    }

    private void OnOkClick(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (m_data == null)
            return;

        if (m_data.onOk != null)
        {
            m_data.onOk();
        }

        UIManager.HideTipPanel();
    }

    private void OnCancelClick(GameObject target, UnityEngine.EventSystems.PointerEventData eventdata)
    {
        if (m_data == null)
            return;

        if (m_data.onCancel != null)
        {
            m_data.onCancel();
        }

        UIManager.HideTipPanel();
    }

    public override void OnShow()
    {
        // With missing or wrong-typed parameters the message is blanked and m_data keeps its old
        // value (null after OnHide), so the buttons keep their last layout and labels.
        if (m_params == null || m_params.Length == 0 || !(m_params[0] is TipMulTextPanelParams))
        {
            m_content.text = string.Empty;
            return;
        }

        m_data = m_params[0] as TipMulTextPanelParams;
        m_countDownSec = m_data.countDownSec;
        // A positive countdown shows its rounded-up seconds two lines below the message, e.g. 2.3
        // shows 3.
        m_content.text = m_data.message + ((m_countDownSec > 0) ? ("\n\n" + Mathf.CeilToInt(m_countDownSec)) : "");

        ExtendFuncHelper.TrySetActive(m_tranCancel.gameObject, m_data.showCancel);
        ExtendFuncHelper.TrySetActive(m_tranBtnClose.gameObject, m_data.showCloseBtn);
        // When OK is alone it takes x 130, the slot Cancel uses when both are shown at 0 and 130.
        if (!m_data.showCancel)
        {
            ExtendFuncHelper.SetUILocation(m_tranOk, m_tranOk.parent, 130, float.NaN);
        }
        else
        {
            ExtendFuncHelper.SetUILocation(m_tranOk, m_tranOk.parent, 0, float.NaN);
            ExtendFuncHelper.SetUILocation(m_tranCancel, m_tranOk.parent, 130, float.NaN);
        }

        m_txtOk.text = m_data.okLabel ?? m_strDefaultOk;
        m_txtCancel.text = m_data.cancelLabel ?? m_strDefaultCancel;
    }

    public override void OnHide()
    {
        m_params = null;
        m_data = null;
        m_countDownSec = 0;
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {

    }

    public override void Update()
    {
        // Example: countDownSec 3 shows 3 until it drops to 2.0, then 2 and 1; on the frame it
        // goes below zero the text shows 0 and ticking stops. Only the text changes here; no
        // callback runs.
        if (m_countDownSec > 0)
        {
            m_countDownSec -= Time.deltaTime;

            m_content.text = m_data.message + ((m_countDownSec >= 0) ? ("\n\n" + Mathf.CeilToInt(m_countDownSec)) : "\n\n0");
        }
    }
}

/// <summary>
/// Plain settings object read once in OnShow; labels left null fall back to the prefab text, and a
/// countDownSec of 0 or less means no countdown.
/// </summary>
public class TipMulTextPanelParams
{
    public string message;
    public Action onOk;
    public Action onCancel;
    public bool showCancel;
    public bool showCloseBtn;
    public string okLabel;
    public string cancelLabel;
    public float countDownSec;
}
