/*
 * Drives the game's hall screen: it finds and caches its UI nodes, wires the click handlers, and
 * fills the top bars from the current player data. It also animates the bars and buttons into
 * view, lights red-dot badges, and keeps three timed reward boxes up to date. Init must run before
 * InitEvent and OnShow, because every handler and refresh uses the fields Init looks up. The box
 * widgets read from the shared Singleton<BoxModel>.Instance.data list. Update advances the
 * countdowns once a second, UpdateBoxItem renders each box's state, and the two After… methods
 * react to box replies from the server. The bounce sequences created in UpdateBoxItem are paused
 * again when a reward arrives.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using protobuf;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// The panel is loaded from a prefab. Its BasePanel lifecycle calls (Init, InitEvent, OnShow,
/// Update, OnHide) are where all state below gets set.
/// </summary>
class PanelHall : BasePanel
{

    private Text m_txtPlayerName;
    private RoleHeadItem m_imgRoleIcon;
    private GameObject m_btnSetting;
    private GameObject m_btnMail;
    private Image m_imgSex;
    private Text m_txtLv;
    private Text m_txtStage;
    private Text m_txtVip;
    private Image m_Vipbg;
    private Text m_txtCoin;
    private Text m_txtCup;

    private GameObject m_info_canvas;
    private GameObject m_top_canvas;
    private GameObject m_bottom_canvas;

    private Toggle m_chat_btn;

    private GameObject m_btnRank;
    private GameObject m_btnFriend;
    private GameObject m_btnActivity;
    private GameObject m_btnMall;
    private GameObject m_btnTask;
    private GameObject m_btnShare;
    private GameObject m_btnMore;
    private GameObject m_moreCanvas;

    private GameObject m_btnPackage;
    private GameObject m_btnHelp;

    /// <summary>
    /// Icon id last pushed into the avatar widget. updatePlayerInfo compares against it so the
    /// avatar data is only rebuilt when the icon changes.
    /// </summary>
    private ulong m_iconId = 0;
    public static bool m_firstTimeLoad = false;

    /// <summary>
    /// Starts at -1, so the first comparison in updatePlayerInfo differs from any non-negative sex
    /// value and forces an avatar build.
    /// </summary>
    private int m_sexId = -1;

    private Image m_imgCupBg;

    private Text m_txtBean;
    private Text m_txtDiamond;
    private GameObject m_goCoinIcon;
    private GameObject m_goBeanIcon;
    private GameObject m_goCupIcon;
    private GameObject m_goDiamondIcon;
    private GameObject m_goCoin;
    private GameObject m_goBean;
    private GameObject m_goDiamond;
    private GameObject m_btnCoinAdd;
    private GameObject m_btnBeanAdd;
    private GameObject m_btnDiamondAdd;

    private Image m_timeBoxIcon;
    private Image m_roseBoxIcon;
    private Image m_medalBoxIcon;
    private Image m_timeBoxStateIcon;
    private Image m_roseBoxStateIcon;
    private Image m_medalBoxStateIcon;
    private Image m_timeCDIcon;
    private Image m_roseCDIcon;
    private Image m_medalCDIcon;
    private Text m_textTimeBox;
    private Text m_textRoseBox;
    private Text m_textMedalBox;
    private GameObject m_btnTimeBox;
    private GameObject m_btnRoseBox;
    private GameObject m_btnMedalBox;

    private Transform boxTweenTrans;            // 宝箱领取动画节点
    private Transform m_timeBoxIconGrayTrans;
    private Transform m_roseBoxIconGrayTrans;
    private Transform m_medalBoxIconGrayTrans;
    private GameObject exchangeIconGo_roseBox;
    private GameObject exchangeIconGo_medalBox;

    /// <summary>
    /// Static, so the flag outlives any single panel instance. The very first OnShow clears it and
    /// skips the slide-in tween; every later OnShow plays showTween.
    /// </summary>
    public static bool Is_firstOpen = true;


    /// <summary>
    /// Bounce animations for the time, rose and medal boxes. UpdateBoxItem builds each one on first
    /// use and restarts it afterwards. AfterRecFetchTimeBoxReward pauses it.
    /// </summary>
    protected Sequence timeBoxSeq, roseBoxSeq, medalBoxSeq = null;


    private RectTransform m_topTransform;
    private RectTransform m_bottomTransform;
    private GameObject m_goTop;
    private GameObject m_goBottom;


    /// <summary>
    /// Grid that lists open activities, filled by OnUpdateEvent using the ActivityItem renderer set
    /// up in Init.
    /// </summary>
    DataGrid _activity_dg = null;

    /// <summary>
    /// World position of the bean icon, so other code can aim effects at it. It is only valid after
    /// Init has found the node.
    /// </summary>
    public Vector3 GetBeansPosition()
    {
        return m_goBeanIcon.transform.position;
    }


    /// <summary>
    /// Both start values are replaced in Init by the layout's real anchored positions, so these
    /// literals matter only before Init runs.
    /// </summary>
    Vector3 m_topTweenPos = new Vector3(553, 327, 0);
    Vector3 m_bottomTweenPos = new Vector3(37, -297, 0);
    /// <summary>
    /// Child names under bFrame/bottom that showTween animates. Index i here lines up with index i
    /// in m_btnPosList and m_btnRTList.
    /// </summary>
    string[] m_btnNameAry = { "btnFriend", "btnRank", "btnMail", "btnShare", "btnTask", "btnMore", "btnShop" };
    /// <summary>
    /// Resting anchored positions of the animated buttons, captured once in Init so each tween
    /// knows where to land.
    /// </summary>
    List<Vector3> m_btnPosList = new List<Vector3>();
    List<RectTransform> m_btnRTList = new List<RectTransform>();


    /// <summary>
    /// Registers the prefab path and the UI and atlas resources to preload, and turns off the
    /// loading mask for this panel.
    /// </summary>
    public PanelHall()
    {
        SetPanelPrefabPath("UI/Hall/PanelHall");
        AddPreLoadRes("UI/Hall/PanelHall", EResType.UI);
        AddPreLoadRes("Atlas/Hall", EResType.Atlas);
        SetPanelLoadNoMask(true);
    }


    /// <summary>
    /// Caches every node the rest of the class touches. A renamed or moved child in the prefab
    /// makes the matching Find return null and fail here.
    /// </summary>
    public override void Init()
    {
        m_info_canvas = transform.Find("tlFrame/topLeft/PlayerInfo").gameObject;
        m_top_canvas = transform.Find("trFrame").gameObject;
        m_bottom_canvas = transform.Find("bFrame").gameObject;

        m_txtPlayerName = m_tran.Find("tlFrame/topLeft/PlayerInfo/TxtPlayer").GetComponent<Text>();
        m_txtStage = m_tran.Find("tlFrame/topLeft/PlayerInfo/Stage").GetComponent<Text>();

        m_txtVip = m_tran.Find("tlFrame/topLeft/PlayerInfo/vipbg/vip").GetComponent<Text>();
        m_Vipbg = transform.Find("tlFrame/topLeft/PlayerInfo/vipbg").GetComponent<Image>();

        m_txtLv = m_tran.Find("tlFrame/topLeft/PlayerInfo/Level/TxtLevel").GetComponent<Text>();
        m_txtCoin = m_tran.Find("trFrame/topRight/Coin/Text").GetComponent<Text>();
        m_txtCup = m_tran.Find("tlFrame/topLeft/PlayerInfo/Cup/Text").GetComponent<Text>();

        m_btnMail = m_tran.Find("bFrame/bottom/btnMail").gameObject;
        m_btnRank = m_tran.Find("bFrame/bottom/btnRank").gameObject;
        m_btnActivity = m_tran.Find("bFrame/bottom/btnAction").gameObject;
        m_btnFriend = m_tran.Find("bFrame/bottom/btnFriend").gameObject;
        m_btnMall = m_tran.Find("bFrame/bottom/btnShop").gameObject;
        m_btnMore = m_tran.Find("bFrame/bottom/btnMore").gameObject;

        m_btnPackage = m_tran.Find("moreFrame/Canvas/btnPackage").gameObject;
        m_btnHelp = m_tran.Find("moreFrame/Canvas/btnHelp").gameObject;
        m_btnSetting = m_tran.Find("moreFrame/Canvas/btnSetting").gameObject;
        m_moreCanvas = m_tran.Find("moreFrame").gameObject;
        // Badges on Setting and More start hidden, and the More popup starts closed.
        // OnBubbleChanged later decides which badges to show.
        m_btnSetting.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(false);
        m_btnMore.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(false);
        m_moreCanvas.TrySetActive(false);

        m_btnTask = m_tran.Find("bFrame/bottom/btnTask").gameObject;
        m_btnShare = m_tran.Find("bFrame/bottom/btnShare").gameObject;
        // The avatar is a RoleHeadItem component that GameObjectHelper obtains on the avatar node.
        // updatePlayerInfo feeds it a CDRoleHead.
        m_imgRoleIcon = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("tlFrame/topLeft/PlayerInfo/RoleIcon/avatar").gameObject);

        m_txtBean = m_tran.Find("trFrame/topRight/Bean/Text").GetComponent<Text>();
        m_txtDiamond = m_tran.Find("trFrame/topRight/Diamond/Text").GetComponent<Text>();
        m_goCoinIcon = m_tran.Find("trFrame/topRight/Coin/icon").gameObject;
        m_goBeanIcon = m_tran.Find("trFrame/topRight/Bean/icon").gameObject;
        m_goDiamondIcon = m_tran.Find("trFrame/topRight/Diamond/icon").gameObject;
        m_goCupIcon = m_tran.Find("tlFrame/topLeft/PlayerInfo/Cup/icon").gameObject;

        m_goCoin = m_tran.Find("trFrame/topRight/Coin").gameObject;
        m_goBean = m_tran.Find("trFrame/topRight/Bean").gameObject;
        m_goDiamond = m_tran.Find("trFrame/topRight/Diamond").gameObject;

        m_btnCoinAdd = m_tran.Find("trFrame/topRight/Coin/BtnAdd").gameObject;
        m_btnBeanAdd = m_tran.Find("trFrame/topRight/Bean/BtnAdd").gameObject;
        m_btnDiamondAdd = m_tran.Find("trFrame/topRight/Diamond/BtnAdd").gameObject;

        // Exchange icons exist only for the rose and medal boxes. They stay hidden until
        // UpdateBoxItem sees state 2.
        exchangeIconGo_roseBox = transform.Find("tmFrame/RoseBox/exchangeIcon").gameObject;
        exchangeIconGo_medalBox = transform.Find("tmFrame/MedalBox/exchangeIcon").gameObject;
        exchangeIconGo_roseBox.SetActive(false);
        exchangeIconGo_medalBox.SetActive(false);

        // Image that flies toward a box when a fetch reply arrives. It stays inactive between
        // flights.
        boxTweenTrans = transform.Find("tmFrame/boxTweenImage").GetComponent<Transform>();
        boxTweenTrans.gameObject.SetActive(false);
        m_timeBoxIconGrayTrans = m_tran.Find("tmFrame/TimeBox/iconGray").gameObject.GetComponent<Transform>();
        m_roseBoxIconGrayTrans = m_tran.Find("tmFrame/RoseBox/iconGray").gameObject.GetComponent<Transform>();
        m_medalBoxIconGrayTrans = m_tran.Find("tmFrame/MedalBox/iconGray").gameObject.GetComponent<Transform>();
        // Box icons start grey. AfterRecFetchTimeBoxReward swaps a box to the normal shader for
        // the length of its flight and back to grey when it ends.
        MyUtil.SetGrayShader(m_timeBoxIconGrayTrans.GetComponent<Image>());
        MyUtil.SetGrayShader(m_roseBoxIconGrayTrans.GetComponent<Image>());
        MyUtil.SetGrayShader(m_medalBoxIconGrayTrans.GetComponent<Image>());
        m_timeBoxIcon = m_tran.Find("tmFrame/TimeBox/iconGray/icon").gameObject.GetComponent<Image>();
        m_roseBoxIcon = m_tran.Find("tmFrame/RoseBox/iconGray/icon").gameObject.GetComponent<Image>();
        m_medalBoxIcon = m_tran.Find("tmFrame/MedalBox/iconGray/icon").gameObject.GetComponent<Image>();
        m_timeBoxStateIcon = m_tran.Find("tmFrame/TimeBox/iconGray/hightlight").gameObject.GetComponent<Image>();
        m_roseBoxStateIcon = m_tran.Find("tmFrame/RoseBox/iconGray/hightlight").gameObject.GetComponent<Image>();
        m_medalBoxStateIcon = m_tran.Find("tmFrame/MedalBox/iconGray/hightlight").gameObject.GetComponent<Image>();
        m_timeCDIcon = m_tran.Find("tmFrame/TimeBox/Hourglass").gameObject.GetComponent<Image>();
        m_roseCDIcon = m_tran.Find("tmFrame/RoseBox/Hourglass").gameObject.GetComponent<Image>();
        m_medalCDIcon = m_tran.Find("tmFrame/MedalBox/Hourglass").gameObject.GetComponent<Image>();
        m_textTimeBox = m_tran.Find("tmFrame/TimeBox/CountdownText").gameObject.GetComponent<Text>();
        m_textRoseBox = m_tran.Find("tmFrame/RoseBox/CountdownText").gameObject.GetComponent<Text>();
        m_textMedalBox = m_tran.Find("tmFrame/MedalBox/CountdownText").gameObject.GetComponent<Text>();
        m_btnTimeBox = m_tran.Find("tmFrame/TimeBox/btnTimeBox").gameObject;
        m_btnRoseBox = m_tran.Find("tmFrame/RoseBox/btnRoseBox").gameObject;
        m_btnMedalBox = m_tran.Find("tmFrame/MedalBox/btnMedalBox").gameObject;


        m_goTop = m_tran.Find("trFrame/topRight").gameObject;
        m_goBottom = m_tran.Find("bFrame/bottom").gameObject;
        m_topTransform = m_goTop.GetRectTransform();
        m_bottomTransform = m_goBottom.GetRectTransform();
        // Overwrites the field defaults with the true resting positions, which showTween offsets
        // from and returns to.
        m_topTweenPos = m_topTransform.anchoredPosition3D;
        m_bottomTweenPos = m_bottomTransform.anchoredPosition3D;
        // Clearing first keeps the lists at exactly one entry per button name if Init runs again.
        int count = m_btnNameAry.Length;
        m_btnPosList.Clear();
        m_btnRTList.Clear();
        for (int i = 0; i < count; i++)
        {
            GameObject tempGo = m_goBottom.transform.Find(m_btnNameAry[i]).gameObject;
            RectTransform tempRT = tempGo.GetRectTransform();
            m_btnPosList.Add(tempRT.anchoredPosition3D);
            m_btnRTList.Add(tempRT);
        }

        // The template row is hidden and handed to the DataGrid as the item renderer. The grid
        // then builds visible rows from it.
        Transform t = m_tran.Find("tlFrame/topLeft/ActiveList/content/Render");
        t.gameObject.TrySetActive(false);
        _activity_dg = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("tlFrame/topLeft/ActiveList/content").gameObject);
        _activity_dg.SetItemRender(t.gameObject, typeof(ActivityItem));
        // Stops the grid from selecting its first row by itself when data is assigned.
        _activity_dg.autoSelectFirst = false;
    }

    /// <summary>
    /// Connects UI clicks and the two event names to handlers. It relies on the fields Init filled.
    /// </summary>
    public override void InitEvent()
    {
        // Clicking the More frame's backdrop calls the toggle with null arguments. Since the frame
        // is open at that point, the toggle closes it.
        UGUIClickHandler.Get(m_moreCanvas).onPointerClick += (target, eventData) => { onClickBtnMoreHandler(null, null); };
        UGUIClickHandler.Get(m_info_canvas).onPointerClick += OnClickAvatar;
        UGUIClickHandler.Get(m_btnShare).onPointerClick += onClickBtnShare;
        UGUIClickHandler.Get(m_btnTask).onPointerClick += onClickBtnTask;
        UGUIClickHandler.Get(m_btnSetting).onPointerClick += onClickBtnSettingHandler;
        UGUIClickHandler.Get(m_btnMail).onPointerClick += onClickBtnMailHandler;
        // Any change to main player info re-runs updatePlayerInfo through this listener.
        AddEventListener("mainplayer_info_change", onMainPlayerInfoChangeHandler);
        UGUIClickHandler.Get(m_btnRank).onPointerClick += OnClickBtnRankHandler;
        UGUIClickHandler.Get(m_btnMall).onPointerClick += onClickBtnMallHandler;
        UGUIClickHandler.Get(m_btnFriend).onPointerClick += onClickFriend;
        UGUIClickHandler.Get(m_btnActivity).onPointerClick += onClickBtnActivity;
        UGUIClickHandler.Get(m_btnMore).onPointerClick += onClickBtnMoreHandler;

        UGUIClickHandler.Get(m_btnPackage).onPointerClick += onClickBtnPackageHandler;
        UGUIClickHandler.Get(m_btnCoinAdd).onPointerClick += onClickBtnCoinAddHandler;
        UGUIClickHandler.Get(m_btnDiamondAdd).onPointerClick += onClickBtnDiamondAddHandler;
        UGUIClickHandler.Get(m_btnBeanAdd).onPointerClick += onClickBtnBeanAddHandler;

        UGUIClickHandler.Get(m_btnTimeBox, 1.5f).onPointerClick += OnBoxClickHandler;
        UGUIClickHandler.Get(m_btnRoseBox, 1.5f).onPointerClick += OnBoxClickHandler;
        UGUIClickHandler.Get(m_btnMedalBox, 1.5f).onPointerClick += OnBoxClickHandler;
        UGUIClickHandler.Get(m_btnHelp).onPointerClick += OnClickBtnHelpHandler;

        // Both mini tips ignore the clicked object and always return the data for their fixed
        // currency.
        MiniTipsManager.get(m_goBean).miniTipsDataFunc = delegate (GameObject go) { return GameConst.GetResMiniTipsData(EnumMoney.bean); };
        MiniTipsManager.get(m_goDiamond).miniTipsDataFunc = delegate (GameObject go) { return GameConst.GetResMiniTipsData(EnumMoney.diamond); };
        // Badge changes are broadcast under this name and handled by OnBubbleChanged.
        AddEventListener("ui_bubble_change", OnBubbleChanged);
    }

    /// <summary>
    /// Opens the personal center for the local player's own id. The string half of the pair is
    /// null.
    /// </summary>
    private void OnClickAvatar(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        KeyValue<ulong, string> value = new KeyValue<ulong, string>(PlayerSystem.PlayerID, null);
        UIManager.PopPanel<PanelPersonalCenter>(new object[] { value }, true, null, LayerType.POP);
    }

    /// <summary>
    /// Logs the click first. When recharge is turned off in the server config, it shows the
    /// closed-recharge tip instead of opening PanelRecharge.
    /// </summary>
    void onClickBtnDiamondAddHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        Driver.SendLogServer(3421, "点击购买钻石行为");
        if (GlobalConfig.serverValue.recharge_open == false)
        {
            UISystem.ShowUnRechargeTips(true);
            return;
        }
        UIManager.PopPanel<PanelRecharge>(null, true, null, LayerType.POP);
    }

    /// <summary>
    /// Shows a two-button tip. The confirm callback asks PanelHallBattle to start the team mode
    /// flow, and the cancel callback does nothing.
    /// </summary>
    void onClickBtnCoinAddHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        string tip_info = "参加团队模式，排名奖励可获得";
        UIManager.ShowTipPanel(tip_info, () =>
        {
            UIManager.GetPanel<PanelHallBattle>().ClickTeamModeDeal();
        }, () =>
        {
        }, true, true, "立即开始", "我知道了");
    }

    void onClickBtnBeanAddHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        UIManager.ShowPanel<PanelMall>();
    }

    /// <summary>
    /// Works out which box was clicked by comparing the target against the three box buttons. Any
    /// other target gives UNKNOW and returns.
    /// </summary>
    void OnBoxClickHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        EBoxType type = EBoxType.UNKNOW;
        if (target.gameObject == m_btnRoseBox.gameObject)
        {
            type = EBoxType.FLOWER;
        }
        else if (target.gameObject == m_btnMedalBox.gameObject)
        {
            type = EBoxType.MEDAL;
        }
        else if (target.gameObject == m_btnTimeBox.gameObject)
        {
            type = EBoxType.TIME;
        }
        if (type == EBoxType.UNKNOW) return;

        // Returns quietly when the model holds no entry for this box type yet, for example before
        // ReqBoxData has been answered.
        CDBoxData item = Singleton<BoxModel>.Instance.GetDataByType(type);
        if (item == null) return;

        // A box in state 1 is sent straight to ReqFetchBox. Any other state opens PanelBox for
        // that box type instead.
        if (item.data.nSta == 1)
        {
            Singleton<BoxModel>.Instance.ReqFetchBox(2, item.data.nType);
        }
        else
        {
            UIManager.PopPanel<PanelBox>(new object[] { item.type }, true, null, LayerType.POP);
        }
    }

    /// <summary>
    /// Recomputes every hall badge from BubbleManager and the share cache. The status variable is
    /// reused for several groups, so each group resets or reassigns it before use.
    /// </summary>
    void OnBubbleChanged()
    {
        bool status = BubbleManager.HasBubble("MailNew");
        m_btnMail.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(status);  // 邮件红点
        // Reset here so the More badge combines only the group notice and the tool bonus, not the
        // mail state.
        status = false;

        bool newWxgroupIn = false;
        // The Setting badge only changes while socialcontract_open is on. It lights when the
        // cached notice_qqgroup counter is 0, and that also lights the More badge.
        if (GlobalConfig.serverValue.socialcontract_open)
        {
            newWxgroupIn = Singleton<ShareCacheData>.Instance.GetInt("notice_qqgroup") == 0;
            m_btnSetting.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(newWxgroupIn);
            status |= newWxgroupIn;
        }

        // A pending tool bonus lights the Package and Mall badges, and through status the More
        // badge as well.
        bool toolBouns = BubbleManager.HasBubble("ToolsBouns");
        status |= toolBouns;

        m_btnPackage.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(toolBouns);
        m_btnMall.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(toolBouns);
        m_btnMore.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(status);

        status = BubbleManager.HasBubble("TaskReward");
        m_btnTask.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(status);

        // The Share badge stays lit unless share_remind is cached as "1". onClickBtnShare stores
        // that value until the next reset.
        status = Singleton<ShareCacheData>.Instance.GetObjStr("share_remind") != "1";
        m_btnShare.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(status);
    }

    /// <summary>
    /// Toggles the More popup with a 0.15 s scale tween. Closing deactivates the frame only in
    /// OnComplete, so the shrink animation is still visible.
    /// </summary>
    void onClickBtnMoreHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        if (m_moreCanvas.activeSelf)
        {
            var canvasTransform = m_moreCanvas.transform.Find("Canvas");
            // Scale is forced to one before shrinking, so a close started during an open tween
            // still animates from full size.
            canvasTransform.localScale = Vector3.one;

            canvasTransform.DOScale(0, 0.15f).SetEase(Ease.InBack).OnComplete(() => { m_moreCanvas.TrySetActive(false); });
        }
        else
        {
            m_moreCanvas.TrySetActive(true);
            var canvasTransform = m_moreCanvas.transform.Find("Canvas");
            // The popup is activated before scaling up from zero. A tween on an inactive object
            // would not be seen.
            canvasTransform.localScale = Vector3.zero;
            canvasTransform.DOScale(1, 0.15F).SetEase(Ease.OutBack);
        }
    }

    void onClickBtnPackageHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        UIManager.ShowPanel<PanelPackage>();
    }


    /// <summary>
    /// The first click while the badge is showing hides it and caches share_remind = "1". The
    /// expiry is the next reset stamp, so OnBubbleChanged keeps the badge off until then.
    /// </summary>
    void onClickBtnShare(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        Image m_btnShareEff = m_btnShare.transform.Find("Image").GetComponent<Image>();
        if (m_btnShareEff.isActiveAndEnabled)
        {
            m_btnShareEff.gameObject.TrySetActive(false);
            Singleton<ShareCacheData>.Instance.SetObjStr("share_remind", "1", (ulong)TimeUtil.GetNextResetStamp());
        }
        UIManager.PopPanel<PanelShare>(null, true , this, LayerType.POP);
    }

    void onClickBtnTask(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        UIManager.PopPanel<PanelTask>(null, true, this, LayerType.POP);
    }

    void onClickBtnActivity(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
    }

    /// <summary>
    /// Ignored during battle. Otherwise it logs the click and opens the social panel.
    /// </summary>
    void onClickFriend(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        if (UIManager.IsBattle()) return;
        Driver.SendLogServer(3708, "点击好友");
        UIManager.ShowPanel<PanelSocial>();
    }

    void onClickBtnMallHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        Driver.SendLogServer(3707, "点击商城");
        UIManager.ShowPanel<PanelMall>();
    }

    void OnClickBtnRankHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        UIManager.PopPanel<PanelRank>(null, true, null, LayerType.POP);
    }
    /// <summary>
    /// Closes the More popup before opening help, so it does not stay open behind the new panel.
    /// </summary>
    void OnClickBtnHelpHandler(GameObject target, UnityEngine.EventSystems.PointerEventData evt)
    {
        m_moreCanvas.TrySetActive(false);
        UIManager.PopPanel<PanelTextHelp>(null, true, null, LayerType.POP);
    }

    void onMainPlayerInfoChangeHandler()
    {
        updatePlayerInfo();
    }

    /// <summary>
    /// Copies PlayerSystem.playerData into the hall labels. It does nothing while the data is
    /// missing or before Init has set the name label.
    /// </summary>
    void updatePlayerInfo()
    {
        rec_get_personal_inf mainPlayerInfo = PlayerSystem.playerData;
        if (mainPlayerInfo == null || m_txtPlayerName == null)
        {
            return;
        }
        // The nickname is cut to 10 by MyUtil.CutString. VIP players get it wrapped in a red
        // colour tag as well.
        if (PlayerSystem.playerData.nVip > 0)
            m_txtPlayerName.text = MyUtil.FomatStringColor(MyUtil.CutString(mainPlayerInfo.nNick, 10, true), "\'#FF0000\'");
        else
            m_txtPlayerName.text = MyUtil.CutString(mainPlayerInfo.nNick, 10, true);
        // The avatar is rebuilt only when the icon or sex differs from what was last shown.
        // Repeated info-change events therefore do not recreate the head data each time.
        if (m_iconId != mainPlayerInfo.nIcon || m_sexId != mainPlayerInfo.nSex)
        {
            m_imgRoleIcon.data = new CDRoleHead(mainPlayerInfo.nIcon, (int)mainPlayerInfo.nSex, mainPlayerInfo.nStage);
            m_iconId = mainPlayerInfo.nIcon;
        }

        // The coin label shows the medal count from the player data. Beans go through
        // FomatStringNum, while diamonds and level print as raw numbers.
        m_txtCoin.text = mainPlayerInfo.nMedal + "";
        m_txtBean.text = MyUtil.FomatStringNum(mainPlayerInfo.nBeans);
        m_txtDiamond.text = mainPlayerInfo.nCurDiamond.ToString();
        m_txtLv.text = "LV." + mainPlayerInfo.nLevel;

        m_txtStage.text = ConfigManager.GetConfig<Configtb_rank>().GetStageName(mainPlayerInfo.nStage, null);

        // VIP players get the btn_vip background and their level. Everyone else gets btn_vip0 and
        // a fixed "0".
        if (mainPlayerInfo.nVip > 0)
        {
            m_Vipbg.SetSprite(ResourceManager.LoadSprite("Common", "btn_vip"));
            m_txtVip.text = mainPlayerInfo.nVip + "";
        }
        else
        {
            m_Vipbg.SetSprite(ResourceManager.LoadSprite("Common", "btn_vip0"));
            m_txtVip.text = "0";
        }
    }

    /// <summary>
    /// Clears the mail badge locally and in BubbleManager before opening mail, so a later
    /// OnBubbleChanged does not relight it.
    /// </summary>
    void onClickBtnMailHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        m_btnMail.transform.Find("Image").GetComponent<Image>().gameObject.TrySetActive(false);
        BubbleManager.SetBubble("MailNew", false);
        UIManager.PopPanel<PanelMail>(null, true, null, LayerType.POP);
    }

    /// <summary>
    /// Closes the More popup first, in the same way as the help handler.
    /// </summary>
    void onClickBtnSettingHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        m_moreCanvas.TrySetActive(false);
        UIManager.PopPanel<PanelSetting>(null, true, null, LayerType.POP);
    }

    void OnUpdateBuffHandler()
    {

    }

    /// <summary>
    /// Slides the top bar down from 56 units above and the bottom bar up from 111 units below, each
    /// in 0.4 s. The bottom buttons then pop up one by one.
    /// </summary>
    public void showTween()
    {
        m_topTransform.anchoredPosition3D = m_topTweenPos + new Vector3(0, 56, 0);
        TweenPosition.Begin(m_goTop, 0.4f, m_topTweenPos).method = UITweener.Method.EaseOut;

        m_bottomTransform.anchoredPosition3D = m_bottomTweenPos + new Vector3(0, -111, 0);
        TweenPosition.Begin(m_goBottom, 0.4f, m_bottomTweenPos).method = UITweener.Method.EaseOut; ;


        // Disables any button tween still running from a previous show, so the new start positions
        // set below are not overwritten.
        stopBtnTween();



        // Each button starts 130 units low and begins after 0.2 + 0.1 × i seconds. The last of the
        // seven (i = 6) waits 0.8 s.
        float addSpeed = 0.1f;
        int len = m_btnRTList.Count;
        for (int i = 0; i < len; i++)
        {
            m_btnRTList[i].anchoredPosition3D = m_btnPosList[i] + new Vector3(0, -130, 0);
            // Copies into per-iteration locals so each delayed delegate keeps its own button and
            // target, rather than sharing the loop variable.
            GameObject tempGo = m_btnRTList[i].gameObject;
            Vector3 pos = m_btnPosList[i];
            TimerManager.SetTimeOut(0.2f + addSpeed * i, delegate ()
            {
                // The panel may have closed during the delay. In that case the button is left
                // where it is and no tween starts.
                if (IsOpen())
                {
                    // Overshoots 15 units above the rest position in 0.4 s, then settles back onto
                    // it in 0.2 s.
                    TweenPosition t = TweenPosition.Begin(tempGo, 0.4f, pos + new Vector3(0, 15, 0));
                    t.method = UITweener.Method.EaseOut;
                    t.AddOnFinished(() =>
                    {
                        TweenPosition.Begin(tempGo, 0.2f, pos);
                    });
                }
            }, false);
        }


    }

    /// <summary>
    /// Turns off the TweenPosition on each animated button. GameObjectHelper.GetComponent is used
    /// to reach the component on each button.
    /// </summary>
    private void stopBtnTween()
    {
        int len = m_btnRTList.Count;
        for (int i = 0; i < len; i++)
        {
            GameObjectHelper.GetComponent<TweenPosition>(m_btnRTList[i].gameObject).enabled = false;
        }
    }

    /// <summary>
    /// Stops the two bar tweens as well as the button tweens. OnHide calls it so nothing keeps
    /// moving while the panel is hidden.
    /// </summary>
    private void stopTween()
    {
        GameObjectHelper.GetComponent<TweenPosition>(m_goTop).enabled = false;
        GameObjectHelper.GetComponent<TweenPosition>(m_goBottom).enabled = false;
        stopBtnTween();
    }

    /// <summary>
    /// Shows all three frames with the More popup closed, refreshes labels and badges, then plays
    /// resource effects, tweens and data requests.
    /// </summary>
    public override void OnShow()
    {
        m_info_canvas.TrySetActive(true);
        m_top_canvas.TrySetActive(true);
        m_bottom_canvas.TrySetActive(true);
        m_moreCanvas.TrySetActive(false);
        // The Share button is visible only when share_open is set in the server config.
        m_btnShare.gameObject.TrySetActive(GlobalConfig.serverValue.share_open);
        updatePlayerInfo();
        OnBubbleChanged();

        // When m_params holds something other than a VoResInfo[], the method returns here. The
        // tween, the data requests and the activity refresh below are then skipped for this show.
        if (m_params != null && m_params.Length > 0)
        {
            VoResInfo[] resData = m_params as VoResInfo[];
            if (resData == null)
                return;
            ShowResFlyEffect(resData);
        }

        if (Is_firstOpen == false)
        {
            showTween();
        }
        else
        {
            Is_firstOpen = false;
        }

        // Requests fresh bean, box and package data. The box reply arrives later and is rendered
        // through AfterRecviceBoxInf.
        PlayerSystem.Req_fetch_beans(0);
        Singleton<BoxModel>.Instance.ReqBoxData();

        Singleton<PackageModel>.Instance.ReqData();

        // Fills the activity grid right away from the current EventModel state.
        OnUpdateEvent(0);

    }


    /// <summary>
    /// 播报资源
    /// </summary>
    public void ShowResFlyEffect(VoResInfo[] resData)
    {
        // Sets each entry's flight target to the matching currency icon. Coin, bean and cup have
        // their own icons, and every other money type falls back to the coin icon.
        foreach (VoResInfo act in resData)
        {
            switch (act.moneyType)
            {
                case EnumMoney.coin:
                    act.toPos = m_goCoinIcon.transform.position;
                    break;
                case EnumMoney.bean:
                    act.toPos = m_goBeanIcon.transform.position;
                    break;
                case EnumMoney.cup:
                    act.toPos = m_goCupIcon.transform.position;
                    break;
                default:
                    act.toPos = m_goCoinIcon.transform.position;
                    break;
            }
        }
        // Passes the array, now with targets filled in, to the shared fly panel.
        UIManager.ShowResFlyPanel(resData);
    }


    /// <summary>
    /// Returns Vector3.zero until Init has found the icon, so callers get a value rather than an
    /// exception.
    /// </summary>
    public Vector3 CoinIconPos
    {
        get
        {
            if (m_goCoinIcon != null)
            {
                return m_goCoinIcon.transform.position;
            }
            return Vector3.zero;
        }
    }
    public Vector3 BeanIconPos
    {
        get
        {
            if (m_goBeanIcon != null)
            {
                return m_goBeanIcon.transform.position;
            }
            return Vector3.zero;
        }
    }

    /// <summary>
    /// Hides the social record panel along with the hall and freezes every hall tween.
    /// </summary>
    public override void OnHide()
    {
        UIManager.HidePanel<PanelSocialRecord>();
        stopTween();
    }

    public override void OnBack()
    {
    }

    public override void OnDestroy()
    {
    }


    /// <summary>
    /// 宝箱，1秒调用一次，更新倒计时
    /// </summary>
    private float _delta_time = 0;

    /// <summary>
    /// Runs the box countdown once per second. The timer resets to 0 instead of subtracting 1, so a
    /// 1.3 s frame gap loses its extra 0.3 s.
    /// </summary>
    public override void Update()
    {
        _delta_time += Time.deltaTime;
        //  每1秒刷新一次
        if (_delta_time < 1)
        {
            return;
        }
        _delta_time = 0;

        // Nothing is drawn until BoxModel holds at least one box.
        if (Singleton<BoxModel>.Instance.data == null ||  Singleton<BoxModel>.Instance.data.Count == 0)
        {
            return;
        }

        int now_stamp = TimeUtil.GetNowTimeStamp();
        Text txtBox = null;
        Image iCD = null;
        for (int i = 0; i < Singleton<BoxModel>.Instance.data.Count; i++)
        {
            CDBoxData item = Singleton<BoxModel>.Instance.data[i];
            // Medal and flower boxes use their own widgets. Any other type, including TIME, falls
            // through to the time-box widgets.
            if (item.type == EBoxType.MEDAL)
            {
                txtBox = m_textMedalBox;
                iCD = m_medalCDIcon;
            }
            else if (item.type == EBoxType.FLOWER)
            {
                txtBox = m_textRoseBox;
                iCD = m_roseCDIcon;
            }
            else
            {
                txtBox = m_textTimeBox;
                iCD = m_timeCDIcon;
            }
            // Only boxes in state 0 that still report time left count down. The remaining time
            // comes from cd_stamp minus now and is floored at zero.
            if (item.data.nSta == 0 && item.data.nLeftTime > 0)
            {
                int left_second = 0;
                left_second = Math.Max(item.cd_stamp - now_stamp, 0);
                // When the countdown reaches zero, the entry is switched to REWARD locally and
                // redrawn, without waiting for the server.
                if (left_second == 0)
                {
                    item.UpdateData(EBoxState.REWARD, 0);
                    UpdateBoxItem(item);
                }
                else
                {
                    // More than an hour left shows whole hours, so 7300 s gives 7300 / 3600 = 2.
                    // An hour or less is formatted by TimeUtil.FormatTime. The leading spaces
                    // match the "   00:00" placeholder in UpdateBoxItem.
                    txtBox.text = string.Format("   {0}", (left_second > 3600 ? string.Format(">{0}小时", (int)(left_second / 3600)) : TimeUtil.FormatTime(left_second, 1, false, 4)));
                    if (left_second <= 3600)
                    {
                        // In the last hour, the hourglass snaps back to 0° and turns -180° in 0.5
                        // s on each tick.
                        iCD.transform.localEulerAngles = Vector3.zero;
                        iCD.transform.DOLocalRotate(new Vector3(0, 0, -180), 0.5F);
                    }
                }
            }
        }




    }


    /// <summary>
    /// Redraws the boxes from BoxModel. UNKNOW redraws every box; any other type redraws only
    /// entries of that type.
    /// </summary>
    private void UpdateBoxView(EBoxType type)
    {
        if (Singleton<BoxModel>.Instance.data == null || Singleton<BoxModel>.Instance.data.Count == 0)
        {
            return;

        }

        int cd_stamp = 0;

        var values = Singleton<BoxModel>.Instance.data;


        // Also keeps, in the local cd_stamp, the smallest positive cd_stamp among all entries.
        // Zero stamps are skipped.
        for (int i = 0; i < values.Count; i++)
        {
            CDBoxData item = values[i];
            if (type == EBoxType.UNKNOW || values[i].type == type)
            {
                UpdateBoxItem(item);
            }
            if (item.cd_stamp > 0)
            {
                if (cd_stamp == 0 || item.cd_stamp < cd_stamp)
                {
                    cd_stamp = item.cd_stamp;
                }
            }
        }
    }

    /// <summary>
    /// Runs forever once started. Each pass rewinds the transform's tweens, bobs it 6 units with
    /// four 0.2 s yoyo loops (0.8 s), waits 1.5 s, then pauses the bob.
    /// </summary>
    IEnumerator PlayShakeBoxUIAnim(Transform boxTrans)
    {
        while (true)
        {
            boxTrans.DORestart(true);
            var boxTween = boxTrans.DOLocalMove(new Vector3(boxTrans.localPosition.x, boxTrans.localPosition.y + 6, boxTrans.localPosition.z), 0.2F).
                         SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo); // 时间宝箱上下晃动效果

            yield return new WaitForSeconds(1.5F);

            boxTween.Pause<Tween>();
        }
    }


    /// <summary>
    /// Draws one box from its state. The first branch picks the widgets for that type, and the rest
    /// shows the art, label and animation for states 0, 1 and 2.
    /// </summary>
    private void UpdateBoxItem(CDBoxData value)
    {
        Image img_box = null;
        Image img_box_gray = null;
        Image img_cd = null;
        Image img_state = null;
        Text cd = null;
        GameObject goGray = null;
        GameObject exchangeIcon = null;

        if (value.type == EBoxType.FLOWER)
        {
            img_box = m_roseBoxIcon; // roseBox_icon
            img_box_gray = m_roseBoxIconGrayTrans.GetComponent<Image>();
            cd = m_textRoseBox;
            img_cd = m_roseCDIcon;
            img_state = m_roseBoxStateIcon;
            goGray = m_roseBoxIconGrayTrans.gameObject;
            exchangeIcon = exchangeIconGo_roseBox;
        }
        else if (value.type == EBoxType.MEDAL)
        {
            img_box = m_medalBoxIcon;
            img_box_gray = m_medalBoxIconGrayTrans.GetComponent<Image>();
            cd = m_textMedalBox;
            img_cd = m_medalCDIcon;
            img_state = m_medalBoxStateIcon;
            goGray = m_medalBoxIconGrayTrans.gameObject;
            exchangeIcon = exchangeIconGo_medalBox;
        }
        else
        {
            // The time box has no grey wrapper object or exchange icon here. goGray and
            // exchangeIcon stay null, which is why the state branches below touch them only for
            // FLOWER and MEDAL.
            img_box = m_timeBoxIcon;
            img_box_gray = m_timeBoxIconGrayTrans.GetComponent<Image>();
            cd = m_textTimeBox;
            img_cd = m_timeCDIcon;
            img_state = m_timeBoxStateIcon;
        }

        // The sprite is loaded from the box's config line only when the box has a non-zero id and
        // a line. Otherwise the current art is kept.
        if (value.data.nID != 0 && value.line != null)
        {
            img_box_gray.SetSprite(ResourceManager.LoadSprite("Hall", value.line.box_icon));
            img_box.SetSprite(ResourceManager.LoadSprite("Hall", value.line.box_icon));
        }
        

        // State 2 hides the hourglass and highlight and labels the box for exchange. Rose and
        // medal boxes also swap their grey art for the exchange icon.
        if (value.data.nSta == 2)
        {
            if (value.type == EBoxType.FLOWER || value.type == EBoxType.MEDAL)
            {
                goGray.SetActive(false);
                exchangeIcon.SetActive(true);
            }
            img_state.gameObject.TrySetActive(false);
            img_cd.gameObject.TrySetActive(false);
            cd.text = "兑换";

        }
        else if (value.data.nSta == 1)
        {
            if (value.type == EBoxType.FLOWER || value.type == EBoxType.MEDAL)
            {
                goGray.SetActive(true);
                exchangeIcon.SetActive(false);
            }
            img_state.gameObject.TrySetActive(true);
            img_cd.gameObject.TrySetActive(false);
            cd.text = "打开";
        }
        else
        {
            if (value.type == EBoxType.FLOWER || value.type == EBoxType.MEDAL)
            {
                goGray.SetActive(true);
                exchangeIcon.SetActive(false);
            }
            img_state.gameObject.TrySetActive(false);
            img_cd.gameObject.TrySetActive(true);
            cd.text = "   00:00";
        }

        // Openable boxes bounce. Each sequence is created once and restarted on later calls, so
        // repeated redraws do not pile up tweens.
        if (value.data.nSta == 1) // 打开状态播报动效
        {
            if (value.type == EBoxType.TIME)
            {

                if (timeBoxSeq == null)
                {
                    timeBoxSeq = DOTween.Sequence();
                    // The bounce targets are taken from the icon's local position when the
                    // sequence is created. One cycle is four 0.2 s yoyo steps (0.8 s) plus a 0.5 s
                    // return, repeated without end.
                    timeBoxSeq.Append(m_timeBoxIconGrayTrans.DOLocalMove(new Vector3(m_timeBoxIconGrayTrans.localPosition.x, m_timeBoxIconGrayTrans.localPosition.y + 6, m_timeBoxIconGrayTrans.localPosition.z), 0.2F).
                                              SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo)); //持续摆动
                    timeBoxSeq.Append(m_timeBoxIconGrayTrans.DOLocalMove(new Vector3(m_timeBoxIconGrayTrans.localPosition.x, m_timeBoxIconGrayTrans.localPosition.y, m_timeBoxIconGrayTrans.localPosition.z), 0.5F)); // 最后回到原来位置
                    timeBoxSeq.SetLoops(-1, LoopType.Restart);  // 一直做动画 

                }
                else
                {
                    timeBoxSeq.Restart(true);
                }
            }
            else if (value.type == EBoxType.FLOWER)
            {
                if (roseBoxSeq == null)
                {
                    roseBoxSeq = DOTween.Sequence();
                    roseBoxSeq.Append(m_roseBoxIconGrayTrans.DOLocalMove(new Vector3(m_roseBoxIconGrayTrans.localPosition.x, m_roseBoxIconGrayTrans.localPosition.y + 6, m_roseBoxIconGrayTrans.localPosition.z), 0.2F).
                                             SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo)); //持续摆动
                    roseBoxSeq.Append(m_roseBoxIconGrayTrans.DOLocalMove(new Vector3(m_roseBoxIconGrayTrans.localPosition.x, m_roseBoxIconGrayTrans.localPosition.y, m_roseBoxIconGrayTrans.localPosition.z), 0.5F)); // 最后回到原来位置
                    roseBoxSeq.SetLoops(-1, LoopType.Restart);  // 一直做动画 

                }
                else
                {
                    roseBoxSeq.Restart(true);
                }

            }
            else if (value.type == EBoxType.MEDAL)
            {
                if (medalBoxSeq == null)
                {
                    medalBoxSeq = DOTween.Sequence();
                    medalBoxSeq.Append(m_medalBoxIconGrayTrans.DOLocalMove(new Vector3(m_medalBoxIconGrayTrans.localPosition.x, m_medalBoxIconGrayTrans.localPosition.y + 6, m_medalBoxIconGrayTrans.localPosition.z), 0.2F).
                                             SetEase(Ease.Linear).SetLoops(4, LoopType.Yoyo)); //持续摆动
                    medalBoxSeq.Append(m_medalBoxIconGrayTrans.DOLocalMove(new Vector3(m_medalBoxIconGrayTrans.localPosition.x, m_medalBoxIconGrayTrans.localPosition.y, m_medalBoxIconGrayTrans.localPosition.z), 0.5F)); // 最后回到原来位置
                    medalBoxSeq.SetLoops(-1, LoopType.Restart);  // 一直做动画 
                }
                else
                {
                    medalBoxSeq.Restart(true);
                }
            }
        }
    }



    /// <summary>
    /// The code argument is not read. Every call just refills the grid with EventModel's open
    /// activities, and only while the panel is open.
    /// </summary>
    private void OnUpdateEvent(int code)
    {
        if (IsOpen() == false) return;

        _activity_dg.Data = Singleton<EventModel>.Instance.GetOpenActivites();
    }


    /// <summary>
    /// Handles the box data reply. It redraws every box, then sets each icon's fill to the fraction
    /// of the wait already passed and tweens it to full over the remaining seconds.
    /// </summary>
    public void AfterRecviceBoxInf()
    {
        UpdateBoxView(EBoxType.UNKNOW);


        for (int i = 0; i < Singleton<BoxModel>.Instance.data.Count; i++)
        {
            BoxLine line = ConfigManager.GetConfig<Configtb_box>().GetLine(Singleton<BoxModel>.Instance.data[i].data.nID);
            float offset = 0;
            // The fraction is (time − left) / time. A 600 s box with 150 s left gives 0.75 and
            // fills the rest over 150 s. Without a config line it stays 0.
            if (line != null)
                offset = (float)(line.time - Singleton<BoxModel>.Instance.data[i].data.nLeftTime) / line.time;

            // Clamping keeps the fill inside 0..1 when the server's left time is larger than the
            // configured total, or negative.
            offset = Mathf.Clamp(offset, 0, 1);

            // nType 1, 2 and 3 select the time, rose and medal icons. The same numbering is used
            // in AfterRecFetchTimeBoxReward.
            if (Singleton<BoxModel>.Instance.data[i].data.nType == 1)
            {
                m_timeBoxIcon.fillAmount = offset;
                m_timeBoxIcon.DOFillAmount(1, Singleton<BoxModel>.Instance.data[i].data.nLeftTime).SetEase(Ease.Linear);
            }
            else if (Singleton<BoxModel>.Instance.data[i].data.nType == 2)
            {
                m_roseBoxIcon.fillAmount = offset;
                m_roseBoxIcon.DOFillAmount(1, Singleton<BoxModel>.Instance.data[i].data.nLeftTime).SetEase(Ease.Linear);
            }
            else if (Singleton<BoxModel>.Instance.data[i].data.nType == 3)
            {
                m_medalBoxIcon.fillAmount = offset;
                m_medalBoxIcon.DOFillAmount(1, Singleton<BoxModel>.Instance.data[i].data.nLeftTime).SetEase(Ease.Linear);
            }
        }


    }

    /// <summary>
    /// Handles a box fetch reply. Replies whose code fails CheckNcode are dropped. nOpt 1 plays the
    /// box flight animation; any other option stops the box's bounce once a reward is present.
    /// </summary>
    public void AfterRecFetchTimeBoxReward(rec_fetch_time_box_reward rmo)
    {
        if (ProtoBufUtil.CheckNcode(rmo.nCode) == false)
            return;

        if (rmo.nOpt == 1)
        {
            // The flight image shows the box's configured icon and starts at world origin.
            boxTweenTrans.gameObject.SetActive(true);
            BoxLine line = ConfigManager.GetConfig<Configtb_box>().GetLine(rmo.nID);
            if (line != null)
            {
                boxTweenTrans.GetComponent<Image>().SetSprite(ResourceManager.LoadSprite("Hall", line.box_icon));
            }

            // Magic做法，看效果：现在宝箱收取做合图动画被隐蔽了，（所以都默认化将灰色状态更改会彩色）这样至少合图动画看起来也是彩色宝箱~~
            boxTweenTrans.position = Vector3.zero;
            // Only types 2 and 3 get a flight. For those, the target box is shown in colour while
            // the image travels to it over 0.8 s, then goes grey again as the image hides.
            switch (rmo.nType)
            {
                case 2: // 花卉宝箱
                    MyUtil.SetNormalShader(m_roseBoxIconGrayTrans.GetComponent<Image>());
                    boxTweenTrans.DOMove(m_roseBoxIconGrayTrans.position, 0.8F).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        boxTweenTrans.gameObject.SetActive(false);
                        MyUtil.SetGrayShader(m_roseBoxIconGrayTrans.GetComponent<Image>());
                    });
                    break;
                case 3: // 奖牌宝箱
                    MyUtil.SetNormalShader(m_medalBoxIconGrayTrans.GetComponent<Image>());
                    boxTweenTrans.DOMove(m_medalBoxIconGrayTrans.position, 0.8F).SetEase(Ease.Linear).OnComplete(() =>
                    {
                        boxTweenTrans.gameObject.SetActive(false);
                        MyUtil.SetGrayShader(m_medalBoxIconGrayTrans.GetComponent<Image>());
                    });
                    break;
            }
        }
        else
        {
            // An empty or null reward list leaves the bounce running.
            if (rmo.nReward == null || rmo.nReward.Count == 0)
                return;
            switch (rmo.nType)
            {
                case 1:
                    // Pauses that box's bounce and puts its icon back at the fixed rest position
                    // (0, -7.3, 0), since a pause can stop it partway up.
                    timeBoxSeq.Pause<Sequence>();
                    m_timeBoxIconGrayTrans.localPosition = new Vector3(0, -7.3F, 0);
                    break;
                case 2:
                    roseBoxSeq.Pause<Sequence>();
                    m_roseBoxIconGrayTrans.localPosition = new Vector3(0, -7.3F, 0);
                    break;
                case 3:
                    medalBoxSeq.Pause<Sequence>();
                    m_medalBoxIconGrayTrans.localPosition = new Vector3(0, -7.3F, 0);
                    break;
            }
        }
    }

    /// <summary>
    /// Every activity message, whether info, open or close, refreshes the full grid. OnUpdateEvent
    /// does not use the id passed in.
    /// </summary>
    void Rec_activity_inf(rec_activity_inf rmo)
    {
        OnUpdateEvent(0);
    }

    void Rec_activity_open(rec_activity_open rmo)
    {
        OnUpdateEvent((int)rmo.nID);
    }
    void Rec_activity_close(rec_activity_close rmo)
    {
        OnUpdateEvent((int)rmo.nID);
    }
}
