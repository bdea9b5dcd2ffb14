using UnityEngine;
using System;

/// <summary>
/// Loaded by ConfigGameSetting, which has no key column; empty numeric cells read as zero.
/// </summary>
[Serializable]
public class ConfigGameSettingLine
{
	public string key;     //Key
	/// <summary>
	/// Vector3 cells need three parts, "x#y#z" or "x;y;z", for example "0#10.5#-3".
	/// </summary>
	public Vector3 SceneCameraPos;     //镜头固定点坐标
	public Vector3 SceneCameraRot;     //镜头固定点方向
	public float OPPitchUpMaxAngle;     //上仰最大角度
	public float OPPitchDownMaxAngle;     //下俯最大角度
	public float OPPitchSpeed;     //俯仰速度
	public float OPPitchChestFactor;     //胸口相对泡泡顶点补偿比例
	public Vector3 MainPlayerCameraPos;     //人物镜头位置
	public Vector3 MainPlaerCameraRot;     //人物镜头角度
	public float EffectPosZOffset;     //技能特效坐标Z偏移量
	public float MPColliderRadius;     //主玩家碰撞胶囊体半径
	public float MPStepOffset;     //楼梯坡度
	public float OPColliderRadius;     //碰撞胶囊体半径
	public float PlayerColliderSlope;     //碰撞坡度
	public float GRAVITY;     //重力常量
	public float GRAVITY_JUMPUP;     //上跳
	public float WatchDeadCameraHeight;     //死亡抬升镜头高度
	public float WatchDeadCameraDis;     //镜头距离被击石像鬼的距离
	public float WatchDeadCameraMoveBackTime;     //镜头后移时间
	public float WatchDeadCameraFollowKillerTime;     //镜头追击时间
	public float SendPosInterval;     //位置同步时间间隔
	public float OPPosDelayTime;     //其他玩家延迟时间
	public float MPPosDelayTime;     //自己延迟时间
	public int PosQueueMaxNum;     //延迟队列数量-最大
	public int PosQueueNormalNum;     //延迟队列数量-正常
	public float TweenJumpTime;     //插值时间
	public float TweenJumpGroundTime;     //插值落地时间
	public float TweenFakeJumpSpeed;     //假跳帧移速度
	public float TweenSpeedUpFactor;     //帧移假跳加速系数
	public float TweenSlowDownFactor;     //帧移假跳跳跃减速系数
	public float MPCCCenterOffset;     //自己CharacterController胶囊体偏移量
	public float OPGroundCheckHeightOffset;     //地面检测上跳偏移量
	public int MaxBloodEffectNum;     //血渍最大数量
	public int OPHitBuildingInterval;     //其他玩家撞墙间隔时间
	public int HitBuildingEffectDis;     //跳跃撞墙效果距离
	public int OptimizeRoleColliderNum;     //打开碰撞盒优化最大角色数量
	public float FollowPlayerDefaultVerticalRotate;     //摄像机水平跟随时默认竖直朝前的角度
	public float DamageTipsTotalTime;     //伤害文本总时间
	public float DamageTipsTweenTime;     //伤害文本缓动时间
	public int DamageTipsFontSize;     //伤害文本文字大小
	/// <summary>
	/// Vector2 cells need exactly two parts, for example "-20#20".
	/// </summary>
	public Vector2 DamageTipsPosRamdomX;     //伤害文本X随机量
	public Vector2 DamageTipsPosRamdomY;     //伤害文本Y随机量
	public Vector2 DamageTipsScaleChange;     //伤害文本缩放
	public float JumpMoveSlowTime;     //跳跃中碰撞的持续减速时间
	public float JumpMaxHeight;     //玩家跳起最大高度
	public int MinFreeMemory;     //最小剩余内存，一旦达到该值则开始释放资源
	public int MaxUsedMemory;     //最大使用内存，一旦达到该值则开始释放资源
	public int SmallMemory;     //设备内存小于该数则需要降低资源质量参数
	/// <summary>
	/// Either a JSON array like [10,20] or ';'-separated like 10;20; an empty cell gives a
	/// zero-length array.
	/// </summary>
	public float[] IodLevelDistance;     //星星眼距离分界线

	public ConfigGameSettingLine(){}
}
