using System;
using System.Collections.Generic;

/// <summary>
/// Holds the config tables. The "Configs" bundle deserializes to a graph keyed by table manager
/// type (typeof(ItemMgr), typeof(ShopMgr)...), and each reader asks for its table by that type.
/// </summary>
public static class Config
{
    /// <summary>
    /// Seconds between two position reports of the local player, which is also the gap the remote
    /// players' movement is smoothed over.
    /// </summary>
    public static readonly float syncInterval = 0.1f;

    /// <summary>
    /// Whether a collider on this layer is part of a character that shots can hurt: the body
    /// capsule (8) or a bone of another player (21), whose name gives the hit part.
    /// </summary>
    public static bool IsHitLayer(int layer)
    {
        return layer == 8 || layer == 21;
    }

    // Set once by the loading thread and only read afterwards; the reference is swapped whole.
    private static volatile Dictionary<Type, object> gameData;

    /// <summary>
    /// Keeps the table graph. A later call replaces the previous graph; null clears it.
    /// </summary>
    public static void initGameData(Dictionary<Type, object> data)
    {
        gameData = data;
    }

    /// <summary>
    /// The table stored under typeof(T), or default(T) when no graph is loaded or the graph has no
    /// such table.
    /// </summary>
    public static T getCfgData<T>()
    {
        var data = gameData;
        object table;
        if (data != null && data.TryGetValue(typeof(T), out table) && table is T)
        {
            return (T)table;
        }
        return default(T);
    }
}
