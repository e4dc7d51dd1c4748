/*
 * Makes its latest awakened instance static and spawns timed effect clones, copied from ACache
 * prototypes by name, under its own transform.
 */
using UnityEngine;

public class AWarUIEffects : MonoBehaviour
{
    private Transform cachedTrans;

    public static AWarUIEffects Instance { get; protected set; }

    public void Awake()
    {
        Instance = this;
        cachedTrans = base.transform;
    }

    public void OnDestroy()
    {
        Instance = null;
    }

    public void Attach(string effectName, float duration)
    {
        var obj = ACache.GetPrototype(effectName);
        var obj2 = (GameObject)Object.Instantiate(obj, cachedTrans.position, Quaternion.identity);
        var transform = obj2.transform;
        transform.parent = cachedTrans;
        // Vector3.back puts the clone one unit along local negative z; Destroy removes it after
        // duration seconds.
        transform.localPosition = Vector3.back;
        transform.localScale = Vector3.one;
        transform.localRotation = Quaternion.identity;
        Object.Destroy(obj2, duration);
    }
}
