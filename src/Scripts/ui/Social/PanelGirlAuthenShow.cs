/*
 * Displays the girl-verification explanation panel, which has nothing to set up when shown. A
 * click on the mask object inside its frame closes it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;

/// <summary>
/// 妹子认证说明
/// </summary>
public class PanelGirlAuthenShow : BasePanel
{
    private GameObject _mask;

	public PanelGirlAuthenShow()
    {
        SetPanelPrefabPath("UI/Social/PanelGirlAuthenShow");

        AddPreLoadRes("UI/Social/PanelGirlAuthenShow", EResType.UI);
    }


    public override void Init()
    {
        Transform _bg = transform.Find("frame");
        _mask = _bg.Find("mask").gameObject;
    }

    public override void InitEvent()
    {
        UGUIClickHandler.Get(_mask.gameObject).onPointerClick += OnClickHandler;
    }

    private void OnClickHandler(GameObject target, PointerEventData eventData)
    {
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
