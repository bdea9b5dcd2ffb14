/*
 * Shows the mystery-shop activity. OnShow closes the panel if the MYSTERYSHOP event is inactive;
 * otherwise it reads an activity id from the first panel parameter, loads its tb_activities line
 * into _data, and fills the rule text and reward grid. The confirm button buys only when _data
 * exists, the player can still join that activity and condition[0] is 1. A Rec_activity_close for
 * the same activity, or any close while _data is null, hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using protobuf;

/// <summary>
/// 神秘商店界面
/// </summary>
public class PanelMysteryShop : BasePanel
{
    private Button _close_btn;
    private Transform _item_list;
    private DataGrid _item_dg;
    private Text _desc_txt;
    private Button _confirm_btn;
    private TDActivitiesLine _data;

    public PanelMysteryShop()
        : base()
    {
        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelPrefabPath("UI/Event/PanelMysteryShop");
        AddPreLoadRes("UI/Event/PanelMysteryShop", EResType.UI);
    }

    public override void Init()
    {
        var frame = transform.Find("frame");
        _close_btn = frame.Find("btnClose").GetComponent<Button>();
        var renderGo = frame.Find("ScrollDataGrid/content/Render").gameObject;
        renderGo.TrySetActive(false);
        _item_list = frame.Find("ScrollDataGrid");
        _item_dg = GameObjectHelper.GetComponent<DataGrid>(frame.Find("ScrollDataGrid/content").gameObject);
        _item_dg.SetItemRender(renderGo, typeof(MysteryShopItem));
        _item_dg.autoSelectFirst = false;
        _desc_txt = frame.Find("desc_txt").GetComponent<Text>();
        _confirm_btn = frame.Find("confirm_btn").GetComponent<Button>();
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += (target, eventData) =>
        {
            HidePanel();
        };
        UGUIClickHandler.Get(_confirm_btn.gameObject).onPointerClick += this.OnConfirmBtnClick;
    }

    public override void OnShow()
    {
        if (!Singleton<EventModel>.Instance.IsActive(EEventName.MYSTERYSHOP))
        {
            UIManager.ShowTipPanel("神秘商店活动已经结束！");
            this.HidePanel();
            return;
        }
        _data = null;
        if (HasParams())
        {
            // Without params, or with an empty array, _data stays null, so UpdateView leaves the
            // view as it was and confirm shows the ended tip. m_params[0] must hold a boxed int
            // for the unboxing cast.
            var activityId = (m_params.Length > 0 ? (int)m_params[0] : 0);
            _data = ConfigManager.GetConfig<Configtb_activities>().GetLine(activityId);
        }
        UpdateView();
        Driver.SendLogServer(3953, "打开神秘商店");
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

    private void OnConfirmBtnClick(UnityEngine.GameObject target, PointerEventData evt)
    {
        if (_data == null)
        {
            TipsManager.Instance.showTips("活动已结束！");
            return;
        }
        Driver.SendLogServer(3954, "点击神秘商店购买");
        if (Singleton<EventModel>.Instance.CanJoin(_data.id))
        {
            // condition[0] equal to 1 marks a direct purchase. condition[1] and the id go to
            // gm_recharge on inner logins, while other logins go through SdkManager.Pay with the
            // activity id.
            if (_data.condition[0] == 1)
            {
                // 直接购买
                if (Singleton<LoginModel>.Instance.is_inner)
                    GmManager.gm_recharge(_data.condition[1], _data.id.ToString());
                else
                    SdkManager.Pay(0, 1, _data.id);
            }
            else
            {
                TipsManager.Instance.showTips("活动未配置！");
            }
        }
        else
        {
            TipsManager.Instance.showTips("活动已结束或你已经参加过该活动了！");
        }
    }

    private void UpdateView()
    {
        if (_data == null) return;
        _desc_txt.text = _data.rule;
        // The grid items are MysteryShopItem renders, each given one reward KeyValue.
        _item_dg.Data = _data.GetRewardData();
    }

    /// <summary>
    /// 活动关闭推送
    /// </summary>
    /// <param name="rmo"></param>
    private void Rec_activity_close(rec_activity_close rmo)
    {
        if (_data != null && (int)rmo.nID != _data.id) return;
        HidePanel();
    }
}
