/*
 * Modal panel where the player enters shipping details: name, mobile number, QQ number, address
 * and email. Save checks the fields in a fixed order and stops at the first failure with a tip.
 * Only when every check passes does it build a PlayerAddressInfo from the inputs and close. The
 * close button hides the panel without keeping anything.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PanelAddress : BasePanel
{
    /// <summary>
    /// Mobile pattern: 11 digits starting with 1, with the next two digits limited to the listed
    /// prefixes. For example, 13812345678 matches but 12012345678 does not.
    /// </summary>
    private static Regex MOBILE_NUMBER = new Regex(@"^1(3[0-9]|4[57]|5[0-35-9]|7[0135678]|8[0-9])\d{8}$");
    private static Regex EMAIL = new Regex(@"^[a-zA-Z0-9_-]+@[a-zA-Z0-9_-]+(\.[a-zA-Z0-9_-]+)+$");
    /// <summary>
    /// QQ numbers need six or more digits with no leading zero, so 123456 passes and 012345 fails.
    /// </summary>
    private static Regex QQ = new Regex(@"^[1-9][0-9]{5,}$");

    /// <summary>
    /// 玩家收货信息数据结构
    /// </summary>
    public class PlayerAddressInfo
    {
        public string Name;
        public string Mobile;
        public string QQ;
        public string Address;
        public string Email;

        public PlayerAddressInfo(string name, string mobile, string qq, string address, string email)
        {
            Name = name;
            Mobile = mobile;
            QQ = qq;
            Address = address;
            Email = email;
        }
    }

    GameObject m_btnClose;
    GameObject m_btnSave;
    InputField m_name;
    InputField m_mobile;
    InputField m_qq;
    InputField m_address;
    InputField m_email;
    /// <summary>
    /// Set only after a successful save, where it holds the last validated entry.
    /// </summary>
    PlayerAddressInfo m_playerAddressInfo;

    public PanelAddress()
    {
        SetPanelPrefabPath("UI/Mall/PanelAddress");

        AddPreLoadRes("UI/Mall/PanelAddress", EResType.UI);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    public override void Init()
    {
        m_btnClose = m_tran.Find("frame/btnClose").gameObject;
        m_btnSave = m_tran.Find("frame/btn_save").gameObject;
        // The grid's rows are read by index, so the prefab must keep the order name, mobile, QQ,
        // address, email.
        Transform grid = m_tran.Find("frame/spec_item/DataGrid").transform;
        m_name = grid.GetChild(0).Find("input").GetComponent<InputField>();
        m_mobile = grid.GetChild(1).Find("input").GetComponent<InputField>();
        m_qq = grid.GetChild(2).Find("input").GetComponent<InputField>();
        m_address = grid.GetChild(3).Find("input").GetComponent<InputField>();
        m_email = grid.GetChild(4).Find("input").GetComponent<InputField>();

    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnClose).onPointerClick += OnBackBtnClickHandler;
        UGUIClickHandler.Get(m_btnSave).onPointerClick += OnSaveBtnClickHandler;
    }

    private void OnBackBtnClickHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    private void OnSaveBtnClickHandler(GameObject target, PointerEventData eventData)
    {
        // Only an empty name is rejected here; any non-empty text passes, including spaces.
        if (m_name.text.Length <= 0)
        {
            TipsManager.Instance.showTips("您还没有填写姓名！");
            return;
        }
        if (!MOBILE_NUMBER.IsMatch(m_mobile.text))
        {
            TipsManager.Instance.showTips("您的手机号码格式不正确！");
            return;
        }
        if (!QQ.IsMatch(m_qq.text))
        {
            TipsManager.Instance.showTips("您的qq号码格式不正确！");
            return;
        }
        if (m_address.text.Length <= 0)
        {
            TipsManager.Instance.showTips("您还没有填写收货地址！");
            return;
        }
        if (!EMAIL.IsMatch(m_email.text))
        {
            TipsManager.Instance.showTips("您的邮箱格式不正确！");
            return;
        }
        TipsManager.Instance.showTips("收货信息保存成功！");
        m_playerAddressInfo = new PlayerAddressInfo(m_name.text, m_mobile.text, m_qq.text, m_address.text, m_email.text);
        HidePanel();
    }

    public override void OnShow()
    {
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

}
