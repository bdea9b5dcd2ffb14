/*
 * Drives the seat view of a player other than the local one in a dice-bidding room: it binds to a
 * prefab, looks up its child widgets, and redraws name, club, chips, dice, timers and tips from
 * the bound player data. SetGO must run before the other members, since it fills every widget
 * field, wires the click handlers and then calls ResetStatus and showPlayerInfo. Most overrides
 * first call the base and then update only this seat's widgets. Game-wide facts such as mode,
 * team, called player and newbie level come from WorldManager and PlayerSystem. Clicks on the dice
 * or the force-open tip post a teammate reminder to chat, and the help button offers to send chips
 * to a teammate.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class OtherPlayer : BasePlayer
{
	/// <summary>
	/// Controller component on the seat object; bound to this player in SetGO and released in
	/// Release.
	/// </summary>
	protected OtherPlayerController m_kOPC;

	private GameObject m_roleInfo;
	/// <summary>
	/// Anchor whose world position is sent with call-point and open-dice events so their tips
	/// appear next to this seat.
	/// </summary>
	private GameObject m_tipsPos;
	private GameObject m_tipsDouble;

	private Text m_roleTxtName;
	private Text m_clubName;
	private Image m_imgClubDuty;
	private Outline m_clubNameOl;
    private Text m_roleChipNum;
    private Image m_roleChipRank;
    private RoleHeadItem m_roleHead;

	private Transform m_effect;

	private GameObject m_dice;
	private Image m_diceIcon;
	private GameObject m_diceInfo;

	private Text m_txtDiceName;
	private GameObject m_diceName;

	private GameObject m_imgTimeBar;
	private Image m_imgTimeBar1;
	private Image m_imgTimeBar2;
	private Image m_imgTimeBar3;

	private Text m_txtGainChipTips;

	private GameObject m_diceTypeTips;
	private Image m_imgDiceType;
	private GameObject m_goTipsNew;
	private Text m_txtTipsNew;

	private GameObject m_tipsGuess;
	private Image m_imgTipsGuess;

	private GameObject m_bgLight;

	private Image m_tipsStatus;

	private GameObject m_itemNum;
	private GameObject m_contentNum;
	private DataGrid m_gridNum;
	private RectTransform m_numRTran;
	/// <summary>
	/// Last formatted chip string; the digit grid is rebuilt only when the new string differs from
	/// this one.
	/// </summary>
	private string m_numStr;

	private Image m_teamIcon;
	private Image m_kickIcon;

	private GameObject m_btnHelp;

	/// <summary>
	/// Chip threshold below which a teammate's help button shows; Init sets it from config in team
	/// mode and to 0 otherwise.
	/// </summary>
	private int TeamSupportCondition;

	private Image m_imgForceOpenTips;

	private GameObject m_keepWinTips;
	private GameObject m_winTipsTxt;
	private GameObject m_winTipsGod;
	private Image m_winTipsNum;
	/// <summary>
	/// Streak last shown by ActionShowKeepWinTips; -1 means none yet, so the first streak above 1
	/// always shows.
	/// </summary>
	private int m_lastWin = -1;

	private GameObject m_goGirlMark;

	private GameObject m_recordPoint;
	private Text m_txtRecordPoint;

	/// <summary>
	/// Running time for the background-light blink in the last seconds of a call; it cycles from 0
	/// to 1 second.
	/// </summary>
	private float callClickTime;

	protected override void Init()
	{
		base.Init();

		// The threshold is read once here, so a change of game mode after Init is not reflected in
		// UpdateChipRank.
		var mode = WorldManager.GameMode;
		if (mode == EnumGameMode.team)
		{
			TeamSupportCondition = Configtb_system_param.TeamSupportCondition;
		}
		else
		{
			TeamSupportCondition = 0;
		}
	}

	/// <summary>
	/// Looks up each widget by its path under the seat prefab, sets the starting visibility, wires
	/// clicks and draws the first state. Any renamed child path makes Find return null and the
	/// GetComponent or gameObject call on it throws.
	/// </summary>
	public override void SetGO (GameObject go, bool resetAlpha = false)
	{
		base.SetGO(go, resetAlpha);

		m_tipsPos = m_kTrans.Find("TipsPos").gameObject;

		m_roleInfo = m_kTrans.Find("RoleInfo").gameObject;
		MyUtil.SetGoAlpha(m_roleInfo, 1f);

		Transform trans = m_roleInfo.transform;
		m_roleChipRank = trans.Find("ChipInfo/ImgRank").GetComponent<Image>();
		m_roleTxtName = trans.Find("TxtName").GetComponent<Text>();
		m_clubName = trans.Find("TxtClub").GetComponent<Text>();
		m_imgClubDuty = trans.Find("DutyIcon").GetComponent<Image>();
		m_clubNameOl = trans.Find("TxtClub").GetComponent<Outline>();
		m_roleHead = GameObjectHelper.GetComponent<RoleHeadItem>(trans.Find("avatar").gameObject);

		m_contentNum = trans.Find("ChipInfo/NumGrid").gameObject;
		m_numRTran = m_contentNum.GetRectTransform();
		m_itemNum = trans.Find("ChipInfo/NumGrid/Item").gameObject;

		m_btnHelp = trans.Find("ChipInfo/BtnHelp").gameObject;
		m_btnHelp.TrySetActive(false);

		var com_num = GameObjectHelper.GetComponent<DataGrid>(m_contentNum);
		m_gridNum = com_num;

		m_itemNum.TrySetActive(false);
		// The template item is hidden and registered as the grid's item renderer; UpdateChipRank
		// then feeds the grid one entry per character of the chip string.
		m_gridNum.SetItemRender(m_itemNum, typeof(ItemNum));

		m_bgLight = trans.Find("BgLight").gameObject;
		m_bgLight.TrySetActive(false);

		m_imgTimeBar = trans.Find("ImgTimeBar").gameObject;

		m_imgTimeBar1 = trans.Find("ImgTimeBar/ImgTimeBarBack").GetComponent<Image>();
		m_imgTimeBar2 = trans.Find("ImgTimeBar/ImgTimeBarMiddle").GetComponent<Image>();
		m_imgTimeBar3 = trans.Find("ImgTimeBar/ImgTimeBarFront").GetComponent<Image>();

		m_keepWinTips = trans.Find("KeepWinTips").gameObject;
		m_winTipsNum = trans.Find("KeepWinTips/ImgNum").GetComponent<Image>();
		m_winTipsTxt = trans.Find("KeepWinTips/ImgTxt").gameObject;
		m_winTipsGod = trans.Find("KeepWinTips/ImgGod").gameObject;

		m_goGirlMark = trans.Find("GirlMark").gameObject;
		m_goGirlMark.TrySetActive(false);

		m_effect = m_kTrans.Find("RoleInfo/Effect");

		m_dice = m_kTrans.Find("Dice").gameObject;
		// Hands the dice object to the base class field as well as keeping it here.
		m_kDice = m_dice;
		trans = m_dice.transform;
		m_diceIcon = trans.transform.Find("DiceIcon").GetComponent<Image>();
		m_diceInfo = trans.transform.Find("DiceInfo").gameObject;
		m_txtDiceName = trans.Find("DiceName/Text").GetComponent<Text>();
		m_diceName = trans.Find("DiceName").gameObject;

		m_kOPC = GameObjectHelper.GetComponent<OtherPlayerController>(m_kGo);
		m_kOPC.BindPlayer(this);

		m_tipsDouble = m_kTrans.Find("TipsDouble").gameObject;
		m_txtGainChipTips = m_kTrans.Find("GainChipTips").GetComponent<Text>();
		m_txtGainChipTips.gameObject.TrySetActive(false);

		m_diceTypeTips = m_kTrans.Find("DiceTypeTips").gameObject;
		m_imgDiceType = m_diceTypeTips.transform.Find("Img").GetComponent<Image>();
		m_goTipsNew = m_diceTypeTips.transform.Find("TxtTipsNew").gameObject;
		m_txtTipsNew = m_goTipsNew.transform.Find("Text").GetComponent<Text>();

		m_tipsGuess = m_kTrans.Find("TipsGuess").gameObject;
		m_imgTipsGuess = m_tipsGuess.transform.Find("Img").GetComponent<Image>();

		m_tipsStatus = m_kTrans.Find("TipsStatus").GetComponent<Image>();
		m_tipsStatus.gameObject.TrySetActive(false);

		m_teamIcon = m_kTrans.Find("TeamIcon").GetComponent<Image>();
		m_teamIcon.gameObject.TrySetActive(false);

		m_kickIcon = m_kTrans.Find("KickIcon").GetComponent<Image>();
		m_kickIcon.gameObject.TrySetActive(false);

		m_imgForceOpenTips = m_kTrans.Find("ForceOpenTips").GetComponent<Image>();

		m_recordPoint = m_kTrans.Find("RecordPoint").gameObject;
		m_txtRecordPoint = m_kTrans.Find("RecordPoint/Text").GetComponent<Text>();

		// The handlers on the help button and the force-open tip are destroyed before being added
		// again, so calling SetGO a second time does not stack handlers on those two objects.
		removeEvent();
		initEvent();

		// Reset runs before showPlayerInfo so the tips are hidden first and the data then shows
		// only what applies.
		ResetStatus();
		showPlayerInfo();
		UpdateEffect();
    }

    /// <summary>
    /// Chips paid by this player fly from the avatar; Vector3.zero is the fallback when no avatar
    /// was found.
    /// </summary>
    public override Vector3 GetPayChipPos()
    {
        if (m_roleHead != null)
        {
            return m_roleHead.transform.position;
        }
        return Vector3.zero;
    }

    public override Vector3 GetRankIconPos()
    {
        if (m_roleChipRank != null)
        {
            return m_roleChipRank.transform.position;
        }
        return Vector3.zero;
    }

    /// <summary>
    /// Rebuilds the whole seat from m_playerData; does nothing until both the object and the data
    /// are set.
    /// </summary>
    public override void showPlayerInfo ()
	{
		if (m_kGo != null && m_playerData != null) 
		{
            m_diceIcon.SetSprite(ResourceManager.LoadDiceIcon((int)m_playerData.nTool, false));
			m_diceIcon.SetNativeSize();

			// With GM tools on, AI seats show a green level prefix and the full name; everyone
			// else gets the name cut to 10 characters with an ellipsis. VIP players (nVip above 0)
			// get the name in red in both cases.
			if (GmManager.enabled && PlayerSystem.IsAI(m_playerData.nPlayerID))
			{
				if (m_playerData.nVip > 0)
				{
					m_roleTxtName.text = string.Format("<color=green>Lv{0}</color>", m_playerData.nLevel) + MyUtil.FomatStringColor(m_playerData.nName,"'#FF0000'");
				}
                else
                {
					m_roleTxtName.text = string.Format("<color=green>Lv{0}</color>", m_playerData.nLevel) + m_playerData.nName;
                }
			}
			else
			{
                if (m_playerData.nVip > 0)
				{
					m_roleTxtName.text = MyUtil.FomatStringColor (MyUtil.CutString (m_playerData.nName, 10, true, "…"), "'#FF0000'");                                 
				}
                else
                {
					m_roleTxtName.text = MyUtil.CutString(m_playerData.nName, 10, true, "…");
                }
			}

			// Female players (nSex 0) with girl privilege get a different frame sprite on the
			// background light and the girl mark at the end of this method.
			if(m_playerData.nSex == 0 && m_playerData.nGirlPrivil > 0)
			{
                m_bgLight.GetComponent<Image>().SetSprite(ResourceManager.LoadSprite("Common", "privilege_girl_box"));
            }
			else
			{
                m_bgLight.GetComponent<Image>().SetSprite(ResourceManager.LoadSprite("Common", "delect_List_n"));
            }

            m_roleHead.data = new CDRoleHead((ulong)m_playerData.nIcon, (int)m_playerData.nSex, m_playerData.nStage);

			if (m_playerData.nTeamID == 0)
			{
				m_teamIcon.gameObject.TrySetActive(false);
			}
			else
			{
				m_teamIcon.gameObject.TrySetActive(false);
                m_teamIcon.SetSprite( ResourceManager.LoadTeamIcon(m_playerData.nTeamID == (int)WorldManager.SelfTeam));
			}

			// Dice are drawn only when exactly five points are known; SetDiceInfo itself may still
			// decline for the current perspective.
			if (m_playerData.nCurPoint != null && m_playerData.nCurPoint.Count == 5)
            {
				SetDiceInfo(m_playerData.nCurPoint, false);
			}
            UpdateEffect();

			UpdateChipRank();

			ActionShowKeepWinTips(m_playerData.nConWins);

			showPlayerClubInfo();

			m_goGirlMark.TrySetActive(m_playerData.nSex == 0 && m_playerData.nGirlPrivil > 0);
		}
	}

	/// <summary>
	/// Colours the club name outline green when the player is in the local player's club and blue
	/// otherwise, and shows a duty icon whose sprite name ends with the duty value.
	/// </summary>
	public override void showPlayerClubInfo()
	{
		if(m_playerData == null || m_clubName == null)
		{
			return;
		}

		if(m_playerData.nGangID == ClubModel.ClubId)
		{
			m_clubNameOl.effectColor = new Color(56/255f, 159/255f, 0, 1);
		} 
		else 
		{
			m_clubNameOl.effectColor = new Color (65 / 255f, 133 / 255f, 191 / 255f, 1);
		}

		m_clubName.text = m_playerData.nGangName;

		// Duty values 0 and 10 get no icon; any other value, e.g. 2, loads sprite
		// "club_president2".
		if(m_playerData.nGangDuty == 0 || m_playerData.nGangDuty == 10)
		{
			m_imgClubDuty.gameObject.TrySetActive(false);
		} 
		else
		{
			m_imgClubDuty.gameObject.TrySetActive(true);
			m_imgClubDuty.SetSprite(ResourceManager.LoadSprite("Common", "club_president" + m_playerData.nGangDuty));
		}
	}

	/// <summary>
	/// Draws this player's dice, shown either during the round or as the settlement result, and
	/// returns the dice type worked out by the base class.
	/// </summary>
	public override EnumDiceType SetDiceInfo(List<uint> diceList, bool isResult = false)
	{
		// Outside the result view, other players' dice are drawn only in team perspective;
		// otherwise nothing changes and normal is returned.
		if (!isResult && !WorldManager.isTeamPerspective)
		{
			return EnumDiceType.normal;
		}

		// If the local player is not active in the round, only the team icon is shown and the dice
		// stay hidden.
		if ( !isResult && !WorldManager.IsPlayerActive(PlayerSystem.PlayerID))
		{
			m_teamIcon.gameObject.TrySetActive(true);
			return EnumDiceType.normal;
		}
		m_teamIcon.gameObject.TrySetActive(false);

		// The base call fills m_pDiceInfo, which the loop below reads one entry per point image.
		EnumDiceType type = base.SetDiceInfo(diceList);

		var num = m_pDiceInfo.Count;
		Transform tr;
		Image image;
		uint leapardPoint = 0;
		// For a leopard roll the shared point is looked up once so isSettlePoint can judge each
		// die against it.
		if (type == EnumDiceType.leapard)
		{
			leapardPoint = WorldManager.getDiceLeapardPoint(diceList);
		}
        bool isSettle;
		int settleNum = 0;
		for (int i = 0; i < num; i++)
		{
			// Point images are named Point1, Point2 and so on; an index with no matching child is
			// skipped.
			tr = m_diceInfo.transform.Find("Point" + (i+1));
			if (tr != null)
			{
				image = tr.GetComponent<Image>();
                image.SetSprite(ResourceManager.LoadPointIcon((uint)m_pDiceInfo[i], m_playerData.nDiceTool));
                image.SetNativeSize();

				// In the result view, dice that count toward the settlement stay white and the
				// rest are dimmed to a dark grey; settleNum counts the white ones and is passed on
				// to the dice-type tip.
				if (isResult)
				{
					isSettle = WorldManager.singleton.isSettlePoint((int)m_pDiceInfo[i], type, (int)leapardPoint);
					if (isSettle)
					{
						settleNum ++;
						image.color = new Color(1, 1, 1);
					}
					else
					{
						image.color = new Color(0.266f, 0.25f, 0.227f);
					}
				}
				else
				{
					image.color = new Color(1, 1, 1);
				}
			}
		}

		m_diceName.TrySetActive(false);
		// The dice icon is hidden in the result view and shown during the round.
		ShowDiceInfo(true, !isResult);
		if (isResult)
		{
			showForceOpenTips();
			ActionShowDiceType(type, true, settleNum);
		}
		else
		{
			// During the round, the straight type (none) and the leopard type each get a fixed
			// label under the dice; normal dice get no label.
			if (type == EnumDiceType.none)
			{
				m_txtDiceName.text = "顺子";
				m_diceName.TrySetActive(true);
			} 
			else if (type == EnumDiceType.leapard)
			{
				m_txtDiceName.text = "豹子";
				m_diceName.TrySetActive(true);
			}
		}

		return type;
	}

	/// <summary>
	/// Returns the seat to its idle look: no double-antes tip, dice and dice-type tip hidden, no
	/// force-open tip and no record point.
	/// </summary>
	public override void ResetStatus ()
    {
		base.ResetStatus();

		showTipsDoubleAntes(false, true);
		ShowDiceInfo(false, true);
        ActionShowDiceType(EnumDiceType.normal);
		showForceOpenTips(false);
		ActionShowRecordPoint(false);
	}

	/// <summary>
	/// Adds the seat visuals for the new status after the base call has stored it.
	/// </summary>
	public override void SetStatus(EnumPlayerStatus status)
	{
		base.SetStatus(status);

		switch (status)
		{
		case EnumPlayerStatus.outing:
		{
			// The match-out visuals run only when the status actually changed, so a repeated
			// outing update does not reset the seat again.
			if (m_status != m_lastStatus)
			{
				ActionMatchOut(true);
			}
			break;
		}
		case EnumPlayerStatus.watching:
		{
			ActionWatchGame(true);
			break;
		}
		default:
		{
			// Only the watching to normal transition undoes the watching look; other transitions
			// leave it alone.
			if (m_lastStatus == EnumPlayerStatus.watching && status == EnumPlayerStatus.normal)
			{
				ActionWatchGame(false);
			}
			break;
		}
		}
	}

	/// <summary>
	/// Shows the tip asking this player to open, and only in team or stage mode; a watching seat
	/// and missing data hide it.
	/// </summary>
	public override void showForceOpenTips(bool isShow = false, bool isTipsShake = false)
	{
		if ((isShow && status == EnumPlayerStatus.watching) || m_playerData == null || (!WorldManager.CheckGameMode(EnumGameMode.team) && !WorldManager.CheckGameMode(EnumGameMode.stage)))
		{
			m_imgForceOpenTips.gameObject.TrySetActive(false);
			return;
		}
		m_imgForceOpenTips.gameObject.TrySetActive(isShow);

		if (isShow)
		{
			// The shake variant uses a fixed reminder sprite and skips the called-player checks.
			if (isTipsShake)
			{
                m_imgForceOpenTips.SetSprite(ResourceManager.LoadSprite("Battle", "art_ramind"));
                m_imgForceOpenTips.SetNativeSize();
                return;
			}

			// With no called player (0) there is nothing to open, so the tip is hidden.
			if (WorldManager.singleton.RoomCurCalledPlayer != 0)
			{
				if (WorldManager.CheckGameMode(EnumGameMode.team) || WorldManager.CheckGameMode(EnumGameMode.stage))
				{
					// If the currently called player is on the local player's team, the tip is
					// hidden.
					if (WorldManager.isSelfTeammate(WorldManager.singleton.RoomCurCalledPlayer))
					{
						m_imgForceOpenTips.gameObject.TrySetActive(false);
						return;
					}
				}

				// The sprite name ends with the reminder count between this player and the called
				// player, e.g. 3 loads "ART_remindx3".
				int times = WorldManager.singleton.getOpenTipsTimes(m_playerData.nPlayerID, WorldManager.singleton.RoomCurCalledPlayer);
				m_imgForceOpenTips.SetSprite(ResourceManager.LoadSprite("Battle", "ART_remindx" + times));
				m_imgForceOpenTips.SetNativeSize();
			}
			else
			{
				m_imgForceOpenTips.gameObject.TrySetActive(false);
			}
		}
	}

	/// <summary>
	/// When shown, the double tip pops from scale 2 down to 0.8 over 0.5 seconds with a bounce.
	/// </summary>
	public override void showTipsDoubleAntes(bool isShow, bool sound = true)
	{
        base.showTipsDoubleAntes(isShow, sound);

		m_tipsDouble.TrySetActive(isShow);

		if (isShow)
        {
            m_tipsDouble.transform.localScale = new Vector3(2f, 2f, 2f);
			TweenScale.Begin(m_tipsDouble, 0.5f, new Vector3(0.8f,0.8f,0.8f)).method = UITweener.Method.BounceIn;
		}
	}

    public override void showChipRankIcon(bool isShow)
	{
        m_roleChipRank.gameObject.TrySetActive(isShow);
	}

	/// <summary>
	/// Shows or hides the point images; hiding them also hides the dice-name label.
	/// </summary>
	public override void ShowDiceInfo(bool isShow = true, bool isShowDiceIcon = true)
	{
		if (m_diceInfo == null)
		{
			return;
		}

		m_diceInfo.TrySetActive(isShow);
		if (!isShow)
		{
			m_diceName.TrySetActive(false);
		}
       
		// The dice icon is shown only when the base isActive flag is set and the caller asked for
		// it.
		if (!isActive)
		{
			m_diceIcon.gameObject.TrySetActive(false);
		} 
		else
		{
			m_diceIcon.gameObject.TrySetActive(isShowDiceIcon);
		}
	}

	/// <summary>
	/// Once shaking stops, the dice are redrawn from the current points if all five are known.
	/// </summary>
	public override void StopShakeDice()
	{
        base.StopShakeDice();

		if (m_playerData.nCurPoint != null && m_playerData.nCurPoint.Count == 5)
		{
			SetDiceInfo(m_playerData.nCurPoint);
		}
	}

    /// <summary>
    /// Starts the countdown with all three bar layers full, enabled and opaque, and lights the seat
    /// background.
    /// </summary>
    public override void StartCallPoint(float restTime = 0)
    {
        base.StartCallPoint(restTime);

        if (m_imgTimeBar1 == null)
        {
            return;
        }

        m_imgTimeBar1.fillAmount = 1f;
        m_imgTimeBar2.fillAmount = 1f;
        m_imgTimeBar3.fillAmount = 1f;
        
        m_imgTimeBar1.enabled = true;
        m_imgTimeBar2.enabled = true;
        m_imgTimeBar3.enabled = true;

        m_imgTimeBar3.color = new Color(1f, 1f, 1f, 1f);
        m_imgTimeBar2.color = new Color(1f, 1f, 1f, 1f);
        m_imgTimeBar1.color = new Color(1f, 1f, 1f, 1f);

        SetBgLightVisible(true);
    }

    /// <summary>
    /// The background light is also switched off by the blink in UpdateCallPointTime and by
    /// ActionGainChipTips.
    /// </summary>
    public override void StopCallPoint()
    {
        base.StopCallPoint();

        SetBgLightVisible(false);
    }

    /// <summary>
    /// Keeps the role effect hidden for other players whatever the base would show.
    /// </summary>
    public override void UpdateEffect()
    {
        m_effect.gameObject.TrySetActive(false);
    }

    /// <summary>
    /// Redraws the chip count as a grid of characters and decides whether the teammate help button
    /// shows; the rank icon is always hidden on this seat.
    /// </summary>
    public override void UpdateChipRank()
    {
        base.UpdateChipRank();

		if (m_gridNum == null)
		{
			return;
		}

		// Reformatting each call is cheap; the grid, which rebuilds its items, is touched only
		// when the text changed.
		var numStr = MyUtil.FomatStringNum(m_playerData.nCurChips);
		if (numStr != m_numStr)
		{
			m_numStr = numStr;
			m_gridNum.Data = MyUtil.SplitStringToObjectArray(m_numStr);
		}
		m_roleChipRank.gameObject.TrySetActive(false);
        m_numRTran.anchoredPosition = new Vector2(0f, 0f);

		// The help button shows only outside stage mode, when the player is on the local player's
		// team and below the threshold; with the threshold 0 set outside team mode, the chip test
		// becomes chips below 0.
		if (m_playerData.nCurChips < TeamSupportCondition && !WorldManager.CheckGameMode(EnumGameMode.stage))
		{
			if ((int)WorldManager.SelfTeam == m_playerData.nTeamID)
			{
				m_btnHelp.TrySetActive(true);
			}
			else
			{
				m_btnHelp.TrySetActive(false);
			}
		}
		else
		{
			m_btnHelp.TrySetActive(false);
		}
	}

    /// <summary>
    /// Draws the call countdown as three stacked bars that fade out one after another, and blinks
    /// the background light in the last 5 seconds. A zero time or zero maxTime hides the bar and
    /// also avoids the division below.
    /// </summary>
    public override void UpdateCallPointTime(float time, float maxTime = 0)
	{
        if (m_imgTimeBar == null)
		{
			return;
		}

        if (time == 0 || maxTime == 0)
        {
			m_imgTimeBar.TrySetActive(false);
            return;
        }
		 
		m_imgTimeBar.TrySetActive(true);
		base.UpdateCallPointTime(time, maxTime);
        // Blink cycle: light on while callClickTime is below 0.5, off from 0.5 up to 1, and at 1
        // or more the counter restarts at 0, giving about one blink per second.
        if (time < 5)
        {
            if(callClickTime >= 1)
            {
                callClickTime = 0;
            }
            else if(callClickTime >= 0.5f)
            {
                SetBgLightVisible(false);
            }
            else
            {
                SetBgLightVisible(true);
            }
            callClickTime += Time.deltaTime;
        }

        // rate is the remaining fraction, e.g. time 6 of maxTime 10 gives 0.6.
        var rate = time / maxTime;
        if (rate > 0.7f)
        {
            m_imgTimeBar1.enabled = true;
            m_imgTimeBar3.enabled = true;
            m_imgTimeBar2.enabled = true;
            m_imgTimeBar2.fillAmount = rate;
            m_imgTimeBar3.fillAmount = rate;
            m_imgTimeBar1.fillAmount = rate;
            // Between 1 and 0.7 the front layer fades out: rate 0.85 gives alpha 1 - 0.15 / 0.3 =
            // 0.5, and rate 0.7 gives 0.
            m_imgTimeBar3.color = new Color(1f, 1f, 1f, 1f - (1f - rate) / 0.3f);
        }
        else if (rate > 0.4f)
        {
            m_imgTimeBar1.enabled = true;
            m_imgTimeBar3.enabled = false;
            m_imgTimeBar2.fillAmount = rate;
            m_imgTimeBar1.fillAmount = rate;
            // Between 0.7 and 0.4 the middle layer fades the same way: rate 0.55 gives 1 - (1 -
            // 0.55 - 0.3) / 0.3 = 0.5, reaching 0 at rate 0.4.
            m_imgTimeBar2.color = new Color(1f, 1f, 1f, 1f - (1f - rate - 0.3f) / 0.3f);
        }
        else
        {
            // At 0.4 or below only the back layer stays and shrinks with the fill amount.
            m_imgTimeBar3.enabled = false;
            m_imgTimeBar2.enabled = false;
            m_imgTimeBar1.enabled = true;
            m_imgTimeBar2.fillAmount = rate;
            m_imgTimeBar1.fillAmount = rate;
        }
    }

    private void SetBgLightVisible(bool isVisible = false)
    {
        if (m_bgLight != null)
        {
            m_bgLight.TrySetActive(isVisible);
        }
    }

	/// <summary>
	/// Asks the room view to show this player's bid at the tip anchor; in 8-seat rooms, and in
	/// other rooms for seat index 5, the tip is moved 0.7 units left.
	/// </summary>
	public override void ActionCallPoint(int diceNum, int point)
	{
		uint index = WorldManager.singleton.getGameIndex(m_playerData.nIndex);
		Vector3 offsetV3 = Vector3.zero;
		if (WorldManager.ROOM_MAX_PLAYERNUM == 8)
		{
			offsetV3 = new Vector3(-0.7f, 0, 0);
		}
		else if (index == 5)
		{
			offsetV3 = new Vector3(-0.7f, 0, 0);
		}
		GameDispatcher.Dispatch<int, int, Vector3>("match_show_call_point", diceNum, point, m_tipsPos.transform.position + offsetV3);
    }

    /// <summary>
    /// Also shows the open tip at this seat's anchor with the open multiplier.
    /// </summary>
    public override void ActionOpenDice(ulong beOpenPid, int times = 1)
    {
        base.ActionOpenDice(beOpenPid, times);
        GameDispatcher.Dispatch<int, Vector3>("match_show_open_tips", times, m_tipsPos.transform.position);
    }

    /// <summary>
    /// Floats a gain or loss figure above the seat and refreshes the chip display whatever the
    /// update type.
    /// </summary>
    public override void ActionGainChipTips(int gainNum = 0, EnumChipUpdateType type = EnumChipUpdateType.updateChip)
    {
        if (m_txtGainChipTips == null)
		{
			return;
		}

        // Zero hides any figure still showing and returns before the chip refresh.
        if (gainNum == 0)
        {
            m_txtGainChipTips.gameObject.TrySetActive(false);
            return;
        }
        else if(type != EnumChipUpdateType.neighborUpdateChip)
        {
            m_txtGainChipTips.gameObject.TrySetActive(true);
            if (gainNum > 0)
            {
                m_txtGainChipTips.text = "<color='#ffec17'>+" + gainNum + "</color>";
                SetBgLightVisible(true);
            }
            else
            {
                SetBgLightVisible(false);
                m_txtGainChipTips.text = "<color='#00FF00'>" + gainNum + "</color>";
            }
            // The figure starts at y 21 and rises to y 105 over 0.5 seconds; after 1 second it and
            // the light are hidden, unless the battle UI has been left by then.
            m_txtGainChipTips.gameObject.GetRectTransform().anchoredPosition = new Vector2(0, 21);
            TweenPosition.Begin(m_txtGainChipTips.gameObject, 0.5f, new Vector3(0, 105f, 0), false);

            TimerManager.SetTimeOut(1.0f, () => 
            {
                if (!UIManager.IsBattle())
                    return;

                SetBgLightVisible(false);
                m_txtGainChipTips.gameObject.TrySetActive(false);
            });
        }

        if (type == EnumChipUpdateType.potCost)
        {
            UpdateChipRank();
            // A negative pot cost also asks the room to animate this seat paying the current
            // antes, sent with the seat's game index.
            if (gainNum < 0)
            {
                GameDispatcher.Dispatch<int, int>("match_show_pay_pot_chip_action",(int)WorldManager.singleton.getGameIndex(m_playerData.nIndex), WorldManager.singleton.RoomCurAntes);
            }
        }
        else if(type == EnumChipUpdateType.updateChip)
        {
            UpdateChipRank();
        }
		else
		{
			UpdateChipRank();
		}
    }

    /// <summary>
    /// Works out the rank stage from the current chip count through the rank table and updates the
    /// player data and avatar only when the stage changed.
    /// </summary>
    public override void ActionUpdateStage()
	{
		int points = (int)m_playerData.nCurChips;
		int stageId = ConfigManager.GetConfig<Configtb_rank>().GetStageIdByStagePoint(points);

		if (m_playerData.nStage != stageId)
		{
			m_playerData.nStage = stageId;
			m_roleHead.StageId = stageId;
        }
	}

	/// <summary>
	/// Shows the tip for the dice type; the star effect for normal dice appears only in the result
	/// view. Each effect is created on first use and replayed after that, and the effect of the
	/// other special type is hidden so the two never show together.
	/// </summary>
	public override void ActionShowDiceType(EnumDiceType type = EnumDiceType.normal, bool isResult = false, int settleNum = 0)
	{
        if (m_effShowDice != null)
        {
            m_effShowDice.Hide();
        }

        switch (type)
        {
            case EnumDiceType.normal:
            {
				m_diceTypeTips.TrySetActive(false);
                    if (isResult)
                {
                    if (m_effShowDice == null)
                    {
                        m_effShowDice = UIEffect.ShowEffect(m_dice.transform, "UI_xingxing");
                    }
                    else
                    {
                        m_effShowDice.Play();
                    }
                }
                break;
            }
            case EnumDiceType.none:
            {
                m_diceTypeTips.TrySetActive(true);
				if (m_effShunzi == null)
				{
					m_effShunzi = UIEffect.ShowEffect(m_diceTypeTips.transform, "UI_shunzi");
				}
				else
				{
					m_effShunzi.Play();
				}

				if (m_effBaozi != null)
				{
					m_effBaozi.Hide();
				}

				m_imgDiceType.SetSprite(ResourceManager.LoadSprite("Battle", "ART_shunzi"));
				// Players below the newbie level also get a line explaining how a straight is
				// counted.
				if (PlayerSystem.playerData.nLevel < WorldManager.NEWHAND_TIP_LEVEL)
				{
					m_goTipsNew.TrySetActive(true);
					m_txtTipsNew.text = "<color='#FFEC17'>顺子</color>按<color='#ff0000'>0</color>个计算";
				}
				else
				{
					m_goTipsNew.TrySetActive(false);
				}
                break;
            }
            case EnumDiceType.leapard:
            {
				m_diceTypeTips.TrySetActive(true);

				if(m_effBaozi == null)
				{
					m_effBaozi = UIEffect.ShowEffect(m_diceTypeTips.transform, "UI_baozi");
				}
				else
				{
					m_effBaozi.Play();
				}

				if (m_effShunzi != null)
				{
					m_effShunzi.Hide();
				}

				m_imgDiceType.SetSprite(ResourceManager.LoadSprite("Battle", "ART_baozi"));
				if (PlayerSystem.playerData.nLevel < WorldManager.NEWHAND_TIP_LEVEL)
				{
					// For a leopard the newbie line shows only when all five dice counted in
					// settlement.
					if (settleNum == 5)
					{
						m_goTipsNew.TrySetActive(true);
						m_txtTipsNew.text = "<color='#FFEC17'>豹子</color>按<color='#ff0000'>6</color>个计算";
					}
					else
					{
						m_goTipsNew.TrySetActive(false);
					}
				}
				else
				{
					m_goTipsNew.TrySetActive(false);
				}
                break;
            }
        }
    }
    
    /// <summary>
    /// Shows whether this player can join the guess: a hook sprite if allowed, otherwise an agree
    /// sprite with a flash effect; both sit at the same offset. Hiding also stops the flash.
    /// </summary>
    public override void ActionShowGuess(bool isShow = false)
    {
        m_tipsGuess.TrySetActive(isShow);

        if (isShow)
        {
			if (WorldManager.singleton.isCanJoinGuess(m_playerData.nPlayerID))
			{
				m_imgTipsGuess.SetSprite(ResourceManager.LoadSprite("Common", "hook"));
				m_tipsGuess.GetRectTransform().anchoredPosition3D = new Vector3(15f,54f,0f);
			}
			else
			{
				m_imgTipsGuess.SetSprite(ResourceManager.LoadSprite("Battle", "agree"));
				m_tipsGuess.GetRectTransform().anchoredPosition3D = new Vector3(15f,54f,0f);

				if (m_effGuess == null)
				{
					m_effGuess = UIEffect.ShowEffect(m_tipsGuess.transform, "UI_shanguang");
				}
				else
				{
					m_effGuess.Play();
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
	/// Shows the recorded bid for this player as dice count and point; without a stored record the
	/// marker stays hidden.
	/// </summary>
	public override void ActionShowRecordPoint(bool isShow = false)
	{
		if (m_recordPoint == null || m_playerData == null)
		{
			return;
		}

		m_recordPoint.TrySetActive(isShow);

		if (isShow)
		{
			VoBattleRecordPoint vo = BattleRecordPointModel.Instance.GetRecordPointVO(m_playerData.nPlayerID);

			if (vo == null)
			{
				m_recordPoint.TrySetActive(false);
				return;
			}

			m_txtRecordPoint.text = (vo.diceNum.ToString() + "个" + vo.dicePoint);
		}
	}

	/// <summary>
	/// Nothing happens until the seat is initialised; after that the seat is reset, the dice hidden
	/// and the role info half transparent while out, with the out status sprite.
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

		MyUtil.SetGoAlpha(m_roleInfo, isOut ? 0.5f : 1f);

		if (isOut)
		{
            m_tipsStatus.SetSprite(ResourceManager.LoadSprite("Battle", "ART_yichuju"));
        }
		m_tipsStatus.gameObject.TrySetActive(isOut);
	}

	/// <summary>
	/// Kicked and lose-all quits show their face on this seat before the base handles the quit;
	/// other reasons show no face.
	/// </summary>
	public override void ActionQuitGame(EnumQuitType reason = EnumQuitType.normal)
	{
		switch (reason)
		{
			case EnumQuitType.beKicked:
				ActionShowFace((int)EnumFaceType.beKickOut);
				break;
			case EnumQuitType.loseAll:
				ActionShowFace((int)EnumFaceType.outing);
				break;
		}

		base.ActionQuitGame(reason);
	}

	/// <summary>
	/// The face is always placed at the avatar, whatever position is passed in; without an avatar
	/// no face is shown.
	/// </summary>
	public override void ActionShowFace(int faceId, float showTime = 3.0f, Vector3 pos = default(Vector3))
	{
		Vector3 showPos = pos;
		if (m_roleHead == null)
		{
			return;
		}
		else
		{
			showPos = m_roleHead.transform.position;
		}
		base.ActionShowFace(faceId, showTime, showPos);
	}

	/// <summary>
	/// Posts a help request to the team chat as if sent by this player and shows the send-money
	/// face.
	/// </summary>
	public override void ActionAskHelp()
	{
		base.ActionAskHelp();

		ChatModel.Instance.MockRecMsg("我快输成穷光蛋啦！快来支援我吧！", m_playerData.nPlayerID, EChatChannel.TEAM);

		ActionShowFace((int)EnumFaceType.sendMoney);
	}

	/// <summary>
	/// Applies the watching look only when the requested state matches the base isWatch flag and
	/// the seat is initialised.
	/// </summary>
	public override void ActionWatchGame(bool isWatching = false)
	{
		if (!isInit)
		{
			return;
		}

		if (isWatching != isWatch)
		{
			return;
		}
		
		ShowDiceInfo(false, !isWatch);

		MyUtil.SetGoAlpha(m_roleInfo, isWatch ? 0.5f : 1f);

		if (isWatch)
		{
            m_tipsStatus.SetSprite(ResourceManager.LoadSprite("Battle", "ART_guanzhan"));
        }
		m_tipsStatus.gameObject.TrySetActive(isWatch);

		// While watching, the team icon marks a teammate of the local player; in every other case
		// it is hidden.
		if (isWatching && m_playerData.nTeamID != 0 && m_playerData.nTeamID == (int)WorldManager.SelfTeam)
		{
			m_teamIcon.gameObject.TrySetActive(true);
		}
		else
		{
			m_teamIcon.gameObject.TrySetActive(false);
		}
	}

	/// <summary>
	/// Shows the win-streak badge: -1 means take the streak from the player data, and streaks of 1
	/// or less hide the badge.
	/// </summary>
	public override void ActionShowKeepWinTips(int winTime = -1)
	{
		if (winTime == -1)
		{
			if (m_playerData != null)
			{
				winTime = m_playerData.nConWins;
			}
		}

		var isSame = m_lastWin == winTime;

		if (winTime > 1)
		{
			// The same streak as last time returns early, so repeated refreshes do not replay the
			// pop or the faces.
			if (isSame)
			{
				return;
			}

			m_lastWin = winTime;

			m_keepWinTips.TrySetActive(true);

			// From 10 wins the badge swaps its number for a fixed image; below that the sprite
			// name ends with the streak, e.g. 7 loads "A_gold_s_7".
			if (winTime >= 10)
			{
				m_winTipsNum.gameObject.TrySetActive(false);
				m_winTipsGod.TrySetActive(true);
				m_winTipsTxt.TrySetActive(false);
			}
			else
			{
				m_winTipsNum.gameObject.TrySetActive(true);
                m_winTipsNum.SetSprite(ResourceManager.LoadSprite("Common", "A_gold_s_" + winTime));
                m_winTipsGod.TrySetActive(false);
				m_winTipsTxt.TrySetActive(true);
			}

			var face = false;
			if (winTime >= 3)
			{
				string tipsStr = string.Format("{0}获得{1}连胜", MyUtil.FomatStringColor(string.Format("【{0}】", m_playerData.nName), "#ee5c63"), m_playerData.nConWins);

				switch (winTime)
				{
					case 3:
					{
						// At 3 wins the face is skipped in team mode unless stage mode also
						// applies.
						if (WorldManager.CheckGameMode(EnumGameMode.team) && !WorldManager.CheckGameMode(EnumGameMode.stage))
						{
							break;
						}
						ActionShowFace((int)EnumFaceType.keepWin3);
						break;
					}
					case 6:
					{
						face = true;
						ActionShowFace((int)EnumFaceType.keepWin6);

						break;
					}
					// At 10 wins the message also goes to the room chat and the TV banner.
					case 10:
					{
						ChatModel.Instance.MockRecMsg(tipsStr, 0, EChatChannel.ROOM);

						face = true;
						ActionShowFace((int)EnumFaceType.keepWin10);
						UIManager.ShowTv(tipsStr);

						break;
					}
				}
			}

			// Faces at 6 and 10 replace the pop animation; every other streak, 3 included, pops
			// the badge from scale 2 to 0.8.
			if (!face)
			{
				m_keepWinTips.transform.localScale = new Vector3(2f, 2f, 2f);
				TweenScale.Begin(m_keepWinTips, 0.5f, new Vector3(0.8f, 0.8f, 0.8f)).method = UITweener.Method.BounceIn;
			}
        }
        else
		{
			m_keepWinTips.TrySetActive(false);
        }
	}

	public void ShowKickOut()
	{
		if (m_kickIcon == null)
		{
			return;
		}
		m_kickIcon.gameObject.TrySetActive(true);
    }
	
	private void initEvent()
	{
		UGUIClickHandler.Get(m_btnHelp).onPointerClick += onClickBtnHelpHandler;
		// The force-open tip and the dice share one handler and pass 2f as the second argument of
		// UGUIClickHandler.Get.
		UGUIClickHandler.Get(m_imgForceOpenTips.gameObject, 2f).onPointerClick += onClickBtnTipsHandler;
		UGUIClickHandler.Get(m_dice, 2f).onPointerClick += onClickBtnDiceHandler;
	}
					
	private void removeEvent()
	{
		m_btnHelp.DestroyComponent<UGUIClickHandler>();
		m_imgForceOpenTips.gameObject.DestroyComponent<UGUIClickHandler>();
	}

	private void onClickBtnDiceHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
	{
		tipsHandler();
	}

	private void onClickBtnTipsHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
	{
		tipsHandler();
	}

	/// <summary>
	/// Posts a nudge to a teammate on the chat channel numbered 2, but only in team or stage mode,
	/// outside the guide, while the local player is active and when this seat is a teammate.
	/// </summary>
	private void tipsHandler()
	{
		if (m_playerData == null)
		{
			return;
		}

		if (GuideManager.IsGuiding())
		{
			return;
		}

		if (!WorldManager.CheckGameMode(EnumGameMode.team) && !WorldManager.CheckGameMode(EnumGameMode.stage))
		{
			return;
		}

		if(!MainPlayer.singleton.isActive)
        {
			TipsManager.Instance.showTips("观战状态下不能操作");
			return;
		}

		if(!WorldManager.isSelfTeammate(m_playerData.nPlayerID))
        {
			return;
        }

		string msg = "";
		// If someone is called and that player is not a teammate, the nudge asks this player to
		// open; with no called player it asks them to shake. An AI seat also gets a server remind,
		// with code 2 for open and 1 for shake.
		if (WorldManager.singleton.RoomCurCalledPlayer != 0)
		{
			if (!WorldManager.isSelfTeammate(WorldManager.singleton.RoomCurCalledPlayer))
			{
				msg = string.Format("＠{0} 快开牌", m_playerData.nName);
				if (PlayerSystem.IsAI(m_playerData.nPlayerID))
				{
					WorldManager.singleton.reqRemind(m_playerData.nPlayerID, 2);
				}
			}
		}
		else
		{
			msg = string.Format("＠{0} 摇一摇", m_playerData.nName);
			if (PlayerSystem.IsAI(m_playerData.nPlayerID))
			{
				WorldManager.singleton.reqRemind(m_playerData.nPlayerID, 1);
			}
		}

		// A called teammate leaves msg empty, so nothing is sent.
		if (msg == "")
		{
			return;
		}

		var chatMsg = new CDChatMsg();
		chatMsg.channel = 2;
		chatMsg.content = msg;
		
		ChatModel.Instance.Req_send_chat(chatMsg);

	}

	/// <summary>
	/// Offers to send chips to this teammate in team mode; the local player needs at least the
	/// support amount plus the fee, e.g. 1000 plus 50 means 1050 beans.
	/// </summary>
	private void onClickBtnHelpHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
	{
		if (!WorldManager.CheckGameMode(EnumGameMode.team))
		{
			return;
		}

		if (!MainPlayer.singleton.isActive)
		{
			TipsManager.Instance.showTips("观战中无法支援队友");
			return;
		}

		var count = Configtb_system_param.TeamSupportChipNum;
		var charges = Configtb_system_param.TeamSupportCharge;

		if (count + charges > PlayerSystem.playerData.nBeans)
		{
			UIManager.ShowTipPanel(string.Format("您的金豆不足{0}，无法支援队友。是否前往兑换金豆？", count + charges), () => {
                // The buy panel opens only when the server turns recharge on; otherwise a tip is
                // shown instead.
                if (!GlobalConfig.serverValue.recharge_open)
                {
                    TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！");
                    return;
                }
                UIManager.PopPanel<PanelBuyBean>();
			}, null, true, true, "兑换金豆", "知道了", 0f, false);
		}
		else
		{
			string str = string.Format("是否支援队友{0}金豆,系统将收取{1}服务费，\n是否确定支援？", MyUtil.FomatStringColor("" + count, "#ee5c63"), charges);
			UIManager.ShowTipPanel(str, () => {
				// The data is checked again because the seat may be cleared while the dialog is
				// open.
				if (m_playerData == null)
				{
					return;
				}
				Driver.SendLogServer(3612, "支援队友");
				WorldManager.singleton.reqBackup(m_playerData.nPlayerID);
			}, null, false, true, null, null, 0f, false);
		}
	}
    
	public override void SetActive(bool value)
	{
		base.SetActive(value);
    }

	/// <summary>
	/// Click handlers and the controller are released before the base release.
	/// </summary>
	public override void Release(bool releaseGO)
	{
        removeEvent();
		if (m_kOPC != null)
		{
			m_kOPC.Release();
		}
		m_kOPC = null;
		base.Release(releaseGO);
	}
}
