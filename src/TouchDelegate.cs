using UnityEngine;

/// <summary>
/// A touch event raised by TouchHandler for the object touched.
/// </summary>
public delegate void TouchDelegate(GameObject go, TouchInfo touchInfo);
