/*
 * Component that holds a slider reference for a damage display.
 */
using UnityEngine;

public class DamageIndicator : MonoBehaviour
{
	public UISlider slider;
}
