/*
 * Keeps at most one live clone per effect name, copied from prototypes set in the inspector and
 * parented under this object's transform. The static methods work through the most recently
 * awakened instance and do nothing when there is none. Add makes a clone only when no live one is
 * stored under that name. A positive delay passes the clone straight to Remove, which schedules
 * its destruction and tracks it as pending. Clear destroys both live and pending clones.
 */
using System.Collections.Generic;
using UnityEngine;

public class ACacheEffects : MonoBehaviour
{
    private static ACacheEffects instance;

    public GameObject[] effects;

    private Transform cachedTrans;

    /// <summary>
    /// Prototypes keyed by GameObject name; if two share a name, the later array entry wins.
    /// </summary>
    private readonly Dictionary<string, GameObject> dicEffect;

    /// <summary>
    /// Live clones, at most one per name.
    /// </summary>
    private readonly Dictionary<string, GameObject> effectObjs;

    /// <summary>
    /// Clones waiting on timed destruction, kept so Clear can destroy them early; a later delayed
    /// clone with the same name overwrites the entry.
    /// </summary>
    private readonly Dictionary<string, GameObject> delayObjs;

    public ACacheEffects()
    {
        dicEffect = new Dictionary<string, GameObject>();
        effectObjs = new Dictionary<string, GameObject>();
        delayObjs = new Dictionary<string, GameObject>();
    }

    public void Awake()
    {
        instance = this;
        cachedTrans = base.transform;
        foreach (var obj in effects)
        {
            dicEffect[obj.name] = obj;
        }
    }

    public void OnDestroy()
    {
        instance = null;
        cachedTrans = null;
    }

    public static GameObject GetPrototype(string name)
    {
        var obj = (GameObject)null;
        if (instance != null)
        {
            instance.dicEffect.TryGetValue(name, out obj);
        }
        return obj;
    }

    public static void Add(string name, float delay = 0.0f)
    {
        if (instance != null)
        {
            GameObject obj;
            instance.effectObjs.TryGetValue(name, out obj);
            // Unity's null check also matches a destroyed clone, so a stale entry gets replaced.
            if (obj == null)
            {
                var prototype = GetPrototype(name);
                if (prototype != null)
                {
                    obj = (GameObject)Object.Instantiate(prototype);
                    var transform = obj.transform;
                    transform.parent = instance.cachedTrans;
                    transform.localPosition = Vector3.zero;
                    transform.localRotation = Quaternion.identity;
                    transform.localScale = Vector3.one;
                    instance.effectObjs[name] = obj;
                    // Add("x", 2) creates the clone, schedules its destruction in 2 seconds and
                    // frees the name at once, so the next Add makes a new clone.
                    if (delay > 0f)
                    {
                        Remove(name, delay);
                    }
                }
            }
        }
    }

    public static void Remove(string name)
    {
        // A zero delay destroys the clone at the end of the frame and does not record it as
        // pending.
        Remove(name, 0f);
    }

    public static void Clear()
    {
        if (instance != null)
        {
            foreach (var obj in instance.effectObjs.Values)
            {
                Object.Destroy(obj);
            }
            instance.effectObjs.Clear();
            foreach (var value in instance.delayObjs.Values)
            {
                // Skips clones whose timed destruction has already run.
                if (value != null)
                {
                    Object.Destroy(value);
                }
            }
            instance.delayObjs.Clear();
        }
    }

    private static void Remove(string name, float delay)
    {
        GameObject obj;
        if (instance != null && instance.effectObjs.TryGetValue(name, out obj) && obj != null)
        {
            instance.effectObjs.Remove(name);
            Object.Destroy(obj, delay);
            if (delay > 0f)
            {
                instance.delayObjs[name] = obj;
            }
        }
    }
}
