/*
 * Implements IToolbar with onTraining and onWeapon handlers that have empty bodies.
 */
using UnityEngine;
using com.syvanex.data;

public class TaskToolbar:IToolbar{
    public void onTraining()
    {
        
    }

    public void onWeapon()
    {
        
    }
}
