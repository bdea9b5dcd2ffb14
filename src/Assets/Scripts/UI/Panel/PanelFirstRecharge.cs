/*
 * Shows the first-recharge offer. On show it logs the open and closes itself with a tip if
 * recharge is turned off in server config or the FIRSTRECHARGE event is not active. The confirm
 * button logs the click, closes this panel and pops PanelRecharge on the POP layer with
 * FIRSTRECHARGE as its only parameter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;
using protobuf;

/// <summary>
/// 首充界面
/// </summary>
public class PanelFirstRecharge : BasePanel
{
    private Button _close_btn;
    private Button _confirm_btn;


    public PanelFirstRecharge()
        : base()
    {
        SetTextureMask(true);
        SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
        SetPanelPrefabPath("UI/Event/PanelFirstRecharge");
        AddPreLoadRes("UI/Event/PanelFirstRecharge", EResType.UI);
    }

    public override void Init()
    {
        var frame = transform.Find("frame");
        _close_btn = frame.Find("btnClose").GetComponent<Button>();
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
        // The open is logged before both checks, so a rejected open is still recorded; each
        // HidePanel is followed by return so the second tip never shows after the first.
        Driver.SendLogServer(3951, "打开首充界面");
        if (!GlobalConfig.serverValue.recharge_open)
        {
            UIManager.ShowTipPanel("你所使用的版本不支持购买钻石功能！");
            this.HidePanel();
            return;
        }
        if (!Singleton<EventModel>.Instance.IsActive(EEventName.FIRSTRECHARGE))
        {
            UIManager.ShowTipPanel("首充活动已经结束！");
            this.HidePanel();
            return;
        }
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
        Driver.SendLogServer(3952, "点击首充购买");
        this.HidePanel();
        UIManager.PopPanel<PanelRecharge>(new object[] { EEventName.FIRSTRECHARGE }, true, null, LayerType.POP, 0.75f);
    }
}
