/*
 * Shows the ranked mode rules as one text block built on each show, and both the confirm and close
 * buttons simply hide the panel. The only computed rule is the daily free game count, which adds
 * the VIP level's countStage to the system's base value.
 */
using System;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class PanelStageRule : BasePanel
{

    public PanelStageRule()
    {
        SetPanelPrefabPath("UI/Stage/PanelStageRule");
        AddPreLoadRes("UI/Stage/PanelStageRule", EResType.UI);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetTextureMask(true);
    }

	#region UI


	public Action CallBack;
	public Toggle m_check;
	public GameObject m_confirm;
    public GameObject m_close;
    public Image m_title;
	public Text m_rules;
	private EnumGameMode _mode;

	public override void Init()
	{
		m_check = m_tran.Find("frame/check").GetComponent<Toggle>();
		m_confirm = m_tran.Find("frame/Button").gameObject;
        m_close = m_tran.Find("frame/btn_close").gameObject;
		m_title = m_tran.Find("frame/title").GetComponent<Image>();
		m_rules = m_tran.Find("frame/rules/Text").GetComponent<Text>();
		// The toggle is cleared once at Init, not on each show.
		m_check.isOn = false;
	}

	public override void InitEvent()
	{
		UGUIClickHandler.Get(m_confirm).onPointerClick += OnConfirmClickHandler;
        UGUIClickHandler.Get(m_close).onPointerClick += OnCloseClickHandler;

    }

    void OnCloseClickHandler(GameObject target, PointerEventData eventData)
    {
        HidePanel();
    }

    void OnConfirmClickHandler(GameObject target, PointerEventData eventData)
	{        
		HidePanel();    

	}

	public override void OnShow()
	{
        StringBuilder sb = new StringBuilder();
        ConfigManager.GetConfig<Configtb_activity_reward>().GetLine(1);

        sb.Append("1.排位赛以每月为1个赛季；");

        sb.Append("\n2.排位赛以团队模式为基础，玩家输赢结算胜点，胜点过低时可重置；");

        sb.Append("\n3.胜点结算包括比赛常规结算和段位结算；");

        sb.Append("\n4.按胜点判定段位，达成可领取段位奖励，激活专属头像框；");

        var visible = Configtb_system_param.StageFreeTimes;
        var vipCfg = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
        // A VIP level without a config row adds nothing; for example, base 3 and countStage 2 give
        // 5.
        visible += vipCfg == null ? 0 : vipCfg.countStage;


        // free carries the count plus a coloured note and fills the first placeholder, while the
        // plain count fills the second.
        string free = visible + "(贵族可额外增加局数)".FomatStringColor("#ee5c63");
        sb.Append(string.Format("\n5.每天可免费参与{0}局，完成可领取奖励，{1}局后参与需支付服务费（随段位增加）；",free,visible));

        sb.Append("\n6.玩家在赛季内支付总服务费按一定比例投入奖金池；");

        sb.Append("\n7.每月1日3-5点进行赛季结算，按玩家段位和排名瓜分奖金池；");

        sb.Append("\n8.结算后，段位和胜点按一定规则重置。");

        m_rules.text = sb.ToString();
        // Sets the text height to its preferred height so the whole rule list fits after the text
        // changes.
        m_rules.rectTransform.sizeDelta = new Vector2(m_rules.rectTransform.sizeDelta.x, m_rules.preferredHeight);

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
	#endregion
	public override void Update()
	{
	}
}
