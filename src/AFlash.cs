/*
 * A projectile that holds three flash settings set from outside.
 */
using UnityEngine;

public class AFlash : AProjectile
{
    public float flashRange;
    public float flashReduce;
    public float blindnessMax;
}
