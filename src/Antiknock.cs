/*
 * Base actor component: Awake caches the transform, and Init stores the role id and sets movement
 * speeds, jump height and gravity, each of which subclasses may override.
 */
using UnityEngine;

public class Antiknock : MonoBehaviour
{
    [HideInInspector]
    public Transform trans;
    public virtual int roleid { get; protected set; }
    public virtual bool alive { get { return true; } }
    /// <summary>
    /// Side 4 never counts as allied in Util.IsSimilar, even against itself.
    /// </summary>
    public virtual int side { get { return 4; } }
    public virtual int hp { get; set; }

    public float VelocityRun { get; protected set; }
    public float VelocityWalk { get; protected set; }
    public float VelocityCrouchWalk { get; protected set; }

    public float JumpHeight { get; protected set; }
    public float Gravity { get; protected set; }

    public virtual void Init(int rid)
    {
        roleid = rid;

        VelocityRun = 7;

        VelocityWalk = 3.5f;
        VelocityCrouchWalk = 1.75f;

        JumpHeight = 1f;
        Gravity = 10f;
    }

    public virtual void Awake()
    {
        trans = transform;
    }
}
