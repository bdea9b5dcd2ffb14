using UnityEngine;

/// <summary>
/// 动态创建的文本的显示属性
/// </summary>
public class TextProp
{
    public int fontSize = 18;
    public Color color = Color.white;
}
