/*
 * Offers two shortcuts that broadcast a message on the bus under the UI or the network category.
 */
using UnityEngine;

/// <summary>
/// 消息队列
/// </summary>
public class MsgSystemHandler
{
    public static void BroadCastUIMsg(ALNOZOMsg arg)
    {
        MsgSystem.Broadcast(MsgType.UIMessage, arg);
    }

    public static void BroadCastNetMsg(ALNOZOMsg arg)
    {
        MsgSystem.Broadcast(MsgType.NetMessage, arg);
    }
}
