/*
 * Generic component holding a maximum count and a linked list of T.
 */
using System.Collections.Generic;
using UnityEngine;

public class DynamicContentList<T> : MonoBehaviour
{
	public int maxCount = 10;
	LinkedList<T> data;

	public void AddChild()
	{
	}
}
