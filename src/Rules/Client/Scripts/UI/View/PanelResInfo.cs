/*
 * Top-bar panel that shows the player's resource counts (bean, flower, medal, diamond and guard
 * slots) and opens a purchase or explanation dialog from each add button. OnShow reads an optional
 * bitmask from the first panel parameter to choose which resource groups are visible, then fills
 * every text from PlayerSystem.playerData. Player-info events trigger the same refresh. The effect
 * event instead starts a fly animation toward the matching icon, and the counts are refreshed when
 * the fly-end event arrives. The guard tips popup is opened from the guard icon or a guard fly and
 * closed on hide; m_timeId holds its single pending auto-hide timer.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.EventSystems;

public class PanelResInfo : BasePanel
{
    /// <summary>
    /// Single-bit flags that are combined into the uint mask read by OnShow; each bit toggles one
    /// resource group.
    /// </summary>
    public const uint MASK_GOLD = 0x00000001;
    public const uint MASK_BEAN = 0x00000002;
    public const uint MASK_GUARD = 0x00000004;
    public const uint MASK_FLOWER = 0x00000008;
    public const uint MASK_MEDAL = 0x00000010;
    public const uint MASK_DIAMOND = 0x00000020;
    /// <summary>
    /// The bits never overlap, so + gives the same result as |: 0x2 + 0x20 = 0x22, which shows bean
    /// and diamond only.
    /// </summary>
    public const uint MASK_FOR_DEFAULT = MASK_BEAN + MASK_DIAMOND;
    /// <summary>
    /// 0x2 + 0x8 + 0x10 + 0x20 = 0x3A shows bean, flower, medal and diamond, with no guard row.
    /// </summary>
    public const uint MASK_FOR_MALL = MASK_BEAN + MASK_FLOWER + MASK_MEDAL + MASK_DIAMOND;
    /** 银币*/
    private Text m_txtCoin;
    /** 豆币*/
    private Text m_txtBean;
    /** 鲜花*/
    private Text m_txtFlower;
    /** 奖牌*/
    private Text m_txtMedal;
    /** 钻石 */
    private Text m_txtDiamond;
    /** 添加豆币按钮*/
    private GameObject m_btnBeanAdd;

    /**<增加金币按钮 */
    private GameObject m_btnCoinAdd;
    /**<增加鲜花数量 */
    private GameObject m_btnFlowerAdd;
    /**<增加奖牌数量 */
    private GameObject m_btnMedalAdd;
    /**<增加钻石数量 */
    private GameObject m_btnDiamondAdd;
    /**<豆图标 */
    private GameObject m_goBeanIcon;
    /**<银币图标*/
    private GameObject m_goCoinIcon;
    /**<鲜花图标 */
    private GameObject m_goFlowerIcon;
    /**<奖牌图标 */
    private GameObject m_goMedalIcon;
    /**<钻石图标 */
    private GameObject m_goDiamondIcon;
    //図標と文字
    private GameObject m_goBean;
    private GameObject m_goCoin;
    private GameObject m_goFlower;
    private GameObject m_goMedal;
    private GameObject m_goDiamond;
    private GameObject m_goGuard;
    private GameObject m_goGuardList;
    private GameObject m_goGuardIcon;
    private GameObject m_btnGuardAdd;
    private GameObject m_btnGuardTips;
    /// <summary>
    /// Handle of the pending auto-hide timeout for the guard tips. It is removed before a new one
    /// is set, so repeated opens restart the countdown instead of leaving an older timer to hide
    /// the tips early.
    /// </summary>
    private int m_timeId;
    private GameObject m_guardTips;



    /// <summary>
    /// 初始化面板预设
    /// </summary>
    public PanelResInfo()
    {
        SetPanelPrefabPath("UI/Common/PanelResInfo");
        AddPreLoadRes("UI/Common/PanelResInfo", EResType.UI);

        SetPanelLoadNoMask(true);
    }

    /// <summary>
    /// 注册界面控件
    /// </summary>
    public override void Init()
    {
        // Every control is found by a fixed hierarchy path. If a node is renamed in the prefab,
        // Find returns null and the chained GetComponent or gameObject call throws.
        m_txtBean = m_tran.Find("frame/topRight/Bean/Text").GetComponent<Text>();
        m_txtCoin = m_tran.Find("frame/topRight/Coin/Text").GetComponent<Text>();
        m_txtFlower = m_tran.Find("frame/topLeft/Flower/Text").GetComponent<Text>();
        m_txtMedal = m_tran.Find("frame/topLeft/Medal/Text").GetComponent<Text>();
        m_txtDiamond = m_tran.Find("frame/topRight/Diamond/Text").GetComponent<Text>();

        m_goBeanIcon = m_tran.Find("frame/topRight/Bean/icon").gameObject;
        m_goCoinIcon = m_tran.Find("frame/topRight/Coin/icon").gameObject;
        m_goFlowerIcon = m_tran.Find("frame/topLeft/Flower/icon").gameObject;
        m_goMedalIcon = m_tran.Find("frame/topLeft/Medal/icon").gameObject;
        m_goDiamondIcon = m_tran.Find("frame/topRight/Diamond/icon").gameObject;

        //図標と文字
        m_goBean = m_tran.Find("frame/topRight/Bean").gameObject;
        m_goCoin = m_tran.Find("frame/topRight/Coin").gameObject;
        m_goFlower = m_tran.Find("frame/topLeft/Flower").gameObject;
        m_goMedal = m_tran.Find("frame/topLeft/Medal").gameObject;
        m_goDiamond = m_tran.Find("frame/topRight/Diamond").gameObject;

        //加號按鈕
        m_btnBeanAdd = m_tran.Find("frame/topRight/Bean/BtnAdd").gameObject;
        m_btnCoinAdd = m_tran.Find("frame/topRight/Coin/BtnAdd").gameObject;
        m_btnFlowerAdd = m_tran.Find("frame/topLeft/Flower/BtnAdd").gameObject;
        m_btnMedalAdd = m_tran.Find("frame/topLeft/Medal/BtnAdd").gameObject;
        m_btnDiamondAdd = m_tran.Find("frame/topRight/Diamond/BtnAdd").gameObject;

        m_goGuard = m_tran.Find("frame/topRight/Guard").gameObject;
        m_goGuardList = m_tran.Find("frame/topRight/Guard/List").gameObject;

        m_goGuardIcon = m_tran.Find("frame/topRight/Guard/icon").gameObject;
        m_btnGuardAdd = m_tran.Find("frame/topRight/Guard/BtnAdd").gameObject;
        // The guard icon doubles as the tips button, so this field and m_goGuardIcon refer to the
        // same object.
        m_btnGuardTips = m_tran.Find("frame/topRight/Guard/icon").gameObject;
        m_guardTips = m_tran.Find("frame/topRight/Guard/GuardTips").gameObject;
        // The tips start hidden; only showGuardTips(true) opens them.
        m_guardTips.TrySetActive(false);
    }

    /// <summary>
    /// 为界面控件注册事件
    /// </summary>
    public override void InitEvent()
    {
        AddEventListener("mainplayer_info_change", onMainPlayerInfoChangeHandler);
        AddEventListener("mainplayer_info_res_hand_update", onMainPlayerInfoChangeHandler);
        // This event carries a VoResInfo and starts only the fly animation. The numbers are
        // redrawn when ui_show_money_fly_end is received.
        AddEventListener<VoResInfo>("mainplayer_info_res_hand_update_with_effect", onMianPlayerInfoUpdateWithEffectHandler);
        AddEventListener<EnumMoney>("ui_show_money_fly_end", onMoneyFlyEndHandler);

        UGUIClickHandler.Get(m_btnDiamondAdd).onPointerClick += onClickBtnDiamondAddHandler;
        UGUIClickHandler.Get(m_btnMedalAdd).onPointerClick += onClickBtnMedalAddHandler;
        UGUIClickHandler.Get(m_btnFlowerAdd).onPointerClick += onClickBtnFlowerAddHandler;
        UGUIClickHandler.Get(m_btnBeanAdd).onPointerClick += onClickBtnBeanAddHandler;
        UGUIClickHandler.Get(m_btnCoinAdd).onPointerClick += onClickBtnCoinAddHandler;
        UGUIClickHandler.Get(m_btnGuardAdd).onPointerClick += onClickBtnGuardAddHandler;
        UGUIClickHandler.Get(m_btnGuardTips, "wheelGuard").onPointerClick += onClickBtnGuardIconHandler;
        // Each lambda builds its mini-tip data from GameConst every time it is requested. Coin and
        // guard get no mini-tip here.
        MiniTipsManager.get(m_goBean).miniTipsDataFunc = (go) =>
        {
            return GameConst.GetResMiniTipsData(EnumMoney.bean);
        };
        MiniTipsManager.get(m_goFlower).miniTipsDataFunc = (go) =>
        {
            return GameConst.GetResMiniTipsData(EnumMoney.flower);
        };
        MiniTipsManager.get(m_goMedal).miniTipsDataFunc = (go) =>
        {
            return GameConst.GetResMiniTipsData(EnumMoney.medal);
        };
        MiniTipsManager.get(m_goDiamond).miniTipsDataFunc = (go) =>
        {
            return GameConst.GetResMiniTipsData(EnumMoney.diamond);
        };
    }
    private void onClickBtnGuardIconHandler(GameObject target, PointerEventData eventData)
    {
        showGuardTips(true);
    }
    /// <summary>
    /// With isShow true, the tips are activated, scaled from 0.4 to 1 over 0.2 with ease-out, and
    /// given a fresh TimerManager timeout of 3 that deactivates them. With false, which is the
    /// default, they are deactivated and the pending timeout is cancelled.
    /// </summary>
    private void showGuardTips(bool isShow = false)
    {
         
        if (m_guardTips != null)
        {
            m_guardTips.TrySetActive(isShow);
            if (isShow)
            {
                m_guardTips.transform.localScale = Vector3.one * 0.4f;
                TweenScale.Begin(m_guardTips, 0.2f, Vector3.one).method = UITweener.Method.EaseOut;
                // The old timeout is dropped first so that it cannot hide a popup that was just
                // reopened.
                TimerManager.RemoveTimeOut(m_timeId);
                m_timeId = TimerManager.SetTimeOut(3, () =>
                {
                    m_guardTips.TrySetActive(false);
                });
            }
            else {
                TimerManager.RemoveTimeOut(m_timeId);
            }
        }
    }
    /// <summary>
    /// 点击购买警卫
    /// </summary>
    /// <param name="target"></param>
    /// <param name="eventData"></param>
    private void onClickBtnGuardAddHandler(GameObject target, PointerEventData eventData)
    {
        // The cost is read once, when the dialog opens. The confirm callback compares that same
        // value with nGold at the moment of the click.
        int costNum = PlayerSystem.GetGuardAddCost();
        UIManager.ShowTipPanel(string.Format("是否花费{0}购买1个警卫，保护您的银行不被打砸和偷取？", (costNum + "点券").FomatStringColor("#ee5c63")),
            () =>
            {
                // If gold is short, a message is shown and no hire request is sent.
                if (costNum > PlayerSystem.playerData.nGold)
                {
                    TipsManager.Instance.showTips("点券不足");
                    return;
                }
                PlayerSystem.Req_hire_police();
            });
    }

    private void onClickBtnCoinAddHandler(GameObject target, PointerEventData eventData)
    {
        // This is a two-choice dialog: the first callback opens team mode through PanelHallBattle
        // and the second opens PanelFactory, matching the label order "团队模式", "银行".
        string rule = "以下两种途径可获得点券：\n1、银行投资，获得点券。\n2、团队模式，排名奖励。";
        UIManager.ShowTipPanel(rule,
            () =>
            {
                //团队模式
                UIManager.GetPanel<PanelHallBattle>().ClickTeamModeDeal();
            },
            () =>
            {
                UIManager.ShowPanel<PanelFactory>();
            }, true, true, "团队模式", "银行");
    }

    private void onClickBtnBeanAddHandler(GameObject target, PointerEventData eventData)
    {
        UIManager.PopPanel<PanelBuyBean>(null, true, null, LayerType.POP, 0.75f);
    }

    private void onClickBtnFlowerAddHandler(GameObject target, PointerEventData eventData)
    {
        string flowerStr = "分享游戏可获得\n好友可以互赠鲜花哟！\n快叫身边的朋友加入游戏吧！";
        UIManager.ShowTipPanel(flowerStr,
            () =>
            {
                UIManager.PopPanel<PanelShare>(null, true, null, LayerType.POP, 0.75f);
            }
            , null, false, true, "去分享", "知道了");
    }

    private void onClickBtnDiamondAddHandler(GameObject target, PointerEventData eventData)
    {
        // The log call comes before the recharge check, so every click is logged even when
        // recharge is closed.
        Driver.SendLogServer(3421, "点击购买钻石行为");
        if (!GlobalConfig.serverValue.recharge_open)
        {
            UISystem.ShowUnRechargeTips();
            return;
        }
        UIManager.PopPanel<PanelRecharge>(null, true, null, LayerType.POP, 0.75f);
    }

    private void onClickBtnMedalAddHandler(GameObject target, PointerEventData eventData)
    {
        string rule = "参加团队模式，团队积分可兑换";
        UIManager.ShowTipPanel(
            rule,
            () => {
                // The level gate is checked when the player confirms, not when the dialog opens.
                // Below TeamLimitLevel a message is shown; otherwise area selection opens with the
                // team mode as its parameter.
                if (PlayerSystem.playerData.nLevel < Configtb_system_param.TeamLimitLevel)
                {
                    TipsManager.Instance.showTips(string.Format("玩家达到{0}级后才可参加团队战", Configtb_system_param.TeamLimitLevel));
                }
                else
                {
                    UIManager.PopPanel<PanelSelectArea>(new object[1] { EnumGameMode.team }, true);
                }
            },
            () =>
            {
            }, true, true, "立即开始", "我知道了");
    }

    private void onMoneyFlyEndHandler(EnumMoney moneyType)
    {
        updatePlayerInfo();
    }

    private void onMianPlayerInfoUpdateWithEffectHandler(VoResInfo resInfo)
    {
        showResFly(resInfo.moneyType, resInfo.num, resInfo.fromPos);
    }

    private void onMainPlayerInfoChangeHandler()
    {
        updatePlayerInfo();
    }

    /** 更新状态和信息*/
    private void updatePlayerInfo()
    {
        // Returns early if there is no player data or if Init has not run yet (m_txtCoin is still
        // null), so an event that arrives before Init is ignored.
        var plyerData = PlayerSystem.playerData;
        if (plyerData == null || m_txtCoin == null) return;
        // Gold is shown as a plain integer and beans go through FomatStringNum; the others use
        // ToString.
        m_txtCoin.text = plyerData.nGold + "";
        m_txtBean.text = plyerData.nBeans.FomatStringNum();
        m_txtFlower.text = plyerData.nFlower.ToString();
        m_txtMedal.text = plyerData.nMedal.ToString();
        m_txtDiamond.text = plyerData.nCurDiamond.ToString();
        showGuardInfo(plyerData.nProtector);
    }

    /// <summary>
    /// The guard slots are the List children named Guard1…GuardN, and slot i counts as filled when
    /// i &lt;= num. For example, with count 3 and num 2, Guard1 and Guard2 show their Icon and hide
    /// their background Image, Guard3 keeps its Image, and the add button stays visible because 2
    /// &lt; 3. Once num &gt;= count, the add button is hidden. Child names that are not found are
    /// skipped.
    /// </summary>
    private void showGuardInfo(int num)
    {
        int count = m_goGuardList.transform.childCount;
        m_btnGuardAdd.TrySetActive(num < count);
        for (int i = 1; i <= count; i++)
        {
            Transform tf = m_goGuardList.transform.Find("Guard" + i);
            if (tf != null)
            {
                bool isActive = i <= num;
                tf.Find("Icon").gameObject.TrySetActive(isActive);
                tf.GetComponent<Image>().enabled = !isActive;
            }
        }
    }

    /// <summary>
    /// Returns the world position of slot "Guard" + nProtector; for example, nProtector 2 gives
    /// Guard2. When nProtector exceeds the child count, it returns Vector3.zero.
    /// </summary>
    private Vector3 getGuardPos()
    {
        Vector3 pos = Vector3.zero;
        int count = m_goGuardList.transform.childCount;
        int index = PlayerSystem.playerData.nProtector;
        if (index <= count)
        {
            Transform tf = m_goGuardList.transform.Find("Guard" + index);
            pos = tf.position;
        }
        return pos;
    }

    /// <summary>
    /// 显示资源加减特效 
    /// </summary>
    /// <param name="moneyType"></param>
    /// <param name="num"></param>
    /// <param name="fromPos"></param>
    public void showResFly(EnumMoney moneyType, int num, Vector3 fromPos = default(Vector3))
    {
        // Only bean, coin and guard have a fly target; every other money type returns without any
        // effect.
        switch (moneyType)
        {
            case EnumMoney.bean:
                UIManager.ShowResFlyPanel(moneyType, m_goBeanIcon.transform.position, fromPos, EnumAmountType.middle);
                break;
            case EnumMoney.coin:
                UIManager.ShowResFlyPanel(moneyType, m_goCoinIcon.transform.position, fromPos, EnumAmountType.middle);
                break;
            case EnumMoney.guard:
                // A guard fly uses the single-item amount and also pops the guard tips.
                UIManager.ShowResFlyPanel(moneyType, getGuardPos(), fromPos, EnumAmountType.one);
                showGuardTips(true);
                break;
            case EnumMoney.cup:
            case EnumMoney.energy:
            default:

                return;
        }
    }


    public override void OnShow()
    {
        // With no parameters, the mask is 0x1 + 0x2 + 0x4 = 0x7, which selects gold, bean and
        // guard.
        var mask = PanelResInfo.MASK_GOLD + PanelResInfo.MASK_BEAN + PanelResInfo.MASK_GUARD;
        if (HasParams())
        {
            // The first parameter must be a boxed uint, because unboxing any other type with
            // (uint) throws InvalidCastException.
            mask = m_params.Length > 0 ? (uint)m_params[0] : mask;
        }
        // The coin group is hidden whatever MASK_GOLD says.
        m_goCoin.gameObject.TrySetActive(false); //任务需求先去掉银币支持
        m_goBean.gameObject.TrySetActive((mask & PanelResInfo.MASK_BEAN) != 0);
        m_goGuard.gameObject.TrySetActive((mask & PanelResInfo.MASK_GUARD) != 0);
        m_goFlower.gameObject.TrySetActive((mask & PanelResInfo.MASK_FLOWER) != 0);
        m_goMedal.gameObject.TrySetActive((mask & PanelResInfo.MASK_MEDAL) != 0);
        m_goDiamond.gameObject.TrySetActive((mask & PanelResInfo.MASK_DIAMOND) != 0);
        // The refresh runs after the visibility is set, so the counts are current on every show.
        updatePlayerInfo();
    }

    public override void OnHide()
    {
        // Hiding closes the guard tips and cancels their pending timeout.
        showGuardTips(false);
    }

    public override void OnBack()
    {

    }

    public override void OnDestroy()
    {

    }

    /// <summary>
    /// 更新
    /// </summary>
    public override void Update()
    {

    }
}
