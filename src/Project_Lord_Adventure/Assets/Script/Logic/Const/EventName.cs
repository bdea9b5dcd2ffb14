/// <summary>
/// GameDispatcher 事件名
/// </summary>
public static class EventName
{
    /// <summary>
    /// 游戏中聊天内容改变
    /// </summary>
    public const string chat_game_msg_changed = GameEvent.CHAT_GAME_MSG_CHANGED;
}
