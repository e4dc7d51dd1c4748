using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools clones of prototypes: a clone given back with Release (or Destroy) is parked inactive and
/// handed out again by the next Create of the same prototype.
/// </summary>
public static class Spawner
{
    private static readonly Dictionary<GameObject, Object> prototypes = new Dictionary<GameObject, Object>();
    private static readonly Dictionary<Object, Stack<GameObject>> parked = new Dictionary<Object, Stack<GameObject>>();
    private static readonly Dictionary<Object, int> limits = new Dictionary<Object, int>();

    /// <summary>
    /// A parked clone of the prototype, or a new one when there is none or a fresh one is asked for;
    /// active or left inactive for the caller to set up first.
    /// </summary>
    public static GameObject Create(Object prototype, bool fresh = false, bool active = true)
    {
        GameObject go = null;
        Stack<GameObject> pool;
        if (!fresh && parked.TryGetValue(prototype, out pool))
        {
            while (go == null && pool.Count > 0)
                go = pool.Pop();
        }
        if (go == null)
        {
            go = (GameObject)Object.Instantiate(prototype);
            prototypes[go] = prototype;
        }
        go.SetActive(active);
        return go;
    }

    public static void Release(Component item)
    {
        Release(item.gameObject);
    }

    public static void Release(GameObject go)
    {
        Object prototype;
        if (!prototypes.TryGetValue(go, out prototype))
        {
            Object.Destroy(go);
            return;
        }
        Stack<GameObject> pool;
        if (!parked.TryGetValue(prototype, out pool))
            parked[prototype] = pool = new Stack<GameObject>();
        int limit;
        if (limits.TryGetValue(prototype, out limit) && limit > 0 && pool.Count >= limit)
        {
            prototypes.Remove(go);
            Object.Destroy(go);
            return;
        }
        go.SetActive(false);
        go.transform.parent = null;
        pool.Push(go);
    }

    /// <summary>
    /// Makes clones ahead of need and parks them: the pool is topped up to count, or with fresh
    /// count more are made. A limit above 0 caps the clones the pool keeps parked; more given back
    /// are destroyed.
    /// </summary>
    public static void Reserve(Object prototype, int count = 1, bool fresh = false, int limit = 0)
    {
        if (prototype == null)
            return;
        limits[prototype] = limit;
        Stack<GameObject> pool;
        int have = !fresh && parked.TryGetValue(prototype, out pool) ? pool.Count : 0;
        for (int i = have; i < count; i++)
            Release(Create(prototype, true, false));
    }

    /// <summary>
    /// Parks the clone, or with recycle false destroys it for good: at the frame's end, or with now
    /// at once (its OnDestroy runs before the caller goes on).
    /// </summary>
    public static void Destroy(GameObject go, bool recycle = true, bool now = false)
    {
        if (recycle)
        {
            Release(go);
            return;
        }
        prototypes.Remove(go);
        if (now)
            Object.DestroyImmediate(go);
        else
            Object.Destroy(go);
    }
}
