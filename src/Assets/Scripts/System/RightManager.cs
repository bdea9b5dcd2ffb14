/// <summary>
/// 设备权限管理
/// </summary>
public static class RightManager
{
    public static void Init()
    {
        //设备权限（录音、相册等）由平台SDK申请，当前没有平台SDK，无需申请
    }
}
