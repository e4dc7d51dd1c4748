/*
 * Holds references to two labels, named line and rooms, and has no behaviour of its own.
 */
using UnityEngine;

public class HeadLine : MonoBehaviour 
{
	public UILabel line;
	public UILabel rooms;
}
