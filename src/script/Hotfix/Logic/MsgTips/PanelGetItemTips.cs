/*
 * Shows received rewards one per popup from the queue voList, each either as a gift or item card
 * or as a money counter with coin icons flying to a target. OnShow appends any VoGetItem array
 * passed in and resets the panel through showGetEffect(false). After half a second it pops the
 * next entry with showGetEffect(true). For money, showFlyEffect schedules one timer per icon that
 * raises the counter toward m_aimNum and tweens the icon, keeping the timer ids in timeIdList so
 * the next reset can cancel them. Closing with entries left reopens the panel with an empty array
 * to show the next one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PanelGetItemTips : BasePanel
{
	private GameObject m_itemNum;
	private DataGrid m_numGrid;

	public List<VoGetItem> voList = new List<VoGetItem>();
	/// <summary>
	/// Ids of the pending fly timers from the last showFlyEffect, cancelled by the next
	/// showGetEffect(false).
	/// </summary>
	private List<int> timeIdList = new List<int>();
	private Text m_txtnum;
	private Text m_name;

	private RectTransform m_gridTran;
	private RectTransform m_txtBeanTran;

	private GameObject m_flashLight;

	private GameObject m_itemIcon;
	private Image m_itemGiftIcon;

	private GameObject m_content;

	private GameObject m_effect;

	private GameObject m_gift;
	private GameObject m_money;

	private UIEffect m_uiEffect;


	public PanelGetItemTips()
	{
		SetPanelPrefabPath("UI/Tips/PanelGetItemTips");
		
		AddPreLoadRes("UI/Tips/PanelGetItemTips", EResType.UI);
		AddPreLoadRes("Atlas/Panel", EResType.Atlas);

		base.SetPanelPanelTween(BasePanel.EnumPanelTweenType.ScaleTween);
	}
	
	public override void Init()
	{
		m_gift = m_tran.Find("frame/gift").gameObject;
		m_money = m_tran.Find("frame/money").gameObject;


        m_flashLight = m_tran.Find("frame/Light").gameObject;

		m_effect = m_tran.Find("frame/Effect").gameObject;
		

		m_itemNum = m_tran.Find("frame/money/NumGrid/Item").gameObject;
		m_itemNum.gameObject.TrySetActive(false);
		m_numGrid = GameObjectHelper.GetComponent<DataGrid>(m_tran.Find("frame/money/NumGrid").gameObject);
		m_numGrid.SetItemRender(m_itemNum, typeof(ItemNumVip));
		// Content holds the icon template and the clones that getItemIconGO makes from it.
		m_content = m_tran.Find("frame/money/Content").gameObject;
		m_itemIcon = m_tran.Find("frame/money/Content/ItemIcon").gameObject;
		ExtendFuncHelper.TrySetActive(m_itemIcon, false);


		m_txtnum = m_tran.Find("frame/gift/num").GetComponent<Text>();
		m_name = m_tran.Find("frame/gift/name").GetComponent<Text>();

		m_itemGiftIcon = m_tran.Find("frame/gift/ItemIcon").GetComponent<Image>();

		showLightEffect(false);
	}

	public void showLightEffect(bool isShow = false, Vector3 pos = default(Vector3))
	{
		m_effect.TrySetActive(isShow);
		if (isShow)
		{
			m_effect.transform.position = pos;
			if (m_uiEffect == null)
			{
				this.m_uiEffect = UIEffect.ShowEffect(m_effect.transform, "UI_shanguang", false);
			}
			else
			{
                m_uiEffect.Play(false);
			}
		}
	}

	private bool m_hasShow;

	/// <summary>
	/// m_num is the counter value shown so far and m_aimNum the final amount; they differ while
	/// coins are still flying.
	/// </summary>
	private int m_num;
	private int m_aimNum;
	private bool m_waitHide;


	public override void InitEvent()
	{
		UGUIClickHandler.Get(m_go).onPointerClick += onClickBtnCloseHandler;
	}

	private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
	{
		// Clicks are ignored until the entry has been visible for half a second and while a
		// delayed close is pending.
		if(!m_hasShow || m_waitHide){return;}
		float t = 0;
		// Closing before the count finishes snaps the counter to the final amount and waits half a
		// second; m_waitHide keeps the remaining fly timers from overwriting it.
		if(m_num != m_aimNum)
		{
			m_numGrid.Data = MyUtil.SplitStringToObjectArray(m_aimNum.ToString());
			t = 0.5f;
			m_waitHide = true;
		}
		TimerManager.SetTimeOut(t,()=>{
			HidePanel();
			if(voList.Count != 0)
			{
				TimerManager.SetTimeOut(0.5f,()=>{
					// Both sections are hidden before reopening so the next entry starts blank.
					m_gift.TrySetActive(false);
					m_money.TrySetActive(false);
					UIManager.ShowGetItemPanel(new VoGetItem[0]);
				});
			}
		});
	}

	public void showBatchGetEffect(VoGetItem[] voArray)
	{
		if(voArray != null)
		{
			voList.AddRange(voArray);
		}
	}

	public override void OnShow()
	{
		m_gift.TrySetActive(false);
		m_money.TrySetActive(false);
		m_waitHide = false;
		if(m_params != null && m_params.Length > 0)
		{
		    VoGetItem[] voArray = m_params as VoGetItem[];
			if(voArray == null)
			{
				HidePanel();
				return;
			}
			voList.AddRange(voArray);
		}

		AudioManager.PlayUISound("getReward");
		// Clears any earlier state first; the entry itself is shown only after the half-second
		// delay, and only if the panel is still open.
		showGetEffect();
		m_hasShow = false;
		TimerManager.SetTimeOut(0.5f,()=>{
			m_hasShow = true;
			if(IsOpen())
			{
				showGetEffect(true);
			}
		});
	}

	private void showGetEffect(bool isShow = false)
	{
		if(isShow)
		{
			// An empty queue closes the panel.
			if(voList.Count == 0)
			{
				HidePanel();
				return;
			}
		    VoGetItem vo= voList[0];
			voList.RemoveAt(0);

			if(vo.type == VoGetItem.TYPE_IS_GIFT)
			{
			    m_gift.TrySetActive(true);
			    m_money.TrySetActive(false);
				var mallItem = ConfigManager.GetConfig<Configtb_mall>().GetLine(vo.ItemId);
				m_itemGiftIcon.SetSprite(ResourceManager.LoadIcon(mallItem.itemId, false));
				m_itemGiftIcon.SetNativeSize();
				m_name.text = mallItem.name;

				if(mallItem.date > 0)
				{
					m_txtnum.gameObject.TrySetActive(true);
					m_txtnum.text = string.Format("有效期：{0}", TimeUtil.FormatTime(mallItem.date));
				}
				else
				{
					m_txtnum.gameObject.TrySetActive(false);
				}

				showLightEffect(false);

				m_hasShow = false;
				TimerManager.SetTimeOut(0.5f,()=>{
					m_hasShow = true;
				});

			}
			else if(vo.type == VoGetItem.TYPE_IS_ITEM)
			{
			    m_gift.TrySetActive(true);
			    m_money.TrySetActive(false);
				var itemData = ConfigManager.GetConfig<Configtb_item>().GetLine(vo.ItemId);
				m_itemGiftIcon.SetSprite(ResourceManager.LoadIcon(itemData.ID, false));
				m_itemGiftIcon.SetNativeSize();

				if(vo.time > 0)
				{
					m_name.text = itemData.DispName + " (" + TimeUtil.FormatTime((int)(vo.time)) + ")";
				}
				else
				{
					// Without a duration the name shows the count, never below 1, so num 0 shows
					// "x1".
					m_name.text = itemData.DispName + "x" + Mathf.Max(vo.num,1);
				}


				m_txtnum.gameObject.TrySetActive(false);

				showLightEffect(false);

				m_hasShow = false;
				TimerManager.SetTimeOut(0.5f,()=>{
					m_hasShow = true;
				});
			}
			else
			{
				// Any other type is treated as money: the counter is set to the full amount now
				// and then rerun by the fly timers.
				m_gift.TrySetActive(false);
			    m_money.TrySetActive(true);
				m_numGrid.Data = MyUtil.SplitStringToObjectArray(vo.num.ToString());
				showFlyEffect(vo);
			}
		}
		else
		{
			// Resetting cancels fly timers still pending, hides every icon and the flash, and
			// empties the counter.
			foreach (var id in timeIdList)
			{
				TimerManager.RemoveTimeOut(id);
			}
			showFlyEffect();
			showLightEffect(false);
			VoGetItem vo= voList[0];
			if(vo != null)
			{
				m_numGrid.Data = new object[0];
			}
		}
	}

	private void showFlyEffect(VoGetItem voGet = null)
	{
		// All icons under Content, the template included, are hidden first, so clones left from
		// earlier rewards do not stay visible; a null entry does only this.
		timeIdList.Clear();
		var length = m_content.transform.childCount;
		var offset = 0;
		for (int i = length - 1; i >= 0; i--)
		{
			m_content.transform.GetChild(i).gameObject.TrySetActive(false);
		}
        if(voGet == null)
        {
            return;
        }
		showLightEffect(true,voGet.fromPos);
        EnumAmountType amountType = voGet.aountType;
		int MinNum = 1;
        int MaxNum = 1;
		// Icon counts per amount type: little 2–5, middle 7–10, more 10–15, precise exactly num,
		// and one or anything else a single icon.
		switch (amountType)
		{
		    case EnumAmountType.little:
		        MinNum = 2;
		        MaxNum = 5;
                break;
		        case EnumAmountType.middle:
		        MinNum = 7;
		        MaxNum = 10;
		        break;
		        case EnumAmountType.more:
		        MinNum = 10;
		        MaxNum = 15;
		        break;
		        case EnumAmountType.precise:
                    MinNum = voGet.num;
                    MaxNum = voGet.num;
				break;
            case EnumAmountType.one:
			default:
				break;
		}
        int iconNum = MaxNum;
        if(MaxNum != MinNum)
        {
            // The int overload of Random.Range excludes its maximum, so little gives 2 to 4 icons
            // and more gives 10 to 14.
            iconNum = (int)UnityEngine.Random.Range(MinNum,MaxNum);
        };
        // Each icon raises the counter by an equal share, truncated, and the last one sets the
        // exact amount: num 100 with 3 icons shows 33, 66, then 100.
        float eachNum = (float)voGet.num/iconNum;
        float intervalTime = 0.05f;
		string soundStr = AudioConst.GetMoneySound(voGet.moneyType);
		for(int i = 0;i < iconNum;i++)
		{
			float offsetX = UnityEngine.Random.Range(-2f, 2f);
			float offsetY = UnityEngine.Random.Range(-0.5f, 0.5f);
			var tempItemIcon = getItemIconGO(i, voGet, offset);
			tempItemIcon.gameObject.TrySetActive(false);
			tempItemIcon.transform.position = voGet.fromPos;
			m_aimNum = voGet.num;
            int tempNum = 0;
            if(i == iconNum - 1)
            {
                tempNum = voGet.num;
            }
            else
            {
                tempNum = (int)(eachNum*(i+1));
            }
			// Icons start 0.05 seconds apart; a timer that fires after the panel has closed does
			// nothing.
			var id = TimerManager.SetTimeOut(intervalTime*i, () =>
			{
				if(!IsOpen())
				{
					return;
				}
				m_num = tempNum;
				if(m_waitHide == false)
				{
					m_numGrid.Data = MyUtil.SplitStringToObjectArray(tempNum.ToString());
				}
				if(tempItemIcon == null)
				{
					return;
				}
				tempItemIcon.gameObject.TrySetActive(true);
				AudioManager.PlayUISound(soundStr);
				// Each icon flies for 0.7 seconds to toPos shifted by its random offset, easing
				// out.
				var tp = TweenPosition.Begin(tempItemIcon, 0.7f, new Vector3(voGet.toPos.x + offsetX,voGet.toPos.y + offsetY), true);
				tp.method = UITweener.Method.EaseOut;
			});
			timeIdList.Add(id);
		}
    }

    /// <summary>
    /// Reuses the child named ItemIcon plus index and offset, or clones the template under Content
    /// when none exists yet, so clones persist and grow to the largest count used.
    /// </summary>
    private GameObject getItemIconGO(int index, VoGetItem voGet, int offset = 0)
	{
		GameObject icon = null;
		int iconIndex = index + offset;
		Transform tTransform = m_content.transform.Find("ItemIcon"+iconIndex);
		if(tTransform == null)
		{
			icon = UIHelper.Instantiate(m_itemIcon);
			icon.name = "ItemIcon"+iconIndex;
			icon.transform.SetParent(m_content.transform);
			icon.transform.localScale = new Vector3(1,1,1);
		}
		else
		{
			icon = tTransform.gameObject;
		}


        Image iconImg = icon.GetComponent<Image>();
		// With moneyType none the icon keeps whatever sprite it already had.
		if(voGet.moneyType != EnumMoney.none)
		{
			iconImg.SetSprite(ResourceManager.LoadMoneyIcon(voGet.moneyType));
		}
		iconImg.SetNativeSize();

		return icon;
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
			// Turns the light one degree clockwise per frame while the panel is open.
			m_flashLight.transform.rotation = Quaternion.Euler(0,0,m_flashLight.transform.rotation.eulerAngles.z - 1);
		}
	}


}
