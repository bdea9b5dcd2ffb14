/*
 * Renders one task row. It takes a CDTask as render data and shows its reward icon and count, a
 * progress bar, and either a done mark or an action button. The button's action depends on
 * data.nSta: state 2 claims the reward, state 3 shows the mark instead of the button, and any
 * other state follows info.link.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TaskListItem : ItemRender
{
	/// <summary>
	/// The render data cast to CDTask; it is null if the grid supplied a different type.
	/// </summary>
	public CDTask data
	{
		get{
			return m_renderData as CDTask;
		}
	}

	private Image _avatar;
	private Transform _pb;
	private Image _value, _mark;
	private Text _progress_txt, _reward_txt, _desc_txt;
	private Button _action_btn;

	public override void Awake()
	{
		_avatar = transform.Find("avatar").GetComponent<Image>();
		_pb = transform.Find("pb");
		_value = transform.Find("pb/value").GetComponent<Image>();
		_mark = transform.Find("mark").GetComponent<Image>();
		_reward_txt = transform.Find("reward_txt").GetComponent<Text>();
		_desc_txt = transform.Find("desc_txt").GetComponent<Text>();

		_progress_txt = transform.Find("pb/progress_txt").GetComponent<Text>();

		_action_btn = transform.Find("action_btn").GetComponent<Button>();
		UGUIClickHandler.Get(_action_btn.gameObject, 1f).onPointerClick += OnActionBtnClick;
	}

	protected override void OnSetData(object data)
	{
		CDTask cd = this.data;
		if ( cd == null )
		{
			return;
		}

		int iconId = 0;
		int num = 0;
		// The reward array is laid out as for the award popup. A positive first entry is a money
		// icon shown at full scale; otherwise entries 1 and 2 are an item id and count shown at
		// half scale. If neither case matches, iconId and num stay 0.
		if ( cd.info.reward[0] > 0 )
		{
			iconId = cd.info.reward[0];
			num = cd.info.reward[1];
			_avatar.transform.localScale = Vector2.one;
		}
		else if ( cd.info.reward.Length > 2 )
		{
			iconId = cd.info.reward[1];
			num = cd.info.reward[2];
			_avatar.transform.localScale = Vector2.one * 0.5f;
		}
		ExtendFuncHelper.SetSprite(_avatar, ResourceManager.LoadIcon(iconId, false));
		_avatar.SetNativeSize();
		_reward_txt.text = "x" + num;

		_desc_txt.text = cd.info.describe;
		// Type 4 tasks have no progress bar and, unless claimable, no button.
		if (cd.info.type == 4)
		{
			ExtendFuncHelper.TrySetActive(_pb.gameObject, false);	
		}
		else
		{
			ExtendFuncHelper.TrySetActive(_pb.gameObject, true);
			// Claimable or done tasks show a full bar; otherwise progress is capped at times. For
			// example, nProce1 7 with times 5 shows 5/5 and fillAmount 1.
			int val = cd.data.nSta >= 2 ? cd.info.times : Mathf.Min(cd.data.nProce1, cd.info.times);
			_value.fillAmount = (float)val / cd.info.times;
			_progress_txt.text = val + "/" + cd.info.times;
		}

		if (cd.data.nSta == 3)
		{
			ExtendFuncHelper.TrySetActive(_mark.gameObject, true);
			ExtendFuncHelper.TrySetActive(_action_btn.gameObject, false);
		}
		else
		{
			ExtendFuncHelper.TrySetActive(_mark.gameObject, false);
			ExtendFuncHelper.TrySetActive(_action_btn.gameObject, true);
			if(cd.data.nSta == 2)
			{
				ExtendFuncHelper.SetSprite(_action_btn.GetComponent<Image>(), ResourceManager.LoadSprite("Common","Button_G_s"));
				_action_btn.transform.Find("Text").GetComponent<Text>().text = "领取";
			}
			else
			{
				if (cd.info.type == 4)
				{
					ExtendFuncHelper.TrySetActive(_action_btn.gameObject, false);
				}
				else
				{
					ExtendFuncHelper.TrySetActive(_action_btn.gameObject, true);
					ExtendFuncHelper.SetSprite(_action_btn.GetComponent<Image>(), ResourceManager.LoadSprite("Common","Button_y_s"));
					_action_btn.transform.Find("Text").GetComponent<Text>().text = "去完成";	
				}	
			}
			
		}
	}

	/// <summary>
	/// The row's own data is read again on each click, so a reused loop row acts on the task it
	/// currently shows.
	/// </summary>
	private void OnActionBtnClick(GameObject target, PointerEventData evt)
	{
		if (data == null || data.data.nSta == 3)
		{
			return;	
		}
		if (data.data.nSta == 2)
		{
			Singleton<TaskModel>.Instance.ReqGetReward(data.data.nTaskID);	
		}
		else
		{
			Singleton<TaskModel>.Instance.HandleLink(data.info.link);	
		}
	}
}
