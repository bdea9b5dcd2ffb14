/*
 * Pop-up notice panel that scales in over a texture mask, loads its prefab, finds its close
 * button, scrollbar and text, and hides itself when the close button is clicked.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PanelNotice : BasePanel
{
	GameObject m_btnClose;
	Scrollbar m_scrollbar;
	Text m_txtNotice;

	public PanelNotice()
	{
		SetPanelPrefabPath("UI/Notice/PanelNotice");
		AddPreLoadRes("UI/Notice/PanelNotice", EResType.UI);

		SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
		SetTextureMask(true);
	}

	public override void Init()
	{
		m_btnClose = m_tran.Find("frame/btnClose").gameObject;
		m_scrollbar = m_tran.Find("frame/VBScrollBar").GetComponent<Scrollbar>();
		m_txtNotice = m_tran.Find("frame/Scroll/TxtNotice").GetComponent<Text>();
	}

	public override void InitEvent()
	{
		UGUIClickHandler.Get(m_btnClose).onPointerClick += onClickBtnCloseHandler;
	}

	void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
	{
		HidePanel();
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
