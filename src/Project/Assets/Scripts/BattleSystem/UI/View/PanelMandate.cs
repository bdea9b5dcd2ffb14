/*
 * A panel that cancels mandate mode on any click. A click anywhere on its root clears
 * WorldManager's mandate call count, logs event 3413 to the server and hides the panel.
 * PanelBattleSettle also closes it and clears the same count when results appear.
 */
using UnityEngine;
using protobuf;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PanelMandate : BasePanel
{
    private GameObject m_btnClose;

    public PanelMandate()
    {
        SetPanelPrefabPath("UI/Battle/PanelMandate");
        AddPreLoadRes("UI/Battle/PanelMandate", EResType.UI);
        SetTextureMask(true);
    }

    public override void Init()
    {

    }

    public override void InitEvent()
    {
        // The handler is attached to the panel root rather than a single button, so a click
        // anywhere on the panel triggers it.
        UGUIClickHandler.Get(m_tran.gameObject).onPointerClick += onClickBtnCloseHandler;
    }

    private void onClickBtnCloseHandler(GameObject target, UnityEngine.EventSystems.PointerEventData eventData)
    {
        WorldManager.ClearMandateCallTimes();

        Driver.SendLogServer(3413, "点击取消托管");
        HidePanel();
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
