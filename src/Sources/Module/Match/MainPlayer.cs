/*
 * Drives the local player's seat in a dice-calling match. It binds the seat's UI children and
 * turns taps, presses and vertical drags into a pending call of dice count and face. Calls, open
 * requests and double-stake choices go out through WorldManager and NetLayer. SetGO must run
 * before most other members, since it resolves the child references, binds MainPlayerController
 * and wires input; Release unwires input and clears the static singleton. The pending call lives
 * in PlayerDiceNum and PlayerDicePoint, whose setters refresh the buttons, and dragCallPoint, the
 * list selections and showAutoCallPoint clamp into them before refreshing the hint. Update ticks a
 * once-per-second countdown for the double prompt and hides the chat bubble after its deadline,
 * while the Action methods show result, streak, stage and reward feedback.
 */
using protobuf;
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
public class MainPlayer : BasePlayer
{
    /// <summary>
    /// Lift applied to the dice icon while it is pressed and opening is allowed; setDiceIconPos
    /// adds it to m_diceIconPos, so a rest position of (0,44,0) becomes (0,56,0).
    /// </summary>
    private Vector3 m_diceIconPressOffset = new Vector3(0, 12.0f, 0);

    /// <summary>
    /// Set by the constructor and cleared in Release; the call and double handlers change status
    /// through it, so it refers to the last constructed instance until that instance is released.
    /// </summary>
    public static MainPlayer singleton;
    /// <summary>
    /// Controller component fetched from the seat object in SetGO and bound back to this player;
    /// Release releases it and drops the reference.
    /// </summary>
    protected MainPlayerController m_kMPC;
    private GameObject m_dice;
    private GameObject m_roleInfo;
    private GameObject m_playerControl;
    private GameObject m_playerAdd;
    private GameObject m_tipsPos;

    private GameObject m_listNum;
    private GameObject m_listPoint;
    private Vector3 m_listNumPos;
    private Vector3 m_listPointPos;

    private GameObject m_itemNum;
    private GameObject m_itemPoint;

    private DataGrid m_gridNum;
    private DataGrid m_gridPoint;

    private Image m_imgDiceIcon;
    private GameObject m_diceInfo;
    private Text m_txtDiceName;
    private GameObject m_diceName;
    private RoleHeadItem m_roleHead;
    private Image m_imgRankIcon;
    private Text m_txtChipNum;
    private Text m_txtRoleName;
    private Text m_txtClub;
    private Image m_imgClubDuty;

    private GameObject m_bgLight;
    private Transform m_effect;

    private GameObject m_btnChipAdd;

    private GameObject m_btnNum;
    private Text m_btnNumText;
    private GameObject m_btnNumTips;

    private GameObject m_btnPoint;
    private Image m_btnPointIcon;

    private GameObject m_btnCall;
    private Text m_txtTips;
    private GameObject m_pointTips;
    private GameObject m_shakeTips;
    private GameObject m_doubleTips;

    private GameObject m_pressTip;
    private Text m_txtPressAdd;
    private Text m_txtPressSub;
    private Image m_imgPressAdd;
    private Image m_imgPressSub;
    private Vector2 m_btnNumPos;
    private Vector2 m_btnPointPos;
    private GameObject m_btnYes;
    private GameObject m_btnNo;
    private Text m_txtAddTips;

    /// <summary>
    /// Seconds left on the double-stake countdown, with -1 meaning none is running. Update
    /// decrements it about once a second and calls addAntesTimeOutDeal when it reaches 0.
    /// </summary>
    private int m_antesAddTime = -1;
    /// <summary>
    /// Last streak count drawn by ActionShowKeepWinTips. It starts at -1 so the first streak above
    /// 1 is drawn, and a repeat of the same count is skipped.
    /// </summary>
    private int m_lastWin = -1;
    private int m_playerDiceNum;
    /// <summary>
    /// Dice count of the call being prepared. Setting it writes the count onto the count button. If
    /// 1s have been called, the count reaches the room's current count and the chosen face is 1,
    /// the face is switched to WorldManager's getPointWithMaxNum result. The break-one badge is
    /// then rechecked.
    /// </summary>
    public int PlayerDiceNum
    {
        get { return m_playerDiceNum; }
        set
        {
            m_playerDiceNum = value;
            m_btnNumText.text = "" + m_playerDiceNum;
            if (WorldManager.singleton.OnePointCalled && m_playerDiceNum >= WorldManager.singleton.RoomCurDiceNum && m_playerDicePoint == 1)
            {
                PlayerDicePoint = WorldManager.singleton.getPointWithMaxNum();
            }
            CheckBreakOneTips();
        }
    }

