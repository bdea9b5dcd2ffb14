/*
 * Shows the recharge options from the recharge config as RechargeItem cards sorted by their order
 * field, and starts a payment when one is clicked. OnShow closes the panel with a notice when
 * server recharge is off. When the first-recharge event is joinable and no params were passed, it
 * first pops PanelFirstRecharge. _updateView sets the panel's activity text from that event and
 * reloads the grid, and Rec_activity_close reruns it when the closed activity is the
 * first-recharge one. During the event each card shows its bonus and passes the activity ID to
 * payment; inner logins pay through GmManager and all others through SdkManager.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Security.Cryptography;
using System;
using System.Linq;
using DG.Tweening;
using protobuf;

public class PanelRecharge : BasePanel
{
	private RectTransform _win_trans;
	private Button _close_btn;
	private DataGrid _item_dg;
        private Text _activity_txt;

	public PanelRecharge()
	{
		SetPanelPrefabPath("UI/Mall/PanelRecharge");

		SetTextureMask(true);
		SetPanelPanelTween(BasePanel.EnumPanelTweenType.ScaleTween);

		AddPreLoadRes("UI/Mall/PanelRecharge", EResType.UI);
		AddPreLoadRes("Atlas/Panel", EResType.Atlas);
	}
	
	public override void Init()
	{
        Transform frame = transform.Find("frame");
        // AddMissingComponent makes sure WindowBG has a RectTransform.
        _win_trans = frame.Find("WindowBG").gameObject.AddMissingComponent<RectTransform>();
		_close_btn = frame.Find("WindowBG/close_btn").GetComponent<Button>();
		GameObject item_list_render = frame.Find("WindowBG/ScrollDataGrid/content/Render").gameObject;
		item_list_render.TrySetActive(false);
		_item_dg = GameObjectHelper.GetComponent<DataGrid>(frame.Find("WindowBG/ScrollDataGrid/content").gameObject);
		_item_dg.SetItemRender(item_list_render, typeof(RechargeItem));
		_item_dg.autoSelectFirst = false;
                _activity_txt = frame.Find("WindowBG/activity_txt").GetComponent<Text>();
                // The activity text stays hidden until _updateView decides whether the event
                // applies.
                _activity_txt.gameObject.TrySetActive(false);
	}
	
	public override void InitEvent()
	{
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (GameObject target, PointerEventData eventData)=> { HidePanel(); };
	}

	public override void OnShow()
	{
            // With recharge switched off, the list is never built and the panel closes right after
            // the notice.
            if (!GlobalConfig.serverValue.recharge_open)
            {
                UISystem.ShowUnRechargeTips();
                HidePanel();
                return;
            }

            // PanelFirstRecharge pops only when the panel was opened without parameters.
            if(Singleton<EventModel>.Instance.CanJoin(EEventName.FIRSTRECHARGE) && !HasParams()){
                    UIManager.PopPanel<PanelFirstRecharge>(null, true, null, LayerType.POP);
            }
                
            _updateView();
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

    private void _updateView()
    {
        // 活动文字
        if (Singleton<EventModel>.Instance.CanJoin(EEventName.FIRSTRECHARGE))
        {
            _activity_txt.gameObject.TrySetActive(true);
            // When no open activity info is returned, the text is shown but keeps its previous
            // content.
            var activityInf = Singleton<EventModel>.Instance.GetOpenActivity(EEventName.FIRSTRECHARGE);
            if (activityInf != null)
            {
                TDActivitiesLine activityCfg = ConfigManager.GetConfig<Configtb_activities>().GetLine((int)activityInf.nID);
                _activity_txt.text = activityCfg != null ? activityCfg.rule : "";
            }
        }
        else
        {
            _activity_txt.gameObject.TrySetActive(false);
        }

        // Sorting acts on this new list, not on the config's own array.
        List<TDRecharge> data = new List<TDRecharge>(ConfigManager.GetConfig<Configtb_recharge>().m_dataArr);
        // Ascending by order; for a.order 3 and b.order 1 the result is 2, so b comes first.
        data.Sort((TDRecharge a, TDRecharge b) =>
        {
            return a.order - b.order;
        });
        _item_dg.Data = data.ToArray();
        _item_dg.ResetScrollPosition();
    }

    private void Rec_activity_close(rec_activity_close rmo)
    {
        // Closes of other activities are ignored by comparing the config's number with
        // FIRSTRECHARGE.
        TDActivitiesLine config = ConfigManager.GetConfig<Configtb_activities>().GetLine((int)rmo.nID);
        if (config == null || config.number != (int)EEventName.FIRSTRECHARGE)
        { 
            return;
        }
        _updateView();
    }
}

/// <summary>
/// Card for one TDRecharge row, showing its icon, diam, description, badge, price button and
/// first-recharge bonus.
/// </summary>
public class RechargeItem : ItemRender
{
    public TDRecharge data
    {
        get { return m_renderData as TDRecharge; }
    }

    private Image _avatar_bg;
    private Image _avatar;
    private Image _mark;
    private Image _mark2;
    private Text _name_txt;
    private Text _desc_txt;
    private Button _action_btn;
    private Transform _activity_trans;
    private Text _activity_txt;
    public override void Awake()
    {
        _avatar_bg = transform.Find("avatar_bg").GetComponent<Image>();
        _avatar = transform.Find("avatar").GetComponent<Image>();
        _mark = transform.Find("mark").GetComponent<Image>();
        _mark2 = transform.Find("mark2").GetComponent<Image>();
        _name_txt = transform.Find("name").GetComponent<Text>();
        _desc_txt = transform.Find("desc/Text").GetComponent<Text>();
        _action_btn = transform.Find("Button").GetComponent<Button>();
        _activity_trans = transform.Find("activity").gameObject.AddMissingComponent<RectTransform>();
        _activity_txt = transform.Find("activity/Text").GetComponent<Text>();
        UGUIClickHandler.Get(_action_btn.gameObject).onPointerClick += OnActionBtnClick;
    }
    protected override void OnSetData(object value)
    {
        TDRecharge data = this.data;
        if(data == null)
        {
            return;
        }
        // A diam above 300 shows at full scale and smaller values at 0.77; 300 gives 0.77 and 301
        // gives 1.
        _avatar_bg.transform.localScale = (data.diam > 300 ? 1f : 0.77f) * Vector3.one;
        // Falls back to the coin icon when the row has no icon.
        _avatar.SetSprite(ResourceManager.LoadIcon(!string.IsNullOrEmpty(data.icon) ? data.icon : "icon_coin"));
        _avatar.SetNativeSize();
        // A tag of 1 or 2 picks one of two badges, and any other value shows neither.
        _mark.gameObject.TrySetActive(data.tag == 1);
        _mark2.gameObject.TrySetActive(data.tag == 2);
        _name_txt.text = data.diam.ToString();
        // The description box, the text's parent, is hidden when there is no description.
        if (!string.IsNullOrEmpty(data.describe))
        {
            _desc_txt.transform.parent.gameObject.TrySetActive(true);
            _desc_txt.text = data.describe;
        }
        else
        {
            _desc_txt.transform.parent.gameObject.TrySetActive(false);
        }
        _action_btn.transform.Find("Text").GetComponent<Text>().text = data.cost.ToString();

        // During the event the bonus "first" amount is shown and the name moves up to y = 125;
        // otherwise the bonus is hidden and the name sits at 85.
        if (Singleton<EventModel>.Instance.CanJoin(EEventName.FIRSTRECHARGE)){
            
            _activity_trans.gameObject.TrySetActive(true);
            _activity_txt.text = string.Format("送      {0}", data.first);
            _name_txt.rectTransform.anchoredPosition = new Vector2(0f, 125f);
        }
        else
        {
            _activity_trans.gameObject.TrySetActive(false);
            _name_txt.rectTransform.anchoredPosition = new Vector2(0f, 85f);
        }
    }

    private void OnActionBtnClick(GameObject target, PointerEventData evt)
    {
        // Recharge availability is checked again at click time, since the panel may have stayed
        // open.
        if(!GlobalConfig.serverValue.recharge_open){
            UISystem.ShowUnRechargeTips();
            return;
        }

        if (data == null)
        {
            TipsManager.Instance.showTips("无此物品！");
            return;
        }
        else
        {
            // During the event payment needs the open activity's ID; if that info is missing, only
            // an error tip is shown.
            if (Singleton<EventModel>.Instance.CanJoin(EEventName.FIRSTRECHARGE))
            {
                var activityInf = Singleton<EventModel>.Instance.GetOpenActivity(EEventName.FIRSTRECHARGE);
                if(activityInf != null){
                    // Inner logins go through GmManager.gm_recharge with the cost and the activity
                    // ID as a string, and others through SdkManager.Pay with the row id.
                    if (Singleton<LoginModel>.Instance.is_inner)
                    {
                        GmManager.gm_recharge(data.cost, activityInf.nID.ToString());
                    }
                    else
                    {
                        SdkManager.Pay(data.id, 1, (int)activityInf.nID);
                    }
                }
                else
                {
                     TipsManager.Instance.showTips("活动配置错误！");
                }
            }
            else
            {
                // Outside the event the same paths are used with an empty activity string or 0.
                if (Singleton<LoginModel>.Instance.is_inner)
                {
                    GmManager.gm_recharge(data.cost, "");
                }
                else
                {
                    SdkManager.Pay(data.id, 1, 0);
                }
            }
        }
    }
}
