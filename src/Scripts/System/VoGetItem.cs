using UnityEngine;

/// <summary>
/// 获得物品提示数据 (PanelGetItemTips)
/// </summary>
public class VoGetItem {
	public const int TYPE_IS_GIFT = -2;	// 商城商品, ItemId 为 Configtb_mall id
	public const int TYPE_IS_ITEM = -1;	// 道具, ItemId 为 Configtb_item id

	public int type;
	public int ItemId;
	public int num;
	public uint time;
	public EnumMoney moneyType;
	public EnumAmountType aountType;
	public Vector3 fromPos;
	public Vector3 toPos;
}
