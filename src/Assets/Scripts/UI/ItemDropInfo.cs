/// <summary>
/// 发起对象的交互信息
/// </summary>
public class ItemDropInfo
{
    /// <summary> 类型 </summary>
    public string type;
    /// <summary> 子类型 </summary>
    public string subtype;
    /// <summary> 显示的文本 </summary>
    public string label;
}
