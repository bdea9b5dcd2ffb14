/*
 * Edits the club notice. OnShow fills in the current notice, and each edit strips spaces and
 * newlines and trims the text to ClubNoticeLength. Finishing the edit also runs the sensitive-word
 * filter. Submit sends the text to the club model if it has at least five characters, and a
 * successful Rec_change_gang_notice reply shows a tip and closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelClubEditNotice : BasePanel
{
    private GameObject m_btnClose;
    private InputField m_inputName;
    private GameObject m_btnSubmit;
    private GameObject m_goInput;
    public PanelClubEditNotice()
    {
        SetPanelPrefabPath("UI/Club/PanelClubEditNotice");
        AddPreLoadRes("UI/Club/PanelClubEditNotice", EResType.UI);
        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
    }
    //初始化
    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_goInput = m_tran.Find("frame/namewhite/InputField").gameObject;
        m_inputName = m_goInput.GetComponent<InputField>();
        m_inputName.keyboardType = TouchScreenKeyboardType.Default;
        m_btnSubmit = m_tran.Find("frame/BtnSubmit").gameObject;
    }
    //初始化监听器
    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnBackHandler;
        UGUIClickHandler.Get(m_btnSubmit, 1).onPointerClick += onClickBtnSubmitHandler;
        GameObjectHelper.GetComponent<InputFieldFix>(m_goInput).onValueChange += OnValueChange;
        GameObjectHelper.GetComponent<InputFieldFix>(m_goInput).onEndEdit += OnSubmit;
    }
    /// <summary>
    /// Runs when editing ends. Backslashes are removed before the comparison with the original, so
    /// a notice that contains one also shows the sensitive-word tip.
    /// </summary>
    private void OnSubmit(string text)
    {
        string fiterText = text;
        string change = WordFiterManager.Fiter(text, "");
        change = change.Replace("\\", "");
        if (fiterText != change)
        {
            TipsManager.Instance.showTips("公告包含敏感词");
        }
        change = change.Replace(" ", "");
        change = change.Replace(" ", "");

        int passNum = 0;
        // countStringNum trims to ClubNoticeLength and outputs passNum, which is subtracted from
        // that length to set the field's characterLimit.
        m_inputName.text = MyUtil.countStringNum(change, out passNum, ClubModel.ClubNoticeLength);
        m_inputName.characterLimit = ClubModel.ClubNoticeLength - passNum;
    }
    private void OnValueChange(string text)
    {
        int passnum = 0;
        text = text.Replace(" ", "");
        text = text.Replace(" ", "");
        text = text.Replace("　", "");
        // Newlines are removed too, so the notice is stored as a single line.
        text = text.Replace("\n", "");
        m_inputName.text = MyUtil.countStringNum(text, out passnum, ClubModel.ClubNoticeLength);
        m_inputName.characterLimit = ClubModel.ClubNoticeLength - passnum;
    }
    private void onClickBtnSubmitHandler(GameObject target, PointerEventData eventData)
    {
        // An empty notice is refused first, then anything shorter than five characters; the upper
        // bound comes only from the trimming in the input handlers.
        if (string.IsNullOrEmpty(m_inputName.text))
        {
            TipsManager.Instance.showTips("请输入公告内容");
            return;
        }
        if (m_inputName.text.Length < 5)
        {
            TipsManager.Instance.showTips("俱乐部公告需5-50字");
            return;
        }
        Singleton<ClubModel>.Instance.ReqChangeGangNotice(m_inputName.text);
    }
    private void Rec_change_gang_notice(protobuf.rec_change_gang_notice data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            TipsManager.Instance.showTips("修改成功");
            HidePanel(false);
        }
    }
    private void onClickBtnBackHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel(false);
    }
    //更新
    public override void OnShow()
    {
        // Closes at once when there is no club info; otherwise the field starts with the club's
        // current notice.
        if (Singleton<ClubModel>.Instance.ClubInfo == null)
        {
            HidePanel(false);
            return;
        }
        m_inputName.text = Singleton<ClubModel>.Instance.ClubInfo.nGangInf.nGangNotice;
    }

    //关闭
    public override void OnHide()
    {
    }

    //调到这个界面的上个界面
    public override void OnBack()
    {


    }

    //销毁
    public override void OnDestroy()
    {
    }
    public override void Update()
    {
    }
}
