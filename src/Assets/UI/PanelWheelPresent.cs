/*
 * Loads its prefab and does nothing except hide itself when the close button is clicked; every
 * lifecycle override is empty.
 */
using UnityEngine.UI;

public class PanelWheelPresent : BasePanel
{
	private Button _close_btn;

	public PanelWheelPresent()
	{
		SetPanelPrefabPath("UI/WheelBonus/PanelWheelPresent");
		AddPreLoadRes("UI/WheelBonus/PanelWheelPresent", EResType.UI, 0);
	}

	public override void Init()
	{
		_close_btn = transform.Find("close_btn").GetComponent<Button>();
	}

	public override void InitEvent()
	{
		UGUIClickHandler.Get(_close_btn.gameObject).onPointerClick += delegate
		{
			HidePanel();
		};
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
