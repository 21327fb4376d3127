/*
 * Implements a static publish/subscribe registry keyed by the message category joined with an
 * event name. Handlers are kept in per-key lists in subscription order. Broadcast builds the key
 * from the category and the message's type string and calls each handler on that key, passing the
 * category name and the message.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// MsgSystem
/// </summary>
public class MsgSystem
{
    static Dictionary<string, List<Action<string, ALNOZOMsg>>> eventList = new Dictionary<string, List<Action<string, ALNOZOMsg>>>();

    public static void AddEvent(MsgType type, string e, Action<string, ALNOZOMsg> handler)
    {
        // The key is the enum name followed by e, for example UIMessage and UIMain give
        // "UIMessageUIMain".
        if (!eventList.ContainsKey(type + e))
        {
            eventList[type + e] = new List<Action<string, ALNOZOMsg>>();
        }
        // Duplicates are allowed, so adding the same handler twice makes it run twice per
        // broadcast.
        eventList[type + e].Add(handler);
    }

    public static void RemoveEvent(MsgType type, string e, Action<string, ALNOZOMsg> handler)
    {
        if (!eventList.ContainsKey(type + e))
        {
            return;
        }

        eventList[type + e].Remove(handler);
        if (eventList[type + e].Count == 0)
        {
            // Empty lists are dropped, so the key disappears once its last handler is removed.
            eventList.Remove(type + e);
        }
    }

    public static void Broadcast(MsgType type, ALNOZOMsg info)
    {
        if (eventList.ContainsKey(type + info.type))
        {
            var broadcastList = eventList[type + info.type];
            // The count is read once before the loop, so handlers added during a broadcast are not
            // called in it.
            for (int i = 0, imax = broadcastList.Count; i < imax; i++)
            {
                broadcastList[i](type.ToString(), info);
            }
        }
    }
}
