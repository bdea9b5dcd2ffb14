using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;


public class PanelClubRewardRules : BasePanel {

	public Action CallBack = null;
    public Toggle m_check;
    public GameObject m_confirm;
    public GameObject m_close;

    public Image m_title;
    public Text m_rules;
    

    EnumGameMode _mode;

    public PanelClubRewardRules() {
        SetPanelPrefabPath("UI/Club/PanelClubRewardRules");
        AddPreLoadRes("UI/Club/PanelClubRewardRules", EResType.UI);

        this.SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        this.SetTextureMask(true);
    }

    public override void Init() {
        m_check = m_tran.Find("frame/check").GetComponent<Toggle>();
        m_confirm = m_tran.Find("frame/Button").gameObject;
        m_close = m_tran.Find("frame/btn_close").gameObject;
        m_title = m_tran.Find("frame/title").GetComponent<Image>();
        m_rules = m_tran.Find("frame/rules/Text").GetComponent<Text>();

        m_check.isOn = false;
    }

    public override void InitEvent() {
        UGUIClickHandler.Get(m_confirm).onPointerClick += OnConfirmClickHandler;
        UGUIClickHandler.Get(m_close).onPointerClick += OnCloseClickHandler;
    }

    void OnCloseClickHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt) {
        HidePanel();
    }

    void OnConfirmClickHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt) {
        HidePanel();
    }

    public override void OnShow() {
        StringBuilder sb = new StringBuilder();
        Configtb_activity_rewardLine rewardLine = ConfigManager.GetConfig<Configtb_activity_reward>().GetLine(1);
        sb.Append("1. 每周根据俱乐部活跃排名，决定可分配的总金豆数量");
        sb.Append("\n   活跃名次  奖励金豆总数");
        sb.Append("\n      " + rewardLine.rank[0] + "      " + rewardLine.bean + "*总活跃度");
        rewardLine = ConfigManager.GetConfig<Configtb_activity_reward>().GetLine(2);
        sb.Append("\n      " + rewardLine.rank[0] + "      " + rewardLine.bean + "*总活跃度");
        rewardLine = ConfigManager.GetConfig<Configtb_activity_reward>().GetLine(3);
        sb.Append("\n      " + rewardLine.rank[0] + "      " + rewardLine.bean + "*总活跃度");
        rewardLine = ConfigManager.GetConfig<Configtb_activity_reward>().GetLine(4);
        sb.Append("\n     " + rewardLine.rank[0] + "-" + rewardLine.rank[1] + "    " + rewardLine.bean + "*总活跃度");
        rewardLine = ConfigManager.GetConfig<Configtb_activity_reward>().GetLine(5);
        sb.Append("\n    " + rewardLine.rank[0] + "-" + rewardLine.rank[1] + "    " + rewardLine.bean + "*总活跃度");
        rewardLine = ConfigManager.GetConfig<Configtb_activity_reward>().GetLine(6);
        sb.Append("\n    未上榜   " + rewardLine.bean + "*总活跃度");

        sb.Append("\n2. 成员按照其在俱乐部中的活跃度占比，分配金豆。");

        m_rules.text = sb.ToString();
        // The height is set to preferredHeight after the text is assigned, so the rect grows to
        // fit every appended row; setting it earlier would use the old text's height.
        m_rules.rectTransform.sizeDelta = new Vector2(m_rules.rectTransform.sizeDelta.x, m_rules.preferredHeight);
    }

    public override void OnHide() {

    }

    public override void OnBack() {

    }

    public override void OnDestroy() {
       
    }

    public override void Update() {

    }


}
