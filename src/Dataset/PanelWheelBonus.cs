/*
 * Drives a prize wheel panel. Init finds the widgets and builds one slot per wheel config row at
 * 30-degree steps, and InitEvent hooks up the start button, a drag area and the energy events. A
 * start, from the button or from a long enough swipe, checks energy and asks WheelModel for a
 * turn. The turn reply records the event, adjusts the energy display and calls showWheelAction,
 * which arms the per-frame spin in Update. Update speeds up, cruises, then slows the wheel onto
 * the event's slot and calls wheelEndDeal, which hands the event to showEventId for rewards, tips
 * or a follow-up panel.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using protobuf;
using LitJson;

/// <summary>
/// 幸运转盘
/// </summary>
public class PanelWheelBonus : BasePanel
{
    private GameObject m_btnBack;
    private GameObject m_goWheel;
    private GameObject m_btnStart;
    private Toggle m_togStart;

    /// <summary>
    /// Time.time of the last turn request, or 0 when none is pending. startWheel refuses while it
    /// is set, and it is cleared by the turn reply or two seconds later in Update.
    /// </summary>
    private float m_WheelCallingTime;

    /// <summary>
    /// True while Update is animating a spin. It blocks dragging, the back button and new starts,
    /// and is cleared when the wheel lands or the panel hides.
    /// </summary>
    private bool m_isWheeling;
    /// <summary>
    /// Degrees travelled since the current spin began. Update speeds up below 360, cruises between
    /// 360 and 720, and only past 720 starts steering onto the target.
    /// </summary>
    private float m_wheelCount = 0;
    /// <summary>
    /// Target z rotation, 15 + (slot - 1) * 30, so slot 3 gives 75. With no slot (-1) it is -45,
    /// which keeps Update out of the slowing branch, so the wheel spins on until a later call sets
    /// a positive target.
    /// </summary>
    private float m_aimAngle;
    /// <summary>
    /// Running z angle the wheel is set to each frame during a spin. It only decreases, and the
    /// spin ends once it drops below m_aimAngle after slowing has begun.
    /// </summary>
    private float m_oldAngle;
    /// <summary>
    /// True until Update, past 720 degrees with a positive target, jumps m_oldAngle to the target
    /// plus 595 and starts slowing. Once false, the landing check is armed.
    /// </summary>
    private bool m_isSpeedUp = true;
    /// <summary>
    /// Degrees moved per frame during a spin. It rises by m_wheelSpaceAdd until it reaches at least
    /// 12, then falls by m_wheelSpaceSub down to a floor of 0.8.
    /// </summary>
    private float m_wheelSpace;
    private float m_wheelSpaceAdd = 0.3f;
    private float m_wheelSpaceSub = 0.12f;

    private Text m_txtEnergy;
    private Text m_txtEnergyCD;
    private GameObject m_btnEnergyAdd;
    private GameObject m_power_bubble;

    private Text m_txtWheelEnergy;
    private Image m_imgEnergy;

    private GameObject m_itemWheel;
    private protobuf.rec_open_turningtable m_wheelData;
    private protobuf.rec_truning_table m_turnTableData;

    /// <summary>
    /// Protector count captured when the turn was requested. After the reply it is compared with
    /// the current count to tell whether a guard result could not be granted because the count was
    /// already 3.
    /// </summary>
    private int m_guardNum = 0;

    //滑动锁
    bool m_lockUpdate = false;

    /// <summary>
    /// 转盘数据表
    /// </summary>
    public class ItemWheel : ItemRender
    {
        private Text m_txtName;
        private Image m_imgIcon;

        public override void Awake()
        {
            m_txtName = transform.Find("Text").GetComponent<Text>();
            m_imgIcon = transform.Find("Icon").GetComponent<Image>();
        }

        /// <summary>
        /// Fills a slot from a wheel config row. When the row has no icon name the icon is hidden;
        /// otherwise the sprite is loaded from the WheelBonus atlas and the image takes the
        /// sprite's native size.
        /// </summary>
        protected override void OnSetData(object data)
        {
            Configtb_wheelLine lineData = data as Configtb_wheelLine;
            if (string.IsNullOrEmpty(lineData.icon))
            {
                m_imgIcon.gameObject.TrySetActive(false);
            }
            else
            {
                m_imgIcon.gameObject.TrySetActive(true);
                m_imgIcon.SetSprite(ResourceManager.LoadSprite("WheelBonus", lineData.icon));
                m_imgIcon.SetNativeSize();
            }
            
            m_txtName.text = lineData.name;
            
        }
    }

    GameObject m_goEnergy;
    Toggle m_togOnOff;
    GameObject m_btnDrag;
    /// <summary>
    /// Wheel z angle at pointer-down. Each drag event computes the rotation from this angle plus
    /// the total vertical travel, so nothing accumulates between events.
    /// </summary>
    float m_pressRorationZ;
    bool m_isPressStatus;
    float m_lastRorationZ;
    /// <summary>
    /// Degrees per frame that Update turns the idle wheel when positive. A swipe start sets it to 2
    /// so the wheel keeps moving until the reply starts the real spin; press, release and spin
    /// start reset it to 0.
    /// </summary>
    float m_offsetRoration;

    /// <summary>
    /// Accumulates frame time so the energy countdown text is refreshed only once per second.
    /// </summary>
    float m_clickTime = 0;

    public PanelWheelBonus()
    {
        // Registers the panel prefab and queues it, the exchange sub-panel prefab and the wheel
        // atlas for preloading before the panel is shown.
        SetPanelPrefabPath("UI/WheelBonus/PanelWheelBonus");

        AddPreLoadRes("UI/WheelBonus/PanelWheelBonus", EResType.UI);
        AddPreLoadRes("UI/WheelBonus/PanelWheelExchange", EResType.UI);
        AddPreLoadRes("Atlas/WheelBonus", EResType.Atlas);
    }

    public override void Init()
    {
        m_btnBack = m_tran.Find("frame/BtnBack").gameObject;
        m_goWheel = m_tran.Find("frame/WheelContent/Wheel").gameObject;
        m_btnStart = m_tran.Find("frame/BtnStart").gameObject;

        m_txtEnergy = m_tran.Find("frame/topBottomLeft/Power/Text").GetComponent<Text>();
        m_btnEnergyAdd = m_tran.Find("frame/topBottomLeft/Power").gameObject;
        m_txtEnergyCD = m_tran.Find("frame/topBottomLeft/Time/Text").GetComponent<Text>();
        // The countdown starts blank and stays blank until Update sees a recovery timestamp in the
        // future.
        m_txtEnergyCD.text = "";
        m_power_bubble= m_tran.Find("frame/topBottomLeft/Power/Bubble").gameObject;

        m_txtWheelEnergy = m_tran.Find("frame/WheelContent/Text").GetComponent<Text>();
        m_imgEnergy = m_tran.Find("frame/WheelContent/Pointer2").GetComponent<Image>();

        m_itemWheel = m_tran.Find("frame/WheelContent/Wheel/Item").gameObject;
        // The template item stays hidden; getWheelItemByIndex clones it for slots the prefab
        // lacks.
        m_itemWheel.TrySetActive(false);

        m_goEnergy = m_tran.Find("frame/topBottomLeft/Power/icon").gameObject;

        m_togOnOff = m_tran.Find("frame/btnOnOff").GetComponent<Toggle>();

        m_btnDrag = m_tran.Find("frame/DragImage").gameObject;


        // Slots are built last because initWheel needs m_goWheel and the template item found
        // above.
        initWheel();
    }

    /// <summary>
    /// Places each config row by its location field. Rows sharing a location reuse the same slot
    /// object, so the last such row written is the one shown.
    /// </summary>
    void initWheel()
    {
        Configtb_wheel wheelConfig = ConfigManager.GetConfig<Configtb_wheel>();
        foreach (Configtb_wheelLine config in wheelConfig.m_dataArr)
        {
            GameObject goItem = getWheelItemByIndex(config.location);
            ItemWheel component = GameObjectHelper.GetComponent<ItemWheel>(goItem);
            component.SetData(config);
        }
    }

    /// <summary>
    /// Returns the wheel child named Item plus the index, or clones the template there. A new clone
    /// is rotated by -15 - 30 * (index - 1) degrees: index 1 gets -15 and index 12 gets -345. These
    /// angles are the negatives of the targets showWheelAction computes for the same index.
    /// </summary>
    private GameObject getWheelItemByIndex(int index)
    {
        GameObject item;
        Transform trans = m_goWheel.transform.Find("Item" + index);
        if (trans == null)
        {
            item = UIHelper.Instantiate(m_itemWheel);
            item.transform.SetParent(m_goWheel.transform);
            item.transform.rotation = Quaternion.Euler(0, 0, -15 - 30 * (index - 1));
            item.name = "Item" + index;
            item.GetRectTransform().anchoredPosition = Vector2.zero;
        }
        else
        {
            item = trans.gameObject;
        }
        // Found and cloned slots alike are activated and reset to unit scale, since a clone copies
        // the template's hidden state.
        item.TrySetActive(true);
        item.transform.localScale = Vector3.one;
        return item;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(m_btnBack).onPointerClick += onClickBtnBackHandler;
        UGUIClickHandler.Get(m_btnStart).onPointerClick += onClickBtnStartHandler;
        UGUIClickHandler.Get(m_btnEnergyAdd).onPointerClick += onClickBtnEnergyAddHandler;

        AddEventListener("mainplayer_info_change", onMainPlayerInfoChangeHandler);

        AddEventListener("ui_bubble_change", OnBubbleChanged);

        this.AddEventListener<EnumMoney>("ui_show_money_fly_end", onMoneyFlyEndHandler);

        // The drag area records the start angle on pointer-down, rotates freely during the drag,
        // and on end-drag decides whether the swipe counts as a start.
        UGUIUpDownHandler.Get(m_btnDrag).onPointerDown += onPressBtnDragHandler;
        UGUIDragHandler.Get(m_btnDrag).onDrag += onDragBtnHandler;
        UGUIDragHandler.Get(m_btnDrag).onEndDrag += onEndDragBtnHandler;
    }

    void onPressBtnDragHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        m_isPressStatus = true;
        m_pressRorationZ = m_goWheel.transform.rotation.eulerAngles.z;
        m_offsetRoration = 0;
    }

    void onDragBtnHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (!m_isWheeling)
        {
            float y = eventData.position.y;
            float pressY = eventData.pressPosition.y;
            // The direction flips by screen half. Swiping up on the left or down on the right both
            // lower z, the same direction a spin turns. Each 5 pixels of vertical travel is one
            // degree, so 100 pixels is 20 degrees.
            if (eventData.pressPosition.x < Screen.width / 2)
            {
                m_goWheel.transform.rotation = Quaternion.Euler(0, 0, m_pressRorationZ - (y - pressY) / 5);
            }
            else
            {
                m_goWheel.transform.rotation = Quaternion.Euler(0, 0, m_pressRorationZ + (y - pressY) / 5);
            }
        }
    }

    void onEndDragBtnHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        m_isPressStatus = false;
        m_offsetRoration = 0;
        if (!m_isWheeling)
        {
            float y = eventData.position.y;
            float pressY = eventData.pressPosition.y;
            if (eventData.pressPosition.x < Screen.width / 2)
            {
                // A swipe counts as a start only when it goes past 100 pixels in the spin
                // direction: up on the left half, down on the right half. Shorter swipes leave the
                // wheel where the drag put it.
                if ((y - pressY) > 100)
                {
                    startWheel(true);
                }
                else
                {
                    m_offsetRoration = 0;
                }
            }
            else
            {
                if ((pressY - y) > 100)
                {
                    startWheel(true);
                }
                else
                {
                    m_offsetRoration = 0;
                }
            }
        }
    }

    void OnBubbleChanged()
    {
        // The start button's bubble follows the EnergyFull bubble, and the energy bubble shows
        // when either EnergyGet or EnergySend exists. This runs on show and on each bubble change
        // event.
        bool isStart = BubbleManager.HasBubble("EnergyFull");
        m_btnStart.transform.Find("Bubble").gameObject.TrySetActive(isStart);

        bool is_power = (BubbleManager.HasBubble("EnergyGet") || BubbleManager.HasBubble("EnergySend"));
        m_power_bubble.gameObject.TrySetActive(is_power);      
    }


    void onMainPlayerInfoChangeHandler()
    {
        updateResInfo();
    }

    void onMoneyFlyEndHandler(EnumMoney type)
    {
        if (type == EnumMoney.energy)
        {
            updateResInfo();
        }
    }

    void updateResInfo(int offset = 0)
    {
        // Shows energy plus offset in both the count/limit text and the gauge, so energy 10 with
        // offset -3 shows 7. Callers pass a negative offset to hold back a reward that is still
        // flying in.
        m_txtEnergy.text = (PlayerSystem.playerData.nEnergy + offset) + "/" + PlayerSystem.playerData.nEnergyLimit;
        m_txtWheelEnergy.text = (PlayerSystem.playerData.nEnergy + offset).ToString();
        float percent = (PlayerSystem.playerData.nEnergy + offset) / (float)PlayerSystem.playerData.nEnergyLimit;
        // The fill is capped at 1, so energy over the limit, say 45 of 30, shows a full gauge.
        m_imgEnergy.fillAmount = percent > 1 ? 1 : percent;
    }

    void onClickBtnEnergyAddHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        UIManager.PopPanel<PanelEnergy>(null, true);
    }

    void onClickBtnStartHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        startWheel();
    }

    private void startWheel(bool isDrag = false)
    {
        // Any result panel or the resource fly panel being open blocks a new turn, with the same
        // tip as a too-early request.
        if (UIManager.IsOpen<PanelResFly>() || UIManager.IsOpen<PanelWheelBox>() || UIManager.IsOpen<PanelWheelDestroy>() || UIManager.IsOpen<PanelWheelSteal>())
        {
            TipsManager.Instance.showTips("别心急，慢慢来嘛！");
            return;
        }
        m_lockUpdate = true;
        // A spin in progress is refused silently; a request under two seconds old is refused with
        // a tip.
        if (m_isWheeling || m_WheelCallingTime > 0)
        {
            if (m_WheelCallingTime > 0)
            {
                TipsManager.Instance.showTips("别心急，慢慢来嘛！");
            }
            return;
        }
        if (PlayerSystem.playerData.nEnergy >= Configtb_system_param.WheelTurnCost)
        {
            // The timestamp blocks repeat requests until the reply arrives or two seconds pass.
            // The protector count is kept for the guard check in Rec_truning_table and
            // showEventId.
            m_WheelCallingTime = Time.time;
            m_guardNum = PlayerSystem.playerData.nProtector;
            Driver.SendLogServer(3103, "启动转盘req_truning_table");
            Singleton<WheelModel>.Instance.turnTable();
            if (isDrag)
            {
                Driver.SendLogServer(3703, "转盘手指滑动");
                // A swipe start makes the wheel drift 2 degrees per frame in Update while the
                // reply is pending.
                m_offsetRoration = 2;
                m_wheelSpace = m_offsetRoration;
            }
            else
            {
                m_wheelSpace = 0;
            }
        }
        else
        {
            m_offsetRoration = 0;
            // Short energy gets a tip after a swipe but opens the energy panel after a button
            // press.
            if (isDrag)
            {
                TipsManager.Instance.showTips("没有能量了，转不动转盘，赶快求助好友吧");
            }
            else
            {
                UIManager.PopPanel<PanelEnergy>(null, true);
            }
        }

        // The EnergyFull bubble is cleared after a request and when energy is short, but not on
        // the early refusals above.
        BubbleManager.SetBubble("EnergyFull", false, true);
    }

    private void startBtnControl(bool isWheeling)
    {
    }

    /// <summary>
    /// Arms a spin for Update by resetting the speed-up state, stopping the idle drift and setting
    /// the target. A real slot stops the looping sound and plays it once, while -1 plays it looped.
    /// </summary>
    private void showWheelAction(int aimIndex = -1)
    {
        startBtnControl(true);
        m_isSpeedUp = true;
        m_offsetRoration = 0;
        m_aimAngle = 15 + (aimIndex - 1) * 30;
        if (aimIndex != -1)
        {
            AudioManager.StopUISoundLoop();
            AudioManager.PlayUISound("turnTable", false);
        }
        else
        {
            AudioManager.PlayUISoundLoop("turnTable");
        }
        // Only a fresh spin restarts distance and speed, from the wheel's current angle truncated
        // to whole degrees. A call during a spin keeps them, so the running wheel simply gains a
        // landing target.
        if (!m_isWheeling)
        {
            m_wheelCount = 0;
            m_wheelSpace = 0;
            m_oldAngle = (int)m_goWheel.transform.rotation.eulerAngles.z;
        }
        m_isWheeling = true;
    }

    /// <summary>
    /// Runs once the wheel has landed: stops the spin sound and applies the event stored in
    /// m_wheelData.
    /// </summary>
    void wheelEndDeal()
    {
        AudioManager.StopUISound();
        showEventId(m_wheelData.nEvent);

        TimerManager.SetTimeOut(0.2f, ()=> { startBtnControl(false); });
    }

    void onClickBtnBackHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (m_isWheeling)
        {
            TipsManager.Instance.showTips("转盘还在转动中，无法退出");
            return;
        }
        HidePanel(false);
    }

    public override void OnShow()
    {
        // Opens the resource bar and hides the hall, requests the wheel state from WheelModel, and
        // refreshes the bubbles right away instead of waiting for a change event.
        UIManager.PopPanel<PanelResInfo>(null, false, null, LayerType.ContentPop);
        UIManager.HidePanelHall();

        startBtnControl(false);
        //请求转盘信息
        Singleton<WheelModel>.Instance.turnTableInfo();

        OnBubbleChanged();

        Singleton<ModelReqManager>.Instance.Notify(ModelReqManager.ModelType.SocialRecord, true);
    }

    private bool isOperationEvent(int eventId)
    {
        // An event's config option is a JSON array whose first element is its type. Destroy, box,
        // exchange, giving and steal count as operation events: they stop chained turns and are
        // replayed when the wheel state arrives.
        Configtb_wheelLine lineData = ConfigManager.GetConfig<Configtb_wheel>().GetLine(eventId);
        JsonData jd = JsonMapper.ToObject(lineData.option);
        int type = int.Parse(jd[0].ToString());
        switch ((EnumWheelType)type)
        {
            case EnumWheelType.destroy:
            case EnumWheelType.box:
            case EnumWheelType.exchange:
            case EnumWheelType.giving:
            case EnumWheelType.steal:
                return true;
        }
        return false;
    }

    private void showEventId(int eventId)
    {
        // Applies a landed event by its config type. Bean and coin show a tip and push the
        // option's second element to the resource view with an effect. Box, exchange, destroy and
        // steal open their panels, energy flies to the gauge, and guard adds a protector.
        Configtb_wheelLine lineData = ConfigManager.GetConfig<Configtb_wheel>().GetLine(eventId);
        JsonData jd = JsonMapper.ToObject(lineData.option);
        int type = int.Parse(jd[0].ToString());
        switch ((EnumWheelType)type)
        {
            case EnumWheelType.bean:
                TipsManager.Instance.showTips("获得金豆" + jd[1]);
                UISystem.UpdateResViewByHand(true, EnumMoney.bean, int.Parse(jd[1].ToString()));
                break;
            case EnumWheelType.box:
                AudioManager.PlayUISound("wheelBox", false);
                UIManager.PopPanel<PanelWheelBox>(null, true);
                break;
            case EnumWheelType.coin:
                TipsManager.Instance.showTips("获得点券" + jd[1]);
                UISystem.UpdateResViewByHand(true, EnumMoney.coin, int.Parse(jd[1].ToString()));
                break;
            case EnumWheelType.destroy:
                // Destroy and steal open their panels when there is no turn reply or the reply
                // reports success. Otherwise the reply's repayment is shown and credited as beans.
                if (m_turnTableData == null || m_turnTableData.nSucess)
                {
                    AudioManager.PlayUISound("wheelDestroy", false);
                    UIManager.PopPanel<PanelWheelDestroy>(null, true);
                }
                else
                {
                    AudioManager.PlayUISound("wheelFail", false);
                    TipsManager.Instance.showTips(string.Format("我夜观天象，发现今日不宜打砸，系统将补偿您{0}金豆", m_turnTableData.nRepay));
                    UISystem.UpdateResViewByHand(true, EnumMoney.bean, m_turnTableData.nRepay);
                }
                break;
            case EnumWheelType.energy:
                TipsManager.Instance.showTips("获得能量" + jd[1]);
                UIManager.ShowResFlyPanel(EnumMoney.energy, m_goEnergy.transform.position, Vector3.zero, EnumAmountType.middle);
                break;
            case EnumWheelType.exchange:
                AudioManager.PlayUISound("chouma", false);
                UIManager.PopPanel<PanelWheelExchange>(null, true);
                break;
            case EnumWheelType.giving:
                TipsManager.Instance.showTips("赠送礼包");
                break;
            case EnumWheelType.steal:
                if (m_turnTableData == null || m_turnTableData.nSucess)
                {
                    AudioManager.PlayUISound("wheelSteal", false);
                    UIManager.PopPanel<PanelWheelSteal>(null, true);
                }
                else
                {
                    AudioManager.PlayUISound("wheelFail", false);
                    TipsManager.Instance.showTips(string.Format("地主家也没余粮了，当前无可偷取的玩家，系统将补偿您{0}金豆", m_turnTableData.nRepay));
                    UISystem.UpdateResViewByHand(true, EnumMoney.bean, m_turnTableData.nRepay);
                }
                break;
            case EnumWheelType.guard:
                // A guard result with protectors at 3 and unchanged since the request refunds one
                // energy instead. This matches the -1 display offset applied in Rec_truning_table.
                if (PlayerSystem.playerData.nProtector == 3 && m_guardNum == PlayerSystem.playerData.nProtector)
                {
                    TipsManager.Instance.showTips("警卫人数已满，归还一点能量");
                    AudioManager.PlayUISound("wheelFail", false);
                    UIManager.ShowResFlyPanel(EnumMoney.energy, m_goEnergy.transform.position, Vector3.zero, EnumAmountType.one);
                }
                else
                {
                    TipsManager.Instance.showTips("警卫：我在还敢打砸，还有王法吗？");
                    UISystem.UpdateResViewByHand(true, EnumMoney.guard, 1);
                }
                break;
        }

        // When energy is zero after any event, an out-of-energy tip is scheduled 1.5 seconds
        // later.
        if(PlayerSystem.playerData.nEnergy == 0)
        {
            TimerManager.SetTimeOut(1.5f, ()=>
            {
                TipsManager.Instance.showTips("能量耗尽，每小时可回复6点，也可向好友求助索取");
            });
        }
    }

    public override void OnHide()
    {
        // Clearing the spin flag lets a reopened panel start idle. The resource bar opened in
        // OnShow is closed if still open.
        m_isWheeling = false;
        UIManager.BackToPanelHall();
        if (UIManager.IsOpen<PanelResInfo>())
        {
            UIManager.GetPanel<PanelResInfo>().HidePanel(false);
        }
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
    }

    public override void Update()
    {
        m_clickTime += Time.deltaTime;
        if (m_clickTime >=1)
        {
            m_clickTime = 0;
            int now_time = TimeUtil.GetNowTimeStamp();
            // While the recovery timestamp is in the future, the countdown shows the remaining
            // time and the amount each recovery adds; otherwise it is blank.
            if (Singleton<EnergyModel>.Instance.energy_cd_stamp > now_time)
            {
                m_txtEnergyCD.text = TimeUtil.FormatTime(Singleton<EnergyModel>.Instance.energy_cd_stamp - now_time, 1)
                    + " +" + Configtb_system_param.EnergyRecoverStep;
            }
            else
            {
                m_txtEnergyCD.text = "";
            }
        }

        //小于2秒内，不能打开另一个转盘
        if (m_WheelCallingTime > 0 && Time.time >= m_WheelCallingTime + 2)
        {
            m_WheelCallingTime = 0;
        }

        if (m_isWheeling)
        {
            // While under 360 degrees, the step grows by 0.3 per frame until it reaches 12 or
            // more, which takes about 40 frames from 0.
            if (m_wheelCount < 360)
            {
                if (m_wheelSpace < 12)
                {
                    m_wheelSpace += m_wheelSpaceAdd;
                }
            }
            else if (m_wheelCount > 720)
            {
                // Past 720 degrees with a positive target, the first frame jumps the wheel to
                // target + 595, such as 670 for slot 3. The step then shrinks by 0.12 per frame to
                // a 0.8 floor. Slowing from 12 to 1 takes about 92 frames and covers roughly 600
                // degrees, close to that fixed run.
                if (m_aimAngle > 0)
                {
                    if (m_isSpeedUp)
                    {
                        m_isSpeedUp = false;

                        m_oldAngle = m_aimAngle + 595;
                        m_goWheel.transform.rotation = Quaternion.Euler(0, 0, m_oldAngle);
                    }
                    if (m_wheelSpace > 1)
                    {                     
                        m_wheelSpace -= m_wheelSpaceSub;
                    }
                    else
                    {
                        m_wheelSpace = 0.8f;
                    }
                }
            }
            m_wheelCount += m_wheelSpace;
            m_oldAngle -= m_wheelSpace;
            m_goWheel.transform.rotation = Quaternion.Euler(0, 0, m_oldAngle);            
            // The landing check only runs after the jump, so the earlier laps cannot end the spin.
            // On landing, the wheel snaps exactly onto the target before the event is handled.
            if (!m_isSpeedUp && m_oldAngle < m_aimAngle)
            {
                m_isWheeling = false;
                m_goWheel.transform.rotation = Quaternion.Euler(0, 0, m_aimAngle);
                wheelEndDeal();
            }
        }
        else
        {
            if (m_isPressStatus)
                return;
            // When idle and no finger is down, a positive m_offsetRoration turns the wheel by that
            // many degrees each frame; this is the drift set after a swipe start.
            if (m_offsetRoration > 0)
            {
                m_goWheel.transform.rotation = Quaternion.Euler(0, 0, m_goWheel.transform.rotation.eulerAngles.z - m_offsetRoration);
            }
        }
    }
    void Rec_energy_recover(rec_energy_recover rmo)
    {
        updateResInfo();
    }

    void Rec_open_turningtable(rec_open_turningtable data)
    {
        // Takes WheelModel's wheel data and, if its event is an operation event, shows it again
        // after 0.2 seconds.
        m_wheelData = Singleton<WheelModel>.Instance.wheelData;
        if (m_wheelData.nEvent != 0 && isOperationEvent(m_wheelData.nEvent))
        {
            int eventId = m_wheelData.nEvent;
            // The id is copied into a local so the delayed call shows this event even if
            // m_wheelData changes first.
            TimerManager.SetTimeOut(0.2f, ()=> { showEventId(eventId); });
        }
        updateResInfo();
    }

    void Rec_truning_table(rec_truning_table data)
    {
        // Clears the pending-request time whatever the result code. On a good code it closes any
        // result panels still open, records the event, sets the energy display, and then either
        // chains another turn or lands the wheel.
        m_WheelCallingTime = 0;
        if (ProtoBufUtil.CheckNcode(data.nCode))
        {
            m_turnTableData = data;
            if (UIManager.IsOpen<PanelWheelBox>())
            {
                UIManager.GetPanel<PanelWheelBox>().HidePanel(false);
            }
            if (UIManager.IsOpen<PanelWheelBoxRecord>())
            {
                UIManager.GetPanel<PanelWheelBoxRecord>().HidePanel(false);
            }
            if (UIManager.IsOpen<PanelWheelDestroy>())
            {
                UIManager.GetPanel<PanelWheelDestroy>().HidePanel(false);
            }
            if (UIManager.IsOpen<PanelWheelSteal>())
            {
                UIManager.GetPanel<PanelWheelSteal>().HidePanel(false);
            }
            if (UIManager.IsOpen<PanelRevenge>())
            {
                UIManager.GetPanel<PanelRevenge>().HidePanel(false);
            }

            // Writing the event into m_wheelData lets wheelEndDeal show this turn's event when the
            // wheel lands.
            m_wheelData.nEvent = data.nEvent;
            Configtb_wheelLine lineData = ConfigManager.GetConfig<Configtb_wheel>().GetLine(m_wheelData.nEvent);
            JsonData jd = JsonMapper.ToObject(lineData.option);
            m_lockUpdate = false;
            int type = int.Parse(jd[0].ToString());
            // The offsets hold back rewards that arrive with a fly animation until a later
            // refresh, such as the energy fly-end event. An energy result is shown minus its
            // amount, and a refused guard result minus the one energy refunded.
            if (type == (int)EnumWheelType.box)
            {
                Driver.SendLogServer(3111, "转盘幸运宝箱次数");
                Singleton<WheelModel>.Instance.wheelData.nBoxIndex.Clear();
                updateResInfo();
            }
            else if (type == (int)EnumWheelType.energy)
            {
                updateResInfo(-int.Parse(jd[1].ToString()));
            }
            else if (type == (int)EnumWheelType.guard)
            {
                if (PlayerSystem.playerData.nProtector == 3 && m_guardNum == PlayerSystem.playerData.nProtector)
                {
                    updateResInfo(-1);
                }
                else
                {
                    updateResInfo();
                }
            }
            else
            {
                updateResInfo();
            }

            // With the on/off toggle on, a non-operation event and energy left, the wheel spins on
            // without a target. The event is shown 1.5 seconds later, and another turn is
            // requested then if energy remains. Otherwise the wheel slows onto the event's
            // location, so location 3 lands at 75 degrees.
            if (m_togOnOff.isOn && !isOperationEvent(m_wheelData.nEvent) && PlayerSystem.playerData.nEnergy != 0)
            {
                if (!m_isWheeling)
                {
                    showWheelAction();
                }
                int event_id = m_wheelData.nEvent;
                TimerManager.SetTimeOut(1.5f, ()=> { showEventId(event_id); if (PlayerSystem.playerData.nEnergy > 0) Singleton<WheelModel>.Instance.turnTable();});
            }
            else
            {
                showWheelAction(lineData.location);
            }


        }
    }
}
