/// <summary>
/// Atlas names kept as string constants so every sprite lookup uses one spelling. Each value
/// matches its field name except ICON, whose value is "Icon". Any code that builds or compares
/// atlas names as text must use the value, not the field name.
/// </summary>
public static class AtlasName
{
    public const string Common = "Common";
    public const string Nums   = "Nums";
    public const string Battle = "Battle";
    public const string Hall   = "Hall";
    public const string Setting = "Setting";
    public const string ICON   = "Icon";
    public const string Guide  = "Guide";
    public const string Package = "Package"; //背包
    public const string RoleIcon  = "RoleIcon"; // 头像
    public const string RoleAvatar  = "RoleAvatar";
    public const string Chat  = "Chat";
    public const string Background  = "Background";
    public const string Loading = "Loading";
    public const string Split  = "Split";
    public const string WheelBonus  = "WheelBonus";
    public const string Factory  = "Factory";
    public const string Face  = "Face";
    public const string Panel = "Panel";
    public const string PanelBox = "PanelBox";
    public const string Club = "Club";
    public const string Stage = "Stage";
}
