/*
 * Lets the player rename the club and shows what the rename costs. OnShow reads a cost pair from
 * system params, picks the matching currency icon and fills in the current name. Each edit strips
 * spaces and trims the text with MyUtil.countStringNum, and finishing the edit also runs the
 * sensitive-word filter. Submit checks the length, whether the name changed and the balance in the
 * configured currency before asking the club model to rename. A successful Rec_change_gang_name
 * reply refreshes the bean display and closes the panel.
 */
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelClubEditName : BasePanel
{
    private GameObject m_btnClose;
    private InputField m_inputName;
    private Text m_txtDec;
    private GameObject m_btnSubmit;
    private GameObject m_goInput;
    /// <summary>
    /// Cost from system params as a pair: element 0 is an EnumWealthType value and element 1 is the
    /// amount.
    /// </summary>
    private System.Collections.Generic.List<int> costInfo;
    private Image m_imgIcon;

    public PanelClubEditName()
    {
        SetPanelPrefabPath("UI/Club/PanelClubEditName");
        AddPreLoadRes("UI/Club/PanelClubEditName", EResType.UI);
        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
    }
    //初始化
    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_txtDec = m_tran.Find("frame/DecText").GetComponent<Text>();
        m_goInput = m_tran.Find("frame/namewhite/InputField").gameObject;
        m_inputName = m_goInput.GetComponent<InputField>();
        m_inputName.keyboardType = TouchScreenKeyboardType.Default;
        m_btnSubmit = m_tran.Find("frame/BtnSubmit").gameObject;
        m_imgIcon = this.m_tran.Find("frame/ImgBean").GetComponent<Image>();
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
    /// Runs when editing ends. It filters sensitive words, warns if anything changed, then strips
    /// spaces and trims to ClubNameLength.
    /// </summary>
    private void OnSubmit(string text)
    {
        string fiterText = text;
        string change = WordFiterManager.Fiter(text, "");
        // Backslashes are removed before the comparison, so a name that contains one also shows
        // the sensitive-word tip.
        change = change.Replace("\\", "");
        if (fiterText != change)
        {
            TipsManager.Instance.showTips("名字包含敏感词");
        }
        change = change.Replace(" ", "");
        change = change.Replace(" ", "");

        int passNum = 0;
        // countStringNum returns the trimmed text and outputs passNum, which is subtracted from
        // ClubNameLength to set the field's characterLimit.
        m_inputName.text = MyUtil.countStringNum(change, out passNum, ClubModel.ClubNameLength);
        m_inputName.characterLimit = ClubModel.ClubNameLength - passNum;
    }
    /// <summary>
    /// Runs on each edit and removes spaces, full-width spaces and newlines before trimming.
    /// </summary>
    private void OnValueChange(string text)
    {
        int passnum = 0;
        text = text.Replace(" ", "");
        text = text.Replace(" ", "");
        text = text.Replace("　", "");
        text = text.Replace("\n", "");
        m_inputName.text = MyUtil.countStringNum(text, out passnum, 16);
        m_inputName.characterLimit = ClubModel.ClubNameLength - passnum;
    }
    private void onClickBtnSubmitHandler(GameObject target, PointerEventData eventData)
    {
        // Checks run in order: empty, fewer than two characters, same as the current
        // ClubModel.ClubName. The first one that fails shows a tip and stops.
        if (string.IsNullOrEmpty(m_inputName.text))
        {
            TipsManager.Instance.showTips("请输入名字");
            return;
        }
        if (m_inputName.text.Length < 2)
        {
            TipsManager.Instance.showTips("俱乐部名称需2-5个字");
            return;
        }
        if (m_inputName.text == ClubModel.ClubName)
        {
            TipsManager.Instance.showTips("该名字已存在");
            return;
        }

        // Without a cost list of at least two entries, no rename request is sent.
        if (costInfo != null && costInfo.Count > 1)
        {
            // A bean shortfall offers the bean exchange panel, which is refused when recharge is
            // off in the server config. A diamond shortfall offers the recharge panel, and a club
            // fund shortfall only shows a tip. In each shortfall case nothing is sent.
            if (costInfo[0] == (int)EnumWealthType.bean)
            {
                if (PlayerSystem.playerData.nBeans < costInfo[1])
                {
                    UIManager.ShowTipPanel("您的金豆不足，是否前往兑换金豆？", () =>
                    {
                        if (!GlobalConfig.serverValue.recharge_open)
                        {
                            TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                            return;
                        }
                        UIManager.PopPanel<PanelBuyBean>(null, true, null, LayerType.POP, 0.75f);
                    }, null, true, true, "兑换金豆", "知道了");
                    return;
                }
            }
            else if (costInfo[0] == (int)EnumWealthType.diamond)
            {
                m_imgIcon.SetSprite(ResourceManager.LoadMoneyIcon(EnumMoney.diamond));
                if (PlayerSystem.playerData.nCurDiamond < costInfo[1])
                {
                    UIManager.ShowTipPanel("您的钻石不足，是否前往兑换？", () =>
                    {
                        UIManager.PopPanel<PanelRecharge>(null, true, null, LayerType.POP, 0.75f);
                    }, null, true, true, "去兑换", "知道了");
                    return;
                }
            }
            else if (costInfo[0] == (int)EnumWealthType.clubFund)
            {
                m_imgIcon.SetSprite(ResourceManager.LoadMoneyIcon(EnumMoney.clubFund));
                if (Singleton<ClubModel>.Instance.ClubInfo.nGangInf.nFund < costInfo[1])
                {
                    TipsManager.Instance.showTips("基金不足");
                    return;
                }
            }
            // Reached when the configured currency covers costInfo[1], or when the currency type
            // matches none of the three checked.
            Singleton<ClubModel>.Instance.ReqChangeGangName(m_inputName.text);
        }



    }
    private void Rec_change_gang_name(protobuf.rec_change_gang_name data)
    {
        if (ProtoBufUtil.CheckNcode(data.nCode, true))
        {
            UISystem.UpdateResViewByHand(false, EnumMoney.bean);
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
        // Closes at once when there is no club info.
        if (Singleton<ClubModel>.Instance.ClubInfo == null)
        {
            HidePanel(false);
            return;
        }
        costInfo = Configtb_system_param.ClubChangeNameCost;
        // With fewer than two cost entries, the icon, name and cost text are left unchanged.
        if (costInfo.Count < 2)
        {
            return;
        }
        int cost = 0;
        cost = costInfo[1];
        if (costInfo[0] == (int)EnumWealthType.bean)
        {
            m_imgIcon.SetSprite(ResourceManager.LoadMoneyIcon(EnumMoney.bean));
        }
        else if (costInfo[0] == (int)EnumWealthType.diamond)
        {
            m_imgIcon.SetSprite(ResourceManager.LoadMoneyIcon(EnumMoney.diamond));
        }
        else if (costInfo[0] == (int)EnumWealthType.clubFund)
        {
            m_imgIcon.SetSprite(ResourceManager.LoadMoneyIcon(EnumMoney.clubFund));
        }

        m_inputName.text = Singleton<ClubModel>.Instance.ClubInfo.nGangInf.nGangName;
        m_txtDec.text = string.Format("修改俱乐部名称需要消耗：{0}", MyUtil.FomatStringColor("" + cost, "#ee5c63"));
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
