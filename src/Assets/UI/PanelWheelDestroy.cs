/*
 * Shows one other player's bank, lets the user smash it or open the revenge panel, and then shows
 * the result. OnShow clears the cached target, resets the view and asks WheelModel for target info
 * with an empty uid. Rec_get_destory_target_inf keeps the first successful reply as the random
 * target and shows it through showViewInfo, which sets m_targetData for the destroy button to use.
 * Rec_destory_factory handles the smash reply and calls showResult, after a 2-second delay when
 * nFail is 1. The nested ItemWheelDestroy draws each entry of the target's nMintSta list in the
 * grid.
 */
using System;
using protobuf;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelWheelDestroy : BasePanel
{
	private GameObject m_btnDestroy;

	private GameObject m_btnRevenge;

	private Text m_txtName;

	private Image m_imgRoleIcon;

	private Text m_txtLevel;

	private Text m_txtDestroy;

	/// <summary>
	/// First successful target reply since OnShow. It is redisplayed without a new request when the
	/// revenge list selects its uid, and it is what the revenge button passes to PanelRevenge.
	/// </summary>
	private rec_get_destory_target_inf m_randomTargetData;

	/// <summary>
	/// Target currently on screen, set only by showViewInfo; the destroy button acts on its nUID
	/// and refuses to act while it is null.
	/// </summary>
	private rec_get_destory_target_inf m_targetData;

	private GameObject m_goResultFrame;

	private Image m_imgResult;

	private Text m_txtTips;

	private Text m_txtBean;

	private Text m_txtCoin;

	private GameObject m_goGetCoin;

	private GameObject m_goGetBean;

	private GameObject m_btnSure;

	private GameObject m_goDouble;

	private DataGrid m_dataGrid;

	private GameObject m_content;

	private GameObject m_item;

	private GameObject m_goProtect;

	public PanelWheelDestroy()
	{
		SetPanelPrefabPath("UI/WheelBonus/PanelWheelDestroy");
		AddPreLoadRes("UI/WheelBonus/PanelWheelDestroy", EResType.UI, 0);
		AddPreLoadRes("Atlas/WheelBonus", EResType.Atlas, 0);
		SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
		SetPanelLoadNoMask(true);
		SetTextureMask(true);
	}

	public override void Init()
	{
		m_btnDestroy = m_tran.Find("frame/BtnDestroy").gameObject;
		m_btnRevenge = m_tran.Find("frame/BtnRevenge").gameObject;
		m_txtName = m_tran.Find("frame/RichInfo/TxtPlayer").GetComponent<Text>();
		m_imgRoleIcon = m_tran.Find("frame/RichInfo/RoleIcon/ImgRoleIcon").GetComponent<Image>();
		m_txtLevel = m_tran.Find("frame/FactoryInfo/TxtLevel").GetComponent<Text>();
		m_txtDestroy = m_tran.Find("frame/FactoryInfo/TxtDestroy").GetComponent<Text>();
		m_goResultFrame = m_tran.Find("frame/Result").gameObject;
		m_goResultFrame.TrySetActive(isActive: false);
		m_imgResult = m_tran.Find("frame/Result/Title").GetComponent<Image>();
		m_goGetBean = m_tran.Find("frame/Result/GetBean").gameObject;
		m_txtBean = m_tran.Find("frame/Result/GetBean/TxtBean").GetComponent<Text>();
		m_goGetCoin = m_tran.Find("frame/Result/GetCoin").gameObject;
		m_txtCoin = m_tran.Find("frame/Result/GetCoin/TxtCoin").GetComponent<Text>();
		m_txtTips = m_tran.Find("frame/Result/TxtTips").GetComponent<Text>();
		m_btnSure = m_tran.Find("frame/Result/BtnSure").gameObject;
		m_goDouble = m_tran.Find("frame/Result/Double").gameObject;
		m_content = m_tran.Find("frame/FactoryInfo/Content/Grid").gameObject;
		m_dataGrid = GameObjectHelper.GetComponent<DataGrid>(m_content);
		m_item = m_tran.Find("frame/FactoryInfo/Content/Grid/Item").gameObject;
		m_item.TrySetActive(isActive: false);
		// The grid clones the hidden template item and drives each clone through ItemWheelDestroy,
		// one per element of Data.
		m_dataGrid.SetItemRender(m_item, typeof(ItemWheelDestroy));
		m_goProtect = m_tran.Find("frame/Protect").gameObject;
		m_goProtect.TrySetActive(isActive: false);
	}

	public override void InitEvent()
	{
		UGUIClickHandler.Get(m_btnDestroy).onPointerClick += onClickBtnDestroyHandler;
		UGUIClickHandler.Get(m_btnRevenge).onPointerClick += onClickBtnRevengeHandler;
		UGUIClickHandler.Get(m_btnSure).onPointerClick += onClickBtnSureHandler;
		AddEventListener("panel_revenge_select_player_uid", onRevengeItemSelectHandler);
	}

	private void onClickBtnSureHandler(GameObject target, PointerEventData eventData)
	{
		// With no argument, showResult brings the buttons back and hides the result frame, so the
		// next showing starts from a clean state.
		showResult();
		HidePanel();
	}

	/// <summary>
	/// A uid equal to the target already shown is ignored. The cached random target is reused
	/// without a server call. Any other uid is requested, and the reply comes back through
	/// Rec_get_destory_target_inf. If no target is shown yet, the null-conditional yields null, so
	/// a non-null uid is never treated as the current one.
	/// </summary>
	private void onRevengeItemSelectHandler(string uid)
	{
		if (IsOpen())
		{
			if (!(uid == m_targetData?.nUID))
			{
				if (uid == m_randomTargetData?.nUID)
				{
					showViewInfo(m_randomTargetData);
				}
				else
				{
					Singleton<WheelModel>.Instance.getDestroyTargetInf(uid);
				}
			}
		}
	}

	private void onClickBtnRevengeHandler(GameObject target, PointerEventData eventData)
	{
		UIManager.PopPanel<PanelRevenge>(new object[1]
		{
			m_randomTargetData
		});
	}

	private void onClickBtnDestroyHandler(GameObject target, PointerEventData eventData)
	{
		if (m_targetData == null)
		{
			TipsManager.Instance.showTips("没有可以打砸的玩家");
			return;
		}
		// Both buttons are hidden before the request goes out so the smash cannot be sent twice
		// while waiting; showResult(null) restores them.
		m_btnDestroy.TrySetActive(isActive: false);
		m_btnRevenge.TrySetActive(isActive: false);
		Singleton<WheelModel>.Instance.destroyFactory(m_targetData.nUID);
	}

	public override void OnShow()
	{
		// Cleared so that the reply to the request below becomes the new random target.
		m_randomTargetData = null;
		showResult();
		showProtect();
		m_btnDestroy.TrySetActive();
		Singleton<WheelModel>.Instance.getDestroyTargetInf("");
	}

	private void Rec_get_destory_target_inf(rec_get_destory_target_inf data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode))
		{
			// Only the first successful reply after OnShow is cached; later replies from revenge
			// selections just change the displayed target.
			if (m_randomTargetData == null)
			{
				m_randomTargetData = data;
			}
			showViewInfo(data);
		}
	}

	private void showProtect(bool isShow = false)
	{
		m_goProtect.TrySetActive(isShow);
		if (isShow)
		{
			AudioManager.PlayUISound("wheelGuard");
		}
	}

	private void Rec_destory_factory(rec_destory_factory data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode, false))
		{
			Driver.SendLogServer(3106, "转盘打砸次数");
			// When nFail is 1, the protect overlay appears with its sound and the result waits 2
			// seconds. Every other outcome shows at once. The overlay stays up until showProtect()
			// runs again in OnShow.
			if (data.nFail == 1)
			{
				showProtect(isShow: true);
				TimerManager.SetTimeOut(2f, delegate
				{
					showResult(data);
				});
			}
			else
			{
				showResult(data);
			}
		}
		else
		{
			// On an error code the user gets a tip and the panel closes, with no result frame.
			TipsManager.Instance.showTips("糟糕，手滑了一下，好像什么都没有发生");
			HidePanel();
		}
	}

	private void showViewInfo(rec_get_destory_target_inf data)
	{
		m_targetData = data;
		m_txtName.text = MyUtil.CutString(m_targetData.nName, 10);
		m_txtLevel.text = string.Format("银行等级：Lv.{0}", m_targetData.nFactroyLevel);
		m_txtDestroy.text = string.Format("破坏程度：{0}%", m_targetData.nDamage);
		int count = m_targetData.nMintSta.Count;
		// An empty status list gets a single entry of 3 appended to the reply object itself, so
		// the grid always has at least one item. Because the cached object is changed, showing it
		// again finds a count of 1 and adds nothing more.
		if (count == 0)
		{
			count = 1;
			m_targetData.nMintSta.Add(3);
		}
		object[] array = new object[count];
		for (int i = 0; i < count; i++)
		{
			array[i] = m_targetData.nMintSta[i];
		}
		m_dataGrid.Data = array;
	}

	private void showResult(rec_destory_factory data = null)
	{
		if (data == null)
		{
			m_btnDestroy.TrySetActive();
			m_btnRevenge.TrySetActive();
			m_goResultFrame.TrySetActive(isActive: false);
			return;
		}
		m_goDouble.TrySetActive(isActive: false);
		m_btnDestroy.TrySetActive(isActive: false);
		m_btnRevenge.TrySetActive(isActive: false);
		m_goResultFrame.TrySetActive();
		m_btnRevenge.TrySetActive(isActive: false);
		// nFail 0 is a success, showing the coin row and the double marker according to nDouble. 1
		// and 2 are failures with different tips. Any other value leaves the title and tip as they
		// were, but the amounts below are still filled in.
		switch (data.nFail)
		{
		case 0:
			AudioManager.PlayUISound("wheelDestroySuccess");
			m_txtTips.gameObject.TrySetActive(isActive: false);
			m_goGetCoin.TrySetActive();
			ExtendFuncHelper.SetSprite(m_imgResult, ResourceManager.LoadSprite("WheelBonus", "title_smash_successful"));
			m_goDouble.TrySetActive(data.nDouble);
			break;
		case 1:
			AudioManager.PlayUISound("wheelDestroyFail");
			m_txtTips.text = "被对方的警卫发现了,没有打砸成功";
			m_txtTips.gameObject.TrySetActive();
			m_goGetCoin.TrySetActive(isActive: false);
			ExtendFuncHelper.SetSprite(m_imgResult, ResourceManager.LoadSprite("WheelBonus", "title_smash_fail"));
			break;
		case 2:
			AudioManager.PlayUISound("wheelDestroyFail");
			m_txtTips.gameObject.TrySetActive();
			m_goGetCoin.TrySetActive(isActive: false);
			m_txtTips.text = "对方银行残破不堪，已进入系统保护模式";
			ExtendFuncHelper.SetSprite(m_imgResult, ResourceManager.LoadSprite("WheelBonus", "title_smash_fail"));
			break;
		}
		// Resizes the title image after the sprite swap, since the success and fail sprites may
		// differ in size.
		m_imgResult.SetNativeSize();
		m_txtBean.text = $"<color='#FFEC17'>{data.nBeans}金豆</color>";
		m_txtCoin.text = $"<color='#FFEC17'>{data.nGold}点券</color>";
		// The bean amount is always pushed to the resource view; coins are pushed only when
		// nonzero.
		UISystem.UpdateResViewByHand(isEffect: true, EnumMoney.bean, data.nBeans);
		if (data.nGold != 0)
		{
			UISystem.UpdateResViewByHand(isEffect: true, EnumMoney.coin, data.nGold);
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

	public class ItemWheelDestroy : ItemRender
	{
		private Text m_txtTips;

		private GameObject m_goFire;

		private Image m_imgStatus;

		public override void Awake()
		{
			Transform transform = base.transform;
			m_txtTips = transform.Find("TipStatus/TextTip").GetComponent<Text>();
			m_txtTips.gameObject.TrySetActive(isActive: false);
			m_imgStatus = transform.Find("Bg").GetComponent<Image>();
		}

		protected override void OnSetData(object data)
		{
			// data is a boxed element of nMintSta cast to the enum. A status other than free, wait
			// or working leaves the text and sprite from this item's previous use. Sprites reload
			// only when the current name differs.
			EnumFactoryWorkStatus enumFactoryWorkStatus = (EnumFactoryWorkStatus)data;
			EnumFactoryWorkStatus enumFactoryWorkStatus2 = enumFactoryWorkStatus;
			if (enumFactoryWorkStatus2 != EnumFactoryWorkStatus.free)
			{
				if (enumFactoryWorkStatus2 != EnumFactoryWorkStatus.wait)
				{
					if (enumFactoryWorkStatus2 == EnumFactoryWorkStatus.working)
					{
						m_txtTips.text = "处理中";
						if (m_imgStatus.sprite.name != "safebox1_selected")
						{
							ExtendFuncHelper.SetSprite(m_imgStatus, ResourceManager.LoadSprite("Common", "safebox1_selected"));
						}
					}
				}
				else
				{
					m_txtTips.text = "等待中";
					if (m_imgStatus.sprite.name != "safebox1")
					{
						ExtendFuncHelper.SetSprite(m_imgStatus, ResourceManager.LoadSprite("Common", "safebox1"));
					}
				}
			}
			else
			{
				m_txtTips.text = "空闲中";
				if (m_imgStatus.sprite.name != "safebox")
				{
					ExtendFuncHelper.SetSprite(m_imgStatus, ResourceManager.LoadSprite("Common", "safebox"));
				}
			}
		}
	}
}
