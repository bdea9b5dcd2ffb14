/*
 * Shows an earned amount as a row of digit items in a DataGrid and places the bean label just
 * right of that row. It also plays a sound and spins a light behind the amount until any click on
 * the panel closes it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelEarnTips : BasePanel
{
	private GameObject m_itemNum;
	private DataGrid m_numGrid;
	private RectTransform m_gridTran;
	private RectTransform m_txtBeanTran;
	private GameObject m_flashLight;

	public PanelEarnTips()
	{
		SetPanelPrefabPath("UI/Tips/PanelEarnTips");
		
		AddPreLoadRes("UI/Tips/PanelEarnTips", EResType.UI);
		AddPreLoadRes("Atlas/Panel", EResType.Atlas);

		base.SetPanelPanelTween(BasePanel.EnumPanelTweenType.ScaleTween);
	}
	
	public override void Init()
	{
		m_itemNum = m_tran.Find("frame/NumGrid/Item").gameObject;
		m_itemNum.gameObject.TrySetActive(false);
		m_numGrid = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/NumGrid").gameObject);
		m_numGrid.SetItemRender(m_itemNum, typeof(ItemNumVip));
		m_gridTran = m_tran.Find("frame/NumGrid").gameObject.GetRectTransform();
		m_txtBeanTran = m_tran.Find("frame/TxtBean").gameObject.GetRectTransform();
		m_flashLight = m_tran.Find("frame/Light").gameObject;
	}
	
	public override void InitEvent()
	{
		UGUIClickHandler.Get(m_go).onPointerClick += onClickBtnCloseHandler;
	}

	private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
	{
		HidePanel();
	}

	public override void OnShow()
	{
		// With no parameters there is nothing to display, so the panel closes at once.
		if (m_params.Length <= 0)
		{
			HidePanel();
			return;
		}

		// The amount is turned into a string and split into grid entries, each drawn by an
		// ItemNumVip item.
		m_numGrid.Data = MyUtil.SplitStringToObjectArray(m_params[0].ToString());

		// Deferred by one short timer so the grid has rebuilt its size for the new digits. The
		// label then sits 50 units past the grid's right edge: a grid at x 0 with width 120 puts
		// the label at x 110.
		TimerManager.SetTimeOut(0.001f, () =>
		{
			m_txtBeanTran.anchoredPosition = new Vector2(m_gridTran.anchoredPosition.x + m_gridTran.sizeDelta.x / 2 + 50,m_txtBeanTran.anchoredPosition.y);
		});
		AudioManager.PlayUISound("potHot");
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
		if (IsOpen())
		{
			// Turns the light one degree clockwise per frame.
			m_flashLight.transform.rotation = Quaternion.Euler(0,0,m_flashLight.transform.rotation.eulerAngles.z - 1);
		}
	}
}
