/*
 * Shows a rules popup whose title sprite and text depend on the game mode passed as the first show
 * parameter. The constructor registers the prefab and preloaded resources. Init looks up the child
 * widgets and InitEvent wires the two buttons. On each show the rule text is rebuilt from config
 * values and the text box is resized to fit it. Confirm hides the panel and then runs the caller's
 * CallBack, while OnHide clears CallBack so it never carries over to a later show.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PanelModeRules : BasePanel
{

    /// <summary>
    /// Caller-supplied action run only by the confirm button; cleared on every hide.
    /// </summary>
    public System.Action CallBack;

    public Toggle m_check;

    public GameObject m_confirm;

    public GameObject m_close;

    public Image m_title;

    public Text m_rules;

    EnumGameMode _mode;

    public PanelModeRules()
    {
        SetPanelPrefabPath("UI/Hall/PanelModeRules");

        AddPreLoadRes("UI/Hall/PanelModeRules", EResType.UI);

        AddPreLoadRes("Atlas/Hall", EResType.Atlas);

        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);

        SetTextureMask(true);

    }

    public override void Init()
    {
        m_check = m_tran.Find("frame/check").GetComponent<Toggle>();

        m_confirm = m_tran.Find("frame/Button").gameObject;

        m_close = m_tran.Find("frame/btn_close").gameObject;

        m_title = m_tran.Find("frame/title").GetComponent<Image>();
        

        m_rules = m_tran.Find("frame/rules/Text").GetComponent<Text>();


        // Starts unchecked; nothing in this class reads the toggle's value.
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
        // Captured before HidePanel so the callback still runs even if hiding clears CallBack
        // through OnHide.
        System.Action callBack = CallBack;
        HidePanel();
        if (callBack != null) callBack();
    }

    public override void OnShow()
    {
        // Without params, _mode keeps the value from the previous show; an empty params array
        // selects team mode.
        if (HasParams())
        {
            _mode = (EnumGameMode)(m_params.Length > 0 ? (EnumGameMode)m_params[0] : EnumGameMode.team);
        }
        if (_mode == EnumGameMode.team)
        {
            ExtendFuncHelper.SetSprite(m_title, ResourceManager.LoadSprite(AtlasName.Hall, "title_rules"));
            m_title.SetNativeSize();
            var start = Configtb_system_param.TeamModeOpenTime;
            System.Text.StringBuilder rulesContent = new System.Text.StringBuilder();
            // Scored rounds are the base limit plus the VIP line's countCredit, e.g. 10 + 3 = 13;
            // a missing VIP line adds 0.
            int roundCount = Configtb_system_param.TeamRoundLimitGetPoint;
            var vipInfo = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
            roundCount += vipInfo == null ? 0 : vipInfo.countCredit ;
            // The total is followed by a coloured note in the same string.
            string extraCount= roundCount + MyUtil.FomatStringColor("(贵族可额外增加局数)", "#ee5c63");
            rulesContent.Append(string.Format("1. <color=red>{0}级</color>以上玩家可参加团队模式比赛，\n   每日前{1}局可获得积分，" +
                "积分5点清零并发放排名奖励,", Configtb_system_param.TeamLimitLevel, extraCount));
            rulesContent.Append("\n2. 房间最多可容纳8人进行比赛，分红蓝两方阵营");
            rulesContent.Append("\n3. 同阵营队友骰盅可视，不可相互开牌，盈亏共享");          
            rulesContent.Append("\n4. 底注随叫点提升");
            rulesContent.Append("\n5. 不同阵营抢开按座次分4个抢开倍数");
            rulesContent.Append("\n6. 团队战胜利可获得积分且连胜加成，按积分排名可获得奖励");
            rulesContent.Append("\n7. 积分第一可获得100k金豆，50朵玫瑰\n   第二可获得80k金豆，30朵玫瑰\n   " +
                "第三可获得50k金豆，20朵玫瑰\n   4-10可获得20k金豆，10朵玫瑰\n   11-100可获得5k金豆，5朵玫瑰");            
            m_rules.text = rulesContent.ToString();
        }
        else
        {
            ExtendFuncHelper.SetSprite(m_title, ResourceManager.LoadSprite(AtlasName.Hall,"title_rules2"));
            m_title.SetNativeSize();
            var nConfig = Configtb_system_param.FreeModeOpenTime;
            System.Text.StringBuilder rulesContent = new System.Text.StringBuilder();
            // The first column of rows 0 and 1 of the open-time table fill the start and end
            // hours.
            rulesContent.Append(string.Format("1. 夺金赛<color=red>每日{0}:00-{1}:00</color>开启，<color=red>{2}</color>级以上的玩家可参加比赛", nConfig[0, 0], nConfig[1, 0], Configtb_system_param.FreeLimitLevel));
            rulesContent.Append("\n2. 六人一组进行10局比赛，初始筹码5000，底注100");
            rulesContent.Append("\n3. 底注不随叫点提升，抢开按座次增加倍数");            
            rulesContent.Append("\n4. 比赛时长约为10分钟，中途不得随意离开游戏");
            rulesContent.Append("\n5. 比赛结束后，按筹码排名，可获得奖杯和点券奖励");            
            rulesContent.Append("\n6. 赢得筹码越多，获得的点券奖励越多");
            m_rules.text = rulesContent.ToString();
        }
        // Keeps the width but sets the height to the text's preferred height, so a longer rule
        // list grows the box.
        m_rules.rectTransform.sizeDelta = new Vector2(m_rules.rectTransform.sizeDelta.x,m_rules.preferredHeight);
    }

    public override void OnHide()
    {
        // Dropping the callback here means each show needs its caller to set CallBack again.
        CallBack = null;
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
