/*
 * Drives a task panel that shows a daily sign-in grid and a sorted task list, both filled from the
 * TaskModel singleton. The constructor sets the prefab and preloads. Init binds the two DataGrids
 * to their row renderer types, and InitEvent wires the close button. OnShow picks category key 0
 * and requests task data. The private Rec_ methods take protobuf replies and refresh the grids.
 * UpdateTaskList does nothing until the panel is open and OnShow has set a category, so replies
 * that arrive after OnHide are ignored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using protobuf;

public class PanelTask : BasePanel
{
	/// <summary>
	/// Sign-in data last taken from TaskModel.sign_data; its list feeds the sign grid.
	/// </summary>
	CSignInfo _data;
	Button _close_btn;
	DataGrid _task_dg;
	DataGrid _sign_dg;
	/// <summary>
	/// Category key passed to GetTaskList; it is null while the panel is hidden, which turns
	/// UpdateTaskList into a no-op.
	/// </summary>
	KeyValue<int, string> _selected_category;

	public PanelTask()
	{
		SetPanelPrefabPath("UI/Task/PanelTask");
		SetTextureMask(true);
		SetPanelPanelTween(EnumPanelTweenType.ScaleTween);

		AddPreLoadRes("UI/Task/PanelTask", EResType.UI, 0);
		AddPreLoadRes("Atlas/Panel", EResType.Atlas, 0);
	}

	public override void Init()
    {
		Transform root = transform.Find("frame");
		_close_btn = root.Find("close_btn").GetComponent<Button>();

		GameObject render = root.Find("sign_list/content/Render").gameObject;
		// The template row is hidden so that only the grid's clones are visible.
		ExtendFuncHelper.TrySetActive(render, false);
		_sign_dg = GameObjectHelper.GetComponent<DataGrid>(root.Find("sign_list/content").gameObject);
		_sign_dg.SetItemRender(render, typeof(TaskSignItem));
		_sign_dg.autoSelectFirst = false;

		render = root.Find("task_list/content/Render").gameObject;
		ExtendFuncHelper.TrySetActive(render, false);
		_task_dg = GameObjectHelper.GetComponent<DataGrid>(root.Find("task_list/content").gameObject);
		_task_dg.SetItemRender(render, typeof(TaskListItem));
		_task_dg.autoSelectFirst = false;
		// Only the task list uses loop items, so its renderers are reused and may hold a different
		// task than before a refresh.
		_task_dg.useLoopItems = true;
	}

	public override void InitEvent()
	{
		UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (GameObject target, PointerEventData eventData) =>
		{
			HidePanel(false);
		};
	}

	public override void OnShow()
	{
		_selected_category = new KeyValue<int, string>(0, "所有");
		Singleton<TaskModel>.Instance.ReqData();
		// Sign data is requested only once; later opens reuse the cache by feeding an empty reply
		// through the receive path, which works only if CheckNcode accepts its default code.
		if (Singleton<TaskModel>.Instance.sign_data == null)
		{
			Singleton<TaskModel>.Instance.ReqSignData();	
		}
		else
		{
			Rec_get_login_reward_inf(new rec_get_login_reward_inf());
		}
	}
	
	public override void OnHide()
	{
		_selected_category = null;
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

	/// <summary>
	/// Sorts in descending order of a status rank (nSta 3 gives 0, any other nSta gives
	/// max(nSta,1)), then in ascending order of info.order, then of id. For example, nSta 2 ranks
	/// 2, nSta 0 ranks 1 and nSta 3 ranks 0, so claimable tasks come first and finished ones come
	/// last.
	/// </summary>
	static Comparison<CDTask> cbSort = (CDTask a, CDTask b) =>
	{
		int delta = (b.data.nSta==3?0:Mathf.Max(b.data.nSta,1)) - (a.data.nSta==3?0:Mathf.Max(a.data.nSta,1));
		if ( delta == 0 )
		{
			delta = a.info.order - b.info.order;
		}
		if ( delta == 0 )
		{
			delta = a.info.id - b.info.id;
		}
		return delta;
	};

	private void UpdateTaskList()
	{
		if ( !IsOpen() || _selected_category == null )
		{
			return;
		}
		List<CDTask> tasks = Singleton<TaskModel>.Instance.GetTaskList(_selected_category.key);
		tasks.Sort(cbSort);
		_task_dg.Data = tasks.ToArray();
	}
	
	private void Rec_get_login_reward_inf(rec_get_login_reward_inf rmo)
	{
		if ( !ProtoBufUtil.CheckNcode(rmo.nCode, true) )
        {
            return;
        }
		_data = Singleton<TaskModel>.Instance.sign_data;
		_sign_dg.Data = _data.list.ToArray();
	}

	private void Rec_get_task_award(rec_get_task_award rmo)
	{
		if ( !ProtoBufUtil.CheckNcode(rmo.nCode, true) )
        {
            return;
        }
		// opt_cache holds a task id whose reward is shown; a value of 0 or less skips the popup
		// and the log. When reward[0] is greater than 0 it is a money type and reward[1] the
		// amount; otherwise reward[1] is an item id and reward[2] the count.
		if ( Singleton<TaskModel>.Instance.opt_cache > 0 )
		{
			TDTask temp = ConfigManager.GetConfig<Configtb_task>().GetLine(Singleton<TaskModel>.Instance.opt_cache);
			if (temp.reward[0] > 0 )
			{
				UIManager.ShowGetItemPanel(ExtendFuncHelper.ToEnumMoney((EnumMallMoneyType)temp.reward[0]), temp.reward[1]);
			}
			else
			{
				UIManager.ShowGetItemPanel(new VoGetItem[]{new VoGetItem{type=-1, ItemId=temp.reward[1], num=temp.reward[2]}});
			}
			Driver.SendLogServer(3903,"领取任务奖励:"+temp.id);
		}
		// The list is rebuilt after a 0.5 s delay instead of at once.
		TimerManager.SetTimeOut(0.5f, UpdateTaskList, false);
	}

	private void Rec_task_update(rec_task_update rmo)
	{
		if ( rmo.nTaskInf.Count == 0 )
		{
			return;
		}
		// A single entry with nOpt 3 patches only the matching visible row through SetData,
		// without re-sorting. Any other batch rebuilds and re-sorts the whole list.
		if ( rmo.nTaskInf.Count == 1 && rmo.nTaskInf[0].nOpt == 3 )
		{
			List<ItemRender> list = _task_dg.ItemRenders;
			if( list != null && list.Count > 0 )
			{
				CDTask cd = Singleton<TaskModel>.Instance.GetTaskData(rmo.nTaskInf[0].nTaskID);
				if( cd != null )
				{
					for( int i = 0; i < list.Count; i++ )
					{
						TaskListItem item = list[i] as TaskListItem;
						if ( item != null && item.data != null && item.data.data.nTaskID == cd.data.nTaskID )
						{
							item.SetData(cd);
							return;
						}
					}
				}
			}
		}
		else
		{
			UpdateTaskList();
		}
	}

	private void Rec_get_task_list(rec_get_task_list rmo)
	{
		UpdateTaskList();
	}
}
