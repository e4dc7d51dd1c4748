/*
 * Per-cell data: a background sprite, the grid that owns the cell, and its slot index.
 */
using UnityEngine;

public class AbstractItemSolt : MonoBehaviour
{
	public UISprite background;
	public UIItemSoltGrid storage;
	public int solt;
}
