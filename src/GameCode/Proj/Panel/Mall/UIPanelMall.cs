/*
 * Runs the shop panel: a row of tab buttons switches between item pages, and each page's grid
 * lists the shop entries whose sale type equals the tab id. Tabs 1 to 7 are shop categories and -1
 * is the player's own package. Init must run before anything else, because it builds _page_map
 * from a table of tab id, page root and grid path, and every later method looks pages up there.
 * OnShow picks the starting tab and asks the mall and package models for data. UpdateView filters
 * the cached _data by _current_tab, and the Rec_ handlers rebuild _data from protobuf replies or
 * patch single rows. The nested renderers draw one CDShopItem per row and turn button clicks into
 * confirm prompts, gift pop-ups or buy requests.
 */
using DG.Tweening;
using protobuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelMall : BasePanel
{
	/// <summary>
	/// Sets the prefab path and queues the prefab and the Panel atlas for preloading, so the
	/// transforms Init searches for exist once the panel is built.
	/// </summary>
	public PanelMall()
	{
		SetPanelPrefabPath("UI/Mall/PanelMall");
		AddPreLoadRes("UI/Mall/PanelMall", EResType.UI);
		AddPreLoadRes("Atlas/Panel", EResType.Atlas);
	}

	/// <summary>
	/// Binds every widget by hierarchy path. Transform.Find returns null for a missing path, so a
	/// renamed node makes the following .gameObject or GetComponent call throw here instead of
	/// failing later.
	/// </summary>
	public override void Init()
	{
		this.m_btnBack = this.m_tran.Find("frame/back").gameObject;
		this.m_btnAddress = this.m_tran.Find("frame/Contents/conv/address").gameObject;
		this.m_exchange_tag_1 = this.m_tran.Find("frame/Contents/conv/tag_1").GetComponent<Toggle>();
		this.m_exchange_tag_2 = this.m_tran.Find("frame/Contents/conv/tag_2").GetComponent<Toggle>();
		this.m_tips = this.m_tran.Find("frame/Contents/tips_txt").gameObject;
		// The shared empty-list tip stays hidden until UpdateView or Rec_get_package finds a page
		// with no rows.
		this.m_tips.TrySetActive(false);
		this.m_vipTxt = this.m_tran.Find("frame/Contents/vip_txt").GetComponent<Text>();
		this.m_btnRentShop = this.m_tran.Find("frame/btn_list/rent_btn").gameObject;
		this.m_btnItemShop = this.m_tran.Find("frame/btn_list/item_btn").gameObject;
		this.m_btnHeadShop = this.m_tran.Find("frame/btn_list/head_btn").gameObject;
		this.m_btnSpecShop = this.m_tran.Find("frame/btn_list/spec_btn").gameObject;
		this.m_btnConvShop = this.m_tran.Find("frame/btn_list/conv_btn").gameObject;
		this.m_btnMineItem = this.m_tran.Find("frame/btn_list/mine_btn").gameObject;
		this.m_btnBuyBean = this.m_tran.Find("frame/btn_list/buyBean_btn").gameObject;
		this.m_btnFlower = this.m_tran.Find("frame/btn_list/flower_btn").gameObject;
		// Only the button is hidden; tab 7 keeps its page and grid, so OnShow can still open it
		// when its first parameter is 7.
		this.m_btnFlower.TrySetActive(false);
		// Each entry holds the tab id in key, the page root in value and the grid path in value2.
		// The ids here must match the ones OnTabCategoryHandler and OnShow assign and the saleType
		// values GetItemsBySaleType compares against.
		KeyValue<int, string, string>[] array = new KeyValue<int, string, string>[]
		{
			new KeyValue<int, string, string>(1, "frame/Contents/rent", "frame/Contents/rent/rent_item/DataGrid"),
			new KeyValue<int, string, string>(2, "frame/Contents/item", "frame/Contents/item/item_item/DataGrid"),
			new KeyValue<int, string, string>(3, "frame/Contents/head", "frame/Contents/head/head_item/DataGrid"),
			new KeyValue<int, string, string>(4, "frame/Contents/spec", "frame/Contents/spec/spec_item/DataGrid"),
			new KeyValue<int, string, string>(5, "frame/Contents/conv", "frame/Contents/conv/conv_item/DataGrid"),
			new KeyValue<int, string, string>(6, "frame/Contents/bean", "frame/Contents/bean/bean_item/DataGrid"),
			new KeyValue<int, string, string>(7, "frame/Contents/flower", "frame/Contents/flower/flower_item/DataGrid"),
			new KeyValue<int, string, string>(-1, "frame/Contents/mine", "frame/Contents/mine/mine_item/DataGrid")
		};
		this._page_map = new Dictionary<int, KeyValue<GameObject, DataGrid>>();
		for (int i = 0; i < array.Length; i++)
		{
			int key = array[i].key;
			// The "Item" child under each grid is the row template handed to SetItemRender. It is
			// hidden so the template itself never shows as a row.
			GameObject gameObject = this.m_tran.Find(array[i].value2).Find("Item").gameObject;
			gameObject.TrySetActive(false);
			DataGrid component = GameObjectHelper.GetComponent<DataGrid>(this.m_tran.Find(array[i].value2).gameObject);
			// No row is picked automatically when data arrives, so filling a grid does not trigger
			// a selection.
			component.autoSelectFirst = false;
			component.useLoopItems = true;
			// Tab 4 matches none of these branches, so its grid gets no row renderer. UpdateView
			// never gives it data either, because that page is driven by PrivilegePage.
			if (array[i].key == 1)
			{
				component.SetItemRender(gameObject, typeof(PanelMall.ItemRent));
			}
			else if (array[i].key == 2)
			{
				component.SetItemRender(gameObject, typeof(PanelMall.ItemMallItem));
			}
			else if (array[i].key == 3)
			{
				component.SetItemRender(gameObject, typeof(PanelMall.ItemHead));
			}
			else if (array[i].key == 5)
			{
				component.SetItemRender(gameObject, typeof(PanelMall.ItemConv));
			}
			else if (array[i].key == 6)
			{
				component.SetItemRender(gameObject, typeof(PanelMall.ItemBuyBean));
			}
			else if (array[i].key == 7)
			{
				component.SetItemRender(gameObject, typeof(PanelMall.ItemFlower));
			}
			else if (array[i].key == -1)
			{
				// The package tab reuses the package panel's row renderer, which is why
				// Rec_update_package casts its rows to PanelPackage.ItemPackageItem rather than
				// BaseMallItem.
				component.SetItemRender(gameObject, typeof(PanelPackage.ItemPackageItem));
			}
			// In each entry, key is the page root GameObject, kept hidden until its tab is chosen,
			// and value is the page's DataGrid.
			this._page_map[key] = new KeyValue<GameObject, DataGrid>();
			this._page_map[key].key = this.m_tran.Find(array[i].value).gameObject;
			this._page_map[key].key.TrySetActive(false);
			this._page_map[key].value = component;
		}
		// PrivilegePage is built on tab 4's page root and needs a "desc" child there. It reads
		// _page_map[4], so it has to come after the loop.
		this.m_privilegePage = new PanelMall.PrivilegePage(this._page_map[4].key.transform);
	}

	/// <summary>
	/// All eight tab buttons share OnTabCategoryHandler, which tells them apart by comparing the
	/// clicked object with the stored button fields. Both exchange toggles share
	/// OnExchangeTagClick.
	/// </summary>
	public override void InitEvent()
	{
		UGUIClickHandler.Get(this.m_btnBack).onPointerClick += delegate(GameObject target, PointerEventData eventData)
		{
			this.HidePanel(false);
		};
		UGUIClickHandler.Get(this.m_btnAddress).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnAddressBtnClickHandler);
		UGUIClickHandler.Get(this.m_exchange_tag_1.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnExchangeTagClick);
		UGUIClickHandler.Get(this.m_exchange_tag_2.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnExchangeTagClick);
		UGUIClickHandler.Get(this.m_btnRentShop).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnTabCategoryHandler);
		UGUIClickHandler.Get(this.m_btnItemShop).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnTabCategoryHandler);
		UGUIClickHandler.Get(this.m_btnHeadShop).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnTabCategoryHandler);
		UGUIClickHandler.Get(this.m_btnSpecShop).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnTabCategoryHandler);
		UGUIClickHandler.Get(this.m_btnConvShop).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnTabCategoryHandler);
		UGUIClickHandler.Get(this.m_btnMineItem).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnTabCategoryHandler);
		UGUIClickHandler.Get(this.m_btnBuyBean).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnTabCategoryHandler);
		UGUIClickHandler.Get(this.m_btnFlower).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnTabCategoryHandler);
		UGUIClickHandler.Get(this.m_vipTxt.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.onClickBtnVipTipsHandler);
		// Any later change to bubble state re-runs OnBubbleChanged, so the package tab's marker
		// follows BubbleManager while the panel is alive.
		this.AddEventListener("ui_bubble_change", new EventCallback(this.OnBubbleChanged));
	}

	private void onClickBtnVipTipsHandler(GameObject target, PointerEventData eventData)
	{
		UIManager.PopPanel<PanelVIP>(null, true, null, LayerType.POP, 0.75f);
	}

	private void OnBubbleChanged()
	{
		// The "Bubble" image under the package tab button is shown exactly when BubbleManager
		// reports the "ToolsBouns" bubble. OnShow also calls this once so the marker is right
		// before any event fires.
		this.m_btnMineItem.transform.Find("Bubble").GetComponent<Image>().gameObject.TrySetActive(BubbleManager.HasBubble("ToolsBouns"));
	}

	/// <summary>
	/// The exchange toggles do something only while the exchange tab (5) is current. On other tabs
	/// the click is ignored.
	/// </summary>
	private void OnExchangeTagClick(GameObject target, PointerEventData eventData)
	{
		if (this._current_tab != 5)
		{
			return;
		}
		UIManager.ShowTipPanel("我不会告诉你这个是什么鬼！", null, null, true, false, null, null, 0f, false);
	}

	private void OnAddressBtnClickHandler(GameObject target, PointerEventData eventData)
	{
		// Unlike the other pop-ups in this panel, this one passes the mall panel itself as the
		// third PopPanel argument.
		UIManager.PopPanel<PanelAddress>(null, true, this, LayerType.POP, 0.75f);
	}

	/// <summary>
	/// Maps the clicked button to a tab id and sets whether the VIP discount line shows. The line
	/// is hidden only for the bean tab (6) and the package tab (-1). Any object that matches none
	/// of the named buttons, the rent button included, falls through to tab 1.
	/// </summary>
	private void OnTabCategoryHandler(GameObject target, PointerEventData eventData = null)
	{
		// Remembers the old tab so the page swap below happens only on a real change. Clicking the
		// tab that is already open does not redraw it.
		int current_tab = this._current_tab;
		if (target == this.m_btnItemShop)
		{
			this.m_vipTxt.gameObject.TrySetActive(true);
			this._current_tab = 2;
		}
		else if (target == this.m_btnHeadShop)
		{
			this.m_vipTxt.gameObject.TrySetActive(true);
			this._current_tab = 3;
		}
		else if (target == this.m_btnSpecShop)
		{
			this.m_vipTxt.gameObject.TrySetActive(true);
			this._current_tab = 4;
		}
		else if (target == this.m_btnConvShop)
		{
			this.m_vipTxt.gameObject.TrySetActive(true);
			this._current_tab = 5;
			// Opening the exchange tab always resets the exchange toggles to the first one.
			this.m_exchange_tag_1.isOn = true;
		}
		else if (target == this.m_btnBuyBean)
		{
			this.m_vipTxt.gameObject.TrySetActive(false);
			this._current_tab = 6;
		}
		else if (target == this.m_btnFlower)
		{
			this.m_vipTxt.gameObject.TrySetActive(true);
			this._current_tab = 7;
		}
		else if (target == this.m_btnMineItem)
		{
			this.m_vipTxt.gameObject.TrySetActive(false);
			this._current_tab = -1;
		}
		else
		{
			this.m_vipTxt.gameObject.TrySetActive(true);
			this._current_tab = 1;
		}
		// Example: with tab 2 open, clicking the head button sets tab 3, hides page 2, shows page
		// 3 and calls UpdateView(3). On the first show _current_tab is 0, which has no map entry,
		// so nothing is hidden.
		if (current_tab != this._current_tab)
		{
			if (this._page_map.ContainsKey(current_tab))
			{
				this._page_map[current_tab].key.TrySetActive(false);
			}
			if (this._page_map.ContainsKey(this._current_tab))
			{
				this._page_map[this._current_tab].key.TrySetActive(true);
			}
			this.UpdateView(this._current_tab);
		}
	}

	/// <summary>
	/// Redraws the page for tab_category. Passing 0 keeps the current tab. Ids with no page,
	/// including 0 while hidden, stop at the map check. Tab 4 only hides the tip, tab -1 goes to
	/// the package list, and every other tab gets the shop entries whose saleType equals its id.
	/// </summary>
	private void UpdateView(int tab_category)
	{
		this._current_tab = ((tab_category == 0) ? this._current_tab : tab_category);
		if (!this._page_map.ContainsKey(this._current_tab))
		{
			return;
		}
		// The privilege page has no shop rows, so a leftover empty-list tip from another tab must
		// be cleared here.
		if (this._current_tab == 4)
		{
			this.m_tips.TrySetActive(false);
			return;
		}
		if (this._current_tab == -1)
		{
			// The package tab is filled from PackageModel, not from _data, so it takes the same
			// route as a package reply.
			this.Rec_get_package(null);
			return;
		}
		// The tab id is cast straight to EMallSaleCategory, so tab ids and sale-type numbers must
		// stay equal.
		CDShopItem[] array = this.GetItemsBySaleType((EMallSaleCategory)this._current_tab).ToArray();
		// With no _data yet, for example before the first shop reply, the list is empty and the
		// tip shows the coming-soon text.
		this.m_tips.TrySetActive(array == null || array.Length == 0);
		if (this.m_tips.activeSelf)
		{
			this.m_tips.GetComponent<Text>().text = "即将上架，敬请期待！";
		}
		if (this._current_tab == 5)
		{
			// On the exchange tab, the address button is shown only when something can be
			// exchanged.
			this.m_btnAddress.TrySetActive(array != null && array.Length > 0);
		}
		DataGrid value = this._page_map[this._current_tab].value;
		value.Data = array;
	}

	/// <summary>
	/// Collects the cached shop entries for one sale type. If _data is null or empty, the result is
	/// an empty list. A value of 0 keeps every entry. Any other value keeps only entries that have
	/// info and whose saleType equals it.
	/// </summary>
	private List<CDShopItem> GetItemsBySaleType(EMallSaleCategory value)
	{
		List<CDShopItem> list = new List<CDShopItem>();
		if (this._data != null && this._data.Length != 0)
		{
			int num = (int)value;
			for (int i = 0; i < this._data.Length; i++)
			{
				CDShopItem cDShopItem = this._data[i];
				if (num == 0 || (cDShopItem.info != null && cDShopItem.info.saleType == num))
				{
					list.Add(cDShopItem);
				}
			}
		}
		// Sorts ascending by info.order; entries with orders 3, 1 and 2 come out as 1, 2, 3.
		// List.Sort is not stable, so entries with the same order may end up in either order.
		list.Sort((CDShopItem a, CDShopItem b) => (a.info.order > b.info.order) ? 1 : ((a.info.order < b.info.order) ? -1 : 0));
		return list;
	}

	/// <summary>
	/// Each time the panel opens, it hides the hall outside battle, shows the resource bar with the
	/// mall mask, selects the starting tab and requests fresh mall and package data. Rows are
	/// redrawn again once Rec_get_shop_inf stores the reply.
	/// </summary>
	public override void OnShow()
	{
		if (!UIManager.IsBattle())
		{
			UIManager.HidePanelHall();
		}
		UIManager.PopPanel<PanelResInfo>(new object[]
		{
			PanelResInfo.MASK_FOR_MALL
		}, false, null, LayerType.ContentPop, 0.75f);
		// Without parameters the panel opens on the bean tab (6). With a parameter array that is
		// present but empty, it opens on tab 1. Otherwise the first parameter is unboxed as int,
		// so it must be a boxed int or the cast throws.
		int num = 6;
		if (this.HasParams())
		{
			num = ((this.m_params.Length > 0) ? ((int)this.m_params[0]) : 1);
		}
		// Any number without its own branch, 1 included, selects the rent button.
		GameObject gameObject = this.m_btnRentShop;
		if (num == 2)
		{
			gameObject = this.m_btnItemShop;
		}
		else if (num == 3)
		{
			gameObject = this.m_btnHeadShop;
		}
		else if (num == 4)
		{
			gameObject = this.m_btnSpecShop;
		}
		else if (num == 5)
		{
			gameObject = this.m_btnConvShop;
		}
		else if (num == -1)
		{
			gameObject = this.m_btnMineItem;
		}
		else if (num == 6)
		{
			gameObject = this.m_btnBuyBean;
		}
		else if (num == 7)
		{
			gameObject = this.m_btnFlower;
		}
		// The tab handler is called directly after setting the toggle, so the page swap and redraw
		// do not depend on the toggle raising a click. OnHide resets _current_tab to 0, so this
		// call always counts as a tab change.
		gameObject.GetComponent<Toggle>().isOn = true;
		this.OnTabCategoryHandler(gameObject.gameObject, null);
		this.OnBubbleChanged();
		Singleton<MallModel>.Instance.ReqData();
		Singleton<PackageModel>.Instance.ReqData();
		// The VIP line multiplies the sell-off factor by 10, so a factor of 0.8 is shown as 8 in
		// the discount wording. Players at VIP 0 get the generic line instead.
		if (PlayerSystem.playerData.nVip > 0)
		{
			Configtb_vipLine line = ConfigManager.GetConfig<Configtb_vip>().GetLine(PlayerSystem.playerData.nVip);
			this.m_vipTxt.text = string.Format("{0}享受部分商品{1}折优惠", line.name, PlayerSystem.GetSellOff() * 10f);
			return;
		}
		this.m_vipTxt.text = "贵族可享受部分商品折扣";
	}

	/// <summary>
	/// Hides the open page and resets _current_tab to 0. That makes the next OnShow treat its
	/// starting tab as a change, and makes UpdateView calls while hidden stop at the map check. It
	/// then closes the resource bar and returns to the hall outside battle.
	/// </summary>
	public override void OnHide()
	{
		if (this._page_map != null && this._page_map.ContainsKey(this._current_tab))
		{
			this._page_map[this._current_tab].key.TrySetActive(false);
		}
		this._current_tab = 0;
		UIManager.HidePanel<PanelResInfo>();
		if (!UIManager.IsBattle())
		{
			UIManager.BackToPanelHall();
		}
	}

	public override void OnBack()
	{
	}

	/// <summary>
	/// Clears the tab id so nothing from this instance counts as an open page.
	/// </summary>
	public override void OnDestroy()
	{
		this._current_tab = 0;
	}

	public override void Update()
	{
	}

	/// <summary>
	/// Applies one package change to the shop rows. It looks up the package item, updates every
	/// cached shop entry that sells that item code, and refreshes the matching visible row. It
	/// returns early when the package has no such item.
	/// </summary>
	private void Rec_update_package(rec_update_package rmo)
	{
		CDPackItem cDPackItem = Singleton<PackageModel>.Instance.Find(rmo.nItemID);
		if (cDPackItem == null)
		{
			return;
		}
		CDShopItem cDShopItem = null;
		CDShopItem[] array = this._data;
		for (int i = 0; array != null && i < array.Length; i++)
		{
			CDShopItem cDShopItem2 = array[i];
			if (cDShopItem2.item_code == cDPackItem.code)
			{
				// Every matching entry is updated, including entries on other tabs. Only the last
				// match on the current tab is kept for redrawing; on the package tab, any match
				// counts.
				cDShopItem2.UpdateData(true, cDPackItem.data.nSta, cDPackItem.data.nTick);
				if (cDShopItem2.info.saleType == this._current_tab || this._current_tab == -1)
				{
					cDShopItem = cDShopItem2;
				}
			}
		}
		// Reads the renderers of the current tab's grid, so _current_tab must have a page entry at
		// this point.
		List<ItemRender> itemRenders = this._page_map[this._current_tab].value.ItemRenders;
		if (this._current_tab == -1)
		{
			// On the package tab, rows are package renderers compared by item code. Only the first
			// matching row is refreshed.
			for (int j = 0; j < itemRenders.Count; j++)
			{
				PanelPackage.ItemPackageItem itemPackageItem = itemRenders[j] as PanelPackage.ItemPackageItem;
				if (!(itemPackageItem == null))
				{
					if (itemPackageItem.data.code == cDPackItem.code)
					{
						itemPackageItem.SetData(cDPackItem);
						return;
					}
				}
			}
			return;
		}
		// Shop rows are refreshed when their entry code equals the chosen entry. The loop stops at
		// the first row that is not a BaseMallItem.
		for (int k = 0; k < itemRenders.Count; k++)
		{
			PanelMall.BaseMallItem baseMallItem = itemRenders[k] as PanelMall.BaseMallItem;
			if (baseMallItem == null)
			{
				break;
			}
			if (cDShopItem != null && baseMallItem.data.code == cDShopItem.code)
			{
				baseMallItem.SetData(cDShopItem);
			}
		}
	}

	/// <summary>
	/// Rebuilds the package tab from PackageModel. It does nothing unless that tab is open and has
	/// a page, so a reply that arrives while another tab is shown is ignored until the tab is
	/// opened.
	/// </summary>
	private void Rec_get_package(rec_get_package rmo = null)
	{
		if (this._current_tab != -1)
		{
			return;
		}
		if (!this._page_map.ContainsKey(-1))
		{
			return;
		}
		// Copies the model's list before sorting, so the sort below reorders only this panel's
		// array.
		List<CDPackItem> list = new List<CDPackItem>(Singleton<PackageModel>.Instance.GetItemsByCategory(EItemCategory.UNKNOW, 0));
		// Items whose nSta is 2 come first, then ascending code. Example: a = {nSta 2, code 5}, b
		// = {nSta 0, code 3} gives 0 - 1 = -1, so a sorts before b even though its code is higher.
		list.Sort(delegate(CDPackItem a, CDPackItem b)
		{
			int num = (b.data.nSta == 2) ? 1 : 0;
			int result = num - ((a.data.nSta == 2) ? 1 : 0);
			if (result == 0)
			{
				result = a.code - b.code;
			}
			return result;
		});
		DataGrid value = this._page_map[this._current_tab].value;
		value.Data = list.ToArray();
		// An empty package shows the tip with its own text. The text is set only while the tip is
		// active, so it replaces the shop tab's wording.
		this.m_tips.TrySetActive(list == null || list.Count == 0);
		if (this.m_tips.activeSelf)
		{
			this.m_tips.GetComponent<Text>().text = "您还没有道具哟，去添置一些吧！";
		}
	}

	/// <summary>
	/// Handles a purchase reply. A failed code stops here. If nUID is another player, the purchase
	/// was a gift: it logs, shows a tip and sends that player a private chat line. Otherwise it
	/// shows the reward, prints a success tip, may auto-use the bought tool and refreshes the bean
	/// display.
	/// </summary>
	private void Rec_buy_tool(rec_buy_tool rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
		{
			return;
		}
		if (rmo.nUID != PlayerSystem.PlayerUID)
		{
			Driver.SendLogServer(3943, "送礼成功", new object[0]);
			TipsManager.Instance.showTips("赠送成功！", default(Vector4), default(Vector2));
			// Both config rows are only checked for null on the gift path. A missing mall or item
			// row skips the chat message after the tip has already been shown.
			Configtb_mallLine line = ConfigManager.GetConfig<Configtb_mall>().GetLine(rmo.nID);
			if (line == null)
			{
				return;
			}
			Configtb_itemLine line2 = ConfigManager.GetConfig<Configtb_item>().GetLine(line.itemId);
			if (line2 == null)
			{
				return;
			}
			Singleton<ChatModel>.Instance.SendPrivateChatMsg("我送了礼物给你，快去邮箱看看吧！", rmo.nUID, null, rmo.nName, 0uL, 0, null, -1, 0, 0);
			return;
		}
		else
		{
			// flag controls whether the purchase-success tip appears. It is cleared only when the
			// reward panel for a type 1 item is shown here.
			bool flag = true;
			Configtb_mallLine line3 = ConfigManager.GetConfig<Configtb_mall>().GetLine(rmo.nID);
			if (line3 == null)
			{
				// A missing mall or item config row returns before the bean refresh at the end, as
				// well as before the tip and auto-use.
				return;
			}
			Configtb_itemLine line4 = ConfigManager.GetConfig<Configtb_item>().GetLine(line3.itemId);
			if (line4 == null)
			{
				return;
			}
			// A type 1 item shows the bean reward panel unless PanelBuyBean is already open. In
			// that case the generic success tip is shown instead.
			if (line4.Type == 1)
			{
				if (!UIManager.IsOpen<PanelBuyBean>())
				{
					UIManager.ShowGetItemPanel(EnumMoney.bean, line4.value);
					Driver.SendLogServer(3304, "兑换金豆", new object[0]);
					flag = false;
				}
			}
			else if (line4.Type == 4 && line4.SubType == 2)
			{
				UIManager.ShowGetItemPanel(EnumMoney.bean, line4.value);
			}
			if (this._data != null && this._data.Length != 0)
			{
				CDShopItem cDShopItem = null;
				for (int i = 0; i < this._data.Length; i++)
				{
					// The reply's nID is matched against the shop entry's code, not its item code,
					// to find what was bought.
					if (this._data[i].code == rmo.nID)
					{
						cDShopItem = this._data[i];
						break;
					}
				}
				if (cDShopItem != null)
				{
					if (flag)
					{
						TipsManager.Instance.showTips(string.Format("【{0}】购买成功！", cDShopItem.info.name), default(Vector4), default(Vector2));
					}
					CDPackItem pack_vo = Singleton<PackageModel>.Instance.Find(cDShopItem.item_code);
					// Auto-use needs the bought item to already be in PackageModel with
					// ClientAutoUse set to 1. The category checks only choose which event is
					// logged.
					if (pack_vo != null && pack_vo.info.ClientAutoUse == 1)
					{
						if (pack_vo.category == EItemCategory.DICE_CUP)
						{
							Driver.SendLogServer(3301, "租用色盅", new object[0]);
						}
						else if (pack_vo.category == EItemCategory.HEAD_ICON)
						{
							Driver.SendLogServer(3302, "租用头像", new object[0]);
						}
						else if (pack_vo.category == EItemCategory.LANGUAGE)
						{
							Driver.SendLogServer(3303, "购买方言包", new object[0]);
						}
						float delay = 0.5f;
						// The use request is sent after a 0.5 second timer instead of right away.
						// pack_vo is captured, so the request uses that item's code even if the
						// panel closes in the meantime.
						TimerManager.SetTimeOut(delay, delegate
						{
							Singleton<PackageModel>.Instance.ReqUseTool(pack_vo.code, 1, 0);
						}, false);
					}
				}
			}
			UISystem.UpdateResViewByHand(false, EnumMoney.bean, 0, default(Vector3));
			return;
		}
	}

	/// <summary>
	/// Replaces the whole cached shop list with the reply, in reply order. Each entry is paired
	/// with whatever mall config row GetLine returns for its nID. The current tab is then redrawn,
	/// which does nothing while the panel is hidden and _current_tab is 0.
	/// </summary>
	private void Rec_get_shop_inf(rec_get_shop_inf rmo)
	{
		if (!ProtoBufUtil.CheckNcode(rmo.nCode, true))
		{
			return;
		}
		this._data = new CDShopItem[rmo.nShopInf.Count];
		Configtb_mall config = ConfigManager.GetConfig<Configtb_mall>();
		for (int i = 0; i < rmo.nShopInf.Count; i++)
		{
			this._data[i] = new CDShopItem(rmo.nShopInf[i], config.GetLine(rmo.nShopInf[i].nID));
		}
		this.UpdateView(this._current_tab);
	}

	private GameObject m_btnBack;

	private GameObject m_btnAddress;

	private Toggle m_exchange_tag_1;

	private Toggle m_exchange_tag_2;

	private GameObject m_btnRentShop;

	private GameObject m_btnItemShop;

	private GameObject m_btnHeadShop;

	private GameObject m_btnSpecShop;

	private GameObject m_btnConvShop;

	private GameObject m_btnMineItem;

	private GameObject m_btnBuyBean;

	private GameObject m_btnFlower;

	/// <summary>
	/// Maps a tab id to its page root and grid. It is built once in Init, and every tab switch and
	/// redraw goes through it.
	/// </summary>
	private Dictionary<int, KeyValue<GameObject, DataGrid>> _page_map;

	/// <summary>
	/// A single tip object shared by all pages. Its text is rewritten by whichever page last found
	/// itself empty.
	/// </summary>
	private GameObject m_tips;

	private Text m_vipTxt;

	private PanelMall.PrivilegePage m_privilegePage;

	/// <summary>
	/// The open tab's id, matching a _page_map key. 0 means no tab is open.
	/// </summary>
	private int _current_tab;

	/// <summary>
	/// The latest shop list from Rec_get_shop_inf. It is null until the first reply and is shared
	/// by every shop tab's filter.
	/// </summary>
	private CDShopItem[] _data;

	/// <summary>
	/// Base class for shop row renderers. It exposes the row's CDShopItem, maps currency codes and
	/// provides the confirm-then-buy flow that most subclasses attach to their Buy, Use and Unuse
	/// buttons alike.
	/// </summary>
	public abstract class BaseMallItem : ItemRender
	{
		/// <summary>
		/// Button positions shared by the subclasses: ButtonPos1 for rows without a gift button,
		/// ButtonPos2 shifted 30 to the right when the gift button shows.
		/// </summary>
		public static Vector3 ButtonPos1 = new Vector3(0f, -100f, 0f);

		public static Vector3 ButtonPos2 = new Vector3(30f, -100f, 0f);

		/// <summary>
		/// The y offset given to the price text when a struck-through old price is shown;
		/// subclasses reset it to 0 otherwise.
		/// </summary>
		public static float Price = -9f;

		/// <summary>
		/// Null when the row holds something other than a CDShopItem, because of the as cast.
		/// Callers check for null before reading it.
		/// </summary>
		public CDShopItem data
		{
			get
			{
				return this.m_renderData as CDShopItem;
			}
		}

		/// <summary>
		/// Currency codes 2, 3, 5 and 7 map to bean, flower, medal and diamond. Every other code,
		/// for example 4, falls back to coin.
		/// </summary>
		public EnumMoney GetEnumMoney(int nType)
		{
			EnumMoney result = EnumMoney.coin;
			if (nType == 2)
			{
				result = EnumMoney.bean;
			}
			else if (nType == 3)
			{
				result = EnumMoney.flower;
			}
			else if (nType == 5)
			{
				result = EnumMoney.medal;
			}
			else if (nType == 7)
			{
				result = EnumMoney.diamond;
			}
			return result;
		}

		/// <summary>
		/// Builds the price, checks the diamond balance and asks the player to confirm before
		/// sending the buy request. It returns silently if the row has no entry or the entry has no
		/// server data.
		/// </summary>
		protected virtual void OnShopItemActionHandler(GameObject target, PointerEventData eventData)
		{
			if (this.data == null || this.data.data == null)
			{
				return;
			}
			int num = this.data.info.cost;
			// The discount depends only on the entry's discount flag. Example: cost 99 with a
			// sell-off of 0.8 gives 79.2, rounded up to 80.
			if (this.data.info.discount == 1)
			{
				num = Mathf.CeilToInt((float)this.data.info.cost * PlayerSystem.GetSellOff());
			}
			// The currency token is appended directly after the number in the prompt, for example
			// 80 followed by the coin token.
			string text = "{@@,icon_coin}";
			if (this.data.data.nType == 2)
			{
				text = "{@@,icon_bean}";
			}
			else if (this.data.data.nType == 3)
			{
				text = "{@@,icon_flower}";
			}
			else if (this.data.data.nType == 5)
			{
				text = "{@@,icon_medal}";
			}
			else if (this.data.data.nType == 7)
			{
				text = "{@@,icon_diamond}";
				// Diamonds are the only currency whose balance is checked here, before the prompt.
				// A shortfall offers the recharge panel instead of the purchase.
				if (PlayerSystem.playerData.nCurDiamond < num)
				{
					UIManager.ShowTipPanel("您的钻石不足，是否前往兑换？", delegate
					{
						Driver.SendLogServer(3421, "点击购买钻石行为", new object[0]);
						// When recharge is switched off in the server config, the player gets a
						// tip instead of the recharge panel.
						if (!GlobalConfig.serverValue.recharge_open)
						{
							TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！", default(Vector4), default(Vector2));
							return;
						}
						UIManager.PopPanel<PanelRecharge>(null, true, null, LayerType.POP, 0.75f);
					}, null, true, true, "去兑换", "知道了", 0f, false);
					return;
				}
			}
			UIManager.ShowTipPanel(string.Format("购买【{1}】需要花费{0}，\n确定购买？", num + text, this.data.info.name.FomatStringColor("#ee5c63")), delegate
			{
				// The request carries the entry's code, the same value Rec_buy_tool later matches
				// against rmo.nID.
				Singleton<MallModel>.Instance.ReqBuyItem(this.data.code, null);
			}, null, true, true, null, null, 0f, false);
		}
	}

	/// <summary>
	/// Row for the bean tab. It shows the bean amount as a digit grid and the entry name as text.
	/// Its price always shows the full cost, with no VIP discount shown.
	/// </summary>
	public class ItemBuyBean : PanelMall.BaseMallItem
	{
		private Image m_icon;

		private GameObject m_btnBuy;

		private GameObject m_btnUse;

		private GameObject m_btnUnuse;

		private GameObject m_btnGift;

		private Text m_price;

		private Image m_currency;

		private Text m_time_txt;

		private Text m_desc_txt;

		private Image m_subtype_img;

		private Image m_status_img;

		private GameObject m_goMore;

		private Text m_txtMore;

		private DataGrid m_gridNum;

		private GameObject m_item;

		public override void Awake()
		{
			Transform transform = base.transform;
			this.m_icon = transform.Find("icon").GetComponent<Image>();
			this.m_time_txt = transform.Find("time/Text").GetComponent<Text>();
			this.m_desc_txt = transform.Find("desc_txt").GetComponent<Text>();
			this.m_subtype_img = transform.Find("subtype_img").GetComponent<Image>();
			this.m_status_img = transform.Find("status_img").GetComponent<Image>();
			this.m_status_img.gameObject.TrySetActive(false);
			this.m_price = transform.Find("Button1/Text").GetComponent<Text>();
			this.m_currency = transform.Find("Button1/Image").GetComponent<Image>();
			this.m_btnBuy = transform.Find("Button1").gameObject;
			this.m_btnUse = transform.Find("Button2").gameObject;
			this.m_btnUnuse = transform.Find("Button3").gameObject;
			this.m_btnGift = transform.Find("gift").gameObject;
			this.m_goMore = transform.Find("More").gameObject;
			this.m_txtMore = transform.Find("More/Text").GetComponent<Text>();
			this.m_item = transform.Find("NumGrid/Item").gameObject;
			this.m_item.TrySetActive(false);
			this.m_gridNum = GameObjectHelper.GetComponent<DataGrid>(transform.Find("NumGrid").gameObject);
			// The bean amount is drawn one ItemNum row at a time from the grid data set in
			// OnSetData.
			this.m_gridNum.SetItemRender(this.m_item, typeof(ItemNum));
			UGUIClickHandler.Get(this.m_btnBuy).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnUse).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnUnuse).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnGift).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemGiftHandler);
		}

		protected override void OnSetData(object data)
		{
			CDShopItem data2 = this.data;
			if (data2 == null || data2.info == null)
			{
				return;
			}
			// Rows with no entry or no info keep whatever they showed before. Otherwise the icon
			// comes from the server item id and is resized to the sprite.
			ExtendFuncHelper.SetSprite(this.m_icon, ResourceManager.LoadIcon(data2.data.nItemID, false), "");
			this.m_icon.SetNativeSize();
			// The corner sprite is assigned but the image stays hidden on bean rows.
			this.m_subtype_img.gameObject.TrySetActive(false);
			ExtendFuncHelper.SetSprite(this.m_subtype_img, ResourceManager.LoadSprite("Panel", "icon_corner_chip"), "");
			this.m_time_txt.transform.parent.gameObject.TrySetActive(false);
			this.m_desc_txt.text = data2.info.name;
			Configtb_itemLine line = ConfigManager.GetConfig<Configtb_item>().GetLine(data2.info.itemId);
			// The digit grid is filled only when the item config row exists. Without it, the grid
			// keeps its previous digits.
			if (line != null)
			{
				this.m_gridNum.Data = MyUtil.SplitStringToObjectArray(MyUtil.FomatStringNum(line.value));
			}
			if (data2.info.gift == 0)
			{
				this.m_btnBuy.transform.localPosition = (this.m_btnUse.transform.localPosition = (this.m_btnUnuse.transform.localPosition = PanelMall.BaseMallItem.ButtonPos1));
				this.m_btnGift.TrySetActive(false);
			}
			else
			{
				this.m_btnBuy.transform.localPosition = (this.m_btnUse.transform.localPosition = (this.m_btnUnuse.transform.localPosition = PanelMall.BaseMallItem.ButtonPos2));
				this.m_btnGift.TrySetActive(true);
			}
			// The buy button's currency icon follows the entry's server currency code through
			// GetEnumMoney.
			EnumMoney enumMoney = base.GetEnumMoney(data2.data.nType);
			ExtendFuncHelper.SetSprite(this.m_currency, ResourceManager.LoadMoneyIcon(enumMoney), "");
			this.m_currency.SetNativeSize();
			this.m_price.text = data2.info.cost.ToString();
			// The extra "More" label shows only when dec is not the empty string.
			if (data2.info.dec == "")
			{
				this.m_goMore.TrySetActive(false);
				return;
			}
			this.m_goMore.TrySetActive(true);
			this.m_txtMore.text = data2.info.dec;
		}

		protected void OnShopItemGiftHandler(GameObject target, PointerEventData eventData)
		{
			UIManager.PopPanel<PanelMallSearchPlayer>(new object[]
			{
				this.data
			}, true, null, LayerType.POP, 0.75f);
		}

		/// <summary>
		/// Same flow as the base method: optional discount, diamond balance check, then a confirm
		/// prompt that sends ReqBuyItem with the entry code.
		/// </summary>
		protected override void OnShopItemActionHandler(GameObject target, PointerEventData eventData)
		{
			if (this.data == null || this.data.data == null)
			{
				return;
			}
			int num = this.data.info.cost;
			if (this.data.info.discount == 1)
			{
				num = Mathf.CeilToInt((float)this.data.info.cost * PlayerSystem.GetSellOff());
			}
			string text = "{@@,icon_coin}";
			if (this.data.data.nType == 2)
			{
				text = "{@@,icon_bean}";
			}
			else if (this.data.data.nType == 3)
			{
				text = "{@@,icon_flower}";
			}
			else if (this.data.data.nType == 5)
			{
				text = "{@@,icon_medal}";
			}
			else if (this.data.data.nType == 7)
			{
				text = "{@@,icon_diamond}";
				if (PlayerSystem.playerData.nCurDiamond < num)
				{
					UIManager.ShowTipPanel("您的钻石不足，是否前往兑换？", delegate
					{
						Driver.SendLogServer(3421, "点击购买钻石行为", new object[0]);
						if (!GlobalConfig.serverValue.recharge_open)
						{
							TipsManager.Instance.showTips("你所使用的版本不支持购买钻石功能！", default(Vector4), default(Vector2));
							return;
						}
						UIManager.PopPanel<PanelRecharge>(null, true, null, LayerType.POP, 0.75f);
					}, null, true, true, "去兑换", "知道了", 0f, false);
					return;
				}
			}
			UIManager.ShowTipPanel(string.Format("购买【{1}】需要花费{0}，\n确定购买？", num + text, this.data.info.name.FomatStringColor("#ee5c63")), delegate
			{
				Singleton<MallModel>.Instance.ReqBuyItem(this.data.code, null);
			}, null, true, true, null, null, 0f, false);
		}
	}

	/// <summary>
	/// Row for the rent tab. Rent entries show their validity period; other entries show their
	/// description. A VIP discount shows as a struck-through old price.
	/// </summary>
	public class ItemRent : PanelMall.BaseMallItem
	{
		private Image m_icon;

		private GameObject m_btnBuy;

		private GameObject m_btnUse;

		private GameObject m_btnUnuse;

		private GameObject m_btnGift;

		private Text m_price;

		private Text m_oldPrice;

		private RectTransform m_lineImg;

		private Image m_currency;

		private Text m_time_txt;

		private Text m_desc_txt;

		private Image m_subtype_img;

		private Image m_status_img;

		public override void Awake()
		{
			Transform transform = base.transform;
			this.m_icon = transform.Find("icon").GetComponent<Image>();
			this.m_time_txt = transform.Find("time/Text").GetComponent<Text>();
			this.m_desc_txt = transform.Find("desc_txt").GetComponent<Text>();
			this.m_subtype_img = transform.Find("subtype_img").GetComponent<Image>();
			this.m_status_img = transform.Find("status_img").GetComponent<Image>();
			this.m_status_img.gameObject.TrySetActive(false);
			this.m_lineImg = transform.Find("Button1/oldprice/lineImg").GetComponent<RectTransform>();
			this.m_oldPrice = transform.Find("Button1/oldprice").GetComponent<Text>();
			this.m_price = transform.Find("Button1/Text").GetComponent<Text>();
			this.m_currency = transform.Find("Button1/Image").GetComponent<Image>();
			this.m_btnBuy = transform.Find("Button1").gameObject;
			this.m_btnUse = transform.Find("Button2").gameObject;
			this.m_btnUnuse = transform.Find("Button3").gameObject;
			this.m_btnGift = transform.Find("gift").gameObject;
			UGUIClickHandler.Get(this.m_btnBuy).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnUse).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnUnuse).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnGift).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemGiftHandler);
		}

		/// <summary>
		/// Positions the buttons and gift icon, fills the icon and description, then updates the
		/// price only while the buy button is active.
		/// </summary>
		protected override void OnSetData(object data)
		{
			CDShopItem data2 = this.data;
			if (data2 == null || data2.info == null)
			{
				return;
			}
			if (data2.info.gift == 0)
			{
				this.m_btnBuy.transform.localPosition = (this.m_btnUse.transform.localPosition = (this.m_btnUnuse.transform.localPosition = PanelMall.BaseMallItem.ButtonPos1));
				this.m_btnGift.TrySetActive(false);
			}
			else
			{
				this.m_btnBuy.transform.localPosition = (this.m_btnUse.transform.localPosition = (this.m_btnUnuse.transform.localPosition = PanelMall.BaseMallItem.ButtonPos2));
				this.m_btnGift.TrySetActive(true);
			}
			ExtendFuncHelper.SetSprite(this.m_icon, ResourceManager.LoadIcon(data2.data.nItemID, false), "");
			this.m_icon.SetNativeSize();
			this.m_time_txt.transform.parent.gameObject.TrySetActive(false);
			// Info type 1 marks a rental: the corner rent badge shows and the description becomes
			// the validity period from nDate.
			if (data2.info.type == 1)
			{
				this.m_subtype_img.gameObject.TrySetActive(true);
				this.m_desc_txt.text = string.Format("有效：{0}", TimeUtil.FormatTime(data2.data.nDate, 0u, true, 4));
				ExtendFuncHelper.SetSprite(this.m_subtype_img, ResourceManager.LoadSprite("Panel", "icon_corner_rent"), "");
			}
			else
			{
				this.m_subtype_img.gameObject.TrySetActive(false);
				this.m_desc_txt.text = data2.info.dec;
			}
			// The price block is skipped while the buy button is inactive, so hidden prices are
			// not recalculated.
			if (this.m_btnBuy.activeSelf)
			{
				EnumMoney enumMoney = base.GetEnumMoney(data2.data.nType);
				ExtendFuncHelper.SetSprite(this.m_currency, ResourceManager.LoadMoneyIcon(enumMoney), "");
				this.m_currency.SetNativeSize();
				this.m_price.text = data2.info.cost.ToString();
				// The discount shows only for players with VIP above 0 on entries with the
				// discount flag. Example: cost 50 with a sell-off of 0.9 shows 50 struck through,
				// with 45 below it at y -9.
				if (PlayerSystem.playerData.nVip > 0 && data2.info.discount == 1)
				{
					float sellOff = PlayerSystem.GetSellOff();
					this.m_oldPrice.gameObject.TrySetActive(true);
					this.m_oldPrice.text = data2.info.cost.ToString();
					// The strike line is 10 units wider than the old price text and 2 units high.
					this.m_lineImg.sizeDelta = new Vector2(this.m_oldPrice.preferredWidth + 10f, 2f);
					this.m_price.transform.localPosition = new Vector2(this.m_price.transform.localPosition.x, PanelMall.BaseMallItem.Price);
					this.m_price.text = string.Concat(Mathf.CeilToInt((float)data2.info.cost * sellOff));
					return;
				}
				this.m_oldPrice.gameObject.TrySetActive(false);
				// Non-discounted rows move the price back to y 0 and hide the old price, undoing
				// anything left from a discounted entry drawn earlier.
				this.m_price.transform.localPosition = new Vector2(this.m_price.transform.localPosition.x, 0f);
				this.m_price.text = data2.info.cost.ToString();
			}
		}

		protected void OnShopItemGiftHandler(GameObject target, PointerEventData eventData)
		{
			UIManager.PopPanel<PanelMallSearchPlayer>(new object[]
			{
				this.data
			}, true, null, LayerType.POP, 0.75f);
		}
	}

	/// <summary>
	/// Row for the flower tab. Items of config type 1 show their amount as a digit grid with a
	/// light effect. Other types show a description or rental period. Clicking the icon of a type 6
	/// item opens the avatar preview.
	/// </summary>
	public class ItemFlower : PanelMall.BaseMallItem
	{
		private Image m_icon;

		private GameObject m_btnBuy;

		private GameObject m_btnUse;

		private GameObject m_btnUnuse;

		private GameObject m_btnGift;

		private Text m_price;

		private Text m_oldPrice;

		private RectTransform m_lineImg;

		private Image m_currency;

		private Text m_time_txt;

		private Text m_desc_txt;

		private Image m_subtype_img;

		private Image m_status_img;

		private GameObject m_goLight;

		/// <summary>
		/// The item config row found in OnSetData, kept so icon clicks can check its type without
		/// looking it up again.
		/// </summary>
		private Configtb_itemLine m_itemCfg;

		private GameObject m_numItem;

		private GameObject m_numContent;

		private DataGrid m_numGrid;

		public override void Awake()
		{
			Transform transform = base.transform;
			this.m_icon = transform.Find("icon").GetComponent<Image>();
			this.m_time_txt = transform.Find("time/Text").GetComponent<Text>();
			this.m_desc_txt = transform.Find("desc_txt").GetComponent<Text>();
			this.m_subtype_img = transform.Find("subtype_img").GetComponent<Image>();
			this.m_status_img = transform.Find("status_img").GetComponent<Image>();
			this.m_status_img.gameObject.TrySetActive(false);
			this.m_lineImg = transform.Find("Button1/oldprice/lineImg").GetComponent<RectTransform>();
			this.m_oldPrice = transform.Find("Button1/oldprice").GetComponent<Text>();
			this.m_price = transform.Find("Button1/Text").GetComponent<Text>();
			this.m_currency = transform.Find("Button1/Image").GetComponent<Image>();
			this.m_btnBuy = transform.Find("Button1").gameObject;
			this.m_btnUse = transform.Find("Button2").gameObject;
			this.m_btnUnuse = transform.Find("Button3").gameObject;
			this.m_btnGift = transform.Find("gift").gameObject;
			this.m_goLight = transform.Find("light").gameObject;
			this.m_goLight.TrySetActive(false);
			this.m_numItem = transform.Find("NumGrid/Item").gameObject;
			this.m_numItem.TrySetActive(false);
			this.m_numContent = transform.Find("NumGrid").gameObject;
			this.m_numGrid = GameObjectHelper.GetComponent<DataGrid>(this.m_numContent);
			this.m_numGrid.SetItemRender(this.m_numItem, typeof(ItemNum));
			UGUIClickHandler.Get(this.m_btnBuy).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnUse).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnUnuse).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_icon.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnIconClickHandler);
			UGUIClickHandler.Get(this.m_btnGift).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemGiftHandler);
		}

		protected void OnShopItemGiftHandler(GameObject target, PointerEventData eventData)
		{
			UIManager.PopPanel<PanelMallSearchPlayer>(new object[]
			{
				this.data
			}, true, null, LayerType.POP, 0.75f);
		}

		/// <summary>
		/// Does nothing until OnSetData has found a config row, and opens the preview only for type
		/// 6 items.
		/// </summary>
		private void OnIconClickHandler(GameObject target, PointerEventData eventData)
		{
			if (this.m_itemCfg == null)
			{
				return;
			}
			if (this.m_itemCfg.Type == 6)
			{
				UIManager.PopPanel<PanelMallAvatar>(new object[]
				{
					base.data.data
				}, false, null, LayerType.POP, 0.75f);
			}
		}

		protected override void OnSetData(object data)
		{
			CDShopItem data2 = this.data;
			if (data2 == null || data2.info == null)
			{
				return;
			}
			ExtendFuncHelper.SetSprite(this.m_icon, ResourceManager.LoadIcon(data2.data.nItemID, false), "");
			this.m_icon.SetNativeSize();
			this.m_itemCfg = ConfigManager.GetConfig<Configtb_item>().GetLine(data2.info.itemId);
			// Without an item config row, only the icon is updated. Buttons, text and price keep
			// their earlier state.
			if (this.m_itemCfg == null)
			{
				return;
			}
			if (data2.info.gift == 0)
			{
				this.m_btnBuy.transform.localPosition = (this.m_btnUse.transform.localPosition = (this.m_btnUnuse.transform.localPosition = PanelMall.BaseMallItem.ButtonPos1));
				this.m_btnGift.TrySetActive(false);
			}
			else
			{
				this.m_btnBuy.transform.localPosition = (this.m_btnUse.transform.localPosition = (this.m_btnUnuse.transform.localPosition = PanelMall.BaseMallItem.ButtonPos2));
				this.m_btnGift.TrySetActive(true);
			}
			if (this.m_itemCfg.Type != 1)
			{
				this.m_desc_txt.gameObject.TrySetActive(true);
				this.m_numContent.TrySetActive(false);
				if (data2.info.type == 1)
				{
					this.m_subtype_img.gameObject.TrySetActive(true);
					ExtendFuncHelper.SetSprite(this.m_subtype_img, ResourceManager.LoadSprite("Panel", "icon_corner_rent"), "");
					this.m_time_txt.transform.parent.gameObject.TrySetActive(false);
					// The rental period here is formatted with 4u as the second FormatTime
					// argument, while the rent and head rows pass 0u.
					this.m_desc_txt.text = string.Format("有效：{0}", TimeUtil.FormatTime(data2.data.nDate, 4u, true, 4));
				}
				else
				{
					this.m_subtype_img.gameObject.TrySetActive(false);
					this.m_time_txt.transform.parent.gameObject.TrySetActive(false);
					this.m_desc_txt.text = data2.info.dec;
				}
				this.m_goLight.TrySetActive(false);
				// Type 2 icons are drawn at 1.2 scale. Other non-amount types reset the scale and
				// the icon position, which the type 1 branch changes.
				if (this.m_itemCfg.Type == 2)
				{
					this.m_icon.transform.localScale = Vector3.one * 1.2f;
				}
				else
				{
					this.m_icon.transform.localScale = Vector3.one;
				}
				this.m_icon.rectTransform.anchoredPosition = Vector2.zero;
			}
			else
			{
				this.m_icon.transform.localScale = Vector3.one;
				this.m_goLight.TrySetActive(true);
				this.m_subtype_img.gameObject.TrySetActive(false);
				this.m_btnBuy.gameObject.TrySetActive(true);
				this.m_numContent.TrySetActive(true);
				this.m_numGrid.Data = MyUtil.SplitStringToObjectArray(MyUtil.FomatStringNum(this.m_itemCfg.value));
				this.m_desc_txt.gameObject.TrySetActive(false);
				this.m_time_txt.transform.parent.gameObject.TrySetActive(false);
				this.m_icon.rectTransform.anchoredPosition = new Vector2(0f, 18f);
			}
			// Same discount rule and old-price layout as the rent row.
			if (this.m_btnBuy.activeSelf)
			{
				EnumMoney enumMoney = base.GetEnumMoney(data2.data.nType);
				ExtendFuncHelper.SetSprite(this.m_currency, ResourceManager.LoadMoneyIcon(enumMoney), "");
				this.m_currency.SetNativeSize();
				if (PlayerSystem.playerData.nVip > 0 && data2.info.discount == 1)
				{
					float sellOff = PlayerSystem.GetSellOff();
					this.m_oldPrice.gameObject.TrySetActive(true);
					this.m_oldPrice.text = data2.info.cost.ToString();
					this.m_lineImg.sizeDelta = new Vector2(this.m_oldPrice.preferredWidth + 10f, 2f);
					this.m_price.transform.localPosition = new Vector2(this.m_price.transform.localPosition.x, PanelMall.BaseMallItem.Price);
					this.m_price.text = string.Concat(Mathf.CeilToInt((float)data2.info.cost * sellOff));
					return;
				}
				this.m_oldPrice.gameObject.TrySetActive(false);
				this.m_price.transform.localPosition = new Vector2(this.m_price.transform.localPosition.x, 0f);
				this.m_price.text = data2.info.cost.ToString();
			}
		}
	}

	/// <summary>
	/// Row for the item tab. It shows the name, an optional validity time and the description.
	/// Clicking the row plays a voice sample for quick-voice items.
	/// </summary>
	public class ItemMallItem : PanelMall.BaseMallItem
	{
		private Image m_icon;

		private GameObject m_btnBuy;

		private GameObject m_btnUse;

		private GameObject m_btnUnuse;

		private GameObject m_btnGift;

		private Text m_price;

		private Text m_oldPrice;

		private RectTransform m_lineImg;

		private Image m_currency;

		private Text m_time_txt;

		private Text m_desc_txt;

		private Image m_subtype_img;

		private Image m_status_img;

		private Text m_name;

		public override void Awake()
		{
			Transform transform = base.transform;
			this.m_icon = transform.Find("icon").GetComponent<Image>();
			this.m_time_txt = transform.Find("time/Text").GetComponent<Text>();
			this.m_desc_txt = transform.Find("desc_txt").GetComponent<Text>();
			this.m_subtype_img = transform.Find("subtype_img").GetComponent<Image>();
			this.m_status_img = transform.Find("status_img").GetComponent<Image>();
			this.m_status_img.gameObject.TrySetActive(false);
			this.m_lineImg = transform.Find("Button1/oldprice/lineImg").GetComponent<RectTransform>();
			this.m_oldPrice = transform.Find("Button1/oldprice").GetComponent<Text>();
			// The price text is found at "Button1/text" in lower case here and in ItemConv, unlike
			// the "Button1/Text" path the other rows use.
			this.m_price = transform.Find("Button1/text").GetComponent<Text>();
			this.m_currency = transform.Find("Button1/Image").GetComponent<Image>();
			this.m_btnBuy = transform.Find("Button1").gameObject;
			this.m_btnUse = transform.Find("Button2").gameObject;
			this.m_btnUnuse = transform.Find("Button3").gameObject;
			this.m_btnGift = transform.Find("gift").gameObject;
			this.m_name = transform.Find("name").GetComponent<Text>();
			UGUIClickHandler.Get(this.m_btnBuy).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnUse).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnUnuse).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(base.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.onClickItemHandler);
			UGUIClickHandler.Get(this.m_btnGift).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemGiftHandler);
		}

		protected void OnShopItemGiftHandler(GameObject target, PointerEventData eventData)
		{
			UIManager.PopPanel<PanelMallSearchPlayer>(new object[]
			{
				this.data
			}, true, null, LayerType.POP, 0.75f);
		}

		/// <summary>
		/// Looks up the item config by the entry's item code. Only type 3 items play a random quick
		/// voice, chosen by the player's sex and the entry's item id.
		/// </summary>
		private void onClickItemHandler(GameObject target, PointerEventData eventData)
		{
			Configtb_itemLine line = ConfigManager.GetConfig<Configtb_item>().GetLine(this.data.item_code);
			if (line != null && line.Type == 3)
			{
				AudioManager.RandomQuickVoie((EnumSex)PlayerSystem.playerData.nSex, true, this.data.info.itemId);
			}
		}

		protected override void OnSetData(object data)
		{
			CDShopItem data2 = this.data;
			if (data2 == null || data2.info == null)
			{
				return;
			}
			// This row only shows or hides the gift button. The action buttons keep their prefab
			// positions.
			if (data2.info.gift == 0)
			{
				this.m_btnGift.TrySetActive(false);
			}
			else
			{
				this.m_btnGift.TrySetActive(true);
			}
			ExtendFuncHelper.SetSprite(this.m_icon, ResourceManager.LoadIcon(data2.data.nItemID, false), "");
			this.m_icon.SetNativeSize();
			this.m_name.text = data2.info.name;
			// The validity label shows only when nDate is above 0. Its text is written either way.
			this.m_time_txt.transform.parent.gameObject.TrySetActive(data2.data.nDate > 0);
			this.m_time_txt.text = string.Format("有效：{0}", TimeUtil.FormatTime(data2.data.nDate, 4u, true, 4));
			if (data2.info.type == 1)
			{
				this.m_subtype_img.gameObject.TrySetActive(true);
				ExtendFuncHelper.SetSprite(this.m_subtype_img, ResourceManager.LoadSprite("Panel", "icon_corner_rent"), "");
				// For rentals, each three-character sequence of two backslashes followed by n in
				// dec becomes a real line break. Non-rental descriptions are used as they are.
				this.m_desc_txt.text = data2.info.dec.Replace("\\\\n", "\n");
			}
			else
			{
				this.m_subtype_img.gameObject.TrySetActive(false);
				this.m_desc_txt.text = data2.info.dec;
			}
			if (this.m_btnBuy.activeSelf)
			{
				EnumMoney enumMoney = base.GetEnumMoney(data2.data.nType);
				ExtendFuncHelper.SetSprite(this.m_currency, ResourceManager.LoadMoneyIcon(enumMoney), "");
				this.m_currency.SetNativeSize();
				if (PlayerSystem.playerData.nVip > 0 && data2.info.discount == 1)
				{
					float sellOff = PlayerSystem.GetSellOff();
					this.m_oldPrice.gameObject.TrySetActive(true);
					this.m_oldPrice.text = data2.info.cost.ToString();
					this.m_lineImg.sizeDelta = new Vector2(this.m_oldPrice.preferredWidth + 10f, 2f);
					this.m_price.transform.localPosition = new Vector2(this.m_price.transform.localPosition.x, PanelMall.BaseMallItem.Price);
					this.m_price.text = string.Concat(Mathf.CeilToInt((float)data2.info.cost * sellOff));
					return;
				}
				this.m_oldPrice.gameObject.TrySetActive(false);
				this.m_price.transform.localPosition = new Vector2(this.m_price.transform.localPosition.x, 0f);
				this.m_price.text = data2.info.cost.ToString();
			}
		}
	}

	/// <summary>
	/// Row for the head tab. It has the same layout and price rules as the rent row. Clicking the
	/// icon opens the avatar preview for the entry's server data, whatever the item type.
	/// </summary>
	public class ItemHead : PanelMall.BaseMallItem
	{
		private Image m_icon;

		private Text m_price;

		private Text m_oldPrice;

		private RectTransform m_lineImg;

		private Image m_currency;

		private Text m_desc_txt;

		private Image m_status_img;

		private GameObject m_btnBuy;

		private GameObject m_btnUse;

		private GameObject m_btnUnuse;

		private GameObject m_btnGift;

		private Image m_subtype_img;

		private Text m_time_txt;

		public override void Awake()
		{
			Transform transform = base.transform;
			this.m_icon = transform.Find("icon").GetComponent<Image>();
			this.m_lineImg = transform.Find("Button1/oldprice/lineImg").GetComponent<RectTransform>();
			this.m_oldPrice = transform.Find("Button1/oldprice").GetComponent<Text>();
			this.m_price = transform.Find("Button1/Text").GetComponent<Text>();
			this.m_currency = transform.Find("Button1/Image").GetComponent<Image>();
			this.m_status_img = transform.Find("status_img").GetComponent<Image>();
			this.m_time_txt = transform.Find("time/Text").GetComponent<Text>();
			this.m_desc_txt = transform.Find("desc_txt").GetComponent<Text>();
			this.m_btnBuy = transform.Find("Button1").gameObject;
			this.m_btnUse = transform.Find("Button2").gameObject;
			this.m_btnUnuse = transform.Find("Button3").gameObject;
			this.m_btnGift = transform.Find("gift").gameObject;
			this.m_subtype_img = transform.Find("subtype_img").GetComponent<Image>();
			this.m_status_img.gameObject.TrySetActive(false);
			UGUIClickHandler.Get(this.m_btnBuy).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnUse).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_btnUnuse).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemActionHandler);
			UGUIClickHandler.Get(this.m_icon.gameObject).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopIconActionHandler);
			UGUIClickHandler.Get(this.m_btnGift).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemGiftHandler);
		}

		protected void OnShopItemGiftHandler(GameObject target, PointerEventData eventData)
		{
			UIManager.PopPanel<PanelMallSearchPlayer>(new object[]
			{
				this.data
			}, true, null, LayerType.POP, 0.75f);
		}

		/// <summary>
		/// Passes data.data to the preview without a null check, so it relies on the row having
		/// data set.
		/// </summary>
		private void OnShopIconActionHandler(GameObject target, PointerEventData eventData)
		{
			UIManager.PopPanel<PanelMallAvatar>(new object[]
			{
				this.data.data
			}, false, null, LayerType.POP, 0.75f);
		}

		/// <summary>
		/// The layout matches ItemRent: button positions follow the gift flag, rentals show their
		/// validity in the description, and the price updates only while the buy button is active.
		/// </summary>
		protected override void OnSetData(object data)
		{
			CDShopItem data2 = this.data;
			if (data2 == null || data2.info == null)
			{
				return;
			}
			if (data2.info.gift == 0)
			{
				this.m_btnBuy.transform.localPosition = (this.m_btnUse.transform.localPosition = (this.m_btnUnuse.transform.localPosition = PanelMall.BaseMallItem.ButtonPos1));
				this.m_btnGift.TrySetActive(false);
			}
			else
			{
				this.m_btnBuy.transform.localPosition = (this.m_btnUse.transform.localPosition = (this.m_btnUnuse.transform.localPosition = PanelMall.BaseMallItem.ButtonPos2));
				this.m_btnGift.TrySetActive(true);
			}
			ExtendFuncHelper.SetSprite(this.m_icon, ResourceManager.LoadIcon(data2.data.nItemID, false), "");
			this.m_icon.SetNativeSize();
			if (data2.info.type == 1)
			{
				this.m_subtype_img.gameObject.TrySetActive(true);
				this.m_time_txt.transform.parent.gameObject.TrySetActive(false);
				ExtendFuncHelper.SetSprite(this.m_subtype_img, ResourceManager.LoadSprite("Panel", "icon_corner_rent"), "");
				this.m_desc_txt.text = string.Format("有效：{0}", TimeUtil.FormatTime(data2.data.nDate, 0u, true, 4));
			}
			else
			{
				this.m_subtype_img.gameObject.TrySetActive(false);
				this.m_time_txt.transform.parent.gameObject.TrySetActive(false);
				this.m_desc_txt.text = data2.info.dec;
			}
			if (this.m_btnBuy.activeSelf)
			{
				EnumMoney enumMoney = base.GetEnumMoney(data2.data.nType);
				ExtendFuncHelper.SetSprite(this.m_currency, ResourceManager.LoadMoneyIcon(enumMoney), "");
				this.m_currency.SetNativeSize();
				if (PlayerSystem.playerData.nVip > 0 && data2.info.discount == 1)
				{
					float sellOff = PlayerSystem.GetSellOff();
					this.m_oldPrice.gameObject.TrySetActive(true);
					this.m_oldPrice.text = data2.info.cost.ToString();
					this.m_lineImg.sizeDelta = new Vector2(this.m_oldPrice.preferredWidth + 10f, 2f);
					this.m_price.transform.localPosition = new Vector2(this.m_price.transform.localPosition.x, PanelMall.BaseMallItem.Price);
					this.m_price.text = string.Concat(Mathf.CeilToInt((float)data2.info.cost * sellOff));
					return;
				}
				this.m_oldPrice.gameObject.TrySetActive(false);
				this.m_price.transform.localPosition = new Vector2(this.m_price.transform.localPosition.x, 0f);
				this.m_price.text = data2.info.cost.ToString();
			}
		}
	}

	/// <summary>
	/// Row for the exchange tab. It has a single buy button that sends the request straight away,
	/// with no confirm prompt and no balance check.
	/// </summary>
	public class ItemConv : PanelMall.BaseMallItem
	{
		private Image m_icon;

		private Text m_price;

		private Text m_oldPrice;

		private RectTransform m_lineImg;

		private Image m_currency;

		private GameObject m_btnBuy;

		private GameObject m_btnGift;

		public override void Awake()
		{
			Transform transform = base.transform;
			this.m_icon = transform.Find("icon").GetComponent<Image>();
			this.m_lineImg = transform.Find("Button1/oldprice/lineImg").GetComponent<RectTransform>();
			this.m_oldPrice = transform.Find("Button1/oldprice").GetComponent<Text>();
			this.m_price = transform.Find("Button1/text").GetComponent<Text>();
			this.m_currency = transform.Find("Button1/Image").GetComponent<Image>();
			this.m_btnBuy = transform.Find("Button1").gameObject;
			this.m_btnGift = transform.Find("gift").gameObject;
			UGUIClickHandler.Get(this.m_btnBuy).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.onClickBtnBuyHandler);
			UGUIClickHandler.Get(this.m_btnGift).onPointerClick += new UGUIClickHandler.PointerEvetCallBackFunc(this.OnShopItemGiftHandler);
		}

		/// <summary>
		/// Unlike the other rows, the price and currency icon are written every time, whatever the
		/// button's active state.
		/// </summary>
		protected override void OnSetData(object data)
		{
			CDShopItem data2 = this.data;
			if (data2 == null || data2.info == null)
			{
				return;
			}
			if (data2.info.gift == 0)
			{
				// Only the buy button moves, because this row has no Use or Unuse buttons.
				this.m_btnBuy.transform.localPosition = PanelMall.BaseMallItem.ButtonPos1;
				this.m_btnGift.TrySetActive(false);
			}
			else
			{
				this.m_btnBuy.transform.localPosition = PanelMall.BaseMallItem.ButtonPos2;
				this.m_btnGift.TrySetActive(true);
			}
			ExtendFuncHelper.SetSprite(this.m_icon, ResourceManager.LoadIcon(data2.data.nItemID, false), "");
			this.m_icon.SetNativeSize();
			if (PlayerSystem.playerData.nVip > 0 && data2.info.discount == 1)
			{
				float sellOff = PlayerSystem.GetSellOff();
				this.m_oldPrice.gameObject.TrySetActive(true);
				this.m_oldPrice.text = data2.info.cost.ToString();
				this.m_lineImg.sizeDelta = new Vector2(this.m_oldPrice.preferredWidth + 10f, 2f);
				this.m_price.transform.localPosition = new Vector2(this.m_price.transform.localPosition.x, PanelMall.BaseMallItem.Price);
				this.m_price.text = string.Concat(Mathf.CeilToInt((float)data2.info.cost * sellOff));
			}
			else
			{
				this.m_oldPrice.gameObject.TrySetActive(false);
				this.m_price.transform.localPosition = new Vector2(this.m_price.transform.localPosition.x, 0f);
				this.m_price.text = data2.info.cost.ToString();
			}
			EnumMoney enumMoney = base.GetEnumMoney(data2.data.nType);
			ExtendFuncHelper.SetSprite(this.m_currency, ResourceManager.LoadMoneyIcon(enumMoney), "");
			this.m_currency.SetNativeSize();
		}

		protected void OnShopItemGiftHandler(GameObject target, PointerEventData eventData)
		{
			UIManager.PopPanel<PanelMallSearchPlayer>(new object[]
			{
				this.data
			}, true, null, LayerType.POP, 0.75f);
		}

		/// <summary>
		/// The request carries the server data's nID rather than the entry code the base flow
		/// sends.
		/// </summary>
		private void onClickBtnBuyHandler(GameObject target, PointerEventData eventData)
		{
			if (this.data == null || this.data.data == null)
			{
				return;
			}
			Singleton<MallModel>.Instance.ReqBuyItem(this.data.data.nID, null);
		}
	}

	/// <summary>
	/// Fills the text of the privilege page on tab 4 once, when the page is built in
	/// PanelMall.Init.
	/// </summary>
	public class PrivilegePage
	{
		/// <summary>
		/// A null transform leaves both fields null and skips the text update.
		/// </summary>
		public PrivilegePage(Transform tran = null)
		{
			if (tran == null)
			{
				return;
			}
			this.m_tran = tran;
			this.m_text = this.m_tran.Find("desc").GetComponent<Text>();
			this.UpdateView();
		}

		/// <summary>
		/// Writes the label from the two local values here, level 0 and 99 days, not from player
		/// data.
		/// </summary>
		private void UpdateView()
		{
			int nVip = 0;
			int num = 99;
			this.m_text.text = string.Format("当前开通VIP{0} 有效期有效：{1}天", nVip, num);
		}

		/// <summary>
		/// The page root passed in, kept so the label can be found under it.
		/// </summary>
		public Transform m_tran;

		private Text m_text;
	}
}
