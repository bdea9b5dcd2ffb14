using LitJson;
using protobuf;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PanelWheelExchange : BasePanel
{
	private GameObject m_btnCancel;

	private GameObject m_btnExchange;

	private Text m_txtInfo;

	/// <summary>
	/// m_cost and m_get are set only in OnShow. If the JSON is too short they keep their previous
	/// values, or 0 on first use.
	/// </summary>
	private int m_cost;

	private int m_get;

	private Text m_txtBean;

	private Text m_txtCoin;

	public PanelWheelExchange()
	{
		SetPanelPrefabPath("UI/WheelBonus/PanelWheelExchange");
		AddPreLoadRes("UI/WheelBonus/PanelWheelExchange", EResType.UI, 0);
		SetPanelPanelTween(EnumPanelTweenType.ScaleTween);
		SetPanelLoadNoMask(true);
		SetTextureMask(true);
	}

	public override void Init()
	{
		m_btnCancel = m_tran.Find("frame/BtnDrop").gameObject;
		m_btnExchange = m_tran.Find("frame/BtnExchange").gameObject;
		m_txtBean = m_tran.Find("frame/TxtBean").GetComponent<Text>();
		m_txtCoin = m_tran.Find("frame/TxtCoin").GetComponent<Text>();
	}

	public override void InitEvent()
	{
		UGUIClickHandler.Get(m_btnCancel).onPointerClick += onClickBtnCloseHandler;
		UGUIClickHandler.Get(m_btnExchange).onPointerClick += onClickBtnExchangeHandler;
	}

	private void onClickBtnExchangeHandler(GameObject target, PointerEventData eventData)
	{
		// When beans are short, no request is sent; code 18 goes to CheckNcode instead.
		if (m_cost > PlayerSystem.playerData.nBeans)
		{
			ProtoBufUtil.CheckNcode(18);
		}
		else
		{
			Singleton<WheelModel>.Instance.exchange();
		}
	}

	private void Rec_exchange_gold(rec_exchange_gold data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode))
		{
			// Uses m_get from config rather than a value in the reply.
			TipsManager.Instance.showTips($"获得{m_get}点券");
			HidePanel();
			UISystem.UpdateResViewByHand(isEffect: true, EnumMoney.coin, m_get);
		}
	}

	private void onClickBtnCloseHandler(GameObject target, PointerEventData eventData)
	{
		// The panel does not close here; it waits for the server's confirmation.
		Singleton<WheelModel>.Instance.dropOperation();
	}

	private void Rec_drop_operation(rec_drop_operation data)
	{
		if (ProtoBufUtil.CheckNcode(data.nCode))
		{
			HidePanel();
		}
	}

	public override void OnShow()
	{
		Configtb_wheelLine line = ConfigManager.GetConfig<Configtb_wheel>().GetLine(6);
		JsonData jsonData = JsonMapper.ToObject(line.option);
		// The second element of option is read as [cost, gain]: for an option of [[...],[100,5]],
		// 100 beans buy 5 coins, and the texts show 100 and 5.
		if (jsonData.Count >= 2)
		{
			if (jsonData[1].Count >= 2)
			{
				m_cost = int.Parse(jsonData[1][0].ToString());
				m_get = int.Parse(jsonData[1][1].ToString());
				m_txtBean.text = jsonData[1][0].ToString();
				m_txtCoin.text = jsonData[1][1].ToString();
			}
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
}
