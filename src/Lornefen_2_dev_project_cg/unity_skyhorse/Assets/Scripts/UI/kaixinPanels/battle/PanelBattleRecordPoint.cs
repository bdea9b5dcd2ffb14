/*
 * Shows the battle's call record. OnShow flattens BattleRecordPointModel's per-lap lists into one
 * array, puts a lap-header entry before each lap's calls, hands the array to a DataGrid and passes
 * the last entry to ShowItemOnTop. ItemRecordPoint renders each entry and tells a header from a
 * call by diceNum being 0. With no entries a no-records tip shows instead, and a null dictionary
 * closes the panel. The close button and the background both hide the panel.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelBattleRecordPoint : BasePanel
{
	/// <summary>
	/// Row renderer: one prefab serves both the lap header (TxtLap) and the call row (Content),
	/// switched per entry.
	/// </summary>
	public class ItemRecordPoint : ItemRender
	{
		private UnityEngine.GameObject m_goBg;

		private UnityEngine.UI.Image m_imgPoint;

		private UnityEngine.UI.Image m_imgCalledOne;

		private UnityEngine.UI.Text m_txtPlayer;

		private UnityEngine.UI.Text m_txtDiceNum;

		private UnityEngine.UI.Text m_txtTips;

		private UnityEngine.UI.Text m_txtLap;

		private RoleHeadItem m_roleHead;

		private UnityEngine.GameObject m_content;

		public override void Awake()
		{
			UnityEngine.Transform transform = base.transform;
			this.m_goBg = transform.Find("Content/BG").gameObject;
			this.m_imgCalledOne = transform.Find("Content/ImgCalledOne").GetComponent<UnityEngine.UI.Image>();
			this.m_imgPoint = transform.Find("Content/ImgPoint").GetComponent<UnityEngine.UI.Image>();
			this.m_txtDiceNum = transform.Find("Content/TxtDiceNum").GetComponent<UnityEngine.UI.Text>();
			this.m_txtLap = transform.Find("TxtLap").GetComponent<UnityEngine.UI.Text>();
			this.m_txtPlayer = transform.Find("Content/TxtPlayer").GetComponent<UnityEngine.UI.Text>();
			this.m_txtTips = transform.Find("Content/TxtTips").GetComponent<UnityEngine.UI.Text>();
			this.m_roleHead = GameObjectHelper.GetComponent<RoleHeadItem>(transform.Find("Content/avatar").gameObject);
			this.m_content = transform.Find("Content").gameObject;
		}

		protected override void OnSetData(object data)
		{
			// Entries with diceNum 0 are the lap headers built in OnShow; any other value marks a
			// call row.
			VoBattleRecordPoint voBattleRecordPoint = data as VoBattleRecordPoint;
			ExtendFuncHelper.TrySetActive(this.m_txtLap.gameObject, voBattleRecordPoint.diceNum == 0u);
			ExtendFuncHelper.TrySetActive(this.m_content, voBattleRecordPoint.diceNum != 0u);
			if (voBattleRecordPoint.diceNum == 0u)
			{
				// Headers show only the lap number; the call-row fields are hidden, not cleared.
				this.m_txtLap.text = string.Format("第{0}轮", voBattleRecordPoint.lap);
			}
			else
			{
				// The background highlight marks calls made by the local player.
				ExtendFuncHelper.TrySetActive(this.m_goBg, voBattleRecordPoint.playerId == PlayerSystem.PlayerID);
				// The one-point icon shows if either flag is set; when both are set,
				// onePointCalled wins and the OneCalled sprite is used.
				ExtendFuncHelper.TrySetActive(this.m_imgCalledOne.gameObject, voBattleRecordPoint.breakOne || voBattleRecordPoint.onePointCalled);
				if (voBattleRecordPoint.onePointCalled)
				{
					ExtendFuncHelper.SetSprite(this.m_imgCalledOne, ResourceManager.LoadSprite("Battle", "OneCalled"), "");
				}
				else if (voBattleRecordPoint.breakOne)
				{
					ExtendFuncHelper.SetSprite(this.m_imgCalledOne, ResourceManager.LoadSprite("Battle", "OneCalled_break"), "");
				}
				ExtendFuncHelper.SetSprite(this.m_imgPoint, ResourceManager.LoadSmallPointIcon((int)voBattleRecordPoint.dicePoint), "");
				this.m_txtDiceNum.text = voBattleRecordPoint.diceNum + "个";
				// The player is looked up at render time; if not found, the name, head and tips
				// keep whatever this item showed before.
				protobuf.CPlayerInf playerInfoWithPlayID = WorldManager.singleton.GetPlayerInfoWithPlayID(voBattleRecordPoint.playerId);
				if (playerInfoWithPlayID != null)
				{
					string format = "其余人均 {0} 个";
					// In stage mode the average is worded as the opponents' average instead of
					// everyone else's.
					if (WorldManager.CheckGameMode(EnumGameMode.stage) || WorldManager.CheckGameMode(EnumGameMode.stage))
					{
						format = "敌方人均 {0} 个";
					}
					this.m_txtTips.text = string.Format(format, voBattleRecordPoint.avgPoint);
					this.m_roleHead.data = new CDRoleHead(playerInfoWithPlayID.nIcon, (int)playerInfoWithPlayID.nSex, playerInfoWithPlayID.nStage);
					if (playerInfoWithPlayID.nVip > 0)
					{
						// VIP names are cut to 10 characters first and then colored red, unlike
						// the prompt panel, which colors full names.
						this.m_txtPlayer.text = MyUtil.FomatStringColor(MyUtil.CutString(playerInfoWithPlayID.nName, 10, true, "…"), "'#FF0000'");
					}
					else
					{
						this.m_txtPlayer.text = MyUtil.CutString(playerInfoWithPlayID.nName, 10, true, "…");
					}
				}
			}
		}
	}

	public UnityEngine.GameObject m_close;

	private UnityEngine.GameObject m_item;

	private DataGrid m_grid;

	private UnityEngine.GameObject m_goTipsNo;

	private UnityEngine.GameObject m_goBg;

	public PanelBattleRecordPoint()
	{
		this.SetPanelPrefabPath("UI/Battle/PanelBattleRecordPoint");
		this.AddPreLoadRes("UI/Battle/PanelBattleRecordPoint", EResType.UI, 0);
		this.SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
		this.SetTextureMask(true);
	}

	public override void Init()
	{
		this.m_close = this.m_tran.Find("frame/btnClose").gameObject;
		this.m_item = this.m_tran.Find("frame/Content/DataGrid/Item").gameObject;
		this.m_grid = GameObjectHelper.GetComponent<DataGrid>(this.m_tran.Find("frame/Content/DataGrid").gameObject);
		this.m_grid.SetItemRender(this.m_item, typeof(PanelBattleRecordPoint.ItemRecordPoint));
		// The template row is hidden; the grid clones it for each entry.
		ExtendFuncHelper.TrySetActive(this.m_item, false);
		this.m_goTipsNo = this.m_tran.Find("frame/TxtTipsNo").gameObject;
		this.m_goBg = this.m_tran.Find("frame/bg").gameObject;
	}

	public override void InitEvent()
	{
		UGUIClickHandler.Get(this.m_close).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnCloseClickHandler);
		UGUIClickHandler.Get(this.m_goBg).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnCloseClickHandler);
	}

	private void OnCloseClickHandler(UnityEngine.GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
	{
		this.HidePanel(false);
	}

	public override void OnShow()
	{
		Dictionary<int, List<VoBattleRecordPoint>> recordPointDic = Singleton<BattleRecordPointModel>.Instance.RecordPointDic;
		// A null dictionary closes the panel at once; an empty one goes on and shows the
		// no-records tip.
		if (recordPointDic == null)
		{
			this.HidePanel(false);
			return;
		}
		List<VoBattleRecordPoint> list = new List<VoBattleRecordPoint>();
		int num = recordPointDic.Count;
		// Laps are read by key from 1 to Count, so the keys must run from 1 without gaps; a
		// missing key makes the indexer throw KeyNotFoundException. For example, keys 1 and 2
		// holding 3 calls and 1 call give six entries: header 1, three calls, header 2, one call.
		for (int i = 1; i <= num; i++)
		{
			list.Add(new VoBattleRecordPoint
			{
				lap = i
			});
			list.AddRange(recordPointDic[i]);
		}
		num = list.Count;
		this.m_grid.Data = list.ToArray();
		if (num != 0)
		{
			// The last entry, which belongs to the highest lap, is passed to ShowItemOnTop.
			this.m_grid.ShowItemOnTop(list[num - 1]);
			ExtendFuncHelper.TrySetActive(this.m_goTipsNo, false);
		}
		else
		{
			ExtendFuncHelper.TrySetActive(this.m_goTipsNo, true);
		}
		Driver.SendLogServer(3955, "打开牌局记录", new object[0]);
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
