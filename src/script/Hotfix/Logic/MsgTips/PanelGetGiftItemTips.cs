/*
 * Shows gift rewards one per popup from the queue voList. OnShow appends any VoGetItem array
 * passed in, takes the first entry and fills the icon, name and validity text from the mall
 * config. Clicks close the panel only after a half-second guard. On close, if entries remain, the
 * panel is reopened with an empty array, so OnShow takes the next one without adding anything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PanelGetGiftItemTips : BasePanel
{
	public List<VoGetItem> voList = new List<VoGetItem>();
	private List<int> timeIdList = new List<int>();
	private Text m_txtnum;
	private Text m_name;

	private RectTransform m_gridTran;
	private RectTransform m_txtBeanTran;

	private GameObject m_flashLight;

	private Image m_itemIcon;

	private GameObject m_effect;
	private UIEffect m_uiEffect;


	public PanelGetGiftItemTips()
	{
		SetPanelPrefabPath("UI/Tips/PanelGetGiftItemTips");
		
		AddPreLoadRes("UI/Tips/PanelGetGiftItemTips", EResType.UI);
		AddPreLoadRes("Atlas/Panel", EResType.Atlas);

		base.SetPanelPanelTween(BasePanel.EnumPanelTweenType.ScaleTween);
	}
	
	public override void Init()
	{
		m_txtnum = m_tran.Find("frame/num").GetComponent<Text>();
		m_name = m_tran.Find("frame/name").GetComponent<Text>();

		m_flashLight = m_tran.Find("frame/Light").gameObject;

		m_itemIcon = m_tran.Find("frame/ItemIcon").GetComponent<Image>();

		m_effect = m_tran.Find("frame/Effect").gameObject;

		showLightEffect(false);
	}

	/// <summary>
	/// Shows or hides the flash effect at a world position; the UIEffect is created on first use
	/// and only replayed after that.
	/// </summary>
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

	private int m_num;
	private int m_aimNum;
	private bool m_waitHide;
	
	public override void InitEvent()
	{
		UGUIClickHandler.Get(m_go).onPointerClick += onClickBtnCloseHandler;
	}

	private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
	{
		// Ignores clicks during the first half second after a gift appears and while a delayed
		// close is pending.
		if(!m_hasShow || m_waitHide){return;}
		float t = 0;
		if(m_num != m_aimNum)
		{
			t = 0.5f;
			m_waitHide = true;
		}
		TimerManager.SetTimeOut(t,()=>{
			HidePanel();

			if(voList.Count != 0)
			{
				// Half a second after hiding, the panel reopens with an empty array, so OnShow
				// pulls the next queued gift.
				TimerManager.SetTimeOut(0.5f,()=>{
					UIManager.ShowGetGiftItemPanel(new VoGetItem[0]);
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
		m_waitHide = false;
		if(m_params != null && m_params.Length > 0)
		{
		    // Parameters that are not a VoGetItem array close the panel instead of being shown.
		    VoGetItem[] voArray = m_params as VoGetItem[];
			if(voArray == null)
			{
				HidePanel();
				return;
			}
			voList.AddRange(voArray);
		}

		AudioManager.PlayUISound("getReward");
        VoGetItem vo = voList[0];
		voList.RemoveAt(0);

		if(vo.type == VoGetItem.TYPE_IS_GIFT)
		{
			var mallItem = ConfigManager.GetConfig<Configtb_mall>().GetLine(vo.ItemId);
			m_itemIcon.SetSprite(ResourceManager.LoadIcon(mallItem.itemId, false));
			m_itemIcon.SetNativeSize();
			m_name.text = mallItem.name;

			// A date above zero adds a validity line formatted by TimeUtil; otherwise the line is
			// hidden.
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

			// Blocks closing clicks until this gift has been visible for half a second.
			m_hasShow = false;
			TimerManager.SetTimeOut(0.5f,()=>{
				m_hasShow = true;
			});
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
		if (IsOpen())
		{
			m_flashLight.transform.rotation = Quaternion.Euler(0,0,m_flashLight.transform.rotation.eulerAngles.z - 1);
		}
	}
}
