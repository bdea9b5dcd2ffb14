/// <summary>
/// 资源路径
/// </summary>
public static class PathHelper
{
    /// <summary>
    /// 角色模型预制件
    /// </summary>
    public static string GetRolePrefabPath(string roleModel)
    {
        return "Roles/" + roleModel;
    }

    /// <summary>
    /// 武器预制件
    /// </summary>
    public static string GetWeaponPrefabPath(string weapon)
    {
        return "Weapons/" + weapon;
    }

    /// <summary>
    /// 挂件预制件
    /// </summary>
    public static string GetWidgetPath(string name)
    {
        return "Widgets/" + name;
    }
}
