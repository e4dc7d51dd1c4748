/*
 * Empty component; it only gives a scene object this type.
 */
using UnityEngine;

public class VelocityAssistor : MonoBehaviour
{
}
