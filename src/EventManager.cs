using System;
using System.Collections.Generic;

/// <summary>
/// Game-wide events by key: listeners added under a key get every dispatch of it, in the order
/// they were added.
/// </summary>
public static class EventManager
{
    static readonly Dictionary<IndexedString, Action<GameEvent>> listeners = new Dictionary<IndexedString, Action<GameEvent>>();

    public static void AddListener(IndexedString type, Action<GameEvent> listener)
    {
        Action<GameEvent> current;
        listeners.TryGetValue(type, out current);
        listeners[type] = current + listener;
    }

    public static void RemoveListener(IndexedString type, Action<GameEvent> listener)
    {
        Action<GameEvent> current;
        if (listeners.TryGetValue(type, out current))
            listeners[type] = current - listener;
    }

    public static void Dispatch(IndexedString type, object data = null)
    {
        Action<GameEvent> current;
        if (listeners.TryGetValue(type, out current) && current != null)
            current(new GameEvent(data));
    }
}
