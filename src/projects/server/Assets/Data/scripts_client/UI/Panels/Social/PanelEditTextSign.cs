/*
 * Edits the player's text signature. OnShow loads the current signature from the first parameter.
 * Confirm filters the input for blocked words and sends a TEXT_SIGN edit only when the text is
 * non-empty and changed. Each path that closes the panel shows the same saved tip.
 */
using UnityEngine;
using UnityEngine.UI;
using protobuf;
using UnityEngine.EventSystems;
using DG.Tweening;

/// <summary>
/// 修改签名
/// </summary>
public class PanelEditTextSign : BasePanel
{
    /// <summary>
    /// The cap handed to InputFieldFix.chineseLimit on the input field.
    /// </summary>
    private const int MAX_DESC_LEN = 20;

    private Button _close_btn;
    private InputField _input_txt;
    private Button _confirm_btn;
    /// <summary>
    /// The baseline for the change test; OnShow makes it non-null.
    /// </summary>
    private string _last_value = "";

    public PanelEditTextSign()
    {
        SetPanelPrefabPath("UI/Social/PanelEditTextSign");
        AddPreLoadRes("UI/Social/PanelEditTextSign", EResType.UI);
    }

    //初始化
    public override void Init()
    {
        Transform trans = this.transform.Find("frame");
        _close_btn = trans.Find("close_btn").GetComponent<Button>();
        _input_txt = trans.Find("InputField").GetComponent<InputField>();
        GameObjectHelper.GetComponent<InputFieldFix>(_input_txt.gameObject).chineseLimit = MAX_DESC_LEN;
        _confirm_btn = trans.Find("confirm_btn").GetComponent<Button>();
    }

    //初始化
    public override void InitEvent()
    {
        //关闭
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick +=
            delegate (GameObject target, PointerEventData eventData)
            {
                base.HidePanel();
            };
        //确定
        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += this.OnConfirmBtnClick;
    }

    // 显示时
    public override void OnShow()
    {
        _last_value = null;
        if (base.HasParams())
        {
            // The first parameter is cast to string, and a missing or null value becomes "".
            _last_value = m_params.Length > 0 ? (string)m_params[0] : null;
        }
        _last_value = _last_value ?? "";
        _input_txt.text = _last_value;
    }

    // 隐藏时
    public override void OnHide()
    {
    }

    // 返回时
    public override void OnBack()
    {
    }

    // 销毁前
    public override void OnDestroy()
    {
    }

    public override void Update()
    {
    }

    /// <summary>
    /// 确认修改签名
    /// </summary>
    /// <param name="target"></param>
    /// <param name="evt"></param>
    private void OnConfirmBtnClick(GameObject target, PointerEventData evt)
    {
        string txt = WordFiterManager.Fiter(_input_txt.text);
        // When filtering changes the text, the input is replaced with the filtered version and the
        // panel stays open, so the next confirm passes this check.
        if (txt != _input_txt.text)
        {
            TipsManager.Instance.showTips("内容中含有敏感字");
            _input_txt.text = txt;
            return;
        }

        // Empty or unchanged text closes without a request, so clearing the field leaves the
        // stored signature unchanged.
        if(string.IsNullOrEmpty(txt) || txt == _last_value)
        {
            TipsManager.Instance.showTips("保存成功！");
            HidePanel(false);
            return;
        }

        //修改签名
        TipsManager.Instance.showTips("保存成功！");
        // The request is sent before the panel closes; the tip is shown without waiting for a
        // reply.
        SocialModel.Instance.ReqEditInfo(EEditOpt.TEXT_SIGN, ex:txt);
        HidePanel(false);
    }
}