    /// <summary>
    /// Shows the count button's badge when 1s were called, a call exists (room count not 0) and the
    /// pending count is at least double the room count; otherwise it hides it. Example: with room
    /// count 5 and 1s called, a pending 10 shows it and 9 hides it.
    /// </summary>
    public void CheckBreakOneTips()
    {
        if (WorldManager.singleton.OnePointCalled && WorldManager.singleton.RoomCurDiceNum != 0)
        {
            if (m_playerDiceNum >= WorldManager.singleton.RoomCurDiceNum * 2)
            {
                ExtendFuncHelper.TrySetActive(m_btnNumTips, true);
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_btnNumTips, false);
            }
        }
        else
        {
            ExtendFuncHelper.TrySetActive(m_btnNumTips, false);
        }
    }

    private int m_playerDicePoint;
    /// <summary>
    /// Face of the call being prepared. Setting it loads the icon named "point_s_" plus the value
    /// onto the face button, so the value is kept between 1 and 6 by the callers that wrap it.
    /// </summary>
    public int PlayerDicePoint
    {
        get { return m_playerDicePoint; }
        set
        {
            m_playerDicePoint = value;
            ExtendFuncHelper.SetSprite(m_btnPointIcon, ResourceManager.LoadSprite(AtlasName.ICON, "point_s_" + m_playerDicePoint));
        }
    }

    private GameObject m_imgTimeBar;
    private Image m_imgTimeBar1;
    private Image m_imgTimeBar2;
    private Image m_imgTimeBar3;
    private Image m_imgSecond;

    private GameObject m_forceOpenTips;
    private Text m_txtForceOpenTips;
    private Text m_txtGainChipTips;
    private GameObject m_diceTypeTips;
    private Image m_imgDiceType;
    private GameObject m_diceTypeTipsTxt;
    private Text m_txtDiceTypeTipsTxt;
    private GameObject m_tipsGuess;
    private Image m_imgTipsGuess;
    private Text m_textOpenText;
    private Image m_tipsStatus;
    private Image m_chat_bg;
    private Text m_chat_txt;
    private MotionText m_chat_mo;
    /// <summary>
    /// Time.time after which the chat bubble is hidden, with 0 meaning nothing is pending.
    /// OnGameMsgChanged sets it 5 seconds ahead and Update clears it once passed.
    /// </summary>
    private float m_deadline;

    /// <summary>
    /// True once the player picked a face by hand, from the list or a drag. showAutoCallPoint then
    /// keeps that face instead of replacing it, and a reset with count 0 clears the flag.
    /// </summary>
    private bool m_isChangePoint;
    private GameObject m_itemChipNum;
    private GameObject m_contentChipNum;
    private DataGrid m_gridChipNum;
    private RectTransform m_numChipRTran;
    /// <summary>
    /// Last formatted chip string pushed to the chip-digit grid; UpdateChipRank rebuilds the grid
    /// only when the new formatted text differs from this.
    /// </summary>
    private string m_numStr;
    /// <summary>
    /// Rest position of the dice icon, captured in showPlayerInfo after the tool offset is applied;
    /// press, drag and release all place the icon relative to it.
    /// </summary>
    private Vector3 m_diceIconPos;
    private Image m_teamIcon;
    private Image m_kickIcon;
    /// <summary>
    /// Mode-dependent chip thresholds filled by Init. Free and team modes read them from system
    /// params; other modes set ChangeChipLimit and TeamSupportCondition to 0 and leave
    /// ChangeChipMax at its default of 0.
    /// </summary>
    private int ChangeChipLimit;
    private int ChangeChipMax;
    private int TeamSupportCondition;
    private GameObject m_goHelping;
    private GameObject m_keepWinTips;
    private GameObject m_winTipsTxt;
    private GameObject m_winTipsGod;
    private Image m_winTipsNum;
    private GameObject m_clickHideArea;
    private Image m_tipsCharge;
    private Text m_txtTipsCharge;
    private Text m_txtActive;
    private GameObject m_goActive;
    private Text m_txtStagePoint;
    private GameObject m_goStagePoint;
    private Text m_txtCharmActive;
    private GameObject m_goCharmActive;
    /// <summary>
    /// Accumulates frame time so Update runs its countdown step about once a second: once it
    /// exceeds 1 it is reset to 0 and the countdown advances.
    /// </summary>
    private float m_timeClick;
    private int lockTimeId;
    private float lastCallPointTime;
    /// <summary>
    /// Phase timer for the last-five-seconds blink in UpdateCallPointTime. Below 0.5 the light and
    /// digit show, from 0.5 both hide, and at 1 or more the alarm plays and the phase restarts at
    /// 0.
    /// </summary>
    private float callClickTime;
    /// <summary>
    /// Activity value at the last gain popup, seeded in SetGO from the account data;
    /// ShowGainActiveEffect shows the difference from it and then moves it forward.
    /// </summary>
    private int m_lastActive;

    /// <summary>
    /// Registers this instance as the singleton before Init, so the mode-specific thresholds are
    /// set up during construction.
    /// </summary>
    public MainPlayer()
    {
        singleton = this;
        Init();
    }

    /// <summary>
    /// Reads the game mode once; the thresholds set here are used by the chip add button,
    /// UpdateChipRank and buyChip.
    /// </summary>
    protected override void Init()
    {
        base.Init();
        switch(WorldManager.GameMode)
        {
            case EnumGameMode.free:
                ChangeChipLimit = Configtb_system_param.FreeChangeChipLimit;
                ChangeChipMax = Configtb_system_param.FreeChangeChipMax;
                TeamSupportCondition = 0;
                break;
            case EnumGameMode.team:
                ChangeChipLimit = Configtb_system_param.TeamChangeChipLimit;
                ChangeChipMax = Configtb_system_param.TeamChangeChipMax;
                TeamSupportCondition = Configtb_system_param.TeamSupportCondition;
                break;
            default:
                TeamSupportCondition = 0;
                ChangeChipLimit = 0;
                break;
        }
    }

    /// <summary>
    /// Unhooks input and chat listeners before the base release, so no handler fires on a torn-down
    /// seat. The controller is released, and both it and the singleton are cleared.
    /// </summary>
    public override void Release(bool releaseGO)
    {
        RemoveEvent();
        if (m_kMPC != null)
        {
            m_kMPC.Release();
        }
        m_kMPC = null;

        singleton = null;
        base.Release(releaseGO);
    }

    /// <summary>
    /// Nothing is loaded here; the seat's UI objects arrive through SetGO.
    /// </summary>
    public override void LoadRes()
    { }

    /// <summary>
    /// Resolves the seat's UI by fixed child paths, so a renamed prefab child makes its Find return
    /// null and the following .gameObject or GetComponent throws. The order at the end matters. Old
    /// handlers are removed before InitEvent so a second SetGO does not stack a second set of
    /// listeners, and ResetStatus and showPlayerInfo run last because they read the fields resolved
    /// above.
    /// </summary>
    public override void SetGO(GameObject go, bool resetAlpha = false)
    {
        base.SetGO(go, resetAlpha);

        m_dice = m_kTrans.Find("Dice").gameObject;
        // Also stored in m_kDice, the inherited field for the dice object.
        m_kDice = m_dice;
        m_roleInfo = m_kTrans.Find("RoleInfo").gameObject;
        m_playerControl = m_kTrans.Find("PlayerControl").gameObject;
        m_playerAdd = m_kTrans.Find("PlayerAdd").gameObject;
        m_tipsPos = m_kTrans.Find("TipsPos").gameObject;

        ExtendFuncHelper.TrySetActive(m_dice, true);
        ExtendFuncHelper.TrySetActive(m_roleInfo, true);
        ExtendFuncHelper.TrySetActive(m_playerControl, true);
        ExtendFuncHelper.TrySetActive(m_playerAdd, true);
        ExtendFuncHelper.TrySetActive(m_tipsPos, true);

        ExtendFuncHelper.TrySetActive(m_playerControl.transform.Find("ListMask").gameObject, true);
        m_listNum = m_playerControl.transform.Find("ListMask/ListNum").gameObject;
        m_itemNum = m_listNum.transform.Find("Content/NumGrid/ItemNum").gameObject;
        ExtendFuncHelper.TrySetActive(m_itemNum, false);

        m_listPoint = m_playerControl.transform.Find("ListMask/ListPoint").gameObject;
        m_itemPoint = m_listPoint.transform.Find("ItemPoint").gameObject;
        ExtendFuncHelper.TrySetActive(m_itemPoint, false);

        m_gridNum = GameObjectHelper.GetComponent<DataGrid>(m_listNum.transform.Find("Content/NumGrid").gameObject);
        m_gridPoint = GameObjectHelper.GetComponent<DataGrid>(m_listPoint);

        m_clickHideArea = m_playerControl.transform.Find("ClickHideArea").gameObject;

        // Resting anchored positions of the two lists; showListNum and showListPoint start each
        // list 120 units below these and tween it up.
        m_listNumPos = new Vector3(32, -14, 0);
        m_listPointPos = new Vector3(22, -14, 0);

        // The count grid loops its items and does not select the first row by itself, so a value
        // is taken only when a row is tapped, which calls OnGridNumSelected.
        m_gridNum.SetItemClickSound("back");
        m_gridNum.SetItemRender(m_itemNum, typeof(ItemBattleNum));
        m_gridNum.autoSelectFirst = false;
        m_gridNum.onItemSelected = OnGridNumSelected;
        m_gridNum.useLoopItems = true;

        m_gridPoint.SetItemClickSound("back");
        m_gridPoint.SetItemRender(m_itemPoint, typeof(ItemBattlePoint));
        m_gridPoint.autoSelectFirst = false;
        m_gridPoint.onItemSelected = OnGridPointSelected;

        // Both lists and the double-stake prompt start hidden, and the -1 also clears any
        // countdown.
        showListNum(false);
        showListPoint(false);
        showAntesAdd(false, true, -1);

        //dice
        Transform diceTs = m_dice.transform;
        m_imgDiceIcon = diceTs.Find("DiceIcon").GetComponent<Image>();
        m_diceInfo = diceTs.Find("DiceInfo").gameObject;
        m_txtDiceName = diceTs.Find("DiceName/Text").GetComponent<Text>();
        m_diceName = diceTs.Find("DiceName").gameObject;

        //info
        Transform infoTs = m_roleInfo.transform;
        m_roleHead = GameObjectHelper.GetComponent<RoleHeadItem>(infoTs.Find("RoleIcon/avatar").gameObject);
        m_imgRankIcon = infoTs.Find("ChipInfo/ImgRank").GetComponent<Image>();
        m_txtRoleName = infoTs.Find("TxtName").GetComponent<Text>();
        m_txtClub = infoTs.Find("TxtClub").GetComponent<Text>();
        m_imgClubDuty = infoTs.Find("DutyIcon").GetComponent<Image>();
        m_bgLight = infoTs.Find("BgLight").gameObject;
        ExtendFuncHelper.TrySetActive(m_bgLight, false);

        m_btnChipAdd = infoTs.Find("ChipInfo/BtnAdd").gameObject;
        // The chip add button is hidden while the tutorial guide runs.
        ExtendFuncHelper.TrySetActive(m_btnChipAdd, !GuideManager.IsGuiding());

        m_contentChipNum = infoTs.Find("ChipInfo/NumGrid").gameObject;
        m_numChipRTran = ExtendFuncHelper.GetRectTransform(m_contentChipNum);
        m_itemChipNum = infoTs.Find("ChipInfo/NumGrid/Item").gameObject;
        m_gridChipNum = GameObjectHelper.GetComponent<DataGrid>(m_contentChipNum);
        ExtendFuncHelper.TrySetActive(m_itemChipNum, false);
        m_gridChipNum.SetItemRender(m_itemChipNum, typeof(ItemNum));

        m_imgTimeBar = infoTs.Find("RoleIcon/ImgTimeBar").gameObject;
        m_imgTimeBar1 = infoTs.Find("RoleIcon/ImgTimeBar/ImgTimeBarBack").GetComponent<Image>();
        m_imgTimeBar2 = infoTs.Find("RoleIcon/ImgTimeBar/ImgTimeBarMiddle").GetComponent<Image>();
        m_imgTimeBar3 = infoTs.Find("RoleIcon/ImgTimeBar/ImgTimeBarFront").GetComponent<Image>();
        m_imgSecond = infoTs.Find("RoleIcon/ImgTimeBar/ImgSecond").GetComponent<Image>();

        m_teamIcon = infoTs.Find("TeamIcon").GetComponent<Image>();

        m_kickIcon = infoTs.Find("KickIcon").GetComponent<Image>();
        ExtendFuncHelper.TrySetActive(m_kickIcon.gameObject, false);
        m_goHelping = infoTs.Find("ImgHelp").gameObject;
        ExtendFuncHelper.TrySetActive(m_goHelping, false);

        m_keepWinTips = infoTs.Find("KeepWinTips").gameObject;
        m_winTipsNum = infoTs.Find("KeepWinTips/ImgNum").GetComponent<Image>();
        m_winTipsTxt = infoTs.Find("KeepWinTips/ImgTxt").gameObject;
        m_winTipsGod = infoTs.Find("KeepWinTips/ImgGod").gameObject;
        m_effect = m_kTrans.Find("RoleInfo/Effect");

        //player control
        Transform playerCtrlTran = m_playerControl.transform;
        m_btnNum = playerCtrlTran.Find("BtnNum").gameObject;
        m_btnNumPos = ExtendFuncHelper.GetRectTransform(m_btnNum).anchoredPosition;
        m_btnNumText = m_btnNum.transform.Find("Text").GetComponent<Text>();
        m_btnNumTips = m_btnNum.transform.Find("BreakOne").gameObject;
        m_btnPoint = playerCtrlTran.Find("BtnPoint").gameObject;
        m_btnPointPos = ExtendFuncHelper.GetRectTransform(m_btnPoint).anchoredPosition;
        m_btnPointIcon = m_btnPoint.transform.Find("Point").GetComponent<Image>();
        m_btnCall = playerCtrlTran.Find("BtnCall").gameObject;
        m_txtTips = playerCtrlTran.Find("TxtTips").GetComponent<Text>();
        m_pointTips = playerCtrlTran.Find("TxtPointTips").gameObject;
        m_shakeTips = playerCtrlTran.Find("TxtShakeTips").gameObject;
        m_doubleTips = playerCtrlTran.Find("TxtDoubleTips").gameObject;
        m_pressTip = playerCtrlTran.Find("PressTip").gameObject;
        ExtendFuncHelper.TrySetActive(m_pressTip, false);
        m_txtPressAdd = m_pressTip.transform.Find("ImgAdd/Text").GetComponent<Text>();
        m_txtPressSub = m_pressTip.transform.Find("ImgSub/Text").GetComponent<Text>();
        m_imgPressAdd = m_pressTip.transform.Find("ImgAdd").GetComponent<Image>();
        m_imgPressSub = m_pressTip.transform.Find("ImgSub").GetComponent<Image>();

        //play add antes
        m_btnYes = m_playerAdd.transform.Find("BtnYes").gameObject;
        m_btnNo = m_playerAdd.transform.Find("BtnNo").gameObject;
        m_txtAddTips = m_playerAdd.transform.Find("TxtAddTips").GetComponent<Text>();

        m_kMPC = GameObjectHelper.GetComponent<MainPlayerController>(m_kGo);
        m_kMPC.BindPlayer(this);

        m_forceOpenTips = m_kTrans.Find("ForceOpenTips").gameObject;
        m_txtForceOpenTips = m_forceOpenTips.transform.Find("Text").GetComponent<Text>();
        m_txtGainChipTips = m_kTrans.Find("GainChipTips").GetComponent<Text>();
        ExtendFuncHelper.TrySetActive(m_txtGainChipTips.gameObject, false);

        m_diceTypeTips = m_kTrans.Find("DiceTypeTips").gameObject;
        m_imgDiceType = m_diceTypeTips.transform.Find("Img").GetComponent<Image>();
        m_diceTypeTipsTxt = m_kTrans.Find("DiceTypeTipsTxt").gameObject;
        m_txtDiceTypeTipsTxt = m_kTrans.Find("DiceTypeTipsTxt/Text").GetComponent<Text>();

        m_tipsGuess = m_kTrans.Find("TipsGuess").gameObject;
        m_imgTipsGuess = m_tipsGuess.transform.Find("Img").GetComponent<Image>();
        m_textOpenText = m_kTrans.Find("Dice/DiceIcon/OpenText").GetComponent<Text>();
        m_tipsStatus = m_kTrans.Find("TipsStatus").GetComponent<Image>();
        ExtendFuncHelper.TrySetActive(m_tipsStatus.gameObject, false);

        m_chat_bg = m_kTrans.Find("chat_bg").GetComponent<Image>();
        m_chat_txt = m_kTrans.Find("chat_txt").GetComponent<Text>();
        // MotionText is added only if missing, so repeated SetGO calls on the same object reuse
        // the existing component.
        m_chat_mo = ExtendFuncHelper.AddMissingComponent<MotionText>(m_kTrans.Find("chat_txt").gameObject);
        ExtendFuncHelper.TrySetActive(m_chat_bg.gameObject, false);
        ExtendFuncHelper.TrySetActive(m_chat_txt.gameObject, false);
        m_deadline = 0;

        //充值提示
        m_tipsCharge = m_kTrans.Find("ChargeTips/Tips").GetComponent<Image>();
        m_txtTipsCharge = m_kTrans.Find("ChargeTips/Tips/Text").GetComponent<Text>();

        //活跃度
        m_txtActive = m_kTrans.Find("GainActive/Text").GetComponent<Text>();
        m_goActive = m_kTrans.Find("GainActive").gameObject;
        ExtendFuncHelper.TrySetActive(m_goActive, false);

        //段位分
        m_txtStagePoint = m_kTrans.Find("GainStagePoint/Text").GetComponent<Text>();
        m_goStagePoint = m_kTrans.Find("GainStagePoint").gameObject;
        ExtendFuncHelper.TrySetActive(m_goStagePoint, false);

        m_txtCharmActive = m_kTrans.Find("CharmActive/Text").GetComponent<Text>();
        m_goCharmActive = m_kTrans.Find("CharmActive").gameObject;
        ExtendFuncHelper.TrySetActive(m_goCharmActive, false);

        // Baseline for the activity popup, taken when the seat is set up.
        m_lastActive = PlayerSystem.playerData.nActivity;

        showTipsCharge(false);

        // Old click, drag and up/down handler components are cleared first so InitEvent attaches a
        // single set.
        RemoveEvent();
        InitEvent();
        ResetStatus();
        showPlayerInfo();
    }

    /// <summary>
    /// Does nothing until both the seat object and the player data exist. Tool 0 places the dice
    /// icon at a fixed (0,44,0). Other tools use the item config's OffsetPos when it has at least
    /// three values. The resulting position is saved as m_diceIconPos before SetNativeSize.
    /// </summary>
    public override void showPlayerInfo()
    {
        if (m_kGo != null && m_playerData != null)
        {
            if (m_playerData.nTool == 0)
            {
                m_imgDiceIcon.rectTransform.anchoredPosition3D = new Vector3(0, 44, 0);
                ExtendFuncHelper.SetSprite(m_imgDiceIcon, ResourceManager.LoadDiceIcon((int)m_playerData.nTool, true));
            }
            else
            {
                Configtb_itemLine itemLine = ConfigManager.GetConfig<Configtb_item>().GetLine((int)m_playerData.nTool);
                if (itemLine != null)
                {
                    ExtendFuncHelper.SetSprite(m_imgDiceIcon, ResourceManager.LoadDiceIcon(itemLine.Icon, true));

                    // OffsetPos needs x, y and z; a shorter array leaves the icon where it already
                    // was.
                    if (itemLine.OffsetPos != null && itemLine.OffsetPos.Length > 2)
                    {
                        m_imgDiceIcon.rectTransform.anchoredPosition3D = new Vector3(itemLine.OffsetPos[0], itemLine.OffsetPos[1], itemLine.OffsetPos[2]);
                    }
                }
            }

            m_diceIconPos = m_imgDiceIcon.rectTransform.anchoredPosition3D;
            m_imgDiceIcon.SetNativeSize();

            // The VIP check reads the logged-in account's data, and the name is cut by
            // CutString(10) before any coloring.
            if (PlayerSystem.playerData.nVip > 0)
            {
                m_txtRoleName.text = m_playerData.nName.CutString(10).FomatStringColor("'#FF0000'");
            }
            else
            {
                m_txtRoleName.text = m_playerData.nName.CutString(10);
            }

            // Sex 0 with a girl privilege level above 0 gets the privilege frame for the
            // highlight; every other player gets the default frame.
            if (m_playerData.nSex == 0 && m_playerData.nGirlPrivil > 0)
            {
                ExtendFuncHelper.SetSprite(m_bgLight.GetComponent<Image>(), ResourceManager.LoadSprite(AtlasName.Common, "privilege_girl_box"));
            }
            else
            {
                ExtendFuncHelper.SetSprite(m_bgLight.GetComponent<Image>(), ResourceManager.LoadSprite(AtlasName.Common, "delect_List_n"));
            }

            m_roleHead.data = new CDRoleHead(m_playerData.nIcon, (int)m_playerData.nSex, (int)m_playerData.nStage);
            if (m_playerData.nTeamID == 0)
            {
                ExtendFuncHelper.TrySetActive(m_teamIcon.gameObject, false);
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_teamIcon.gameObject, false);//不显示队伍头像
                ExtendFuncHelper.SetSprite(m_teamIcon, ResourceManager.LoadTeamIcon(m_playerData.nTeamID == (int)WorldManager.SelfTeam));
            }
            // Effect, chip digits and streak badge are refreshed from the same data, and the
            // streak call passes nConWins so the badge matches the player's current wins.
            UpdateEffect();
            UpdateChipRank();
            ActionShowKeepWinTips((int)m_playerData.nConWins);

            showPlayerClubInfo();
        }
    }

    /// <summary>
    /// Writes the club name and a duty badge. Duty 0 or 10 hides the badge; any other value loads
    /// the sprite named by appending the duty number, so duty 2 loads "club_president2".
    /// </summary>
    public override void showPlayerClubInfo()
    {   
        if (m_txtClub == null)
        {
            return;
        }

        m_txtClub.text = m_playerData.nGangName;
        if (m_playerData.nGangDuty == 0 || m_playerData.nGangDuty == 10)
        {
            ExtendFuncHelper.TrySetActive(m_imgClubDuty.gameObject, false);
        }
        else
        {
            ExtendFuncHelper.TrySetActive(m_imgClubDuty.gameObject, true);
            ExtendFuncHelper.SetSprite(m_imgClubDuty, ResourceManager.LoadSprite(AtlasName.Common, "club_president" + m_playerData.nGangDuty));
        }
    }
   
	// ---------------- event --------------
	private void RemoveEvent()
    {
        // Destroys every handler component that InitEvent adds and drops the chat listener. SetGO
        // and Release both call this, so the component lists here and in InitEvent must stay
        // matched.
        m_btnCall.DestroyComponent<UGUIClickHandler>();
        m_btnNo.DestroyComponent<UGUIClickHandler>();
        m_btnNum.DestroyComponent<UGUIClickHandler>();
        m_btnPoint.DestroyComponent<UGUIClickHandler>();
        m_btnYes.DestroyComponent<UGUIClickHandler>();
        m_dice.DestroyComponent<UGUIDragHandler>();
        m_dice.DestroyComponent<UGUIClickHandler>();
        m_dice.DestroyComponent<UGUIUpDownHandler>();
        m_btnNum.DestroyComponent<UGUIUpDownHandler>();
        m_btnNum.DestroyComponent<UGUIDragHandler>();
        m_btnPoint.DestroyComponent<UGUIUpDownHandler>();
        m_btnPoint.DestroyComponent<UGUIDragHandler>();
        m_btnChipAdd.DestroyComponent<UGUIClickHandler>();
        m_clickHideArea.DestroyComponent<UGUIClickHandler>();
        GameDispatcher.RemoveEventListener<CDChatMsg>(EventName.chat_game_msg_changed, OnGameMsgChanged);
    }

    /// <summary>
    /// Taps on the count and face buttons toggle their lists, a press on them shows the arrow tip,
    /// and a vertical drag steps the value. On the dice, pressing lifts the icon, dragging moves
    /// it, and a long upward drag or a double tap tries to open. Chat messages go to
    /// OnGameMsgChanged.
    /// </summary>
    public void InitEvent()
    {
        UGUIClickHandler.Get(m_btnCall).onPointerClick += onClickBtnCallHandler;
        UGUIClickHandler.Get(m_btnNo).onPointerClick += onClickBtnNoHandler;
        UGUIClickHandler.Get(m_btnNum, "back").onPointerClick += onClickBtnNumHandler;
        UGUIClickHandler.Get(m_btnPoint, "back").onPointerClick += onClickBtnPointHandler;
        UGUIClickHandler.Get(m_btnYes).onPointerClick += onClickBtnYesHandler;
        UGUIDragHandler.Get(m_dice).onEndDrag += onEndDragHandler;
        UGUIDragHandler.Get(m_dice).onDrag += onDragDiceHandler;
        UGUIUpDownHandler.Get(m_dice).onPointerDown += onDiceDownHandler;
        UGUIUpDownHandler.Get(m_dice).onPointerUp += onDiceUpHander;
        UGUIClickHandler.Get(m_dice, "openDice").onDoublePointerClick += onDoubleClickDiceHandler;

        UGUIUpDownHandler.Get(m_btnNum).onPointerDown += onBtnNumDownHandler;
        UGUIDragHandler.Get(m_btnNum).onEndDrag += onBtnNumEndDragHandler;
        UGUIDragHandler.Get(m_btnNum).onDrag += onBtnPressDragHandler;
        UGUIDragHandler.Get(m_btnPoint).onDrag += onBtnPressDragHandler;

        UGUIUpDownHandler.Get(m_btnPoint).onPointerDown += onBtnPointDownHandler;
        UGUIDragHandler.Get(m_btnPoint).onEndDrag += onBtnPointEndDragHandler;

        UGUIClickHandler.Get(m_btnChipAdd).onPointerClick += onClickBtnChipAddHandler;
        UGUIClickHandler.Get(m_clickHideArea).onPointerClick += onClickHideArea;

        GameDispatcher.AddEventListener<CDChatMsg>(EventName.chat_game_msg_changed, OnGameMsgChanged);
    }

    /// <summary>
    /// A tap on the hide area, which is shown behind an open list, closes both lists.
    /// </summary>
    private void onClickHideArea(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        showListNum(false);
        showListPoint(false);
    }

    /// <summary>
    /// Moves the arrow tip with a vertical drag on the count or face button. The drag height h
    /// picks the arrow to show, or both at exactly 0. Past ±50, h snaps to ±65, so a drag of 70
    /// puts the tip 65 units above the button's stored position. The target's name decides which
    /// button's position is the base.
    /// </summary>
    private void onBtnPressDragHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (GuideManager.IsGuiding())
        {
            return;
        }

        float h = eventData.position.y - eventData.pressPosition.y;
        ExtendFuncHelper.TrySetActive(m_imgPressAdd.gameObject, h >= 0);
        ExtendFuncHelper.TrySetActive(m_imgPressSub.gameObject, h <= 0);

        if (h > 50)
        {
            h = 65;
        }
        else if (h < -50)
        {
            h = -65;
        }

        if (target.name == "BtnNum")
        {
            ExtendFuncHelper.GetRectTransform(m_pressTip).anchoredPosition = m_btnNumPos + new Vector2(0, h);
        }
        else
        {
            ExtendFuncHelper.GetRectTransform(m_pressTip).anchoredPosition = m_btnPointPos + new Vector2(0, h);
        }
    }

    /// <summary>
    /// Free mode opens the buy panel. In team mode, with chips below TeamSupportCondition, a dialog
    /// first offers exchanging or asking teammates for backup; otherwise the buy panel opens. Other
    /// modes do nothing.
    /// </summary>
    private void onClickBtnChipAddHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        switch(WorldManager.GameMode)
        {
            case EnumGameMode.free:
                UIManager.PopPanel<PanelBuyBean>();
                break;
            case EnumGameMode.team:
                if (m_playerData.nCurChips < TeamSupportCondition && WorldManager.CheckGameMode(EnumGameMode.team))
                {
                    UIManager.ShowTipPanel("当前金豆比较少，可向队友求助？", ()=> 
                    {
                        UIManager.PopPanel<PanelBuyBean>();
                    }
                    , ()=> 
                    {
                        Driver.SendLogServer(3611, "团战发起请求支援");
                        WorldManager.singleton.reqRequestBackup();
                    },
                    true, true, "兑换", "求助");
                }
                else
                {
                    UIManager.PopPanel<PanelBuyBean>();
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Buys ChangeChipMax worth of chips. If the account has fewer beans, it offers the exchange
    /// panel, and a tip replaces it when recharge is closed on the server. Otherwise it asks for
    /// confirmation and sends reqBuyChips with that amount.
    /// </summary>
    private void buyChip()
    {
        int buyNum = ChangeChipMax;
        if (buyNum > PlayerSystem.playerData.nBeans)//余额不足
        {
            UIManager.ShowTipPanel("金豆不足" + buyNum + ",无法购买。是否前往兑换金豆？", ()=> 
            {
                if (!GlobalConfig.serverValue.recharge_open)
                {
                    TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                    return;
                }
			    UIManager.PopPanel<PanelBuyBean>();
            }
            , null, 
            true, true, "兑换金豆", "知道了"
            );
        }
        else //满足条件显示提示
        {
            UIManager.ShowTipPanel("是否花费" + buyNum + "金豆购买筹码？", ()=>
            {
                WorldManager.singleton.reqBuyChips(buyNum);
            }, null, false);
        }
    }

    /// <summary>
    /// Puts the dice icon at rest, or lifts it by m_diceIconPressOffset when pressed. The lift
    /// happens only while isCanOpen allows opening, so a press at other times leaves the icon in
    /// place.
    /// </summary>
    private void setDiceIconPos(bool isNormal = true)
    {
        if (isNormal)
        {
            m_imgDiceIcon.rectTransform.anchoredPosition3D = m_diceIconPos;
        }
        else
        {
            if (isCanOpen(false))
            {
                m_imgDiceIcon.rectTransform.anchoredPosition3D = m_diceIconPos + m_diceIconPressOffset;
            }
        }
    }

	// 摇骰子区域拖拽
	private void onDragDiceHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Dragging does nothing unless opening is allowed. The icon follows the upward drag
        // clamped to 0 to 180 units, and dragging down keeps it at rest; an upward drag of 250
        // shows it 180 above m_diceIconPos.
        if (!isCanOpen(false))
        {
            return;
        }

        float yPos = eventData.position.y - eventData.pressPosition.y;
        if (yPos > 180)
        {
            yPos = 180;
        }
        else if (yPos < 0)
        {
            yPos = 0;
        }

        m_imgDiceIcon.rectTransform.anchoredPosition3D = m_diceIconPos + new Vector3(0, yPos, 0);
    }

    /// <summary>
    /// Releasing returns the icon to rest; whether to open is decided in onEndDragHandler.
    /// </summary>
    private void onDiceUpHander(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        setDiceIconPos();
    }

    private void onDiceDownHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        setDiceIconPos(false);
    }

    /// <summary>
    /// A face drag ending more than 20 units up asks dragCallPoint for the next face, and more than
    /// 20 down for the previous one; smaller moves only hide the arrow tip. Wrapping past 6 or
    /// below 1 happens in dragCallPoint.
    /// </summary>
    private void onBtnPointEndDragHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (GuideManager.IsGuiding())
        {
            return;
        }

        showPressTip(false, Vector3.zero);
        if (eventData.position.y - eventData.pressPosition.y > 20)
        {
            dragCallPoint(PlayerDiceNum, PlayerDicePoint + 1, true);
        }
        else if (eventData.position.y - eventData.pressPosition.y < -20)
        {
            dragCallPoint(PlayerDiceNum, PlayerDicePoint - 1, true);
        }
    }

    /// <summary>
    /// Pressing the face button shows the face arrows, unless the guide runs or the seat is
    /// inactive.
    /// </summary>
    private void onBtnPointDownHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (GuideManager.IsGuiding())
        {
            return;
        }

        if (!isActive)
        {
            return;
        }

        showPressTip(true, m_btnPoint.transform.position, false);
    }

    /// <summary>
    /// Uses the same ±20 thresholds as the face drag, stepping the count by one; the count limits
    /// are applied in dragCallPoint.
    /// </summary>
    private void onBtnNumEndDragHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (GuideManager.IsGuiding())
        {
            return;
        }

        showPressTip(false, Vector3.zero);
        if (eventData.position.y - eventData.pressPosition.y > 20)
        {
            dragCallPoint(PlayerDiceNum + 1, PlayerDicePoint, true);
        }
        else if (eventData.position.y - eventData.pressPosition.y < -20)
        {
            dragCallPoint(PlayerDiceNum - 1, PlayerDicePoint, true);
        }
    }

    /// <summary>
    /// Pressing the count button shows the count arrows at the button.
    /// </summary>
    private void onBtnNumDownHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        if (GuideManager.IsGuiding())
        {
            return;
        }

        if (!isActive)
        {
            return;
        }

        showPressTip(true, m_btnNum.transform.position);
    }

    /// <summary>
    /// A double tap puts the icon back and then takes the same open path as a long drag.
    /// </summary>
    private void onDoubleClickDiceHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        setDiceIconPos();
        OpenCrapsHandler();
    }

    /// <summary>
    /// Opening needs the drag to end more than 80 units above where it began; shorter drags only
    /// put the icon back.
    /// </summary>
    private void onEndDragHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        setDiceIconPos();

        if (eventData.position.y - eventData.pressPosition.y > 80)
        {
            OpenCrapsHandler();
        }
    }

    /// <summary>
    /// Runs its checks in order: guide running, seat forbidden, room already opened, the player
    /// being the last caller, round not in calling, no call yet (room count 0), and, in team or
    /// stage modes, a teammate as last caller. The first failing check returns false, showing its
    /// tip when isShowTips is set. The press and drag paths pass false, so they stay silent.
    /// </summary>
    private bool isCanOpen(bool isShowTips = false)
    {
        bool isOpen = false;

        if (GuideManager.IsGuiding())
            return isOpen;
        if (this.isForbid)
            return isOpen;

        //被抢开-不能开
        if (WorldManager.singleton.OpenInfo != null)
        {
            if (isShowTips)
            {
                TipsManager.Instance.showTips("已被人抢开");
            }

            return isOpen;
        }

        //自己是轮开人-不能开
        if (WorldManager.singleton.RoomCurCalledPlayer == PlayerSystem.PlayerID)
        {
            if (isShowTips)
            {
                TipsManager.Instance.showTips("不能开自己");
            }

            return isOpen;
        }

        //没人叫--不能开
        if (WorldManager.singleton.RoundGameStatus != EnumGameStatus.calling)
        {
            if (isShowTips)
            {
                TipsManager.Instance.showTips("还没有人叫点，不能开");
            }

            return isOpen;
        }

        //没人叫点-不能开
        if (WorldManager.singleton.RoomCurDiceNum == 0)
        {
            if (isShowTips)
            {
                TipsManager.Instance.showTips("还没有人叫点，不能开");
            }

            return isOpen;
        }

        if (WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage))
        {
            //开队友-不能开
            if (WorldManager.isSelfTeammate(WorldManager.singleton.RoomCurCalledPlayer))
            {
                if (isShowTips)
                {
                    TipsManager.Instance.showTips("不能开队友");
                }

                return isOpen;
            }
        }

        return true;
    }

    /// <summary>
    /// In team and stage modes, within 10 seconds of the last call and before the force-open hint
    /// was handled, it compares the player's multiplier with the best teammate's. If another
    /// teammate holds the best one, a dialog offers opening anyway or pinging that teammate. Either
    /// choice marks the hint handled, so it is not offered again. Then, if 1s were not called and
    /// the others average at most one die, a second confirmation appears; otherwise the open is
    /// sent at once.
    /// </summary>
    public void OpenCrapsHandler()
    {
        if (gameObject == null)
        {
            return;
        }

        if (GuideManager.IsGuiding())
        {
            return;
        }

        if (!isCanOpen(true))
        {
            return;
        }

        //团战可抢开更大
        if (WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage))
        {            
            if (Time.realtimeSinceStartup - WorldManager.RoomCalledTime < 10 && !WorldManager.RoomDealForceOpenTips)
            {
                int maxOpenTips = 0;
                int selfOpenTips = WorldManager.singleton.getOpenTipsTimes(PlayerSystem.PlayerID, WorldManager.singleton.RoomCurCalledPlayer);

                CPlayerInf tempInfo = WorldManager.getTeamMaxForceOpenPlayerInfo(out maxOpenTips);


                // The dialog appears only when such a teammate exists and is not the player.
                if (tempInfo != null && tempInfo.nPlayerID != PlayerSystem.PlayerID)
                {
                    string content = string.Format("队友{0}可以{1}倍抢开\n你抢开只有{2}倍。",
                        tempInfo.nName.FomatStringColor("#ee5c63"), maxOpenTips.ToString().FomatStringColor("#ee5c63"), selfOpenTips.ToString().FomatStringColor("'#FF0000'"));
                    UIManager.ShowTipPanel(content,
                    () =>
                    {
                        WorldManager.RoomDealForceOpenTips = true;
                        WorldManager.singleton.reqOpenCraps();
                    },
                    () =>
                    {
                        WorldManager.RoomDealForceOpenTips = true;
                        string str = string.Format("＠{0} 快开牌", tempInfo.nName);
                        CDChatMsg chatMsg = new CDChatMsg();
                        chatMsg.channel = 2;
                        chatMsg.content = WordFiterManager.Fiter(str, "*");
                        // The channel id is passed as null; the reminder goes out on channel 2
                        // after the word filter masks it with '*'.
                        String channelId = null;
                        Singleton<ChatModel>.Instance.Req_send_chat(chatMsg, channelId);
                    }
                    , false, true, "开牌", "提醒队友", 5, true);
                    return;
                }
            }
        }        

        //玩家强行开牌，提示胜算低，双重确认
        if (!WorldManager.singleton.OnePointCalled)
        {
            // An average of 0.8 shows "0.8" in the warning and an average of 0 shows "0"; an
            // average above 1 skips the warning.
            float avgNum = WorldManager.singleton.getCallPointAvgNum();
            if (avgNum <= 1)
            {
                UIManager.ShowTipPanel(("其余人均" + (avgNum == 0 ? "0": avgNum.ToString("0.0")) + "个").FomatStringColor("'#FF0000'") + ",开牌胜算较低，\n是否确定开牌？", null,
                    () => WorldManager.singleton.reqOpenCraps(), 
                    false, true, "放弃", "执意开牌", 5, true);
                return;
            }
        }
        WorldManager.singleton.reqOpenCraps();
    }

    //----------------列表 点数
	private void OnGridPointSelected(object renderData)
    {
        // Picking a face closes the list, marks the face as hand-picked so automatic updates keep
        // it, and refreshes the hint.
        showListPoint(false);
        m_isChangePoint = true;
        PlayerDicePoint = ((VoBattlePoint)renderData).point;
        showCallPointTipsAuto();
    }

	//----- 列表 个数
	private void OnGridNumSelected(object renderData)
    {
        // The count goes through the PlayerDiceNum setter, which can swap a face of 1 once the
        // count reaches the room count after 1s were called.
        showListNum(false);
        PlayerDiceNum = (int)renderData;
        showCallPointTipsAuto();
    }

    /// <summary>
    /// Lets other code trigger the call button; the handler is given null target and event data.
    /// </summary>
    public void CallHandler()
    {
        onClickBtnCallHandler(null, null);
    }

    // 叫个数点
    private void onClickBtnCallHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Sends the pending call only while the seat is active, not forbidden and in calling
        // status, and only if WorldManager judges the count and face lawful. hasCallOne is set
        // when 1s were called, a call exists, the face is not 1 and the count is at least double
        // the room count. With room count 5, calling 10 of 4s sets it and 9 does not. The seat is
        // then set to forbid, which blocks further taps here.
        if (GuideManager.IsGuiding())
        {
            return;
        }
        if (isForbid || !isActive)
            return;
        if (m_status == EnumPlayerStatus.calling)
        {
            showListNum(false);
            showListPoint(false);

            //点数合法
            if (WorldManager.IsCallPointWithLawful(PlayerDiceNum, PlayerDicePoint))
            {
                bool hasCallOne = false;
                int lastDiceNum = WorldManager.singleton.RoomCurDiceNum;
                if (lastDiceNum != 0 && WorldManager.singleton.OnePointCalled && PlayerDicePoint != 1)
                {
                    hasCallOne = (PlayerDiceNum < lastDiceNum * 2) ? false : true;
                }

                WorldManager.singleton.reqCalling(PlayerDiceNum, PlayerDicePoint, false, hasCallOne);

                singleton.SetStatus(EnumPlayerStatus.forbid);
            }
        }
    }

    //不加倍
    private void onClickBtnNoHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Declining sends nOpt 0 and forbids the seat, but only in adding status; the decline
        // voice plays on any tap that passes the active and forbid checks.
        if (!isActive)
            return;
        if (isForbid)
            return;
        if (m_status == EnumPlayerStatus.adding)
        {
            NetLayer.Send(new req_double_chip() { nOpt = 0 });

            singleton.SetStatus(EnumPlayerStatus.forbid);
        }
        AudioManager.PlaySexVoiceSound("bujiabei", m_playerData.nSex, m_playerData.nVoice);
    }

    //加倍
    private void onClickBtnYesHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Accepting the double sends nOpt 1 and forbids the seat, in adding status only.
        if (!isActive)
            return;
        if (isForbid)
            return;
        if (m_status == EnumPlayerStatus.adding)
        {
            NetLayer.Send(new req_double_chip() { nOpt = 1 });
            singleton.SetStatus(EnumPlayerStatus.forbid);
        }
    }

	// 显示个数列表
	private void onClickBtnNumHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Toggles the count list and closes the face list. During the guide the list is hidden
        // first, so the toggle that follows opens it.
        if (!isActive)
            return;
        showListPoint(false);
        if (GuideManager.IsGuiding())
        {
            showListNum(false);
        }
        showListNum(!m_listNum.activeSelf);
        showPressTip(false, Vector3.zero);
    }

	// 显示点数列表
	private void onClickBtnPointHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        // Same toggle for the face list, closing the count list first.
        if (!isActive)
            return;
        showListNum(false);
        if (GuideManager.IsGuiding())
        {
            showListPoint(false);
        }
        showListPoint(!m_listPoint.activeSelf);
        showPressTip(false, Vector3.zero);
    }

	/// <summary>
	/// Shows or hides the double prompt. A countdown starts only when the prompt is shown, enabled
	/// and cdTime is not -1. If it is shown and enabled with cdTime -1, any running countdown keeps
	/// going; hiding or disabling stops it. The buttons turn gray when disabled and stay gray
	/// whenever the seat is inactive.
	/// </summary>
	private void showAntesAdd(bool isShow = false, bool isEnable = true, int cdTime = -1)//CD : seconds.
    {
        ExtendFuncHelper.TrySetActive(m_playerAdd, isShow);
        if (isEnable && isShow == true)
        {
            if (cdTime != -1)
            {
                m_antesAddTime = cdTime;
                showAddAntesTimeTips();
            }
        }
        else
        {
            m_antesAddTime = -1;
        }

        if (!isActive)
        {
            MyUtil.SetGoGrayShader(m_btnNo, true);
            MyUtil.SetGoGrayShader(m_btnYes, true);
            return;
        }
        MyUtil.SetGoGrayShader(m_btnNo, !isEnable);
        MyUtil.SetGoGrayShader(m_btnYes, !isEnable);
        
    }

	/// <summary>
	/// Returns early before SetGO has resolved the row. The call button is grayed when not enabled
	/// and whenever the seat is inactive.
	/// </summary>
	private void showPlayerControl(bool isShow = false, bool isEnable = true)
    {
        if (m_playerControl == null)
        {
            return;
        }
        ExtendFuncHelper.TrySetActive(m_playerControl, isShow);
        if (!isActive)
        {
            MyUtil.SetGoGrayShader(m_btnCall, true);
            return;
        }
        MyUtil.SetGoGrayShader(m_btnCall, !isEnable);
    }

	/// <summary>
	/// Pops the arrow tip at pos with a 0.2-second scale-in. For counts, the arrows read count+1
	/// and count-1. The down arrow hides at the room count or the player count, and the up arrow at
	/// player count × 6, so with 4 players a count of 24 shows only down. For faces, both arrows
	/// show neighbouring face icons, wrapping 6 to 1 and 1 to 6.
	/// </summary>
	private void showPressTip(bool isShow = false, Vector3 pos = new Vector3(), bool isNum = true)
    {
        ExtendFuncHelper.TrySetActive(m_pressTip, isShow);
        if (isShow)
        {
            m_pressTip.transform.position = pos;
            m_pressTip.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            TweenScale.Begin(m_pressTip, 0.2f, Vector3.one).method = UITweener.Method.EaseOut;

            if (isNum)
            {
                // The player count is the lowest allowed count and six times it the highest,
                // matching the limits in dragCallPoint and showListNum.
                int maxNum = WorldManager.singleton.countPlayerNumExceptOut();
                m_txtPressAdd.text = "" + (PlayerDiceNum + 1);
                m_txtPressSub.text = "" + (PlayerDiceNum - 1);
                // Sprites are reloaded only when the name differs, since the face branch swaps
                // these same images for face icons.
                if (m_imgPressAdd.sprite.name != "button_point")
                {
                    ExtendFuncHelper.SetSprite(m_imgPressAdd, ResourceManager.LoadSprite(AtlasName.Common, "button_point"));
                }

                if (m_imgPressSub.sprite.name != "button_point")
                {
                    ExtendFuncHelper.SetSprite(m_imgPressSub, ResourceManager.LoadSprite(AtlasName.Common, "button_point"));
                }

                if (PlayerDiceNum == WorldManager.singleton.RoomCurDiceNum)
                {
                    ExtendFuncHelper.TrySetActive(m_imgPressSub.gameObject, false);
                    ExtendFuncHelper.TrySetActive(m_imgPressAdd.gameObject, true);
                }
                else if (PlayerDiceNum == maxNum)
                {
                    ExtendFuncHelper.TrySetActive(m_imgPressSub.gameObject, false);
                    ExtendFuncHelper.TrySetActive(m_imgPressAdd.gameObject, true);
                }
                else if (PlayerDiceNum == maxNum * 6)
                {
                    ExtendFuncHelper.TrySetActive(m_imgPressSub.gameObject, true);
                    ExtendFuncHelper.TrySetActive(m_imgPressAdd.gameObject, false);
                }
                else
                {
                    ExtendFuncHelper.TrySetActive(m_imgPressSub.gameObject, true);
                    ExtendFuncHelper.TrySetActive(m_imgPressAdd.gameObject, true);
                }
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_imgPressAdd.gameObject, true);
                ExtendFuncHelper.TrySetActive(m_imgPressSub.gameObject, true);

                int addNum = PlayerDicePoint + 1;
                int subNum = PlayerDicePoint - 1;
                if (addNum > 6)
                {
                    addNum = 1;
                }
                if (subNum < 1)
                {
                    subNum = 6;
                }

                if (m_imgPressAdd.sprite.name != "point_s_" + addNum)
                {
                    ExtendFuncHelper.SetSprite(m_imgPressAdd, ResourceManager.LoadSprite(AtlasName.ICON, "point_s_" + addNum));
                }

                if (m_imgPressSub.sprite.name != "point_s_" + subNum)
                {
                    ExtendFuncHelper.SetSprite(m_imgPressSub, ResourceManager.LoadSprite(AtlasName.ICON, "point_s_" + subNum));
                }

                m_txtPressAdd.text = "";
                m_txtPressSub.text = "";
            }
        }
    }

	/// <summary>
	/// Builds the count list from the room count, or the player count if nobody has called, up to
	/// player count × 6. When 1s were called, double the start goes first if within range; with 4
	/// players, room count 7 and 1s called, the list is [14, 7, 8, ..., 24]. The list slides up
	/// from 120 below its rest position, except during the guide, where it appears in place. The
	/// hide area follows the list's visibility.
	/// </summary>
	private void showListNum(bool isShow = false)
    {
        if (isShow)
        {
            int maxNum = WorldManager.singleton.countPlayerNumExceptOut();
            int start = WorldManager.singleton.RoomCurDiceNum;

            if (start == 0)
            {
                start = maxNum;
            }
            

            int end = maxNum * 6;
            List<object> numList = new List<object>();

            // 一点被叫了， 个数 x 2 优先放面板
            if (WorldManager.singleton.OnePointCalled)
            {
                int breakCallNum = start * 2;
                if (breakCallNum <= end)
                {
                    numList.Add(breakCallNum);
                }
            }

            for (int i = start; i <= end; i++)
            {
                numList.Add(i);
            }
            m_gridNum.ResetScrollPosition(0);
            m_gridNum.Data = numList.ToArray();

            if (GuideManager.IsGuiding())
            {
                ExtendFuncHelper.GetRectTransform(m_listNum).anchoredPosition3D = m_listNumPos;
            }
            else
            {
                ExtendFuncHelper.GetRectTransform(m_listNum).anchoredPosition3D = m_listNumPos + new Vector3(0, -120, 0);
                TweenPosition.Begin(m_listNum, 0.2f, m_listNumPos).method = UITweener.Method.EaseOut;
            }
        }
        ExtendFuncHelper.TrySetActive(m_listNum, isShow);
        ExtendFuncHelper.TrySetActive(m_clickHideArea, isShow);
    }

	/// <summary>
	/// Builds the face list with faces 2 to 6 first and 1 last, each with its count and a hot flag
	/// for the highest count. Players below level 3 see counts from their own dice, or their team's
	/// in team and stage modes. Others get zeros, and since the hot threshold starts at 1, no face
	/// is flagged. Counts 1:0 2:2 3:1 4:2 5:0 6:0 flag faces 2 and 4.
	/// </summary>
	private void showListPoint(bool isShow = false)
    {
        if (isShow)
        {
            List<VoBattlePoint> pointList = new List<VoBattlePoint>();
            List<int> pointCount;
            // 新手过渡不显示所有人的点数情况
            if (PlayerSystem.playerData.nLevel < 3)
            {
                if (WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage))
                {
                    pointCount = WorldManager.singleton.getTeamPointNumList();
                }
                else
                {
                    pointCount = WorldManager.singleton.getSelfPointNumList();
                }
            }
            else
            {
                pointCount = new List<int> { 0, 0, 0, 0, 0, 0 };
            }
            // 默认 1 为最热
            int maxPointNum = 1;
            foreach (int value in pointCount)
            {
                if (value > maxPointNum)
                {
                    maxPointNum = value;
                }
            }

            VoBattlePoint pointInfo;
            // Index i holds face i+1, so this loop covers faces 2 to 6; pointCount needs at least
            // six entries.
            for (int i = 1; i < 6; i++)
            {
                pointInfo = new VoBattlePoint();
                pointInfo.point = i + 1;
                pointInfo.pointNum = pointCount[i];
                pointInfo.isHot = pointCount[i] == maxPointNum;
                pointList.Add(pointInfo);
            }

            pointInfo = new VoBattlePoint();
            pointInfo.point = 1;
            pointInfo.pointNum = pointCount[0];
            pointInfo.isHot = pointCount[0] == maxPointNum;
            pointList.Add(pointInfo);

            m_gridPoint.Data = pointList.ToArray();

            if (GuideManager.IsGuiding())
            {
                ExtendFuncHelper.GetRectTransform(m_listPoint).anchoredPosition3D = m_listPointPos;
            }
            else
            {
                ExtendFuncHelper.GetRectTransform(m_listPoint).anchoredPosition3D = m_listPointPos + new Vector3(0, -120, 0);
                TweenPosition.Begin(m_listPoint, 0.2f, m_listPointPos).method = UITweener.Method.EaseOut;
            }
        }
        ExtendFuncHelper.TrySetActive(m_listPoint, isShow);
        ExtendFuncHelper.TrySetActive(m_clickHideArea, isShow);
    }
    /// <summary>
    /// Chips fly to and from the head avatar; before the avatar is bound this returns Vector3.zero.
    /// </summary>
    public override Vector3 GetPayChipPos()
    {
        if (m_roleHead != null)
            return m_roleHead.transform.position;
        return Vector3.zero;
    }

    public override UnityEngine.Vector3 GetRankIconPos()
    {
        if (m_roleHead != null)
            return m_roleHead.transform.position;
        return Vector3.zero;
    }

    /// <summary>
    /// After base.Update, advances the double-stake countdown once per second of accumulated frame
    /// time and fires the timeout at 0. Separately, it hides the chat bubble once Time.time passes
    /// m_deadline.
    /// </summary>
    public override void Update()
    {
        base.Update();
        //叫点按钮每秒触发
        if (m_timeClick > 1)
        {
            m_timeClick = 0;
            //更新自动下注倒计时
            if (m_antesAddTime != -1)
            {
                // A countdown of 3 shows 2, 1 and 0 on later ticks; at 0 it is set to -1 before
                // the timeout handler so the handler runs once.
                --m_antesAddTime;
                showAddAntesTimeTips();
                if (m_antesAddTime == 0)
                {
                    m_antesAddTime = -1;
                    addAntesTimeOutDeal();
                }
            }
        }
        else
        {
            m_timeClick += Time.deltaTime;
        }


        if (m_deadline > 0 && Time.time > m_deadline)
        {
            m_deadline = 0;
            ExtendFuncHelper.TrySetActive(m_chat_txt.gameObject, false);
            ExtendFuncHelper.TrySetActive(m_chat_bg.gameObject, false);
        }
    }

    /// <summary>
    /// Writes the remaining seconds into the prompt with rich-text color tags.
    /// </summary>
    private void showAddAntesTimeTips()
    {

        if (m_txtAddTips != null)
        {
            m_txtAddTips.text = "<color='#ffec17'>" + (m_antesAddTime) + "</color>秒后开始<color='#00ff00'>叫点</color>";
        }
    }

    /// <summary>
    /// When the double choice times out, the prompt closes, the control row reappears with the call
    /// button grayed, and both lists close.
    /// </summary>
    public void addAntesTimeOutDeal()
    {
        showAntesAdd(false, true, -1);
        showPlayerControl(true, false);
        showListNum(false);
        showListPoint(false);
    }

    /// <summary>
    /// After the base class classifies the dice, fills the Point1, Point2, ... images with icons
    /// for this player's dice tool. In result mode, dice that WorldManager counts for the
    /// settlement stay white and the rest are darkened, then the type effect plays. Otherwise all
    /// dice are white, and a straight (none) or leopard shows its name and an alert tip.
    /// </summary>
    public override EnumDiceType SetDiceInfo(List<uint> diceList, bool isResult = false)
    {
        EnumDiceType diceType = base.SetDiceInfo(diceList);
        int len = m_pDiceInfo.Count;
        //set the point icon
        Transform ts;
        Image img;
        // The leopard face is looked up only for leopard hands; otherwise isSettlePoint receives
        // 0.
        int leapardPoint = 0;
        if (diceType == EnumDiceType.leapard)
        {
            leapardPoint = (int)WorldManager.getDiceLeapardPoint(diceList);
        }
        for (int i = 0; i < len; ++i)
        {
            // A die whose PointN child is missing is skipped.
            ts = m_diceInfo.transform.Find("Point" + (i + 1));
            if (ts != null)
            {
                img = ts.GetComponent<Image>();
                ExtendFuncHelper.SetSprite(img, ResourceManager.LoadPointIcon(m_pDiceInfo[i], m_playerData.nDiceTool));
                img.SetNativeSize();
                if (isResult)
                {
                    showForceOpenTips();
                    if (WorldManager.singleton.isSettlePoint((int)m_pDiceInfo[i], diceType, leapardPoint))
                    {
                        img.color = new Color(1, 1, 1);
                    }
                    else
                    {
                        img.color = new Color(0.266f, 0.25f, 0.227f);           //444039
                    }
                }
                else
                {
                    img.color = new Color(1, 1, 1);
                }
            }
        }

        ExtendFuncHelper.TrySetActive(m_diceName, false);
        if (isResult)
        {            
            ShowDiceInfo(true, false);
            ActionShowDiceType(diceType, true);
        }
        else
        {
            ShowDiceInfo();
            if (diceType == EnumDiceType.none)
            {
                m_txtDiceName.text = "顺子";
                showDiceTypeAlertTips(EnumTipsAlertType.noneSame);
                ExtendFuncHelper.TrySetActive(m_diceName, true);
            }
            else if (diceType == EnumDiceType.leapard)
            {
                m_txtDiceName.text = "豹子";
                showDiceTypeAlertTips(EnumTipsAlertType.leapard);
                ExtendFuncHelper.TrySetActive(m_diceName, true);
            }
            else
            {
                showDiceTypeAlertTips(EnumTipsAlertType.none);
            }
        }
        return diceType;
    }

    /// <summary>
    /// Returns the seat to its between-rounds look: control row shown with the call button grayed,
    /// and tips, dice info and type effects hidden. showAutoCallPoint with 0 resets the pending
    /// call to the player count of 2s.
    /// </summary>
    public override void ResetStatus()
    {
        base.ResetStatus();
        showPlayerControl(true, false);
        showTipsDoubleAntes(false);
        showTipsOnePointCall(false);
        showTipsReShake(false);
        ShowDiceInfo(false);
        showCallPointTips(0, 0, 0, 0);
        showForceOpenTips(false);
        ActionShowDiceType(EnumDiceType.normal, false);
        showAutoCallPoint(0, 0);
        showCallPointTips(0, 0, 0, 0);
        showDiceTypeAlertTips();
    }

    /// <summary>
    /// Slides the per-game fee tip in from 400 units to the right over 0.5 seconds and back out
    /// after 1.5. In stage mode, the fee comes from the rank config, and the tip is skipped while
    /// free stage games remain (base free times plus the VIP bonus). Other modes use the room
    /// charge. Hiding just parks it off-screen.
    /// </summary>
    public void showTipsCharge(bool isShow = false)
    {
        if(m_txtTipsCharge == null)
            return;

        if (isShow)
        {            
            if (WorldManager.CheckGameMode(EnumGameMode.stage))
            {
                int freeNum = Configtb_system_param.StageFreeTimes;
                Configtb_vipLine vipConfigLine = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
                if (vipConfigLine != null)
                {
                    freeNum += vipConfigLine.countStage;
                }

                // With 3 base free games and 2 from VIP, no tip shows until nTotalFreeStage
                // reaches 5.
                if (PlayerSystem.playerData.nTotalFreeStage < freeNum)
                {
                    return;
                }

                Configtb_rankLine rankLine = ConfigManager.GetConfig<Configtb_rank>().GetLine(PlayerSystem.playerData.nStage);
                if (rankLine == null)
                {
                    return;
                }

                m_txtTipsCharge.text = string.Format("单局服务费{0}", (rankLine.charge + "金豆").FomatStringColor("#ee5c63"));
            }
            else
            {
                m_txtTipsCharge.text = string.Format("单局服务费{0}", (WorldManager.ROOM_CHARGE + "金豆").FomatStringColor("#ee5c63"));
            }
            

            m_tipsCharge.rectTransform.anchoredPosition3D = new Vector3(400, 0, 0);
            TweenPosition.Begin(m_tipsCharge.gameObject, 0.5f, Vector3.zero).method = UITweener.Method.EaseOut;
            TimerManager.SetTimeOut(1.5f, () =>
            {
                if (m_txtTipsCharge != null)
                {
                    TweenPosition.Begin(m_tipsCharge.gameObject, 0.5f, new Vector3(400, 0, 0)).method = UITweener.Method.EaseIn;
                }
            });
        }
        else
        {
            m_tipsCharge.rectTransform.anchoredPosition3D = new Vector3(400, 0, 0);
        }
    }

    /// <summary>
    /// Showing the 1s-called tip also shows the matching alert text.
    /// </summary>
    public void showTipsOnePointCall(bool isShow)
    {
        ExtendFuncHelper.TrySetActive(m_pointTips, isShow);
        if (isShow)
        {
            showDiceTypeAlertTips(EnumTipsAlertType.oneCalled);
        }
    }

    /// <summary>
    /// During the guide the reshake tip is hidden and no event is sent; otherwise the state is also
    /// dispatched as an event.
    /// </summary>
    public void showTipsReShake(bool isShow)
    {
        if (m_kGo == null)
        {
            return;
        }
        if (GuideManager.IsGuiding())
        {
            ExtendFuncHelper.TrySetActive(m_shakeTips, false);
            return;
        }
        ExtendFuncHelper.TrySetActive(m_shakeTips, isShow);
        GameDispatcher.Dispatch<bool>("match_show_reshaking_floattips", isShow);
    }

    //个数与点数隐去展示
	public void showAutoCallPoint(int diceNum = 0, int point = 0)
    {
        // A count of 0 resets the pending call to 2s at the player count, so four players give 4 ×
        // 2, and forgets the hand-picked face. Otherwise, if the pending call is no longer lawful,
        // the count is raised to diceNum, capped at player count × 6 and never lowered. The face
        // is replaced by point unless the player picked one. A lawful pending call is left as it
        // is.
        if (diceNum == 0)
        {
            PlayerDicePoint = 2;
            PlayerDiceNum = WorldManager.singleton.countPlayerNumExceptOut();
            m_isChangePoint = false;
        }
        else if (!WorldManager.IsCallPointWithLawful( PlayerDiceNum, PlayerDicePoint, false))
        {
            int maxNum = WorldManager.singleton.countPlayerNumExceptOut() * 6;
            if (diceNum > maxNum)
            {
                diceNum = maxNum;
            }

            if (diceNum > PlayerDiceNum)
            {
                PlayerDiceNum = diceNum;
            }

            if (!m_isChangePoint)
            {
                PlayerDicePoint = point;
            }
        }
        showCallPointTipsAuto();
    }
    //拖拽叫点
	public void dragCallPoint(int diceNum, int point, bool isAudio = false)
    {
        // Applies a drag step after closing both lists. A changed count is raised to at least the
        // room count and the player count, then capped at player count × 6. With 3 players and
        // room count 0, a drag to 2 gives 3 and a drag to 19 gives 18. A changed face wraps, 7 to
        // 1 and 0 to 6, and is marked as hand-picked.
        if (isAudio)
        {
            AudioManager.PlayUISound("back");
        }

        showListNum(false);
        showListPoint(false);

        if (diceNum != PlayerDiceNum)
        {
            int minValue = WorldManager.singleton.countPlayerNumExceptOut();
            //个数范围控制
            if (diceNum < WorldManager.singleton.RoomCurDiceNum)
            {
                diceNum = WorldManager.singleton.RoomCurDiceNum;
            }

            if (diceNum < minValue)
            {
                diceNum = minValue;
            }
            else if (diceNum > minValue * 6)
            {
                diceNum = minValue * 6;
            }
            PlayerDiceNum = diceNum;
        }

        if (point != PlayerDicePoint)
        {
            //点数范围控制
            if (point > 6)
            {
                point = 1;
            }
            else if (point < 1)
            {
                point = 6;
            }
            PlayerDicePoint = point;
            m_isChangePoint = true;
        }
        showCallPointTipsAuto();
    }

    /// <summary>
    /// Refreshes the hint text for the pending count and face.
    /// </summary>
    public void showCallPointTipsAuto()
    {
        showCallPointTips(PlayerDiceNum, PlayerDicePoint, WorldManager.singleton.getSelfPointNum(PlayerDicePoint), WorldManager.singleton.countPlayerNumExceptOut());
    }

    /// <summary>
    /// A count of 0 or an inactive seat hides the hint; otherwise WorldManager builds the text for
    /// the count and face.
    /// </summary>
    public void showCallPointTips(int num = 0, int point = 0, int selfHas = 0, int playerNum = 0)
    {
        if (num == 0 || !isActive)
        {
            ExtendFuncHelper.TrySetActive(m_txtTips.gameObject, false);
            return;
        }
        ExtendFuncHelper.TrySetActive(m_txtTips.gameObject, true);

        m_txtTips.text = WorldManager.singleton.getCallPointTips(num, point);
    }

    private void showAskHelping(bool isShow = false)
    {
        ExtendFuncHelper.TrySetActive(m_goHelping, isShow);
    }

    /// <summary>
    /// An inactive seat hides both tips. The open hint text additionally needs tool 0 and level
    /// below 5. When shown, both tips hide if the player made the last call, if nobody has called,
    /// or if a teammate is the last caller in team or stage modes. The badge alone hides on the
    /// player's own turn and at multiplier 1; otherwise its label gets the multiplier.
    /// </summary>
    public override void showForceOpenTips(bool isShow = false, bool isTipsShake = false)
    {
        //轮开人为玩家-显示玩家tips ,其他玩家-显示倍数 ,
        if (isShow && !isActive)
        {
            ExtendFuncHelper.TrySetActive(m_forceOpenTips, false);
            ExtendFuncHelper.TrySetActive(m_textOpenText.gameObject, false);
            return;
        }
        ExtendFuncHelper.TrySetActive(m_forceOpenTips, isShow);
        ExtendFuncHelper.TrySetActive(m_textOpenText.gameObject, isShow && m_playerData.nTool == 0 && m_playerData.nLevel < 5);

        if (isShow)
        {
            if (WorldManager.singleton.RoomCurCalledPlayer == PlayerSystem.PlayerID)
            {
                ExtendFuncHelper.TrySetActive(m_forceOpenTips, false);
                ExtendFuncHelper.TrySetActive(m_textOpenText.gameObject, false);
                return;
            }

            if(WorldManager.singleton.CurCallingPlayer == PlayerSystem.PlayerID)
            {
                ExtendFuncHelper.TrySetActive(m_forceOpenTips, false);
            }

            if (WorldManager.singleton.RoomCurCalledPlayer != 0)
            {
                if (WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage))
                {
                    if (WorldManager.isSelfTeammate(WorldManager.singleton.RoomCurCalledPlayer))
                    {
                        ExtendFuncHelper.TrySetActive(m_forceOpenTips, false);
                        ExtendFuncHelper.TrySetActive(m_textOpenText.gameObject, false);
                        return;
                    }
                }

                int times = WorldManager.singleton.getOpenTipsTimes(PlayerSystem.PlayerID, WorldManager.singleton.RoomCurCalledPlayer);
                if (times == 1)
                {
                    ExtendFuncHelper.TrySetActive(m_forceOpenTips, false);
                }
                else
                {
                    m_txtForceOpenTips.text = times + "倍抢开";
                }
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_forceOpenTips, false);
                ExtendFuncHelper.TrySetActive(m_textOpenText.gameObject, false);
            }
        }
    }

    public override void showTipsDoubleAntes(bool isShow, bool sound = true)
    {
        base.showTipsDoubleAntes(isShow, sound);
        ExtendFuncHelper.TrySetActive(m_doubleTips, isShow);
    }

    public override void showChipRankIcon(bool isShow)
    {
        ExtendFuncHelper.TrySetActive(m_imgRankIcon.gameObject, isShow);
    }

    /// <summary>
    /// Hiding the dice faces also hides the type name. The dice icon follows isShowDiceIcon but
    /// stays hidden while the seat is inactive.
    /// </summary>
    public override void ShowDiceInfo(bool isShow = true, bool isShowDiceIcon = true)
    {
        if (m_diceInfo == null)
        {
            return;
        }

        ExtendFuncHelper.TrySetActive(m_diceInfo, isShow);
        if (!isShow)
        {
            ExtendFuncHelper.TrySetActive(m_diceName, false);
        }

        if (!isActive)
        {
            ExtendFuncHelper.TrySetActive(m_imgDiceIcon.gameObject, false);
            return;
        }
        ExtendFuncHelper.TrySetActive(m_imgDiceIcon.gameObject, isShowDiceIcon);
    }

    /// <summary>
    /// In the free-mode guide, stopping advances the teaching step; otherwise the shaken dice are
    /// shown and the pending call is reset for the new round.
    /// </summary>
    public override void StopShakeDice()
    {
        base.StopShakeDice();

        if (GuideManager.IsGuiding() && WorldManager.CheckGameMode(EnumGameMode.free))
        {
            WorldManager.TeachingStep(global::EnumTeachingStep.recShake, 6, 6);
        }
        else
        {
            if (WorldManager.singleton.PlayerCurDiceInfo != null)
            {
                SetDiceInfo(WorldManager.singleton.PlayerCurDiceInfo, false);
                showAutoCallPoint();
            }
        }
    }

	/// <summary>
	/// Refills the three timer layers at full opacity and enables the call button, skipping that
	/// before the bars are bound; the highlight turns on for the turn.
	/// </summary>
	public override void StartCallPoint(float restTime = 0f)
    {
        base.StartCallPoint(restTime);
        if (m_imgTimeBar1 != null)
        {
            m_imgTimeBar1.fillAmount = 1;
            m_imgTimeBar2.fillAmount = 1;
            m_imgTimeBar3.fillAmount = 1;
            m_imgTimeBar1.enabled = true;
            m_imgTimeBar2.enabled = true;
            m_imgTimeBar3.enabled = true;
            m_imgTimeBar3.color = new Color(1, 1, 1, 1);
            m_imgTimeBar2.color = new Color(1, 1, 1, 1);
            m_imgTimeBar1.color = new Color(1, 1, 1, 1);
            showPlayerControl(true, true);
        }
        SetBgLightVisible(true);
    }

	/// <summary>
	/// Stops the looping UI sound before the base stop, grays the call button and turns off the
	/// highlight.
	/// </summary>
	public override void StopCallPoint()
    {        
        AudioManager.StopUISoundLoop();
        base.StopCallPoint();
        showPlayerControl(true, false);
        SetBgLightVisible(false);
    }

    /// <summary>
    /// 玩家胜利筹码飞行动画
    /// </summary>
	public void PlayRoundRewardTween(Vector3 fromPos, EnumAmountType type = EnumAmountType.middle)
    {
        // Beans fly from fromPos to the head avatar once the seat object exists.
        if (m_kGo == null)
        {
            return;
        }
        UIManager.ShowResFlyPanel(EnumMoney.bean, m_roleHead.transform.position, fromPos);
    }

    /// <summary>
    /// The seat effect is kept hidden whatever the player data holds.
    /// </summary>
    public override void UpdateEffect()
    {
        ExtendFuncHelper.TrySetActive(m_effect.gameObject, false);
    }

    private static Dictionary<string, List<GameObject>> ms_dicGOCache = new Dictionary<string,List<GameObject>>();

    /// <summary>
    /// After the base update, re-renders the chip digits only when the formatted text changed. The
    /// help badge hides once chips reach ChangeChipLimit or outside team mode, and the add button
    /// hides in stage mode and during the guide. The rank icon stays hidden and the digits sit at a
    /// fixed offset.
    /// </summary>
    public override void UpdateChipRank()
    {        
        base.UpdateChipRank();        
        if (m_gridChipNum == null)
        {
            return;
        }
        string data = MyUtil.FomatStringNum(m_playerData.nCurChips);
        if (data != m_numStr)
        {
            m_numStr = data;
            m_gridChipNum.Data = MyUtil.SplitStringToObjectArray(m_numStr);
        }

        if (m_playerData.nCurChips >= ChangeChipLimit || !WorldManager.CheckGameMode(EnumGameMode.team))        
        {
            showAskHelping(false);
        }

        ExtendFuncHelper.TrySetActive(m_btnChipAdd, !WorldManager.CheckGameMode(EnumGameMode.stage) && !GuideManager.IsGuiding());

        ExtendFuncHelper.TrySetActive(m_imgRankIcon.gameObject, false);
        m_numChipRTran.anchoredPosition = new Vector2(-10, -1);
    }

    /// <summary>
    /// Zero time or max time hides the timer. In the last five seconds, the highlight and a red
    /// second digit blink on a one-second cycle, with an alarm at each cycle start. Above five
    /// seconds the phase is preset to 1, so the alarm sounds on the first frame below five. Above
    /// 70% the front layer fades, from 40% to 70% the middle layer fades, and below 40% only the
    /// back and middle fill.
    /// </summary>
    public override void UpdateCallPointTime(float time = 0, float maxTime = 0)
    {
        if (m_imgTimeBar == null)
        {
            return;
        }
        if (time == 0 || maxTime == 0)
        {            
            ExtendFuncHelper.TrySetActive(m_imgTimeBar, false);
            return;
        }
        ExtendFuncHelper.TrySetActive(m_imgTimeBar, true);

        if (time < 5)
        {
            if (callClickTime >= 1)
            {
                callClickTime = 0;
                AudioManager.PlayUISound("clockAlert");
            }
            else if (callClickTime >= 0.5f)
            {
                SetBgLightVisible(false);
                ShowRemainTime();
            }
            else
            {
                SetBgLightVisible(true);
                ShowRemainTime(Mathf.CeilToInt(time));
            }
            callClickTime += Time.deltaTime;
        }
        else
        {
            callClickTime = 1;
            ShowRemainTime();
        }

        base.UpdateCallPointTime(time, maxTime);
        
        float percent = time / maxTime;
        if (percent > 0.7f)
        {
            m_imgTimeBar1.enabled = true;
            m_imgTimeBar3.enabled = true;
            m_imgTimeBar2.enabled = true;
            m_imgTimeBar2.fillAmount = percent;
            m_imgTimeBar3.fillAmount = percent;
            m_imgTimeBar1.fillAmount = percent;
            // At percent 0.85 the alpha is 1 - 0.15/0.3 = 0.5, and at 0.7 the front layer is fully
            // transparent.
            m_imgTimeBar3.color = new Color(1, 1, 1, 1 - (1 - percent) / 0.3f);
        }
        else if (percent > 0.4f)
        {
            m_imgTimeBar1.enabled = true;
            m_imgTimeBar2.enabled = true;
            m_imgTimeBar3.enabled = false;
            m_imgTimeBar2.fillAmount = percent;
            m_imgTimeBar1.fillAmount = percent;
            // At percent 0.55 the alpha is 1 - (1 - 0.55 - 0.3)/0.3 = 0.5, reaching 0 at 0.4.
            m_imgTimeBar2.color = new Color(1, 1, 1, 1 - (1 - percent - 0.3f) / 0.3f);
        }
        else
        {
            m_imgTimeBar3.enabled = false;
            m_imgTimeBar2.enabled = true;
            m_imgTimeBar1.enabled = true;            
            m_imgTimeBar2.fillAmount = percent;
            m_imgTimeBar1.fillAmount = percent;
        } 
    }

    /// <summary>
    /// Adding status opens the double prompt with WorldManager.CD_ADDANTES seconds, and outing
    /// plays the out state only when the status really changed. Watching shows the watch state, and
    /// a move from watching to free clears it.
    /// </summary>
    public override void SetStatus(EnumPlayerStatus status)
    {
        base.SetStatus(status);

        switch (status)
        {
            case EnumPlayerStatus.adding:
                showAntesAdd(true, true, WorldManager.CD_ADDANTES);
                break;
            case EnumPlayerStatus.outing:
                if (m_lastStatus != m_status)
                {
                    ActionMatchOut(true);
                }
                break;

            case EnumPlayerStatus.watching:
                ActionWatchGame(true);
                break;
            default:
                if (m_lastStatus == EnumPlayerStatus.watching && status == EnumPlayerStatus.free)
                {
                    ActionWatchGame(false);
                }
                break;
        }
    }

    public override void SetActive(bool value)
    {
        base.SetActive(value);
    }

    /// <summary>
    /// A value of -1 hides the digit; otherwise the red digit sprite for that second is loaded, and
    /// reloaded only when the name changes.
    /// </summary>
    private void ShowRemainTime(int sec = -1)
    {
        if (sec == -1)
        {
            ExtendFuncHelper.TrySetActive(m_imgSecond.gameObject, false);
            return;
        }
        ExtendFuncHelper.TrySetActive(m_imgSecond.gameObject, true);
        string imgName = "art_red_" + sec;
        if (m_imgSecond.sprite.name != imgName)
        {
            ExtendFuncHelper.SetSprite(m_imgSecond, ResourceManager.LoadSprite(AtlasName.Common, imgName));
            m_imgSecond.SetNativeSize();
        }

    }

    private void SetBgLightVisible(bool isVisible = false)
    {
        ExtendFuncHelper.TrySetActive(m_bgLight, isVisible);
    }

    /// <summary>
    /// Shows the player's own messages from channels 1 and 2 in a bubble for 5 seconds. The text is
    /// cut just before the third '#' plus two digits not preceded by '=', with an ellipsis added,
    /// then cut to 25 by CutString. Its width is the preferred width + 4 clamped to 60..140, its
    /// height follows the text, and the background is 45 wider and 50 taller.
    /// </summary>
    private void OnGameMsgChanged(CDChatMsg data)
    {
        if (data.channel != 1 && data.channel != 2) return;
        if (data == null || data.player_id != PlayerSystem.PlayerID)
        {
            return;
        }
        m_deadline = Time.time + 5f;
        ExtendFuncHelper.TrySetActive(m_chat_txt.gameObject, true);
        ExtendFuncHelper.TrySetActive(m_chat_bg.gameObject, true);
        m_chat_txt.rectTransform.sizeDelta = new Vector2(140f, 30);
        string msg = data.content ?? "";
        int posdot = -1;

        Match iteem = Regex.Match(msg, "(?<![=])#(\\d\\d)");
        // The loop starts on the first match and advances twice, so afterwards the match is the
        // third one if it exists; "a#01b#02c#03d" becomes "a#01b#02c…".
        for (int i = 1; iteem.Success && i < 3 ; iteem = iteem.NextMatch(), i++)
		{
		}
        posdot = iteem.Success ? iteem.Index : -1;
        if (posdot != -1) {
            msg = msg.Substring(0, posdot) + "…";
        }
        msg = msg.CutString(25);
        m_chat_txt.text = msg;
        m_chat_mo.Create(null, new Vector2(60, 60));
        m_chat_txt.rectTransform.sizeDelta = new Vector2(Mathf.Clamp(m_chat_txt.preferredWidth + 4, 60f, 140), 30);
        m_chat_txt.rectTransform.sizeDelta = new Vector2(m_chat_txt.rectTransform.sizeDelta.x, m_chat_txt.preferredHeight);
        m_chat_bg.rectTransform.sizeDelta = new Vector2(m_chat_txt.rectTransform.sizeDelta.x + 45, m_chat_txt.preferredHeight + 50);
        m_chat_txt.rectTransform.pivot = new Vector2(0, 0);
    }


    /// <summary>
    /// Shows the kick icon, which SetGO starts hidden.
    /// </summary>
    public void ShowKickOut()
    {
        if (m_kickIcon == null)
        {
            return;
        }
        ExtendFuncHelper.TrySetActive(m_kickIcon.gameObject, true);
    }

    #region action
    /// <summary>
    /// Broadcasts the call for display at the tips anchor, offset by (-0.3, 0.5) in world units.
    /// </summary>
    public override void ActionCallPoint(int diceNum, int point)
    {
        GameDispatcher.Dispatch<int, int, Vector3>("match_show_call_point", diceNum, point, m_tipsPos.transform.position + new Vector3(-0.3f, 0.5f, 0));
    }

    /// <summary>
    /// After the base handling, broadcasts the open multiplier at the tips anchor.
    /// </summary>
    public override void ActionOpenDice(ulong beOpenPid, int times = 1)
    {
        base.ActionOpenDice(beOpenPid, times);
        GameDispatcher.Dispatch<int, Vector3>("match_show_open_tips", times, m_tipsPos.transform.position);
    }

    /// <summary>
    /// Zero hides the gain label. Outside pot costs, a gain shows "+N" in yellow with the highlight
    /// and a loss shows N in green. The label rises from y -7 to 30, and after one second the
    /// highlight and label hide if the battle UI is still up. Each path then refreshes the chip
    /// digits, and a negative pot cost also dispatches the pay-pot animation with the seat index
    /// and the room ante.
    /// </summary>
    public override void ActionGainChipTips(int gainNum = 0, EnumChipUpdateType type = EnumChipUpdateType.updateChip)
    {
        Action cb = null;
        if (gainNum == 0)
        {
            ExtendFuncHelper.TrySetActive(m_txtGainChipTips.gameObject, false);
            return;
        }

        if (type != EnumChipUpdateType.potCost)
        {
            ExtendFuncHelper.TrySetActive(m_txtGainChipTips.gameObject, true);
            if (gainNum > 0)
            {
                SetBgLightVisible(true);
                m_txtGainChipTips.text = "<color='#ffec17'>+" + gainNum + "</color>";
            }
            else
            {
                SetBgLightVisible(false);
                m_txtGainChipTips.text = "<color='#00FF00'>" + gainNum + "</color>";
            }

            ExtendFuncHelper.GetRectTransform(m_txtGainChipTips.gameObject).anchoredPosition = new Vector2(190, -7);
            TweenPosition.Begin(m_txtGainChipTips.gameObject, 0.5f, new Vector3(190, 30, 0));
            cb = delegate
            {
                if (!UIManager.IsBattle())
                {
                    return;
                }
                SetBgLightVisible(false);
                ExtendFuncHelper.TrySetActive(m_txtGainChipTips.gameObject, false);
            };
            TimerManager.SetTimeOut(1, cb);
        }        

        if (type == EnumChipUpdateType.potCost)
        {
            UpdateChipRank();
            if (gainNum < 0)
            {
                GameDispatcher.Dispatch<int, int>("match_show_pay_pot_chip_action", (int)WorldManager.singleton.getGameIndex(m_playerData.nIndex), WorldManager.singleton.RoomCurAntes);
            }
        }
        else if (type == EnumChipUpdateType.updateChip)
        {
            UpdateChipRank();
        }
        else
        {
            UpdateChipRank();
        }

        //个人的赢筹码飞行动画由统一处理
    }

    /// <summary>
    /// Type none hides the alert, and it also stays hidden while the player made the last call.
    /// Other types pick the alert text, and the leopard text names the face from the player's
    /// current dice.
    /// </summary>
    public void showDiceTypeAlertTips(EnumTipsAlertType type = EnumTipsAlertType.none)
    {
        if (type == EnumTipsAlertType.none)
        {
            ExtendFuncHelper.TrySetActive(m_diceTypeTipsTxt, false);
            return;
        }

        if (WorldManager.singleton.RoomCurCalledPlayer == PlayerSystem.PlayerID)
        {
            ExtendFuncHelper.TrySetActive(m_diceTypeTipsTxt, false);
            return;
        }

        ExtendFuncHelper.TrySetActive(m_diceTypeTipsTxt, true);
        switch (type)
        {
            case EnumTipsAlertType.oneCalled:
                m_txtDiceTypeTipsTxt.text = "注意!1点被叫后，只能当1点使用，不影响豹子哦~";
                break;
            case EnumTipsAlertType.noneSame:
                m_txtDiceTypeTipsTxt.text = "您摇出了顺子，顺子在游戏中不计算任何点数哦~";
                break;
            case EnumTipsAlertType.leapard:
                string tempStr = " 6个" + WorldManager.getDiceLeapardPoint(WorldManager.singleton.PlayerCurDiceInfo) + " ";
                tempStr = tempStr.FomatStringColor("#ee5c63");
                m_txtDiceTypeTipsTxt.text = string.Format("恭喜您摇出了豹子！可以按{0}来计算哦~", tempStr);
                break;
        }
    }

    /// <summary>
    /// Treats current chips as stage points and updates the stage on the data and the avatar only
    /// when the stage id changes.
    /// </summary>
    public override void ActionUpdateStage()
    {
        int point = (int)m_playerData.nCurChips;
        int stageNum = ConfigManager.GetConfig<Configtb_rank>().GetStageIdByStagePoint(point);
        if (m_playerData.nStage != stageNum)
        {
            m_playerData.nStage = stageNum;
            m_roleHead.StageId = stageNum;
        }
    }

    //显示骰子类型提示（顺子，豹子）
    public override void ActionShowDiceType(EnumDiceType type = EnumDiceType.normal, bool isResult = false, int settleNum = 0)
    {
        // Hides the star effect first. Normal hides the type badge and, in result mode, plays the
        // star effect. None (straight) and leopard show the badge with their own image and effect
        // while hiding the other one's effect. Each effect is created once and replayed
        // afterwards.
        if (m_effShowDice != null)
        {
            m_effShowDice.Hide();
        }

        switch (type)
        {
            case EnumDiceType.normal:
                ExtendFuncHelper.TrySetActive(m_diceTypeTips, false);
                if (isResult)
                {
                    if (m_effShowDice == null)
                    {
                        m_effShowDice = UIEffect.ShowEffect(m_dice.transform, "UI_xingxing");
                    }
                    else
                    {
                        m_effShowDice.Play(false);
                    }
                }
                break;
            case EnumDiceType.none:
                ExtendFuncHelper.TrySetActive(m_diceTypeTips, true);
                if (m_effShunzi == null)
                {
                    m_effShunzi = UIEffect.ShowEffect(m_diceTypeTips.transform, "UI_shunzi");
                }
                else
                {
                    m_effShunzi.Play(false);
                }

                if (m_effBaozi != null)
                {
                    m_effBaozi.Hide();
                }
                ExtendFuncHelper.SetSprite(m_imgDiceType, ResourceManager.LoadSprite(AtlasName.Battle, "ART_shunzi"));
                break;
            case EnumDiceType.leapard:
                ExtendFuncHelper.TrySetActive(m_diceTypeTips, true);
                if (m_effBaozi == null)
                {
                    m_effBaozi = UIEffect.ShowEffect(m_diceTypeTips.transform, "UI_baozi");
                }
                else
                {
                    m_effBaozi.Play(false);
                }

                if (m_effShunzi != null)
                {
                    m_effShunzi.Hide();
                }
                ExtendFuncHelper.SetSprite(m_imgDiceType, ResourceManager.LoadSprite(AtlasName.Battle, "ART_baozi"));
                break;
        }
    }

    /// <summary>
    /// The tick appears when WorldManager says this player can join the guess; otherwise the agree
    /// mark shows with a flash effect. Hiding also hides the flash.
    /// </summary>
    public override void ActionShowGuess(bool isShow = false)
    {
        ExtendFuncHelper.TrySetActive(m_tipsGuess, isShow);

        if (isShow)
        {
            if (WorldManager.singleton.isCanJoinGuess(m_playerData.nPlayerID))
            {
                ExtendFuncHelper.SetSprite(m_imgTipsGuess, ResourceManager.LoadSprite(AtlasName.Common, "hook"));
                ExtendFuncHelper.GetRectTransform(m_tipsGuess).anchoredPosition3D = new Vector3(182, 21, 0);
            }
            else
            {
                ExtendFuncHelper.SetSprite(m_imgTipsGuess, ResourceManager.LoadSprite(AtlasName.Battle, "agree"));
                ExtendFuncHelper.GetRectTransform(m_tipsGuess).anchoredPosition3D = new Vector3(182, 21, 0);
                if (m_effGuess == null)
                {
                    m_effGuess = UIEffect.ShowEffect(m_tipsGuess.transform, "UI_shanguang");
                }
                else
                {
                    m_effGuess.Play(false);
                }
            }
        }
        else
        {
            if (m_effGuess != null)
            {
                m_effGuess.Hide();
            }
        }
    }

    /// <summary>
    /// The base handling runs even before the seat is set up; the UI reset below needs isInit. The
    /// out badge shows when isOut is set, and the controls and lists close in either case.
    /// </summary>
    public override void ActionMatchOut(bool isOut = false)
    {
        base.ActionMatchOut(isOut);

        if (!isInit)
        {
            return;
        }

        ResetStatus();
        ShowDiceInfo(false, false);
        showPlayerControl(true, false);
        showListNum(false);
        showListPoint(false);
        showAntesAdd(false);
        if (isOut)
        {
            ExtendFuncHelper.SetSprite(m_tipsStatus, ResourceManager.LoadSprite(AtlasName.Battle, "ART_yichuju"));
        }
        ExtendFuncHelper.TrySetActive(m_tipsStatus.gameObject, isOut);
    }

    /// <summary>
    /// Closes controls and lists and sets the watching badge from isWatch.
    /// </summary>
    public override void ActionWatchGame(bool isWatching = false)
    {
        if (!isInit)
        {
            return;
        }

        ShowDiceInfo(false, !isWatch);
        showPlayerControl(true, false);
        showListNum(false);
        showListPoint(false);
        showAntesAdd(false);
        if (isWatch)
        {
            ExtendFuncHelper.SetSprite(m_tipsStatus, ResourceManager.LoadSprite(AtlasName.Battle, "ART_guanzhan"));
        }
        ExtendFuncHelper.TrySetActive(m_tipsStatus.gameObject, isWatch);
    }

    /// <summary>
    /// Shows the stage point change after settlement: selfWin -300 with rank count 2 gives 300 -
    /// 300/3 = 200, shown as "-200". The label rises from y 22 to 90 and hides after two seconds. A
    /// zero win or isShow false just hides it.
    /// </summary>
    public void ShowGainStagePointSystemSettle(bool isShow = false, int selfWin = 0)
    {
        if (m_playerData == null)
        {
            return;
        }

        if (m_goActive == null)
        {
            return;
        }
        ExtendFuncHelper.TrySetActive(m_goStagePoint, false);

        if (isShow && selfWin != 0)
        {
            Configtb_rankLine stageLine = ConfigManager.GetConfig<Configtb_rank>().GetLine(PlayerSystem.playerData.nStage);
            if (stageLine == null)
            {
                return;
            }

            int absSelfWin = Math.Abs(selfWin);
            // The division is in float and the result truncated, so 100 with count 2 gives 100 -
            // 33.3, which becomes 66.
            int finalSelfWin = (int)(absSelfWin - (absSelfWin / (1f + stageLine.count)));
            m_txtStagePoint.text = (selfWin < 0 ? "-" : "+") + finalSelfWin;
            ExtendFuncHelper.TrySetActive(m_goStagePoint, true);
            ExtendFuncHelper.GetRectTransform(m_goStagePoint).anchoredPosition = new Vector2(180, 22);
            TweenPosition.Begin(m_goStagePoint, 0.5f, new Vector3(180, 90, 0)).method = UITweener.Method.EaseOut;

            Action cb = delegate
            {
                if (m_goStagePoint != null)
                {
                    ExtendFuncHelper.TrySetActive(m_goStagePoint, false);
                }
            };
            TimerManager.SetTimeOut(2, cb);
        }
    }

    /// <summary>
    /// Pops the activity gained since the last popup. Without a club the baseline resets to 0 and
    /// nothing shows, and an enemy team with a same-club player shows a tip instead. No change
    /// leaves the label hidden. A change with isShow shows "+N", moves the baseline forward and
    /// hides the label after two seconds.
    /// </summary>
    public void ShowGainActiveEffect(bool isShow = false)
    {
        if(m_playerData == null)
        {
            return;
        }

        if(m_playerData.nGangID == 0)
        {
            m_lastActive = 0;
            return;
        }

        if(WorldManager.isSelfClubInEnemyTeam())
        {
            TipsManager.Instance.showTips("敌方队伍有同俱乐部玩家，无法获得活跃度和基金");
            return;
        }

        if (m_goActive == null)
        {
            return;
        }
        ExtendFuncHelper.TrySetActive(m_goActive, false);

        if(PlayerSystem.playerData.nActivity - m_lastActive == 0)
        {
            return;
        }

        if (isShow)
        {
            ExtendFuncHelper.TrySetActive(m_goActive, true);
            m_txtActive.text = "+" + (PlayerSystem.playerData.nActivity - m_lastActive);
            m_lastActive = PlayerSystem.playerData.nActivity;
            ExtendFuncHelper.GetRectTransform(m_goActive).anchoredPosition = new Vector2(180, 22);
            TweenPosition.Begin(m_goActive, 0.5f, new Vector3(180, 90, 0)).method = UITweener.Method.EaseOut;

            Action cb = delegate
            {
                if (m_goActive != null)
                {
                    ExtendFuncHelper.TrySetActive(m_goActive, false);
                }
            };
            TimerManager.SetTimeOut(2, cb);
        }
    }

    /// <summary>
    /// After four seconds, shows the charm gain from system params floating up, then hides it two
    /// seconds later.
    /// </summary>
    public void ShowCharmActivy()
    {
        TimerManager.SetTimeOut(4.0f, () =>
        {
            ExtendFuncHelper.TrySetActive(m_goCharmActive, true);
            m_txtCharmActive.text = "+" + Configtb_system_param.AddCharm;
            ExtendFuncHelper.GetRectTransform(m_goCharmActive).anchoredPosition = new Vector2(180, 22);
            TweenPosition.Begin(m_goCharmActive, 0.5f, new Vector3(180, 90, 0)).method = UITweener.Method.EaseOut;

            TimerManager.SetTimeOut(2, () =>
            {
                if (m_goCharmActive != null)
                {
                    ExtendFuncHelper.TrySetActive(m_goCharmActive, false);
                }
            });
        });
    }

    /// <summary>
    /// A value of -1 takes the streak from player data. Streaks of 0 or 1 hide the badge, and a
    /// repeat of the last drawn count is ignored. Ten or more show the top image, and 2 to 9 show
    /// the digit sprite. At 3 a face shows unless the mode is team and not stage; 6 shows face 7;
    /// 10 posts a room message, shows face 8 and a broadcast. Without a special effect, the badge
    /// bounces from scale 2 to 0.8.
    /// </summary>
    public override void ActionShowKeepWinTips(int winTime = -1)
    {
        if (winTime == -1 && m_playerData != null)
        {
            winTime = m_playerData.nConWins;
        }

        bool isSame = m_lastWin == winTime;
        if (winTime > 1)
        {
            if (isSame)
            {
                return;
            }

            m_lastWin = winTime;
			ExtendFuncHelper.TrySetActive(m_keepWinTips, true);
            if (winTime >= 10)
            {
                ExtendFuncHelper.TrySetActive(m_winTipsNum.gameObject, false);
                ExtendFuncHelper.TrySetActive(m_winTipsGod, true);
                ExtendFuncHelper.TrySetActive(m_winTipsTxt, false);
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_winTipsNum.gameObject, true);
                ExtendFuncHelper.SetSprite(m_winTipsNum, ResourceManager.LoadSprite(AtlasName.Common, "A_gold_s_" + winTime));
                m_winTipsNum.SetNativeSize();
                ExtendFuncHelper.TrySetActive(m_winTipsGod, false);
                ExtendFuncHelper.TrySetActive(m_winTipsTxt, true);
            }


            bool hasEffect = false;
            if (winTime >= 3)
            {
                string msg = string.Format("{0}获得{1}连胜", ("【" + m_playerData.nName + "】").FomatStringColor("#ee5c63"), m_playerData.nConWins);
                switch (winTime)
                {
                    case 3:
                        if (!(WorldManager.CheckGameMode(EnumGameMode.team) && !WorldManager.CheckGameMode(EnumGameMode.stage)))
                        {
                            ActionShowFace(6);
                        }
                        break;
                    case 6:
                        hasEffect = true;
                        ActionShowFace(7);
                        break;
                    case 10:
                        Singleton<ChatModel>.Instance.MockRecMsg(msg, 0, EChatChannel.ROOM);
                        hasEffect = true;
                        ActionShowFace(8);
                        UIManager.ShowTv(msg,true);
                        break;
                }
            }

            if (!hasEffect)
            {
                m_keepWinTips.transform.localScale = new Vector3(2, 2, 2);
                TweenScale.Begin(m_keepWinTips, 0.5f, new Vector3(0.8f, 0.8f, 0.8f)).method = UITweener.Method.BounceIn;
            }
        }
        else
        {
            ExtendFuncHelper.TrySetActive(m_keepWinTips, false);
        }
    }

    /// <summary>
    /// Checks for auto quit and leaves the battle UI before the base quit.
    /// </summary>
    public override void ActionQuitGame(EnumQuitType reason = EnumQuitType.normal)
    {

        WorldManager.CheckHasAutoQuitGame();
        UIManager.ExitBttle();

        base.ActionQuitGame(reason);
    }

    /// <summary>
    /// The face is placed at the head avatar whatever pos holds; nothing shows before the avatar is
    /// bound.
    /// </summary>
    public override void ActionShowFace(int faceId, float showTime = 3, Vector3 pos = default(Vector3))
    {
        Vector3 realPos = pos;
        if (m_roleHead == null)
        {
            return;
        }

        realPos = m_roleHead.transform.position;
        base.ActionShowFace(faceId, showTime, realPos);
    }
    #endregion

    /// <summary>
    /// Posts a help message to the team channel as if from this player, then shows the helping
    /// badge and face 3.
    /// </summary>
    public override void ActionAskHelp()
    {
        base.ActionAskHelp();
        Singleton<ChatModel>.Instance.MockRecMsg("我快输成穷光蛋啦！快来支援我吧！", m_playerData.nPlayerID, EChatChannel.TEAM);
        showAskHelping(true);
        ActionShowFace(3);
    }


    //使用技能
    public void UseSkill(int skillId)
    {
	
    }

    /// <summary>
    /// Row of the count list: shows the number, plus the break-one badge when 1s were called, a
    /// call exists and the number is at least double the room count, the same rule as
    /// CheckBreakOneTips.
    /// </summary>
    public class ItemBattleNum : ItemRender
    {
        private Text m_text;
        private GameObject m_tipsBreak;

        public override void Awake()
        {
            m_text = transform.Find("Text").GetComponent<Text>();
            m_tipsBreak = transform.Find("BreakOne").gameObject;
        }

        protected override void OnSetData(object data)
        {
            int num = (int)data;

            m_text.text = "" + num;

            if (WorldManager.singleton.OnePointCalled && WorldManager.singleton.RoomCurDiceNum != 0)
            {
                if (num >= WorldManager.singleton.RoomCurDiceNum * 2)
                {
                    ExtendFuncHelper.TrySetActive(m_tipsBreak, true);
                }
                else
                {
                    ExtendFuncHelper.TrySetActive(m_tipsBreak, false);
                }
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_tipsBreak, false);
            }
        }
    }

    /// <summary>
    /// Row of the face list: face 1 always carries the "icon_zhai" mark, while other faces show
    /// "icon_recommended" only when flagged hot.
    /// </summary>
    public class ItemBattlePoint : ItemRender
    {
        public Image icon;
        public Image m_imgHot;
        public override void Awake()
        {
            Transform ts = transform;
            icon = ts.Find("Icon").GetComponent<Image>();
            m_imgHot = ts.Find("Hot").GetComponent<Image>();
        }

        /// <summary>
        /// Mark sprites are reloaded only when the current sprite name differs.
        /// </summary>
        protected override void OnSetData(object data)
        {
            VoBattlePoint pointInfo = data as VoBattlePoint;
            int pointNum = pointInfo.point;
            if (pointNum == 1)
            {
                ExtendFuncHelper.TrySetActive(m_imgHot.gameObject, true);
                if (m_imgHot.sprite.name != "icon_zhai")
                {
                    ExtendFuncHelper.SetSprite(m_imgHot, ResourceManager.LoadSprite(AtlasName.Battle, "icon_zhai"));
                    m_imgHot.SetNativeSize();
                }
            }
            else
            {
                ExtendFuncHelper.TrySetActive(m_imgHot.gameObject, pointInfo.isHot);

                if (pointInfo.isHot && m_imgHot.sprite.name != "icon_recommended")
                {
                    ExtendFuncHelper.SetSprite(m_imgHot, ResourceManager.LoadSprite(AtlasName.Battle, "icon_recommended"));
                    m_imgHot.SetNativeSize();
                }
            }

            ExtendFuncHelper.SetSprite(icon, ResourceManager.LoadSmallPointIcon(pointNum));
        }
    }
}
