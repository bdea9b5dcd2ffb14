using UnityEngine;

/// <summary>
/// 图集预制件上的组件，保存图集中的全部 Sprite（Resources 加载模式下由 ResourceManager 读取）
/// </summary>
public class SpritesHolder : MonoBehaviour
{
    public Sprite[] Sprites;
}
