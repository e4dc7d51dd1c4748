/*
 * Base for dimmers: a static show/hide notification and an isShowed flag.
 */
using System;
using UnityEngine;

public class BaseDimmer : MonoBehaviour
{
    public static Action<bool> dimmerShow;

    public virtual bool isShowed
    {
        get;
        private set;
    }
}
