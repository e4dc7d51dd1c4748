/*
 * Specializes ListComponent for EquiplistItemData without adding behaviour.
 */
using UnityEngine;

public class EquipListMgr:ListComponent<EquiplistItemData>{

}
