/// <summary>
/// 图标所在图集名
/// </summary>
public static class IconAtlas
{
    public const string Common = "Common";
    public const string Hall   = "Hall";
    public const string Icon   = "Icon";
    public const string Panel  = "Panel";
}
