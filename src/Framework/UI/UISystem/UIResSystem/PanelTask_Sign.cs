/*
 * Renders one day cell in the sign-in grid from a CSignInf. It picks a background by sta, sets the
 * icon, and fills a nested digit grid from the reward amount. When sta is 2 it shows the mark and
 * dims the whole cell.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using protobuf;

public class TaskSignItem : ItemRender {

	public CSignInf data
	{
		get{ return m_renderData as CSignInf; }
	}

	private Image _bg_img;
	private Image _avatar;
	private Text _reward_txt;
	private Text _desc_txt;
	private Image _mark;
	private DataGrid _numGrid;
	private GameObject _numItem;

	public override void Awake()
	{
		Transform root = transform;
		_bg_img = root.Find("Bg").GetComponent<Image>();
		_avatar = root.Find("avatar").GetComponent<Image>();
		_reward_txt = root.Find("reward_txt").GetComponent<Text>();
		_desc_txt = root.Find("desc_txt").GetComponent<Text>();
		_mark = root.Find("mark").GetComponent<Image>();
		_numGrid = GameObjectHelper.GetComponent<DataGrid>(root.Find("NumGrid").gameObject);
		_numItem = root.Find("NumGrid/Item").gameObject;
		// The nested grid clones this hidden template, with one ItemNum per element of the split
		// reward.
		ExtendFuncHelper.TrySetActive(_numItem, false);
		_numGrid.SetItemRender(_numItem, typeof(ItemNum));
	}

	protected override void OnSetData(object data)
	{
		CSignInf cd = this.data;
		if(cd == null)
			return;

		// sta 1 selects an alternate background; every other value uses the default one.
		if (cd.sta == 1)
		{
			ExtendFuncHelper.SetSprite(_bg_img, ResourceManager.LoadSprite("Panel","itembg1_reward"));
		}
		else
		{
			ExtendFuncHelper.SetSprite(_bg_img, ResourceManager.LoadSprite("Panel","itembg_reward"));
		}
		_bg_img.SetNativeSize();
		ExtendFuncHelper.SetSprite(_avatar, ResourceManager.LoadIcon(cd.info.icon));
		_avatar.SetNativeSize();
		// reward[1] is turned into a string and split for the digit grid, so the amount is drawn
		// digit by digit.
		_numGrid.Data = MyUtil.SplitStringToObjectArray(cd.info.reward[1].ToString());
		_desc_txt.text = "第" + cd.id + "天";
		ExtendFuncHelper.TrySetActive(_mark.gameObject, cd.sta == 2);
		// Alpha is set back to 1 in the other branch because a reused cell may have been dimmed
		// before.
		if (cd.sta == 2)
		{
			MyUtil.SetGoAlpha(gameObject, 0.5f);
		}
		else
		{
			MyUtil.SetGoAlpha(gameObject, 1);
		}
		
	}
}
