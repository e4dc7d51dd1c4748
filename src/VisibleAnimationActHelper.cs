/*
 * Enables act only while this object's renderer is visible to some camera; Start samples the
 * animation once so the first pose is applied.
 */
using UnityEngine;

public class VisibleAnimationActHelper : MonoBehaviour
{
    [HideInInspector]
    public AnimationAct act;
    public void Start()
    {
        act.animation.Sample();
    }

    public void OnBecameVisible()
    {
        act.enabled = true;
    }

    public void OnBecameInvisible()
    {
        act.enabled = false;
    }
}
