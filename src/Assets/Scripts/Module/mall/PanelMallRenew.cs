/*
 * Shows a panel listing packed items whose expiry falls inside their mall renewal window, and lets
 * the player pay to renew a chosen subset. OnShow builds CDRenewItem entries from the package
 * model and the mall config, all preselected, and hands them to a DataGrid. Each RenewItem render
 * writes its toggle into its entry's selected flag and calls back so the panel recomputes the cost
 * line. Confirming asks for approval, then copies the selected entries into _renewing_data and
 * sends one buy request per entry. Each buy reply handled by Rec_buy_tool removes one entry; when
 * none remain, the panel reloads if any reply failed and closes otherwise.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Security.Cryptography;
using System;
using System.Linq;
using DG.Tweening;

public class PanelMallRenew : BasePanel
{
	private Button _close_btn;
	private Transform _item_list;
	private DataGrid _item_dg;
	private IconText _cost_txt;
	private Toggle _setting_chk;
	private Button _confirm_btn;
    /// <summary>
    /// Entries shown in the grid, rebuilt on every OnShow; CountCostData and the confirm action
    /// read their selected flags.
    /// </summary>
    private List<CDRenewItem> _data = new List<CDRenewItem>();
    /// <summary>
    /// Holds one entry per buy request sent; Rec_buy_tool drops one per reply, and an empty list
    /// marks the batch as finished.
    /// </summary>
    private List<CDRenewItem> _renewing_data = new List<CDRenewItem>(); //续费中的数据
    /// <summary>
    /// Set by any failed reply in the current batch and cleared when a new batch starts.
    /// </summary>
    private bool _renew_error = false;

    public PanelMallRenew()
	{
		SetPanelPrefabPath("UI/Mall/PanelMallRenew");

		SetTextureMask(true);
		SetPanelPanelTween(BasePanel.EnumPanelTweenType.ScaleTween);
		
		AddPreLoadRes("UI/Mall/PanelMallRenew", EResType.UI);            
	}
	
	public override void Init()
	{
        Transform frame = transform.Find("frame");
		_close_btn = frame.Find("close_btn").GetComponent<Button>();
		GameObject item_list_render = frame.Find("ScrollDataGrid/content/Render").gameObject;
		// The template render is hidden; the grid uses it as the item render for each entry.
		item_list_render.TrySetActive(false); 
		_item_list = frame.Find("ScrollDataGrid");
		_item_dg = GameObjectHelper.GetComponent<DataGrid>(frame.Find("ScrollDataGrid/content").gameObject);
		_item_dg.SetItemRender(item_list_render, typeof(RenewItem));
		// Selection is tracked by each CDRenewItem's own selected flag rather than by the grid.
		_item_dg.autoSelectFirst = false;
		_cost_txt = GameObjectHelper.GetComponent<IconText>(frame.Find("cost_txt").gameObject);
		_setting_chk = frame.Find("setting_chk").GetComponent<Toggle>();
		_confirm_btn = frame.Find("confirm_btn").GetComponent<Button>();
	}
	
	public override void InitEvent()
	{
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (GameObject target, PointerEventData eventData)=> { HidePanel(); };
        UGUIClickHandler.Get(_setting_chk.gameObject).onPointerClick += OnSettingChkChanged;
        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += OnConfirmBtnClick;
    }
	public override void OnShow()
    {
        //加载数据
        CDPackItem[] items = Singleton<PackageModel>.Instance.GetItemsByCategory(EItemCategory.UNKNOW);
        var mall_config = ConfigManager.GetConfig<Configtb_mall>();
        _data.Clear();
        // Taken once so that every item is measured against the same moment.
        int now = TimeUtil.GetNowTimeStamp();
        for (int i = 0; i < items.Length; i++)
        {
            var data = mall_config.GetByItemID(items[i].code, EnumMallMoneyType.none);
            //检查（部分）过期时间，符合续费条件的数据加到_data里
            if (data == null || data.type != 1 || data.renew_time == 0 || items[i].invalid_stamp <= 0 || items[i].invalid_stamp > now + data.renew_time)
            {
                continue;
            }
             
            // Every entry starts selected and reports toggle changes to OnRenewItemSelected.
            _data.Add(new CDRenewItem(items[i], data, true, OnRenewItemSelected));
        }
        //当只有1个元素时居中显示
        if (_data.Count < 2)
        {
            // The count < 2 branch also covers an empty list.
            _item_list.transform.localPosition = new Vector3(195, _item_list.transform.localPosition.y);
        }
        else
        {
            _item_list.transform.localPosition = new Vector3(60, _item_list.transform.localPosition.y);
        }
        // The array holds the same CDRenewItem objects as _data, so toggles on the renders change
        // the entries that _data sees.
        _item_dg.Data = _data.ToArray();
        _setting_chk.isOn = false;
        // Called without a render to write the cost line for the preselected entries.
        OnRenewItemSelected();

    }
	public override void OnHide()
    {
        // Flushes the key written by OnSettingChkChanged; OnDestroy does the same.
        Singleton<ShareCacheData>.Instance.Flush("mall_today_not_remind_renew");
    }
	public override void OnBack()
	{
    }
    public override void OnDestroy()
    {
        Singleton<ShareCacheData>.Instance.Flush("mall_today_not_remind_renew");
    }
    public override void Update()
    {
    }

    /// <summary>
    /// Sums the cost of the selected entries per money type. For example, selected entries of type
    /// 1 costing 10 and 20 plus one of type 2 costing 5 give {1: 30, 2: 5}. The result is empty
    /// when nothing is selected.
    /// </summary>
    private Dictionary<int, int> CountCostData()
    {
        Dictionary<int, int> ret = new Dictionary<int, int>();
        for (int i = 0; i < _data.Count; i++)
        {
            if (_data[i].selected)
            {
                if (!ret.ContainsKey(_data[i].info.moneyType))
                {
                    ret[_data[i].info.moneyType] = 0;
                }
                ret[_data[i].info.moneyType] += _data[i].info.cost;
            }
        }
        return ret;
    }

    /// <summary>
    /// The render argument is not used; the text is rebuilt from CountCostData. Each part is an
    /// icon tag followed by the amount (doubled braces produce a literal "{@@,icon}"), and an empty
    /// selection clears the text.
    /// </summary>
    private void OnRenewItemSelected(RenewItem render = null)
    {
        var cost = CountCostData();
        if (cost.Count > 0)
        {
            List<string> ss = new List<string>();
            foreach (var kv in cost)
            {
                ss.Add(string.Format("{{@@,{1}}}{0}", kv.Value, ((EnumMallMoneyType)kv.Key).ToIconName()));
            }
            _cost_txt.text = string.Format("合计：{0}", string.Join("，", ss.ToArray()));
        }
        else
        {
            _cost_txt.text = "";
        }
    }

    private void OnSettingChkChanged(GameObject target, PointerEventData evt)
    {
        bool remind = _setting_chk.isOn;
        // Stores "true" or "false" under the key, passing TimeUtil.GetNextResetStamp() as the
        // third argument.
        Singleton<ShareCacheData>.Instance.SetObjStr("mall_today_not_remind_renew", remind.ToString().ToLower(), (ulong)TimeUtil.GetNextResetStamp());
    }

    private void OnConfirmBtnClick(GameObject target, PointerEventData evt)
    {
        if (_data.Count == 0)
        {
            return;
        }
        Dictionary<int, int> cost = CountCostData();
        // Items exist but none are selected, so the player is only prompted.
        if (cost.Count == 0)
        {
            TipsManager.Instance.showTips("请至少选择一个续费物品吧？");
            return;
        }
        List<string> ss = new List<string>();
        foreach (var kv in cost)
        {
            // The confirm text puts the amount before the icon, the reverse of the cost line.
            ss.Add(string.Format("{0}{{@@,{1}}}", kv.Value, ((EnumMallMoneyType)kv.Key).ToIconName()));
        }
        string tip = string.Format("是否花费{0}续费选中道具？", string.Join("，", ss.ToArray()));
        System.Action action = () =>
        {
            _renew_error = false;
            _renewing_data.Clear();
            for (int i = 0; i < _data.Count; i++)
            {
                if (_data[i].selected)
                {
                    _renewing_data.Add(_data[i]);
                }
            }
            // Loops over a copy so that _renewing_data can shrink as replies arrive without
            // disturbing this loop.
            var tempDatas = _renewing_data.ToArray();
            foreach (var data in tempDatas)
            {
                // One request is sent per selected entry, identified by its mall id.
                Singleton<MallModel>.Instance.ReqBuyItem(data.info.id);
            }
        };
        UIManager.ShowTipPanel(tip, action, null, false, true, "我要续费", "我再想想");
    }

    private void Rec_buy_tool(protobuf.rec_buy_tool rmo)
    {
        if (rmo.nCode.CheckNcode())
        {
            TipsManager.Instance.showTips("续费成功！");
        }
        else
        {
            _renew_error = true;
        }
        // Only the count of outstanding replies matters here; the reply is not matched to a
        // specific entry.
        _renewing_data.RemoveAt(0);
        if (_renewing_data.Count == 0)
        {
            if (_renew_error)
            {
                //有部分道具续费失败，重载本面板
                OnShow();
            }
            else
            {
                // Every reply in the batch succeeded, so the panel closes.
                HidePanel();
            }
        }
    }
}

/// <summary>
/// Grid render for one CDRenewItem, showing its icon, validity, price and a selection toggle.
/// </summary>
public class RenewItem : ItemRender
{
    public CDRenewItem data
    {
        get { return m_renderData as CDRenewItem; }
    }

    private Image _icon;
    private Text _desc_txt;
    private IconText _price_txt;
    private Toggle _select_tog;

    public override void Awake()
    {
        _icon = transform.Find("icon").GetComponent<Image>();
        _desc_txt = transform.Find("desc_txt").GetComponent<Text>();
        _price_txt = GameObjectHelper.GetComponent<IconText>(transform.Find("price_txt").gameObject);
        _select_tog = transform.Find("select_tog").GetComponent<Toggle>();
        UGUIClickHandler.Get(_select_tog.gameObject).onPointerClick += OnSelectedChanged;
    }
    protected override void OnSetData(object value)
    {
        CDRenewItem renew = data;
        if (renew == null)
        {
            return;
        }
        _icon.SetSprite(ResourceManager.LoadIcon(renew.info.itemId));
        _icon.SetNativeSize();
        // Shows the mall line's date passed through TimeUtil.FormatTime with format 4.
        _desc_txt.text = "有效：" + TimeUtil.FormatTime(renew.info.date, 4);
        _price_txt.text = string.Format("{{@@,{0}}}{1}", ((EnumMallMoneyType)renew.info.moneyType).ToIconName() , renew.info.cost);
        _select_tog.isOn = renew.selected;
    }

    private void OnSelectedChanged(GameObject target, PointerEventData evt)
    {
        // Skips clicks that leave the toggle equal to the stored flag, so the panel gets no
        // duplicate callbacks.
        if (data == null || _select_tog.isOn == data.selected)
        {
            return;
        }           
        data.selected = _select_tog.isOn;
        // In PanelMallRenew this callback recomputes the cost line.
        data.on_selected_changed(this);
    }
}

/// <summary>
/// Pairs a pack item with its mall line, plus the selection flag and the change callback used by
/// RenewItem.
/// </summary>
public class CDRenewItem
{
    public CDPackItem data; //背包数据
    public Configtb_mallLine info; //商城数据
    public bool selected;
    public System.Action<RenewItem> on_selected_changed;
    public CDRenewItem(CDPackItem data, Configtb_mallLine info, bool selected, System.Action<RenewItem> callback)
    {
        this.data = data;
        this.info = info;
        this.selected = selected;
        this.on_selected_changed = callback;
    }      
}
