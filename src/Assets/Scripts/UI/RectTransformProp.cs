using UnityEngine;

/// <summary>
/// 动态创建的图片的 RectTransform 属性
/// </summary>
public class RectTransformProp
{
    public Vector2 sizeDelta = new Vector2(100, 100);
}
