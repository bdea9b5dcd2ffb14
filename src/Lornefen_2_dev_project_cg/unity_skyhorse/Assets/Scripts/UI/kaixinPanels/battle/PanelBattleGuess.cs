/*
 * Shows the guessing prompt during a battle. OnShow reads a rec_notify_open from the panel
 * parameters and fills in both players' names and heads, the current dice count and point, the
 * stake and the supporter counts, then starts a countdown. Update runs the countdown, draining
 * both button images and hiding the panel when it reaches zero outside a guide. Yes sends a guess
 * for the target id and No for the initiating player id. The supporter badges refresh on each
 * match_show_guess_support event. m_data is set in OnShow and read by the buttons and
 * showAgreeInfo, so those depend on OnShow having run first.
 */
using protobuf;
using UnityEngine;
using UnityEngine.UI;

public class PanelBattleGuess : BasePanel
{
	/// <summary>
	/// Grid item for the stake figure: its data, turned into a string, picks the Common sprite
	/// named goldNO_ followed by that string; null data leaves the previous sprite in place.
	/// </summary>
	public class ItemGuessNum : ItemRender
	{
		private UnityEngine.UI.Image m_imgNum;

		public override void Awake()
		{
			this.m_imgNum = base.transform.Find("Num").GetComponent<UnityEngine.UI.Image>();
		}

		protected override void OnSetData(object data)
		{
			if (data != null)
			{
				string str = data.ToString();
				ExtendFuncHelper.SetSprite(this.m_imgNum, ResourceManager.LoadSprite("Common", "goldNO_" + str), "");
				// SetNativeSize gives each sprite its own size rather than the prefab's.
				this.m_imgNum.SetNativeSize();
			}
		}
	}

	private RoleHeadItem m_imgPlayer1;

	private RoleHeadItem m_imgPlayer2;

	private UnityEngine.UI.Text m_txtPlayerName1;

	private UnityEngine.UI.Text m_txtPlayerName2;

	private UnityEngine.UI.Text m_txtDiceNum;

	private UnityEngine.UI.Image m_imgDicePoint;

	private UnityEngine.UI.Text m_txtAgree1;

	private UnityEngine.UI.Text m_txtAgree2;

	private UnityEngine.GameObject m_agree1;

	private UnityEngine.GameObject m_agree2;

	private UnityEngine.UI.Text m_txtAlertTip;

	private UnityEngine.UI.Text m_txtTimeTip;

	private UnityEngine.UI.Text m_txtAntesTip;

	private UnityEngine.GameObject m_btnYes;

	private UnityEngine.GameObject m_btnNo;

	private UnityEngine.GameObject m_btnClose;

	/// <summary>
	/// Set in OnShow; nPlayerID and nTargetID are the two sides that the buttons and the support
	/// badges refer to.
	/// </summary>
	private rec_notify_open m_data;

	/// <summary>
	/// Whole seconds left, shown in the label and decremented once per tick in Update.
	/// </summary>
	private int m_cdTime;

	private UnityEngine.UI.Image m_imgGuess;

	private UnityEngine.GameObject m_guessTypeTime;

	private UnityEngine.UI.Image m_timeType;

	private UnityEngine.UI.Image m_txtAntes;

	private UnityEngine.GameObject m_guessTypeChip;

	private UnityEngine.GameObject m_itemNum;

	private UnityEngine.GameObject m_numContent;

	private DataGrid m_numDataGrid;

	private UnityEngine.UI.Image m_imgBtnYes;

	private UnityEngine.UI.Image m_imgBtnNo;

	private UnityEngine.GameObject m_goTipsZhai;

	/// <summary>
	/// Seconds since the last countdown tick; reset to 0 at each tick.
	/// </summary>
	private float clickTime;

	/// <summary>
	/// Continuous remaining time that drives the button fill; it starts at CD_GUESS and falls by
	/// deltaTime every frame.
	/// </summary>
	private float goingTime;

