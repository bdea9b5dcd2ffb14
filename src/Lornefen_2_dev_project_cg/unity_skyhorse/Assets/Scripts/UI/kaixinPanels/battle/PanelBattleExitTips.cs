/// <summary>
/// Shows the battle exit prompt, with two outcomes: a direct quit request to WorldManager, or a
/// "battle_auto_type" dispatch that asks to quit or change. Clicking Exit picks a path from the
/// game mode, the round status and the player's team progress. That path gives an immediate quit, a
/// tip, or a confirm dialog whose chosen button turns auto-quit on or off. Exchange always
/// dispatches a change request. Every dispatch goes through autoTypeDeal, which closes the panel,
/// and a background click closes it too.
/// </summary>
public class PanelBattleExitTips : BasePanel
{
	private UnityEngine.GameObject m_goBg;

	private UnityEngine.GameObject m_btnExit;

	private UnityEngine.GameObject m_btnExchange;

	public PanelBattleExitTips()
	{
		this.SetPanelPrefabPath("UI/Battle/PanelBattleExitTips");
		this.AddPreLoadRes("UI/Battle/PanelBattleExitTips", EResType.UI, 0);
		this.SetPanelLoadNoMask(true);
	}

	public override void Init()
	{
		// Bg is only a click target that closes the panel; the two buttons sit under WindowBG.
		this.m_goBg = this.m_tran.Find("frame/Bg").gameObject;
		this.m_btnExit = this.m_tran.Find("frame/WindowBG/btnExit").gameObject;
		this.m_btnExchange = this.m_tran.Find("frame/WindowBG/btnExchange").gameObject;
	}

	public override void InitEvent()
	{
		UGUIClickHandler.Get(this.m_goBg).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.onClickBgHandler);
		UGUIClickHandler.Get(this.m_btnExit).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.onClickBtnExitHandler);
		UGUIClickHandler.Get(this.m_btnExchange).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.onClickBtnExchangeHandler);
	}

	private void onClickBtnExitHandler(UnityEngine.GameObject taget, UnityEngine.EventSystems.PointerEventData eventData)
	{
		// While a guide is running, Exit is ignored entirely: no tip, dialog or quit request
		// follows.
		if (GuideManager.IsGuiding())
		{
			return;
		}
		if (WorldManager.GameMode == EnumGameMode.team)
		{
			int teamRoundLimit = Configtb_system_param.TeamRoundLimit;
			// Team players may leave freely once their own round count reaches the limit, when no
			// teammates remain, or when only watching. For example, with a limit of 5, round 5
			// qualifies and round 4 goes to the penalty dialog.
			if (WorldManager.singleton.gameData.nPersonalCurRound >= teamRoundLimit || WorldManager.getTeammateNum() == 0 || MainPlayer.singleton.isWatch)
			{
				this.normalQuitGame();
			}
			else
			{
				// This auto-quit tip is shown in addition to the penalty dialog below, not instead
				// of it.
				if (WorldManager.singleton.RoundGameStatus == EnumGameStatus.allowQuit && WorldManager.HasAutoQuitGame())
				{
					TipsManager.Instance.showTips("结算完将自动退出比赛", default(UnityEngine.Vector4), default(UnityEngine.Vector2));
				}
				string text = "当前团队比赛不足<color='#FF0000'> {0}/{1} </color>局，\n强制退出则扣除{2}金豆，是否退出？";
				// The penalty is TeamForceExitCostRatio times ROOM_ANTES, so a ratio of 3 with
				// antes of 100 gives 300; the first two placeholders show the current round and
				// the limit.
				string tipsContent = string.Format(text, WorldManager.singleton.gameData.nPersonalCurRound, teamRoundLimit, Configtb_system_param.TeamForceExitCostRatio * WorldManager.ROOM_ANTES);
				// Only the right button acts: it dispatches quit with the flag set to true and
				// closes this panel. The left slot gets null.
				System.Action onRightBtnClick = () => this.autoTypeDeal(EnumBattleAutoType.quit, true);
				UIManager.ShowTipPanel(tipsContent, null, onRightBtnClick, false, true, "再玩几局", "强制退出", 0f, false);
			}
		}
		else if (WorldManager.GameMode != EnumGameMode.single)
		{
			this.normalQuitGame();
		}
	}

	private void normalQuitGame()
	{
		// A lone player in a started round quits at once; this check comes first, so the
		// in-progress dialogs below never reach that player.
		if (WorldManager.singleton.RoomCurPlayerNum == 1 && WorldManager.singleton.RoundGameStatus == EnumGameStatus.started)
		{
			// The immediate quit paths send the request but do not hide this panel themselves.
			WorldManager.singleton.reqQuitGame(EnumQuitOptType.immediateQuit);
			return;
		}
		// Between rounds (allowQuit) or as a watcher, the quit is immediate unless an auto-quit is
		// already queued; then only a tip says the exit happens after settlement.
		if (WorldManager.singleton.RoundGameStatus == EnumGameStatus.allowQuit || MainPlayer.singleton.isWatch)
		{
			if (WorldManager.HasAutoQuitGame())
			{
				TipsManager.Instance.showTips("结算完将自动退出比赛", default(UnityEngine.Vector4), default(UnityEngine.Vector2));
				return;
			}
			WorldManager.singleton.reqQuitGame(EnumQuitOptType.immediateQuit);
			return;
		}
		// Mid-round with auto-quit already on, the dialog's left button cancels it by dispatching
		// quit with false.
		if (WorldManager.IsAutoQuit)
		{
			string tipsContent = "<color='#FF0000'>本局结束后将自动退出</color>";
			System.Action onLeftBtnClick = () => this.autoTypeDeal(EnumBattleAutoType.quit, false);
			UIManager.ShowTipPanel(tipsContent, onLeftBtnClick, null, false, true, "取消退出", "知道了", 0f, false);
		}
		else
		{
			// Mid-round with no auto-quit queued, the dialog's action dispatches quit with true to
			// turn auto-quit on.
			string tipsContent2 = "游戏正在进行中，暂时无法退出\n是否选择<color='#FF0000'>本局结束后自动退出</color>";
			System.Action onRightBtnClick = () => this.autoTypeDeal(EnumBattleAutoType.quit, true);
			UIManager.ShowTipPanel(tipsContent2, onRightBtnClick, null, false, true, "自动退出", "再玩几局", 0f, false);
		}
	}

	private void autoTypeDeal(EnumBattleAutoType type, bool isAuto)
	{
		// Listeners receive the type and the flag; hiding right after means every choice routed
		// here also closes the exit prompt.
		GameDispatcher.Dispatch<EnumBattleAutoType, bool>("battle_auto_type", type, isAuto);
		this.HidePanel(false);
	}

	private void onClickBtnExchangeHandler(UnityEngine.GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
	{
		// Exchange skips all the mode and guide checks that Exit applies.
		this.autoTypeDeal(EnumBattleAutoType.change, true);
	}

	private void onClickBgHandler(UnityEngine.GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
	{
		this.HidePanel(false);
	}

	public override void OnShow()
	{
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
	}
}
