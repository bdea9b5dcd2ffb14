/*
 * Shows the player's bag as a filtered, sorted grid of item cards and lets each card use, wear,
 * combine or claim its item through PackageModel requests. OnShow resets the filter to 0 and asks
 * the model for data. Rec_get_package then rebuilds the grid from GetItemsByShowType, and
 * Rec_update_package either rebuilds it or patches one entry in place. Each ItemPackageItem render
 * reads a CDPackItem, picks its button and label from info.Use and data.nSta, and runs a
 * once-a-second timer for the expiry text.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;

public class PanelPackage : BasePanel
{	
	/// <summary>
	/// Card render that DataGrid clones from the hidden "Item" template. Both buttons go to
	/// OnUseHandler, which branches on info.Use again rather than on which button was hit.
	/// </summary>
	public class ItemPackageItem : ItemRender
	{
		Image m_icon;
		Text m_quantity;
		Text m_name;
		Text m_describe;
		GameObject m_useBtn;
		GameObject m_mixBtn;
		Text m_deadline;

		/// <summary>
		/// Null when the render data is missing or is not a CDPackItem, so every method checks it
		/// before use.
		/// </summary>
		public CDPackItem data{
			get{
				return m_renderData as CDPackItem;
			}
		}

		private bool m_isInit = false;

		public override void Awake()
		{
			// Guards against a second Awake call adding OnUseHandler to the click events a second
			// time.
			if(m_isInit)
				return;
			m_isInit = true;

			var tf = this.transform;
			m_icon = tf.Find("icon").GetComponent<Image>();
			m_quantity = tf.Find("num").GetComponent<Text>();
			m_name = tf.Find("name").GetComponent<Text>();
			m_describe = tf.Find("describe").GetComponent<Text>();
			m_useBtn = tf.Find("Button").gameObject;
			m_mixBtn = tf.Find("Button3").gameObject;
			m_deadline = tf.Find("deadline").GetComponent<Text>();
			UGUIClickHandler.Get(m_useBtn).onPointerClick += OnUseHandler;
			UGUIClickHandler.Get(m_mixBtn).onPointerClick += OnUseHandler;
		}
		/// <summary>
		/// Reads this.data rather than the parameter. Buttons are hidden first because renders are
		/// reused (useLoopItems), so a card must not keep the buttons of the item it showed before.
		/// </summary>
		protected override void OnSetData (object data)
		{
			if(this.data == null)
				return;
			var d = this.data;
			m_useBtn.TrySetActive(false);
			m_mixBtn.TrySetActive(false);

			m_icon.SetSprite(ResourceManager.LoadIcon(d.code));
			m_icon.SetNativeSize();
			m_name.text = d.name;
			m_describe.text = d.info.Desc;
			// A count of 0 or 1 shows no number.
			m_quantity.text = d.data.nCount > 1 ? d.data.nCount.ToString() : "";
			m_deadline.text = "";
			// Use 2 marks a combinable item; the "/30" matches the 30 pieces OnUseHandler
			// requires.
			if(d.info.Use == 2)
			{
				m_quantity.text += "/30";
				m_mixBtn.TrySetActive(true);
			}
			else if(d.info.Use == 1)
			{
				m_useBtn.TrySetActive(true);
				m_useBtn.transform.Find("text").GetComponent<Text>().text = d.data.nSta == 1 ? "使用中" : "使用";
			}
			else if(d.info.Use == 4)
			{
				m_useBtn.TrySetActive(true);
				m_useBtn.transform.Find("text").GetComponent<Text>().text = d.data.nSta == 3 ? "明日领取" : "领取";
			}

			// nSta 2 is also the state that lets a Use 4 item be claimed and that sorts first in
			// the list, and it gets the other button sprite.
			if(m_useBtn.activeSelf)
			{
				if(d.data.nSta == 2)
				{
					m_useBtn.GetComponent<Image>().SetSprite(ResourceManager.LoadSprite("Common", "Button_y_s"));
				}
				else
				{
					m_useBtn.GetComponent<Image>().SetSprite(ResourceManager.LoadSprite("Common", "Button_G_s"));
				}
			}

			// Runs last, because for an expired item with no day count it hides the buttons just
			// shown.
			WakeupTimer();
		}

		/// <summary>
		/// Runs from OnSetData and then from InvokeRepeating once a second while time is left.
		/// leftSeconds is clamped to 0, so past stamps count as expired. Items of Type 4 / SubType
		/// 2 show whole days instead of a ticking countdown and never start the timer.
		/// </summary>
		void WakeupTimer()
		{
            int leftSeconds = data != null ? Mathf.Max(data.invalid_stamp - TimeUtil.GetNowTimeStamp(),0) : 0;
			bool isHope = false;
			if(data != null && data.info.Type == 4 && data.info.SubType == 2)
			{
				isHope = true;
			}

			// IsInvoking() with no name checks any pending invoke on this component. The timer is
			// stopped once time runs out, and only started when none is running, so repeat calls
			// never stack it.
			if(IsInvoking ())
			{
				if(leftSeconds <= 0 || isHope)
				{
					CancelInvoke ("WakeupTimer");
				}
			}
			else if(leftSeconds > 0 && !isHope)
			{
				InvokeRepeating("WakeupTimer", 1, 1);
			}

			// 倒计时
			if(leftSeconds > 0 && !isHope)
			{
				m_deadline.text = "剩余时间：" + TimeUtil.FormatTime(leftSeconds);
			}
			else if(isHope && data.invalid_stamp > 0)
			{
				// Uses the floored stamp. For example, 1.2 days left rounds up to 2, and nSta 3
				// (the claim-tomorrow state) takes one off, giving 1. Zero or less reads as all
				// claimed.
				leftSeconds = Mathf.Max(TimeUtil.Floor(data.invalid_stamp) - TimeUtil.GetNowTimeStamp(),0);
				int leftDays = Mathf.CeilToInt(leftSeconds / (float)TimeUtil.SECONDS_PER_DAY) + (data != null && data.data.nSta == 3 ? -1 : 0);
				if(leftDays > 0)
				{
					m_deadline.text = "剩余：" + leftDays + "天";
				}
				else
				{
					m_deadline.text = "已领完";
				}
			}
			else
			{
				if(data.data.nTick == -1)
				{
					m_deadline.text = "剩余：" + data.data.nCount + "个";
				}
				else
				{
					m_deadline.text = data.invalid_stamp >= 0 ? "已过期" : "";
				}
				m_mixBtn.TrySetActive(false);
				m_useBtn.TrySetActive(false);
			}
		}

		void OnUseHandler(GameObject target, PointerEventData eventData)
		{
			if(data == null || data.data.nCount <= 0)
				return;

			// Any stamp earlier than now is refused with the expired tip, checked before the Use
			// branches.
			if(data.invalid_stamp < TimeUtil.GetNowTimeStamp())
			{
				TipsManager.Instance.showTips("物品已过期");
				return;
			}

			if(data.info.Use == 1)
			{
				// nSta 1 means worn: (code, 0, 1) takes it off and (code, 1, 0) puts it on.
				if(data.data.nSta == 1) // 换下当前佩戴
				{
					Singleton<PackageModel>.Instance.ReqUseTool(data.code, 0, 1);
				}
				else
				{
					Singleton<PackageModel>.Instance.ReqUseTool(data.code, 1, 0);
				}
			}
			else if(data.info.Use == 2) // 合成
			{
				// Below 30 the player is offered a trip to the mall. Otherwise exactly 30 are sent
				// to combine, even if more are held.
				if(data.data.nCount < 30)
				{
					UIManager.ShowTipPanel("数量不足，无法合成，是否前往商城购买？", delegate() {
						UIManager.ShowPanel<PanelMall>(null);
					}, null, true, true, "去瞧瞧", "再想想");
				}
				else
				{
					Singleton<PackageModel>.Instance.ReqUseTool(data.code, 30, 0);
				}
			}
			else if (data.info.Use == 4) // 领取
			{
				// Only nSta 2 can be claimed; any other state gets the come-back-tomorrow tip.
				if(data.data.nSta == 2)
				{
					Singleton<PackageModel>.Instance.ReqGetToolBouns(data.code);
				}
				else
				{
					TipsManager.Instance.showTips("明日登录可领取金豆奖励！");
				}
			}
			else
			{
				TipsManager.Instance.showTips("该物品无法使用！");
			}
		}
	}

	GameObject m_btnBack;
	GameObject m_btnAll;
	GameObject m_btnRent;
	GameObject m_btnLocal;
	GameObject m_btnOther;
	GameObject m_btnHead;
	GameObject m_dataGridContent;
	DataGrid m_dataGrid;
	GameObject m_packageItem;
	GameObject m_tips_no;
	GameObject m_btnGotoMall;

	public PanelPackage()
	{
		SetPanelPrefabPath("UI/Package/PanelPackage");
		AddPreLoadRes("UI/Package/PanelPackage", EResType.UI);
	}

	/// <summary>
	/// The template item is hidden and handed to the DataGrid as the render prototype. Its clones
	/// take their behaviour from ItemPackageItem.
	/// </summary>
	public override void Init()
	{
		m_btnBack = m_tran.Find("frame/back").gameObject;
		m_btnAll = m_tran.Find("frame/btn_list/all_btn").gameObject;
		m_btnRent = m_tran.Find("frame/btn_list/rent_btn").gameObject;
		m_btnLocal = m_tran.Find("frame/btn_list/local_btn").gameObject;
		m_btnOther = m_tran.Find("frame/btn_list/other_btn").gameObject;
		m_btnHead = m_tran.Find("frame/btn_list/head_btn").gameObject;
		m_dataGridContent = m_tran.Find("frame/Content/DataGrid").gameObject;
		m_packageItem = m_dataGridContent.transform.Find("Item").gameObject;
		m_packageItem.TrySetActive(false);
		m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_dataGridContent);
		m_dataGrid.SetItemRender(m_packageItem, typeof(ItemPackageItem));
		m_dataGrid.autoSelectFirst = false;
		m_dataGrid.useLoopItems = true;

		m_tips_no = m_tran.Find("frame/tip_no").gameObject;
		m_btnGotoMall = m_tran.Find("frame/btn_gotoMall").gameObject;
		m_btnGotoMall.SetActive(false);
	}

	/// <summary>
	/// Filter buttons map to show types: all 0, rent 1, local 2, other 4, head 3. The same number
	/// later picks the mall tab.
	/// </summary>
	public override void InitEvent()
	{
		UGUIClickHandler.Get(m_btnBack).onPointerClick += delegate(GameObject target, PointerEventData eventData) {
			HidePanel();
		};
		UGUIClickHandler.Get(m_btnAll).onPointerClick += delegate(GameObject target, PointerEventData eventData) {
			OnUpdateViewByFilter(0);
		};
		UGUIClickHandler.Get(m_btnRent).onPointerClick += delegate(GameObject target, PointerEventData eventData) {
			OnUpdateViewByFilter(1);
		};
		UGUIClickHandler.Get(m_btnLocal).onPointerClick += delegate(GameObject target, PointerEventData eventData) {
			OnUpdateViewByFilter(2);
		};
		UGUIClickHandler.Get(m_btnOther).onPointerClick += delegate(GameObject target, PointerEventData eventData) {
			OnUpdateViewByFilter(4);
		};
		UGUIClickHandler.Get(m_btnHead).onPointerClick += delegate(GameObject target, PointerEventData eventData) {
			OnUpdateViewByFilter(3);
		};
		UGUIClickHandler.Get(m_btnGotoMall).onPointerClick += delegate(GameObject target, PointerEventData eventData) {
			OnClickBtnGotoMall();
		};
		AddEventListener("ui_bubble_change", OnBubbleChanged);
	}

	void OnBubbleChanged()
	{
		// One "ToolsBouns" flag drives the bubble on both the All and Local tabs.
		var showBubble = BubbleManager.HasBubble("ToolsBouns");
		(m_btnAll.transform.Find("Bubble").GetComponent<Image>()).gameObject.TrySetActive(showBubble);
		(m_btnLocal.transform.Find("Bubble").GetComponent<Image>()).gameObject.TrySetActive(showBubble);
	}

	int _current_show_type;
	/// <summary>
	/// Copies the model's list so sorting does not reorder the model's own collection, and stores
	/// the filter for later refreshes.
	/// </summary>
	void OnUpdateViewByFilter(int show_type){

		_current_show_type = show_type;
		List<CDPackItem> items = new List<CDPackItem>(
			Singleton<PackageModel>.Instance.GetItemsByShowType(_current_show_type) );

		// nSta 2 (claimable) items come first, then ascending code. For a(code 5, nSta 2) and
		// b(code 3, nSta 0), ret = 0 − 1 = −1, so a goes before b.
		items.Sort( delegate (CDPackItem a, CDPackItem b) {
			int ret = (b.data.nSta == 2 ? 1 : 0) - (a.data.nSta == 2 ? 1 : 0);
			if(ret == 0)
			{
				ret = a.code - b.code;
			}

			return ret;
		});

		m_dataGrid.Data = items.ToArray();
		// 空物品提示
		m_tips_no.TrySetActive(items == null || items.Count == 0);
		m_btnGotoMall.TrySetActive(items == null || items.Count == 0);
	}

	/// <summary>
	/// Show types 1–3 open the mall on the same number; 4 and all (0) open it with null.
	/// </summary>
	void OnClickBtnGotoMall()
	{
		HidePanel();
		switch(_current_show_type)
		{
		case 1: UIManager.ShowPanel<PanelMall>(1); break;
		case 2: UIManager.ShowPanel<PanelMall>(2); break;
		case 3: UIManager.ShowPanel<PanelMall>(3); break;
		case 4: UIManager.ShowPanel<PanelMall>(null); break;
		default: UIManager.ShowPanel<PanelMall>(null); break;
		}
	}

	/// <summary>
	/// Clears the grid filter state to "all" before ReqData. The list itself is filled when the
	/// package reply reaches Rec_get_package.
	/// </summary>
	public override void OnShow()
	{
		if(!UIManager.IsBattle())
		{
			UIManager.HidePanelHall();
		}

		m_btnAll.GetComponent<Toggle>().isOn = true;
		_current_show_type = 0;

		OnBubbleChanged();

		Singleton<PackageModel>.Instance.ReqData();
	}

	public override void OnHide()
	{
		UIManager.HidePanel<PanelResInfo> ();
		if(!UIManager.IsBattle())
		{
			UIManager.BackToPanelHall();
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
	}

	/// <summary>
	/// Ignores items whose config row is missing or whose show_type is outside the current filter
	/// (filter 0 accepts all). nOpt 1 and 2 rebuild and re-sort the whole list.
	/// </summary>
	void Rec_update_package(rec_update_package rmo)
	{
		var item = ConfigManager.GetConfig<Configtb_item>().GetLine(rmo.nItemID);
		if(item == null)
		{
			return;
		}
		if(_current_show_type != 0 && item.show_type != _current_show_type)
		{
			return;
		}

		if (rmo.nOpt == 1)
		{
			OnUpdateViewByFilter(_current_show_type);
		}
		else if(rmo.nOpt == 2)
		{
			OnUpdateViewByFilter(_current_show_type);
		}
		else if(rmo.nOpt == 3)
		{
			var p = Singleton<PackageModel>.Instance.Find(rmo.nItemID);
			if(p == null)
				return;

			for(int i = 0;m_dataGrid.Data != null && i < m_dataGrid.Data.Length; i++)
			{
				var data = m_dataGrid.Data[i] as CDPackItem;
				if(data.code == p.code)
				{
					m_dataGrid.Data[i] = p;
					break;
				}
			}

			for(int i = 0;m_dataGrid.ItemRenders != null && i < m_dataGrid.ItemRenders.Count; i++)
			{
				var data = m_dataGrid.ItemRenders[i] as ItemPackageItem;
				if(data.data.code == p.code)
				{
					data.SetData(p);

					break;
				}
			}
		}
	}

	void Rec_get_package(rec_get_package data)
	{
		OnUpdateViewByFilter(_current_show_type);
	}
}
