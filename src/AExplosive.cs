/*
 * Starts with its control object hidden and its collider as a trigger, and lets Prepare switch the
 * control object on or off.
 */
using UnityEngine;

public class AExplosive : MonoBehaviour
{
    public GameObject control;

    protected void Awake()
    {
        Prepare(false);

        if (collider != null)
            collider.isTrigger = true;
    }

    public void Prepare(bool on)
    {
        if (control != null)
            control.SetActive(on);
    }
}
