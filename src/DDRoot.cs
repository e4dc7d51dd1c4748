using UnityEngine;

/// <summary>
/// The root of the loadout tabs that can be dragged into a new order: ordering is switched on and
/// off by EnableOrder, which turns the tabs' drag colliders on or off.
/// </summary>
public class DDRoot : MonoBehaviour
{
    public static DDRoot instance;

    public bool ordering;

    public void Awake()
    {
        instance = this;
    }

    public void OnDestroy()
    {
        if (instance == this)
            instance = null;
    }

    public void EnableOrder()
    {
        ordering = !ordering;
        foreach (Collider tab in GetComponentsInChildren<Collider>(true))
            tab.enabled = ordering;
    }
}
