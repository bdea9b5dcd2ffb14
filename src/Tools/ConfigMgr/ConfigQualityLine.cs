using UnityEngine;
using System;

[Serializable]
public class ConfigQualityLine
{
	public string key;     //Key
	public float CullDisNear;     //皮肤网格物体渲剔除非近距离
	public float CullDisFar;     //皮肤网格物体渲剔除非远距离
	public float CullDisBuilding;     //静态建筑物渲染剔除距离
	public float CullDisSkyBox;     //天空盒渲染剔除距离
	public float CullDisPlayer;     //玩家渲染剔除距离
	public float CullDisBattleEffect;     //战斗特效渲染剔除距离
	public float CullDisSceneEffect;     //场景特效渲染剔除距离
	/// <summary>
	/// OrnamentVisible and UseOcclusion are int columns, not bool, so their cells hold numbers; an
	/// empty cell reads as 0.
	/// </summary>
	public int OrnamentVisible;     //是否显示挂件
	public int SceneEffectMaxNum;     //玩家最大可见特效数量
	public int LowBoneWeightDis;     //低权重伤害数字骨骼可视距离
	public int UseOcclusion;     //使用遮挡剔除

	public ConfigQualityLine(){}
}
