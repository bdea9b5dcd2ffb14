/// 聊天数据保留掩码 (ChatModel.Clear), 1 << EChatChannel
public static class EChatMask
{
    public const uint BATTLE = 1u << 1;  // EChatChannel.ROOM
    public const uint TEAM   = 1u << 2;  // EChatChannel.TEAM
    public const uint WORLD  = 1u << 3;  // EChatChannel.WORLD
    public const uint GLOBAL = 1u << 4;  // EChatChannel.PRIVATE
    public const uint CLUB   = 1u << 5;  // EChatChannel.CLUB
}
