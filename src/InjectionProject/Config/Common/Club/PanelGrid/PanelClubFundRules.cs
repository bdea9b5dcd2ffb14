/*
 * Shows the club fund rules. These are the deficit day count passed as the first panel parameter,
 * the daily team-mode round limit including the player's VIP bonus, and the fund earned for each
 * count of same-club teammates, from activity rows 4 and then 1 to 3. Both the confirm and close
 * buttons only hide the panel.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelClubFundRules : BasePanel
{
    public Action CallBack;
    public Toggle m_check;
    public GameObject m_confirm;
    public GameObject m_close;
    public Image m_title;
    public Text m_rules;
    EnumGameMode _mode;

    public PanelClubFundRules()
    {
        SetPanelPrefabPath("UI/Club/PanelClubFundRules");
        AddPreLoadRes("UI/Club/PanelClubFundRules", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

    // 初始化
    public override void Init()
    {

        m_check = m_tran.Find("frame/check").GetComponent<Toggle>();
        m_confirm = m_tran.Find("frame/Button").gameObject;
        m_close = m_tran.Find("frame/btn_close").gameObject;
        m_title = m_tran.Find("frame/title").GetComponent<Image>();
        m_rules = m_tran.Find("frame/rules/Text").GetComponent<Text>();

        m_check.isOn = false;
    }

    // 初始化监听器
    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_confirm).onPointerClick += OnConfirmClickHandler;
        UGUIClickHandler.Get(m_close).onPointerClick += OnCloseClickHandler;
    }

    private void OnCloseClickHandler(GameObject target ,PointerEventData eventData)
    {
        HidePanel();
    }
    private void OnConfirmClickHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    // 更新
    public override void OnShow()
    {
        int deficit = 0;
        if (m_params!=null && m_params.Length>0)
        {
            // The parameter is parsed from its string form, so a non-numeric value makes int.Parse
            // throw. With no parameters the deficit stays 0.
            deficit = int.Parse(m_params[0].ToString());
        }

        StringBuilder sb = new StringBuilder();
        sb.Append(string.Format("财政赤字：{0}天（连续7天赤字将解散俱乐部）\n", deficit));
        sb.Append("1. 俱乐部成员参与团队模式比赛可获得活跃度和俱乐部基金\n");
        int maxLoop = Configtb_system_param.TeamRoundLimitGetPoint;

        var vipInfo = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
        // A VIP level with no config row adds nothing. For example, a base of 10 with countCredit
        // 5 gives 15 rounds.
        maxLoop += (vipInfo == null? 0:vipInfo.countCredit);

        string maxStr = maxLoop + MyUtil.FomatStringColor("(贵族可额外增加局数)", "#ee5c63");

        sb.Append(string.Format("  团队模式每天前{0}局可获得：\n",maxStr));
        // Row 4 is listed first, then rows 1 to 3 in order.
        var config = ConfigManager.GetConfig<Configtb_activity>().GetLine(4);
        sb.Append(string.Format("        队伍中同俱乐部玩家{0}人---{1}基金：\n", config.number, config.fund));
        for (int i = 1; i <= 3; i++)
        {
            config = ConfigManager.GetConfig<Configtb_activity>().GetLine(i);
            sb.Append(string.Format("        队伍中同俱乐部玩家{0}人---{1}基金：\n", config.number, config.fund));
        }
        sb.Append(MyUtil.FomatStringColor("（敌方有同俱乐部成员则无法获得俱乐部基金）\n", "'#FF0000'"));
        sb.Append("2. 俱乐部总团队积分排名奖励（每天）\n");
        sb.Append("3. 俱乐部活跃度排名奖励（每周）\n");
        m_rules.text = sb.ToString();
        // The text rect's height is set to its preferred height so all the appended lines fit; the
        // width stays as it was.
        m_rules.rectTransform.sizeDelta = new Vector2(m_rules.rectTransform.sizeDelta.x,m_rules.preferredHeight);
    }

    // 关闭
    public override void OnHide()
    {
    }

    // 调到这个界面的上个界面
    public override void OnBack()
    {
    }

    // 销毁
    public override void OnDestroy()
    {
    }
    public override void Update()
    {
    }
}