	public PanelBattleGuess()
	{
		this.SetPanelPrefabPath("UI/Battle/PanelBattleGuess");
		this.AddPreLoadRes("UI/Battle/PanelBattleGuess", EResType.UI, 0);
		// The scale tween is chosen once, at construction, and only if no guide is running at that
		// moment.
		if (!GuideManager.IsGuiding())
		{
			this.SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
		}
		this.SetPanelLoadNoMask(true);
	}
	public override void Init()
	{
		this.m_imgPlayer1 = GameObjectHelper.GetComponent<RoleHeadItem>(this.m_tran.Find("frame/Content/Player1").gameObject);
		this.m_imgPlayer2 = GameObjectHelper.GetComponent<RoleHeadItem>(this.m_tran.Find("frame/Content/Player2").gameObject);
		this.m_txtPlayerName1 = this.m_tran.Find("frame/Content/TxtName1").GetComponent<UnityEngine.UI.Text>();
		this.m_txtPlayerName2 = this.m_tran.Find("frame/Content/TxtName2").GetComponent<UnityEngine.UI.Text>();
		this.m_txtDiceNum = this.m_tran.Find("frame/Content/TxtNum").GetComponent<UnityEngine.UI.Text>();
		this.m_imgDicePoint = this.m_tran.Find("frame/Content/ImgPoint").GetComponent<UnityEngine.UI.Image>();
		this.m_agree1 = this.m_tran.Find("frame/Content/AgreeInfo1").gameObject;
		this.m_agree2 = this.m_tran.Find("frame/Content/AgreeInfo2").gameObject;
		this.m_txtAgree1 = this.m_tran.Find("frame/Content/AgreeInfo1/Text").GetComponent<UnityEngine.UI.Text>();
		this.m_txtAgree2 = this.m_tran.Find("frame/Content/AgreeInfo2/Text").GetComponent<UnityEngine.UI.Text>();
		this.m_txtAlertTip = this.m_tran.Find("frame/Content/TxtAlertTip").GetComponent<UnityEngine.UI.Text>();
		this.m_txtAntesTip = this.m_tran.Find("frame/Content/TxtAntesTip").GetComponent<UnityEngine.UI.Text>();
		this.m_txtTimeTip = this.m_tran.Find("frame/Content/TxtTimeTip").GetComponent<UnityEngine.UI.Text>();
		this.m_btnClose = this.m_tran.Find("frame/Content/BtnClose").gameObject;
		this.m_btnNo = this.m_tran.Find("frame/Content/BtnNo").gameObject;
		this.m_btnYes = this.m_tran.Find("frame/Content/BtnYes").gameObject;
		this.m_imgBtnNo = this.m_tran.Find("frame/Content/BtnNo/Img").GetComponent<UnityEngine.UI.Image>();
		this.m_imgBtnYes = this.m_tran.Find("frame/Content/BtnYes/Img").GetComponent<UnityEngine.UI.Image>();
		this.m_goTipsZhai = this.m_tran.Find("frame/Content/ImgZhai").gameObject;
		this.m_guessTypeChip = this.m_tran.Find("frame/Content/Title/ChipType").gameObject;
		this.m_guessTypeTime = this.m_tran.Find("frame/Content/Title/TimeType").gameObject;
		this.m_txtAntes = this.m_tran.Find("frame/Content/Title/ChipType/Img").GetComponent<UnityEngine.UI.Image>();
		this.m_timeType = this.m_tran.Find("frame/Content/Title/TimeType/Img").GetComponent<UnityEngine.UI.Image>();
		this.m_imgGuess = this.m_tran.Find("frame/Content/Title/Img").GetComponent<UnityEngine.UI.Image>();
		this.m_itemNum = this.m_tran.Find("frame/Content/Title/ChipType/NumGrid/Item").gameObject;
		// The template item is hidden; the grid builds visible copies from it through
		// ItemGuessNum.
		ExtendFuncHelper.TrySetActive(this.m_itemNum, false);
		this.m_numContent = this.m_tran.Find("frame/Content/Title/ChipType/NumGrid").gameObject;
		this.m_numDataGrid = GameObjectHelper.GetComponent<DataGrid>(this.m_numContent);
		this.m_numDataGrid.SetItemRender(this.m_itemNum, typeof(PanelBattleGuess.ItemGuessNum));
	}

