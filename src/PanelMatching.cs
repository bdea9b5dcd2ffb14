/*
 * Shows a waiting panel while the server looks for a match in one of three modes, and counts the
 * expected wait down on screen. OnShow reads the mode and optional follow-up values from the panel
 * parameters, starts the per-mode match request and seeds the countdown. Update then lowers the
 * countdown once per second of frame time and closes the panel with a timeout tip once it has run
 * well past zero. The cancel button sends a cancel request for the stored mode and closes the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using protobuf;

public class PanelMatching : BasePanel {
	private GameObject m_btnCancel;
	/// <summary>
	/// Seconds left on the displayed estimate; it keeps falling below zero so Update can measure
	/// the grace period.
	/// </summary>
	private int m_cdTime = -1;
	/// <summary>
	/// Frame time summed since the last one-second tick.
	/// </summary>
	private float m_clickTime = 0;
	private Text m_txtTime;
	private RectTransform m_txtRTrans;
	private EnumMatchMode m_mode;


    private string m_follow_uid;
    private bool m_reback;
    private string m_roomId = "";
    private int m_chose = 1;

    private bool m_only_play;

    public PanelMatching () {
		SetPanelPrefabPath ("UI/Hall/PanelMatching");
		SetTextureMask (true);

		AddPreLoadRes ("UI/Hall/PanelMatching", EResType.UI);
		AddPreLoadRes ("Atlas/Battle", EResType.Atlas);

		AddPreLoadRes ("UI/Battle/PanelBattle", EResType.UI);
		AddPreLoadRes ("UI/Battle/PanelBattleTipsWin", EResType.UI);
		AddPreLoadRes ("UI/Battle/PanelBattleTipsLose", EResType.UI);
		AddPreLoadRes ("UI/Battle/PanelBattleShowPlayer", EResType.UI);
		AddPreLoadRes ("Atlas/Battle", EResType.Atlas);

		AddPreLoadRes ("Atlas/Chat", EResType.Atlas);
	}

	public override void Init () {
		m_btnCancel = m_tran.Find ("BtnCancel").gameObject;
		m_txtTime = m_tran.Find ("RemainTime").GetComponent<Text> ();
		m_txtRTrans = m_txtTime.rectTransform;
	}


	public override void InitEvent () {

		UGUIClickHandler.Get (m_btnCancel).onPointerClick += onClickBtnCancelHandler;
	}


	private void onClickBtnCancelHandler (GameObject target, UnityEngine.EventSystems.PointerEventData eventData) {
        Driver.SendLogServer(3408, "锦标赛取消匹配", new object[0]);

		cancelMatch (m_mode);
		HidePanel (false);
	}

	/// <summary>
	/// Parameters are positional: mode, follow uid, reback flag, room id, choice, only-play flag;
	/// missing trailing ones fall back to defaults, and a wrong type throws InvalidCastException.
	/// </summary>
	public override void OnShow () {
		if (m_params.Length == 0) {
			HidePanel ();
			return;
		}

        m_mode = (EnumMatchMode)m_params[0];
        m_follow_uid = m_params.Length > 1 ? (string)m_params[1] : null;
        m_reback = m_params.Length > 2 ? (bool)m_params[2] : false;
        m_roomId = m_params.Length > 3 ? (string)m_params[3] : "";
        m_chose = m_params.Length > 4 ? (int)m_params[4] : 1;
        m_only_play = m_params.Length > 5 ? (bool)m_params[5] : false;

        m_cdTime = PlayerSystem.GetMatchTimeByMatchMode (m_mode);
		m_clickTime = 0;
		showRestTime (m_cdTime);

		switch (m_mode) {
		case EnumMatchMode.person:
            ExtendFuncHelper.TrySetActive(m_btnCancel, true);
            WorldManager.singleton.reqMatchGame((uint)m_mode, 0,"",null,false,null);
			break;
		case EnumMatchMode.free:
                ExtendFuncHelper.TrySetActive(m_btnCancel, false);

            // Stake is the smaller of the configured maximum and the player's beans, e.g. max 5000
            // with 3200 beans gives 3200.
            var dInt = Configtb_system_param.FreeChangeChipMax;
            if (PlayerSystem.playerData.nBeans < dInt)
                dInt = (int)PlayerSystem.playerData.nBeans;

            // The request fires one second later and reads the m_ fields at that moment, not when
            // OnShow ran.
            TimerManager.SetTimeOut(1f, () =>
            {
                WorldManager.singleton.reqMatchGame((uint) m_mode, (uint) dInt, "", m_follow_uid,m_reback,m_roomId,m_chose);
            });

            break;
		case EnumMatchMode.team:
            ExtendFuncHelper.TrySetActive(m_btnCancel, false);
            // With the only-play flag set, no team match request is sent from this panel.
            if (!m_only_play)
            {
                Singleton<RoomModel>.Instance.ReqTeamMatch();
            }
			break;
		}
	}

	private void showRestTime (int time) {
		if (time > 0) {
			m_txtTime.text = string.Format ("预计匹配时间：<color='#ff8800'>{0}s</color>", time);
		} else {
			m_txtTime.text = "正在匹配中......";
		}
	}


	public override void OnHide () {}

	public override void OnBack () {}

	public override void OnDestroy () {}


	private void cancelMatch (EnumMatchMode type) {
		req_cancel_match req = new req_cancel_match ();
		req.nMode = (uint)type;
		NetLayer.Send (req);
	}


	private void Rec_cancel_match (rec_cancel_match data) {
		ProtoBufUtil.CheckNcode (data.nCode, true);
	}

	/// <summary>
	/// With an estimate of 10, the text switches to the in-progress message at 0 and the panel
	/// closes when the count reaches -7, about 17 seconds after opening.
	/// </summary>
	public override void Update () {
		m_clickTime += Time.deltaTime;
		if (m_clickTime >= 1) {
			m_clickTime = 0;

			m_cdTime--;
			showRestTime (m_cdTime);

			if (m_cdTime < -6) {
				HidePanel ();
				if (m_mode == EnumMatchMode.team)
					TipsManager.Instance.showTips ("团队模式匹配超时,请重试！");
				else
					TipsManager.Instance.showTips ("匹配超时，请重试！");

				if (!UIManager.IsOpen<PanelHallBattle> ()) {
					UIManager.BackToPanelHall ();
				}
			}
		}
	}
}
