using UnityEngine;

/// <summary>
/// 聊天表情显示数据 (PanelFaceShow)
/// </summary>
public class VoFaceInfo {
	public int faceId;
	public Vector3 pos;
	public float showTime;
}