	public override void InitEvent()
	{
		UGUIClickHandler.Get(this.m_btnClose).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.onClickBtnCloseHandler);
		UGUIClickHandler.Get(this.m_btnNo).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.onClickBtnNoHandler);
		UGUIClickHandler.Get(this.m_btnYes).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.onClickBtnYesHandler);
		this.AddEventListener<rec_notify_guess>("match_show_guess_support", new EventCallback<rec_notify_guess>(this.onShowPlayerGuessSupport));
	}

	private void onClickBtnYesHandler(UnityEngine.GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
	{
		// Yes sends the target's id and closes the panel at once, without waiting for any reply.
		WorldManager.singleton.reqGuessing(this.m_data.nTargetID);
		this.HidePanel(false);
	}

	private void onClickBtnNoHandler(UnityEngine.GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
	{
		// During a guide, No only closes the panel and sends nothing; otherwise it sends the
		// initiating player's id.
		if (GuideManager.IsGuiding())
		{
			this.HidePanel(false);
		}
		else
		{
			WorldManager.singleton.reqGuessing(this.m_data.nPlayerID);
			this.HidePanel(false);
		}
	}

	private void onShowPlayerGuessSupport(rec_notify_guess data)
	{
		// The event payload is not used; the counts are read again from GuessSupportDic.
		this.showAgreeInfo();
	}

	private void onClickBtnCloseHandler(UnityEngine.GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
	{
		this.HidePanel(false);
	}

	public override void OnShow()
	{
		// With no parameters, the panel closes before any field is filled.
		if (this.m_params.Length == 0)
		{
			this.HidePanel(false);
			return;
		}
		this.m_data = (this.m_params[0] as rec_notify_open);
		CPlayerInf playerInfoWithPlayID = WorldManager.singleton.GetPlayerInfoWithPlayID(this.m_data.nPlayerID);
		CPlayerInf playerInfoWithPlayID2 = WorldManager.singleton.GetPlayerInfoWithPlayID(this.m_data.nTargetID);
		// If either player is missing from WorldManager's list, nothing below runs, so the names,
		// heads, dice and timers keep their earlier values.
		if (playerInfoWithPlayID == null || playerInfoWithPlayID2 == null)
		{
			return;
		}
		// VIP names are colored red at full length, while other names are cut to 10 characters
		// with an ellipsis.
		if (playerInfoWithPlayID.nVip > 0)
		{
			this.m_txtPlayerName1.text = MyUtil.FomatStringColor(playerInfoWithPlayID.nName, "'#FF0000'");
		}
		else
		{
			this.m_txtPlayerName1.text = MyUtil.CutString(playerInfoWithPlayID.nName, 10, true, "…");
		}
		if (playerInfoWithPlayID2.nVip > 0)
		{
			this.m_txtPlayerName2.text = MyUtil.FomatStringColor(playerInfoWithPlayID2.nName, "'#FF0000'");
		}
		else
		{
			this.m_txtPlayerName2.text = MyUtil.CutString(playerInfoWithPlayID2.nName, 10, true, "…");
		}
		this.m_imgPlayer1.data = new CDRoleHead(playerInfoWithPlayID.nIcon, (int)playerInfoWithPlayID.nSex, 0);
		this.m_imgPlayer2.data = new CDRoleHead(playerInfoWithPlayID2.nIcon, (int)playerInfoWithPlayID2.nSex, 0);
		int roomCurDiceNum = WorldManager.singleton.RoomCurDiceNum;
		this.m_txtDiceNum.text = roomCurDiceNum + "个";
		int roomCurDicePoint = WorldManager.singleton.RoomCurDicePoint;
		ExtendFuncHelper.SetSprite(this.m_imgDicePoint, ResourceManager.LoadSprite("Icon", "point_s_" + roomCurDicePoint), "");
		this.showAgreeInfo();
		// Both timers start from CD_GUESS, m_cdTime for the whole-second label and goingTime for
		// the fill; clickTime is zeroed so the first tick comes a full second after showing.
		this.m_cdTime = WorldManager.CD_GUESS;
		this.clickTime = 0f;
		this.goingTime = (float)this.m_cdTime;
		this.showCDTime();
		this.m_txtAlertTip.text = WorldManager.singleton.getCallPointTips(roomCurDiceNum, roomCurDicePoint, false, true);
		// Only the stake is passed here, so times keeps its default of 1 and the chip layout is
		// used.
		this.showGuessType(WorldManager.singleton.RoomCurAntes);
		UIManager.HideOtherPanelInBattle();
		AudioManager.PlaySexVoiceSound("guesstips", 0u, MainPlayer.singleton.data.nVoice);
		// The ImgZhai marker shows only while WorldManager reports OnePointCalled.
		ExtendFuncHelper.TrySetActive(this.m_goTipsZhai, WorldManager.singleton.OnePointCalled);
	}

	private void showGuessType(int chipNum, int times = 1)
	{
		// A multiplier other than 1 shows the TimeType title with the sprite Title_guess_x plus
		// times and moves the guess image to x 49. For example, times 2 loads Title_guess_x2. With
		// 1, the chip-number grid shows and the image sits at x 94.
		if (times != 1)
		{
			ExtendFuncHelper.TrySetActive(this.m_guessTypeTime, true);
			ExtendFuncHelper.TrySetActive(this.m_guessTypeChip, false);
			this.m_imgGuess.rectTransform.anchoredPosition = new UnityEngine.Vector2(49f, 0f);
			ExtendFuncHelper.SetSprite(this.m_timeType, ResourceManager.LoadSprite("Battle", "Title_guess_x" + times), "");
		}
		else
		{
			ExtendFuncHelper.TrySetActive(this.m_guessTypeTime, false);
			ExtendFuncHelper.TrySetActive(this.m_guessTypeChip, true);
			this.m_imgGuess.rectTransform.anchoredPosition = new UnityEngine.Vector2(94f, 0f);
			// The stake's string, split by MyUtil, becomes the grid data; each resulting piece is
			// rendered by one ItemGuessNum.
			this.m_numDataGrid.Data = MyUtil.SplitStringToObjectArray(chipNum.ToString());
		}
	}

	private void showAgreeInfo()
	{
		// A player with no entry in GuessSupportDic counts as 0, and a zero count hides that
		// side's badge; 3 supporters shows x3.
		int num = 0;
		int num2 = 0;
		if (WorldManager.singleton.GuessSupportDic.ContainsKey(this.m_data.nPlayerID))
		{
			num = WorldManager.singleton.GuessSupportDic[this.m_data.nPlayerID].Count;
		}
		if (WorldManager.singleton.GuessSupportDic.ContainsKey(this.m_data.nTargetID))
		{
			num2 = WorldManager.singleton.GuessSupportDic[this.m_data.nTargetID].Count;
		}
		ExtendFuncHelper.TrySetActive(this.m_agree1, num != 0);
		ExtendFuncHelper.TrySetActive(this.m_agree2, num2 != 0);
		this.m_txtAgree1.text = "x" + num;
		this.m_txtAgree2.text = "x" + num2;
	}

	private void showCDTime()
	{
		this.m_txtTimeTip.text = this.m_cdTime + "秒后结束竞猜";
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
		this.clickTime += UnityEngine.Time.deltaTime;
		this.goingTime -= UnityEngine.Time.deltaTime;
		// The fill is the remaining fraction of CD_GUESS, clamped at 0. For example, CD_GUESS 10
		// with 2.5 s elapsed gives 7.5 / 10 = 0.75.
		float num = this.goingTime / (float)WorldManager.CD_GUESS;
		if (num < 0f)
		{
			num = 0f;
		}
		this.m_imgBtnNo.fillAmount = num;
		this.m_imgBtnYes.fillAmount = num;
		// Resetting to 0 instead of subtracting 1 drops the time past one second, so each tick
		// follows at least one full second of frames.
		if (this.clickTime > 1f)
		{
			this.m_cdTime--;
			// At zero the label is not refreshed, so it keeps showing 1 until the panel hides.
			if (this.m_cdTime > 0)
			{
				this.showCDTime();
			}
			this.clickTime = 0f;
			// Under a guide, the panel stays open after time runs out and m_cdTime keeps falling
			// below zero; only the buttons close it then.
			if (this.m_cdTime == 0 && !GuideManager.IsGuiding())
			{
				this.HidePanel(false);
			}
		}
	}
}
