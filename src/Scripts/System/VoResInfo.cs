using UnityEngine;

/// <summary>
/// 资源飞行数据 (PanelResFly)
/// </summary>
public class VoResInfo {
	public EnumMoney moneyType;
	public int num;
	public EnumAmountType aountType;
	public Vector3 fromPos;
	public Vector3 toPos;
}
