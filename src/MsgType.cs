/// <summary>
/// 消息类别
/// </summary>
public enum MsgType
{
    UIMessage,
    NetMessage
}
