/*
 * Collects a club name and notice, shows the creation cost, and sends the create request once
 * inputs and balances pass checks. On each keystroke, spaces and line breaks are removed and the
 * text is capped through MyUtil.countStringNum at the ClubModel length. End of edit also runs the
 * word filter and warns when it changed anything. OnShow loads the cost table, whose rows pair a
 * code with an amount, and the create handler checks the same rows against the player's beans and
 * diamonds. A successful create reply stores the name, opens PanelClub on the info tab and hides
 * this panel and PanelClubJoin.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 创建俱乐部
/// </summary>
public class PanelClubCreate : BasePanel
{
    GameObject m_btnClose;
    InputField m_inputName;
    GameObject m_goInput;

    InputField m_inputNotice;
    GameObject m_goNotice;

    GameObject m_btnCreate;

    Text m_txtBean;
    Text m_txtDiamond;
    public PanelClubCreate()
    {
        SetPanelPrefabPath("UI/Club/PanelClubCreate");

        AddPreLoadRes("UI/Club/PanelClubCreate", EResType.UI);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    public override void Init()
    {
        m_goInput = m_tran.Find("frame/namewhite/InputField").gameObject;
        m_inputName = m_goInput.GetComponent<InputField>();
        m_inputName.keyboardType = TouchScreenKeyboardType.Default;

        m_goNotice = m_tran.Find("frame/notice/InputField").gameObject;
        m_inputNotice = m_goNotice.GetComponent<InputField>();

        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_btnCreate = m_tran.Find("frame/BtnCreate").gameObject;
        m_txtBean = m_tran.Find("frame/TxtBean").GetComponent<Text>();
        m_txtDiamond = m_tran.Find("frame/TxtDiamond").GetComponent<Text>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnBackHandler;

        GameObjectHelper.GetComponent<InputFieldFix>(m_goInput).onValueChange += OnValueChange;
        GameObjectHelper.GetComponent<InputFieldFix>(m_goInput).onEndEdit += OnSubmit;

        GameObjectHelper.GetComponent<InputFieldFix>(m_goNotice).onValueChange += OnNoticeValueChange;
        GameObjectHelper.GetComponent<InputFieldFix>(m_goNotice).onEndEdit += OnSubmitNotice;

        UGUIClickHandler.Get(m_btnCreate).onPointerClick += onClickBtnCreateHandler;
    }

    private void OnSubmitNotice(string text)
    {
        // The filtered text is compared with the original after backslashes are removed, so input
        // that contains a backslash also brings up the tip.
        string orgCn = text;
        string cn = WordFiterManager.Fiter(text);
        cn = cn.Replace("\\", "");

        if (orgCn != cn)
        {
            TipsManager.Instance.showTips("公告包含敏感词");
        }
        cn = cn.Replace(" ", "");
        cn = cn.Replace(" ", "");
        int wordnum;
        // The field is rewritten with countStringNum's result, and its characterLimit becomes the
        // configured notice length minus the count that call reports.
        m_inputNotice.text = MyUtil.countStringNum(cn, out wordnum, ClubModel.ClubNoticeLength);
        m_inputNotice.characterLimit = ClubModel.ClubNoticeLength - wordnum;
    }

    private void OnNoticeValueChange(string text)
    {
        int wordnum;
        text = text.Replace(" ", "");
        text = text.Replace(" ", "");
        text = text.Replace("　", "");
        text = text.Replace("\n", "");
        m_inputNotice.text = MyUtil.countStringNum(text, out wordnum, ClubModel.ClubNoticeLength);
        // Same capping as on submit, but without the word filter, so a sensitive word is only
        // caught when editing ends.
        m_inputNotice.characterLimit = ClubModel.ClubNoticeLength - wordnum;
    }

    private void OnSubmit(string text)
    {
        string orgCn = text;
        string cn = WordFiterManager.Fiter(text);
        cn = cn.Replace("\\", "");

        if (orgCn != cn)
        {
            TipsManager.Instance.showTips("名字包含敏感词");
        }
        cn = cn.Replace(" ", "");
        cn = cn.Replace(" ", "");
        int wordnum;
        // Same steps as the notice, capped at the club name length instead.
        m_inputName.text = MyUtil.countStringNum(cn, out wordnum, ClubModel.ClubNameLength);
        m_inputName.characterLimit = ClubModel.ClubNameLength - wordnum;
    }

    private void OnValueChange(string text)
    {
        int wordnum;
        text = text.Replace(" ", "");
        text = text.Replace(" ", "");
        text = text.Replace("　", "");
        text = text.Replace("\n", "");
        m_inputName.text = MyUtil.countStringNum(text, out wordnum, ClubModel.ClubNameLength);
        m_inputName.characterLimit = ClubModel.ClubNameLength - wordnum;
    }

    /// <summary>
    /// Starts as an empty 0×0 table so the cost loop does nothing before OnShow loads the real one;
    /// if OnShow gets null, the create button does nothing.
    /// </summary>
    int[,] costAry = new int[0, 0];
    //点击创建按钮
    private void onClickBtnCreateHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (costAry == null) return;

        if (string.IsNullOrEmpty(m_inputName.text))
        {
            TipsManager.Instance.showTips("俱乐部名称不可为空");
            return;
        }
        // Only the lower bounds of 2 name and 5 notice characters are checked here; the upper
        // bounds come from the input handlers' caps.
        if (m_inputName.text.Length < 2)
        {
            TipsManager.Instance.showTips("俱乐部名称需2-5个字");
            return;
        }
        if (string.IsNullOrEmpty(m_inputNotice.text))
        {
            TipsManager.Instance.showTips("俱乐部公告不可为空");
            return;
        }
        if (m_inputNotice.text.Length < 5)
        {
            TipsManager.Instance.showTips("俱乐部公告需5-50字");
            return;
        }
        // Rows are checked in order. The first short balance shows a prompt and stops the request,
        // and rows with codes other than 2 or 7 are skipped. Example: a row {2, 5000} with 3000
        // beans opens the bean-exchange prompt.
        for (int i = 0, max = costAry.GetLength(0); i < max; i++)
        {
            if (costAry[i, 0] == 2)
            {
                if (costAry[i, 1] > PlayerSystem.playerData.nBeans)
                {
                    UIManager.ShowTipPanel("您的金豆不足，是否前往兑换金豆？", () =>
                    {
                        // Even after confirming, PanelBuyBean opens only when the server config
                        // has recharge open; otherwise a tip is shown.
                        if (GlobalConfig.serverValue.recharge_open == false)
                        {
                            TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                            return;
                        }

                        UIManager.PopPanel<PanelBuyBean>(null, true);
                    },null ,true ,true, "兑换金豆",  "知道了");
                    return;
                }
            }
            else if (costAry[i, 0] == 7)
            {
                if (costAry[i, 1] > PlayerSystem.playerData.nCurDiamond)
                {
                    UIManager.ShowTipPanel("您的钻石不足，是否前往兑换？", () =>
                    {
                        UIManager.PopPanel<PanelRecharge>(null, true);

                    },null , true, true,"去兑换", "知道了");
                    return;
                }
            }
        }

        // The text is sent as it stands in the fields, already filtered and capped by the input
        // handlers.
        Singleton<ClubModel>.Instance.ReqCreateGang(m_inputName.text, m_inputNotice.text);
    }

    private void Rec_create_gang(protobuf.rec_create_gang data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            // The name is read back from the input field when the reply arrives, not from the
            // reply.
            ClubModel.ClubName = m_inputName.text;
            TipsManager.Instance.showTips("创建成功");
            UIManager.ShowPanel<PanelClub>(new object[] { EnumClubTabType.info });
            HidePanel();

            BasePanel panel = UIManager.GetPanel<PanelClubJoin>();
            if (panel != null)
            {
                panel.HidePanel();
            }
        }
    }

    private void onClickBtnBackHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        HidePanel();
    }
    public override void OnShow()
    {
        // The cost table is re-read on each show, so the shown prices and the checks on create use
        // the same rows.
        costAry = Configtb_system_param.ClubCreateCost;
        if (costAry == null) return;

        for (int i = 0, max = costAry.GetLength(0); i < max; i++)
        {
            if (costAry[i, 0] == 2)
            {
                // Beans are formatted with FomatStringNum; diamonds are shown as a plain number.
                m_txtBean.text = MyUtil.FomatStringNum(costAry[i, 1]);
            }
            else if (costAry[i, 0] == 7)
            {
                m_txtDiamond.text = costAry[i, 1] + "";
            }
        }
    }

    public override void OnHide() { }
    public override void OnBack() { }
    public override void OnDestroy() { }
    public override void Update() { }
}
