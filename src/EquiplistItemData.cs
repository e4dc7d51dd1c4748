/*
 * Plain data holder carrying a single public tab index.
 */
using UnityEngine;
using equip=com.syvanex.equip;
using item=com.syvanex.item;

public class EquiplistItemData {
	public int tab;
}
