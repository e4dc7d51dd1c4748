/*
 * Exposes a UISlider field for other components to use.
 */
using UnityEngine;

public class DurableBar : MonoBehaviour
{
	public UISlider durable;
}
