/*
 * Only holds a Quaternion field, hidden from the Inspector; no behavior.
 */
using UnityEngine;

public class TouchRotatorSmooth : MonoBehaviour
{
    [HideInInspector]
    public Quaternion currentRotation;
}
