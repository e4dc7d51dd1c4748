/*
 * Each physics step copies the parent's local rotation onto this object's local rotation, keeping
 * it turned like its parent.
 */
using UnityEngine;

public class AShieldPossession : MonoBehaviour 
{
    private Transform cachedTrans;

    public void Awake () 
    {
	    cachedTrans = transform;
	}
	
    public void FixedUpdate()
    {
        if (cachedTrans.parent != null)
        {
            cachedTrans.localRotation = cachedTrans.parent.localRotation;
        }
    }

    public static void warmup()
    {
    }

}
