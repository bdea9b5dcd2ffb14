namespace DockingModule
{
    /// <summary>
    /// 消息队列(MessageQueue)中的一条消息
    /// </summary>
    public class CMessage
    {
    }
}
