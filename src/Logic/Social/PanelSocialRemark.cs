/*
 * Edits the remark on one relation. OnShow takes a CRelationsListInf from the first panel
 * parameter and puts its current remark in the input field. Confirm trims the text, refuses it if
 * the word filter would alter it, writes it to nMarks and sends Req_setup_info for that uid.
 * Clicking the frame hides the panel.
 */
using protobuf;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelSocialRemark : BasePanel
{
    private CRelationsListInf _data;
    private Transform _frame;
    private InputField _remark_txt;
    private Button _confirm_btn;

    public PanelSocialRemark()
    {
        SetPanelPrefabPath("UI/Social/PanelSocialRemark");
        AddPreLoadRes("UI/Social/PanelSocialRemark", EResType.UI);
    }

    public override void Init()
    {
        _frame = transform.Find("Frame");
        Transform frame = _frame;
        _remark_txt = frame.Find("InputField").GetComponent<InputField>();
        // InputFieldFix is added to the input only when it is not already present.
        ExtendFuncHelper.AddMissingComponent<InputFieldFix>(_remark_txt.gameObject);
        _confirm_btn = frame.Find("Button").GetComponent<Button>();

    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_frame.gameObject).onPointerClick += delegate (GameObject target, PointerEventData eventData)
        {
            HidePanel(false);
        };
        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += OnConfirmBtnClick;
    }

    public override void OnShow()
    {
        // Without a parameter _data stays null, so the view is not filled and confirm does
        // nothing.
        _data = m_params != null && m_params.Length > 0 ? (CRelationsListInf)m_params[0] : null;
        UpdateView();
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

    }

    public CRelationsListInf data { get { return _data; } }

    void OnConfirmBtnClick(GameObject target, PointerEventData evt)
    {
        if (_data == null)
        {
            return;
        }

        string remark = _remark_txt.text.Trim();

        // The filter replaces sensitive words with "*", so any difference from the input means the
        // text contains one.
        if (WordFiterManager.Fiter(remark, "*") != remark)
        {
            TipsManager.Instance.showTips("内容中包含敏感词");
            return;
        }

        // The local relation record is updated before the request is sent, independent of its
        // outcome.
        _data.nMarks = remark;

        SocialModel.Instance.Req_setup_info(_data.nUID, _data.nMarks, 0);
    }

    private void UpdateView()
    {
        if (_data == null)
        {
            return;
        }

        _remark_txt.text = _data.nMarks ?? "";

    }
}
