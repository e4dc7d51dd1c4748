using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Items lying on the floor of the level, by drop id, so a pickup can take them away.
/// </summary>
public static class ItemLogger
{
    private static readonly Dictionary<int, GameObject> items = new Dictionary<int, GameObject>();

    public static void Add(int dropid, GameObject item)
    {
        items[dropid] = item;
    }

    /// <summary>
    /// Takes the item out of the log; null when it is not (or no longer) there.
    /// </summary>
    public static GameObject Remove(int dropid)
    {
        GameObject item;
        if (!items.TryGetValue(dropid, out item))
            return null;
        items.Remove(dropid);
        return item;
    }

    public static void Clear()
    {
        items.Clear();
    }
}
